/*
 * Moves a list of storage objects between local files and URLs built from the configured endpoint,
 * with one background thread per Start call. Start sets IsRunning and clears the stop flag under a
 * lock. Run then walks the objects not yet in done and calls Download or Upload for each. Both
 * stream through Copy, which updates each object's TransferredSize, raises progress, and throws
 * OperationCanceledException once Stop has set the flag. Run turns each result or exception into a
 * completion state, and the done set, kept across runs, decides what a later Start transfers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using NLog;
using Util.Download.Entity;

namespace Util.Download
{
    /// <summary>
    /// A transfer task: downloads (GET, resumed with Range from TransferredSize) or uploads (PUT)
    /// its objects one after the other on a background thread. Each finished object raises
    /// DownloadUploadCompleted with PART_STATE, the end of all with SUCCESS (BookObject = the
    /// first object); a failure raises its state for the failing object and ends the task.
    /// Stop() ends the task silently after the current block; Start() resumes the objects left.
    /// </summary>
    public class BookObjectDownloadUpload
    {
        private static Logger logger = LogManager.GetLogger(typeof(BookObjectDownloadUpload).FullName);

        private readonly bool upload;
        private readonly bool reportProgress;
        /// <summary>
        /// Objects finished in any earlier run of this instance. It is also the lock that makes the
        /// IsRunning check and set in Start atomic, so two racing Start calls start one thread
        /// between them.
        /// </summary>
        private readonly HashSet<BookObject> done = new HashSet<BookObject>();
        /// <summary>
        /// Written by Stop on the caller's thread and read by Copy on the transfer thread; volatile
        /// so the copy loop sees the change.
        /// </summary>
        private volatile bool stopping;

        public string Tag { get; private set; }

        public List<BookObject> BookObjects { get; private set; }

        public bool IsRunning { get; private set; }

        public event EventHandler<DownloadUploadCompletedEventArgs> DownloadUploadCompleted;

        public event EventHandler<DownloadUploadProgressChangedEventArgs> DownloadUploadProgressChanged;

        internal BookObjectDownloadUpload(string tag, List<BookObject> bookObjects, bool upload, bool reportProgress)
        {
            Tag = tag;
            BookObjects = bookObjects;
            this.upload = upload;
            this.reportProgress = reportProgress;
        }

        public void Start()
        {
            lock (done)
            {
                if (IsRunning)
                    return;
                IsRunning = true;
                // Clearing the flag here keeps a Stop made during the previous run from cancelling
                // the new one.
                stopping = false;
            }
            new Thread(Run) { IsBackground = true, Name = "transfer " + Tag }.Start();
        }

        public void Stop()
        {
            stopping = true;
        }

        private void Run()
        {
            // ToList takes a snapshot, so adding to done inside the loop does not disturb the
            // enumeration. Objects already done are skipped, which makes a restarted task resume
            // where it stopped.
            foreach (BookObject obj in BookObjects.Where(o => !done.Contains(o)).ToList())
            {
                DownloadUploadCompleteState state;
                try
                {
                    if (upload)
                        Upload(obj);
                    else
                        Download(obj);
                    state = DownloadUploadCompleteState.PART_STATE;
                }
                catch (OperationCanceledException)
                {
                    // A cancel from Stop ends the run with no event. The current object stays out
                    // of done, so the next Start transfers it again, and a download resumes from
                    // its .tmp file.
                    IsRunning = false;
                    return;
                }
                catch (WebException ex) when (ex.Response is HttpWebResponse)
                {
                    logger.Error(ex, ObjectUrl(obj.ObsInfo));
                    // The server answered with an error status: PANDDING_ERROR for a download,
                    // FAILED for an upload.
                    state = upload ? DownloadUploadCompleteState.FAILED : DownloadUploadCompleteState.PANDDING_ERROR;
                }
                catch (WebException ex)
                {
                    logger.Error(ex, ObjectUrl(obj.ObsInfo));
                    // No HTTP response at all (name resolution, connection or timeout failure),
                    // reported as NONET for a download.
                    state = upload ? DownloadUploadCompleteState.FAILED : DownloadUploadCompleteState.NONET;
                }
                catch (Exception ex)
                {
                    logger.Error(ex, obj.ObsInfo?.DownloadUploadFile);
                    state = DownloadUploadCompleteState.FAILED;
                }
                if (state == DownloadUploadCompleteState.PART_STATE)
                {
                    done.Add(obj);
                    Raise(obj, state);
                }
                else
                {
                    // Any other state ends the task at this object; the object stays out of done,
                    // so a later Start retries it first.
                    IsRunning = false;
                    Raise(obj, state);
                    return;
                }
            }
            IsRunning = false;
            // FirstOrDefault gives null when BookObjects is empty. A Start with every object
            // already done reaches here at once and raises SUCCESS again.
            Raise(BookObjects.FirstOrDefault(), DownloadUploadCompleteState.SUCCESS);
        }

        private void Raise(BookObject obj, DownloadUploadCompleteState state)
        {
            // Handlers run on the transfer thread, not on the caller's thread.
            DownloadUploadCompleted?.Invoke(this, new DownloadUploadCompletedEventArgs { BookObject = obj, State = state });
        }

        private static string ObjectUrl(ObsInfo info)
        {
            // TrimStart avoids a double slash: key "/books/a.pdf" in bucket "cdn" gives EndPoint +
            // "/cdn/books/a.pdf".
            return ObsConstant.EndPoint + "/" + info.BucketName + "/" + info.ObjectKey.TrimStart('/');
        }

        private void Download(BookObject obj)
        {
            string file = obj.ObsInfo.DownloadUploadFile;
            string part = file + ".tmp";
            // Bytes kept from an earlier, interrupted attempt; AddRange(have) then asks for the
            // rest, e.g. have 400 requests bytes 400 onward.
            long have = File.Exists(part) ? new FileInfo(part).Length : 0;
            var request = (HttpWebRequest)WebRequest.Create(ObjectUrl(obj.ObsInfo));
            request.Timeout = 30000;
            if (have > 0)
                request.AddRange(have);
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                // A server that ignores Range sends the whole object again.
                if (response.StatusCode != HttpStatusCode.PartialContent)
                    have = 0;
                // Fills only an unknown size: 400 kept bytes plus a ContentLength of 600 gives
                // 1000.
                if (obj.Size <= 0 && response.ContentLength > 0)
                    obj.Size = have + response.ContentLength;
                using (Stream input = response.GetResponseStream())
                using (var output = new FileStream(part, have > 0 ? FileMode.Append : FileMode.Create, FileAccess.Write))
                    Copy(obj, input, output, have);
            }
            // The .tmp file replaces the target only after the whole body is copied; an exception
            // before this point leaves it for the next resume.
            if (File.Exists(file))
                File.Delete(file);
            File.Move(part, file);
        }

        private void Upload(BookObject obj)
        {
            string file = obj.ObsInfo.DownloadUploadFile;
            var request = (HttpWebRequest)WebRequest.Create(ObjectUrl(obj.ObsInfo));
            request.Method = "PUT";
            request.Timeout = 30000;
            request.ContentType = "application/octet-stream";
            using (var input = File.OpenRead(file))
            {
                // Taking the size from the file gives ReportProgress a total before any byte is
                // sent.
                obj.Size = input.Length;
                request.ContentLength = input.Length;
                using (Stream output = request.GetRequestStream())
                    Copy(obj, input, output, 0);
            }
            // Reading the response completes the PUT; an error status surfaces here as the
            // WebException that Run maps to FAILED.
            request.GetResponse().Close();
        }

        private void Copy(BookObject obj, Stream input, Stream output, long start)
        {
            // Starting at start makes a resumed download's TransferredSize include the kept bytes.
            obj.TransferredSize = start;
            byte[] buf = new byte[65536];
            DateTime last = DateTime.Now;
            long lastBytes = start;
            int n;
            while ((n = input.Read(buf, 0, buf.Length)) > 0)
            {
                // The flag is checked after a read and before the write, so the block just read is
                // dropped when stopping.
                if (stopping)
                    throw new OperationCanceledException();
                output.Write(buf, 0, n);
                obj.TransferredSize += n;
                double secs = (DateTime.Now - last).TotalSeconds;
                if (reportProgress && secs >= 0.5)
                {
                    // MB per second since the last report: 3,000,000 bytes over 0.6 s gives 5.
                    ReportProgress(obj, (obj.TransferredSize - lastBytes) / secs / 1000000);
                    last = DateTime.Now;
                    lastBytes = obj.TransferredSize;
                }
            }
            // A closing report with speed 0 marks the end of this object.
            if (reportProgress)
                ReportProgress(obj, 0);
        }

        private void ReportProgress(BookObject obj, double speed)
        {
            // Sums every object, not just this one, so the percentage covers the whole task. Min
            // keeps an over-count from pushing past 100, and objects of size 0 add nothing.
            // Example: sizes 1000 and 3000 with 1000 and 1500 moved give 2500*100/4000 = 62.
            long total = BookObjects.Sum(o => o.Size);
            long moved = BookObjects.Sum(o => Math.Min(o.TransferredSize, o.Size));
            DownloadUploadProgressChanged?.Invoke(this, new DownloadUploadProgressChangedEventArgs
            {
                BookObject = obj,
                TotalTransferredPercentage = total > 0 ? (int)(moved * 100 / total) : 0,
                Speed = speed
            });
        }
    }
}
