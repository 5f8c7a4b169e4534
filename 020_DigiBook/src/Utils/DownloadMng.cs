/*
 * Downloads one URL to a local file on a BackgroundWorker, resuming into a .temp file beside the
 * target when the server accepts ranges and its ETag matches the one saved in an .etag file.
 * DownloadAsync stores url, fileName and userState in fields and starts the worker. DoWork calls
 * DownloadFile, which probes the server through CanFileResume and InitByServer, streams the body
 * in 32 KB chunks while reporting progress, and then renames the .temp file onto fileName. The
 * worker's progress and completion events are turned into DownloadProgressChanged and
 * DownloadCompleted, both carrying the caller's userState. CancelAsync sets a flag that the copy
 * loop checks between chunks, and it can delete all three files.
 */
using NLog;
using System;
using System.Net;
using System.IO;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows;

namespace DigiBook.Utils
{
    /// <summary>
    /// Each instance runs one download at a time, since RunWorkerAsync throws
    /// InvalidOperationException while the worker is still busy.
    /// </summary>
    public class DownloadMng
    {
        public string Uuid { get; set; }

        // 定义下载状态改变事件
        public delegate void DownloadProgressChangedDelegate(object sender, DownloadProgressChangedEventArgs args);

        /// <summary>
        /// Raised through the worker's ProgressChanged, so handlers run on the context that started
        /// the download, such as the UI thread.
        /// </summary>
        public event DownloadProgressChangedDelegate DownloadProgressChanged = null;

        // 定义下载完成事件
        public delegate void DownloadCompletedDelegate(object sender, DownloadCompletedEventArgs args);

        public event DownloadCompletedDelegate DownloadCompleted = null;

        /// <summary>
        /// 服务器返回的ETag
        /// </summary>
        private string etag = "";
        /// <summary>
        /// 远程文件长度
        /// </summary>
        private long contentLength = 0;
        /// <summary>
        /// 服务器是否支持断点续传
        /// </summary>
        private bool supportAcceptRange = false;
        /// <summary>
        /// 异步操作的实现
        /// </summary>
        private BackgroundWorker bgWorker = new BackgroundWorker();
        /// <summary>
        /// 自定义参数，用于在实现的其他方法中使用
        /// </summary>
        private object userState = null;
        /// <summary>
        /// 要下载的文件的URL
        /// </summary>
        private string url = "";
        /// <summary>
        /// 存放文件的全路径
        /// </summary>
        private string fileName = "";
        /// <summary>
        /// Set by CancelAsync; it stops the copy loop and suppresses DownloadCompleted.
        /// </summary>
        private bool IsSuspend = false;
        /// <summary>
        /// Set when DownloadFile catches an exception, because that catch keeps the error from
        /// reaching the worker's Error property.
        /// </summary>
        private bool IsException = false;

        public DownloadMng()
        {
            // Both flags are needed: without them ReportProgress and CancelAsync on the worker
            // throw InvalidOperationException.
            bgWorker.WorkerReportsProgress = true;
            bgWorker.WorkerSupportsCancellation = true;

            bgWorker.DoWork += new DoWorkEventHandler(BgWorker_DoWork);
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BgWorker_RunWorkerCompleted);
            bgWorker.ProgressChanged += new ProgressChangedEventHandler(BgWorker_ProgressChanged);
        }

        /// <summary>
        /// 设置下载进度改变事件的自定义参数
        /// </summary>
        /// <param name="sender">忽略</param>
        /// <param name="e">存放下载状态改变的参数，取值有ReceSize，TotalSize，ProgressPercentage，UserState</param>
        private void BgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The worker passes a dictionary holding receSize and totalSize; DownloadFile sets
            // both keys before each ReportProgress call, so the lookups below find them.
            Dictionary<string, long> userState = e.UserState as Dictionary<string, long>;
            DownloadProgressChangedEventArgs args = new DownloadProgressChangedEventArgs();
            args.ProgressPercentage = e.ProgressPercentage;
            args.ReceSize = userState["receSize"];
            args.TotalSize = userState["totalSize"];
            args.UserState = this.userState;
            if (this.DownloadProgressChanged != null)
            {
                this.DownloadProgressChanged(this, args);
            }
        }

        /// <summary>
        /// 设置异步实现后结束后的自定义调用
        /// </summary>
        /// <param name="sender">忽略</param>
        /// <param name="e">存放下载完成后的自定义参数</param>
        private void BgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            DownloadCompletedEventArgs args = new DownloadCompletedEventArgs();
            args.FileName = this.fileName;
            args.Url = this.url;
            args.UserState = this.userState;
            // Failures in the CanFileResume probe escape DownloadFile and arrive here as e.Error,
            // while transfer failures are caught inside DownloadFile and only set IsException, so
            // both must be checked; without an Error object a generic message is used.
            if (e.Error != null || IsException)
            {
                args.State = DownloadCompleteState.Exception;
                args.Message = e.Error == null ? "下载异常" : e.Error.Message;
            }
            else
            {
                if (e.Cancelled)
                {
                    args.State = DownloadCompleteState.Cancelled;
                }
                else
                {
                    args.State = DownloadCompleteState.Completed;
                }
            }
            // A suspended download raises no completion event at all, whatever its state.
            if (this.DownloadCompleted != null && !this.IsSuspend)
            {
                this.DownloadCompleted(this, args);
            }
        }

        /// <summary>
        /// 异步实现下载操作的接口方法
        /// </summary>
        /// <param name="sender">忽略</param>
        /// <param name="e">存放一个包含url和fileName的字典</param>
        private void BgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Dictionary<string, string> param = e.Argument as Dictionary<string, string>;
            // Without the dictionary built by DownloadAsync the worker returns without
            // downloading.
            if (param == null) { return; };
            string url = param["url"], fileName = param["fileName"];
            DownloadFile(url, fileName);
        }

        public void DownloadAsync(string url, string fileName, object userState)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("url", url);
            param.Add("fileName", fileName);
            // Also stored in fields so the completion handler can report them back and CancelAsync
            // knows which files to delete.
            this.url = url;
            this.fileName = fileName;
            this.userState = userState;
            if (this.bgWorker != null)
            {
                this.bgWorker.RunWorkerAsync(param);
            }
        }

        /// <summary>
        /// 取消异步下载操作
        /// </summary>
        public void CancelAsync(bool IsDelete = false)
        {
            // Set first so the copy loop exits at its next chunk and the completion event is
            // suppressed.
            IsSuspend = true;
            try
            {
                if (this.bgWorker != null)
                {
                    this.bgWorker.CancelAsync();
                }
                // Deleting the target, .temp and .etag files removes the saved progress and ETag,
                // so the next download starts from byte zero.
                if (IsDelete)
                {
                    if (File.Exists(fileName))
                    {
                        File.Delete(fileName);
                    }
                    String tempFileName = GetLocalTempFileName(fileName);
                    if (File.Exists(tempFileName))
                    {
                        File.Delete(tempFileName);
                    }
                    String etagFileName = GetLocalEtagFileName(fileName);
                    if (File.Exists(etagFileName))
                    {
                        File.Delete(etagFileName);
                    }
                }
                
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// 根据指定的URL和路径进行文件下载
        /// </summary>
        /// <param name="url">要下载的文件的URL</param>
        /// <param name="fileName">存放该文件的全路径</param>
        private void DownloadFile(string url, string fileName)
        {
            Dictionary<string, long> userState = new Dictionary<string, long>();
            FileMode fileMode = FileMode.Create;
            String tempFileName = GetLocalTempFileName(fileName);
            // This probe runs outside the try below, so its rethrown exceptions leave DownloadFile
            // and reach the worker as an error; it also fills contentLength, which the next line
            // reads.
            bool isResume = CanFileResume(url, fileName);
            long lStartPosition = 0;
            userState["totalSize"] = contentLength;
            try
            {
                Uri uri = new Uri(url);
                HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
                request.Proxy.Credentials = CredentialCache.DefaultCredentials;
                // Resuming needs both a resumable server and an existing .temp file; the request
                // then asks for the bytes from the temp file's length onward, and they are
                // appended.
                if (isResume)
                {
                    if (File.Exists(tempFileName))
                    {
                        FileInfo localFileInfo = new FileInfo(tempFileName);
                        request.AddRange(localFileInfo.Length);
                        lStartPosition = localFileInfo.Length;
                        userState["receSize"] = lStartPosition;
                        fileMode = FileMode.Append;
                    }
                }
                // The request is skipped when the temp file already holds the full length, e.g.
                // 1000 of 1000 bytes, and the code goes straight to the rename; an unknown length
                // of 0 always requests.
                if (contentLength <= 0 || lStartPosition < contentLength)
                {
                    using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                    {
                        if (response != null)
                        {
                            // A server that ignores the range and answers with a full body (any
                            // status other than 206) would otherwise be appended after the old
                            // bytes, so the file is rewritten from the start.
                            if (fileMode == FileMode.Append && response.StatusCode != HttpStatusCode.PartialContent)
                            {
                                fileMode = FileMode.Create;
                                lStartPosition = 0;
                                userState["receSize"] = 0;
                            }
                            using (Stream stream = response.GetResponseStream())
                            {
                                byte[] buffer = new byte[DownloadMng._bufferSize];
                                int bytesSize;
                                using (FileStream fs = new FileStream(tempFileName, fileMode))
                                {
                                    while ((bytesSize = stream.Read(buffer, 0, DownloadMng._bufferSize)) > 0)
                                    {
                                        // Returning here also skips the rename below, leaving the
                                        // partial .temp file in place for a later resume.
                                        if (this.IsSuspend || this.IsException || this.bgWorker.CancellationPending)
                                        {
                                            return;
                                        }
                                        fs.Write(buffer, 0, bytesSize);
                                        lStartPosition += bytesSize;
                                        userState["receSize"] = lStartPosition;
                                        // The percentage is received bytes over total bytes, e.g.
                                        // 16384 of 65536 gives 25; when the length is unknown it
                                        // stays 0.
                                        this.bgWorker.ReportProgress(contentLength > 0 ? (int)(((double)lStartPosition / (double)contentLength) * 100) : 0, userState);
                                    }
                                }
                            }
                        }
                    }
                }
                // An existing target is deleted first because File.Move throws when the
                // destination exists.
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
                File.Move(tempFileName, fileName);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                // The flag, not the exception, is what makes the completion event report
                // Exception.
                IsException = true;
            }
        }

        /// <summary>
        /// Sends a separate full request just to read headers, and resumes only when ranges are
        /// supported and the ETag is unchanged. For example, a saved ETag equal to the server's
        /// gives true, while a first download with no .etag file yet gives false.
        /// </summary>
        private bool CanFileResume(string url, string fileName)
        {
            try
            {
                HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
                request.Proxy.Credentials = CredentialCache.DefaultCredentials;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    InitByServer(response);
                    bool modified = DoesRemoteFileModified(response, fileName);
                    if (this.supportAcceptRange && !modified)
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Only an explicit Accept-Ranges value of none counts as no support; a missing header is
        /// treated as support, and the 206 check in DownloadFile handles servers that still ignore
        /// ranges.
        /// </summary>
        private bool SupportAcceptRanges(WebResponse res)
        {
            if (res.Headers["Accept-Ranges"] != null)
            {
                String acceptRanges = res.Headers["Accept-Ranges"];
                if (acceptRanges == "none")
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Whenever the ETag is new or differs, it is written to the .etag file, so the next probe
        /// compares against it. A server without an ETag always counts as modified, which rules out
        /// resuming.
        /// </summary>
        private bool DoesRemoteFileModified(WebResponse resp, string fileName)
        {
            if (String.IsNullOrEmpty(etag))
            {
                return true;
            }
            String localEtagFileName = GetLocalEtagFileName(fileName);

            if (File.Exists(localEtagFileName))
            {
                String localETag = File.ReadAllText(localEtagFileName);
                if (etag != localETag)
                {
                    File.WriteAllText(localEtagFileName, etag);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                File.WriteAllText(localEtagFileName, etag);
                return true;
            }
        }

        /// <summary>
        /// These three fields are overwritten on each probe and read later by DownloadFile and
        /// DoesRemoteFileModified, so the probe must run first.
        /// </summary>
        private void InitByServer(WebResponse resp)
        {
            etag = resp.Headers["ETag"];
            contentLength = GetContentLength(resp);
            supportAcceptRange = SupportAcceptRanges(resp);
        }

        /// <summary>
        /// Returns 0 when the header is missing or not a number, which DownloadFile treats as an
        /// unknown size.
        /// </summary>
        private long GetContentLength(WebResponse resp)
        {
            long lRes = 0;
            if (resp.Headers["Content-Length"] != null)
            {
                String strContentLength = resp.Headers["Content-Length"];
                if (!long.TryParse(strContentLength, out lRes))
                {
                    lRes = 0;
                }
            }
            return lRes;
        }

        /// <summary>
        /// The .etag and .temp names are built by adding a suffix to the target path, so the same
        /// path maps to the same sidecar files across runs.
        /// </summary>
        public static String GetLocalEtagFileName(String fileName)
        {
            return fileName + ".etag";
        }

        public static String GetLocalTempFileName(String fileName)
        {
            return fileName + ".temp";
        }

        /// <summary>
        /// 用于记录错误日志
        /// </summary>
        public static NLog.Logger logger = LogManager.GetLogger("DownloadMng");
        /// <summary>
        /// 下载时缓冲区读取的大小
        /// </summary>
        private static readonly int _bufferSize = 1024 * 32;
    }

    /// <summary>
    /// 下载时的进度改变内容
    /// </summary>
    public class DownloadProgressChangedEventArgs
    {
        /// <summary>
        /// 已下载的大小
        /// </summary>
        public long ReceSize { get; set; }
        /// <summary>
        /// 下载总大小
        /// </summary>
        public long TotalSize { get; set; }
        /// <summary>
        /// 当前已完成的百分比
        /// </summary>
        public int ProgressPercentage { get; set; }
        /// <summary>
        /// 用户自定义参数
        /// </summary>
        public object UserState { get; set; }
    }

    /// <summary>
    /// 下载完成后的状态参数
    /// </summary>
    public class DownloadCompletedEventArgs
    {
        /// <summary>
        /// 下载结束时的状态，取值有：Completed | Cancelled | Exception
        /// </summary>
        public DownloadCompleteState State { get; set; }
        /// <summary>
        /// 消息描述
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// 下载地址
        /// </summary>
        public string Url { get; set; }
        /// <summary>
        /// 下载储存路径
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// 用户自定义参数
        /// </summary>
        public object UserState { get; set; }
    }
}
