/*
 * Downloads book chapters on one background thread, then checks, extracts and records each one and
 * reports progress, completion and errors through static events. Callers add chapters with
 * StacksEnQueue and then call Queue to wake the thread. The thread dequeues each chapter, saves it
 * to a temp file through a DownloadMng, and keeps that manager in dmList until it finishes. The
 * completion handler checks the result, extracts the archive with keys built from an MD5 hash, and
 * marks the chapter in AlbumChapterDB. Pausing a chapter or calling InterruptDownload removes that
 * book's queued chapters and cancels its running managers, under the same locks the thread uses.
 */
using DigiBook.Db;
using DigiBook.Entity;
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Util;

namespace DigiBook.Utils
{
    public class BookQueue
    {
        public static Logger logger = LogManager.GetLogger("BookQueue");
        /// <summary>
        /// Wraps one queued chapter. The same instance is passed to DownloadAsync as user state, so
        /// the progress and completion handlers get it back from their event args.
        /// </summary>
        public class BookQueueInfo
        {
            public BookStoreItemChapterInfo chapter { get; set; }
        }
        public delegate void CompleteDelegate(BookQueueInfo b);
        public delegate void ErrorDelegate(BookQueueInfo b, Exception ex);
        public delegate void ProgressChangedDelegate(BookQueueInfo b);
        public static event CompleteDelegate OnComplete;
        public static event ErrorDelegate OnError;
        public static event ProgressChangedDelegate OnProgressChanged;
        /// <summary>
        /// Builds the digit table, an empty queue and an event that starts signaled, so the
        /// thread's first wait returns at once. It then starts the download thread as a background
        /// thread, which does not keep the process alive on exit.
        /// </summary>
        static BookQueue()
        {
            // Maps 0–31 to one character each, giving the base-32 digits BinaryToCode32 uses; the
            // key values from Md5ConvertTo32 depend on this exact order.
            Code32 = new Dictionary<int, string>
            {
                {0,"0"},
                {1,"1"},
                {2,"2"},
                {3,"3"},
                {4,"4"},
                {5,"5"},
                {6,"6"},
                {7,"7"},
                {8,"8"},
                {9,"9"},
                {10,"a"},
                {11,"b"},
                {12,"c"},
                {13,"d"},
                {14,"e"},
                {15,"f"},
                {16,"g"},
                {17,"h"},
                {18,"i"},
                {19,"j"},
                {20,"k"},
                {21,"l"},
                {22,"m"},
                {23,"n"},
                {24,"o"},
                {25,"p"},
                {26,"q"},
                {27,"r"},
                {28,"s"},
                {29,"t"},
                {30,"u"},
                {31,"v"},
            };
            Stacks = new Queue<BookQueueInfo>();

            autoEvent = new AutoResetEvent(true);

            Thread downloadThread = new Thread(() => Download());
            downloadThread.Name = "下载教材";
            downloadThread.IsBackground = true;
            downloadThread.Start();
        }
        /// <summary>
        /// 下载线程
        /// </summary>
        private static void Download()
        {
            // Runs for the life of the process; the catch below logs any failure and keeps the
            // loop going, so one bad entry cannot stop later downloads.
            while (true)
            {
                try
                {
                    BookQueueInfo binfo = null;
                    // Takes at most one entry per pass under the queue lock, which StacksEnQueue,
                    // InterruptDownload and the pause handler also use.
                    lock (Stacks)
                    {
                        if (Stacks.Count > 0)
                        {
                            binfo = Stacks.Dequeue();
                        }
                    }
                    if (binfo != null)
                    {
                        Uri downloadUri = new Uri(binfo.chapter.ChapterDownloadUrl);
                        // Only http and https addresses are downloaded; an entry with any other
                        // scheme is dequeued and dropped without an event. A malformed address
                        // makes the Uri constructor throw, and the catch logs it.
                        if (downloadUri.Scheme.Equals(Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase)
                            || downloadUri.Scheme.Equals(Uri.UriSchemeHttp, StringComparison.OrdinalIgnoreCase))
                        {
                            // Files go under the cache dir in BookId\BookVersion\; the completion
                            // handler rebuilds this same path to find the temp file, so both must
                            // stay in step.
                            string downloadPath = System.IO.Path.Combine(GlobalData.UserBookCacheDir, $@"{binfo.chapter.BookId}\{binfo.chapter.BookVersion}\");
                            string localFile = System.IO.Path.Combine(downloadPath, $@"{binfo.chapter.Uuid}.ygb.tmp");
                            if (!System.IO.Directory.Exists(downloadPath))
                                System.IO.Directory.CreateDirectory(downloadPath);
                            // Deletes a leftover temp file from an earlier attempt so the new
                            // download does not mix with old bytes.
                            if (System.IO.File.Exists(localFile))
                                System.IO.File.Delete(localFile);

                            DownloadMng dm = new DownloadMng();
                            dm.DownloadCompleted += Dm_DownloadCompleted;
                            dm.DownloadProgressChanged += Dm_DownloadProgressChanged;
                            dm.DownloadAsync(binfo.chapter.ChapterDownloadUrl, localFile, binfo);
                            // Uuid is set to the book id, not the chapter id, so that a pause or
                            // interrupt can find every manager of a book by BookId.
                            dm.Uuid = binfo.chapter.BookId;
                            // Registering the manager lets InterruptDownload and the pause handler
                            // cancel it; Dm_DownloadCompleted removes it again.
                            lock (dmList)
                            {
                                dmList.Add(dm);
                            }
                        }
                        
                        
                    }
                    // Sleeps only when the queue is empty. Queue sets the event, and the
                    // AutoResetEvent clears itself after releasing this wait.
                    if (Stacks.Count <= 0)
                        autoEvent.WaitOne();
                }
                catch (Exception ex)
                {
                    logger.Error(ex);
                }
            }
        }
        /// <summary>
        /// Attached to each chapter in StacksEnQueue. When a chapter's IsPaused becomes true, it
        /// drops every queued chapter of the same book and cancels that book's running managers
        /// with CancelAsync(false).
        /// </summary>
        private static void Chapter_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsPaused")
            {
                BookStoreItemChapterInfo chapter = sender as BookStoreItemChapterInfo;
                if (chapter != null && chapter.IsPaused)
                {
                    var bid = chapter.BookId;
                    lock (Stacks)
                    {
                        if (Stacks.Count > 0)
                        {
                            // Keeps the entries of other books and rebuilds the queue from them;
                            // Reverse enqueues them in the opposite of their previous order.
                            Queue<BookQueueInfo> newList = new Queue<BookQueueInfo>();
                            foreach (var info in Stacks)
                            {
                                if (info != null && info.chapter.BookId != bid)
                                {
                                    newList.Enqueue(info);
                                }
                            }
                            Stacks.Clear();
                            foreach (var info in newList.Reverse())
                            {
                                Stacks.Enqueue(info);
                            }
                        }
                    }
                    lock (dmList)
                    {
                        dmList.RemoveAll(info =>
                        {
                            if (info == null || info.Uuid == bid)
                            {
                                info.CancelAsync(false);
                                return true;
                            }
                            return false;
                        });
                    }
                }
            }
        }
        /// <summary>
        /// 强制中断下载
        /// </summary>
        public static void InterruptDownload(string bookId, bool IsDelete = false)
        {
            if (string.IsNullOrWhiteSpace(bookId))
                return;
            lock (Stacks)
            {
                if (Stacks.Count > 0)
                {
                    Queue<BookQueueInfo> newList = new Queue<BookQueueInfo>();
                    bool isContains = false;
                    foreach (var info in Stacks)
                    {
                        // Null entries count as matches here, so they are dropped along with the
                        // book's chapters.
                        if (info != null && info.chapter.BookId != bookId)
                        {
                            newList.Enqueue(info);
                        }
                        else
                        {
                            isContains = true;
                        }
                    }
                    // The queue is rebuilt only when something was removed; otherwise its order is
                    // left as it was.
                    if (isContains)
                    {
                        Stacks.Clear();
                        foreach (var info in newList.Reverse())
                        {
                            Stacks.Enqueue(info);
                        }
                    }
                }
            }
            lock (dmList)
            {
                dmList.RemoveAll(info =>
                {
                    if (info == null || info.Uuid == bookId)
                    {
                        info.CancelAsync(IsDelete);
                        return true;
                    }
                    return false;
                });
            }
        }
        /// <summary>
        /// Raised by DownloadMng while a chapter downloads. The update is ignored once the book is
        /// no longer in LocalBooks. Otherwise ReceSize is stored on the book item before
        /// OnProgressChanged is raised.
        /// </summary>
        private static void Dm_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs args)
        {
            var binfo = args.UserState as BookQueueInfo;
            if (!GlobalData.LocalBooks.ContainsKey(binfo.chapter.BookId))
                return;
            var item = GlobalData.LocalBooks[binfo.chapter.BookId];
            item.UpdateDownload(binfo.chapter.Uuid, args.ReceSize);

            if (OnProgressChanged != null)
            {
                OnProgressChanged(binfo);
            }
        }
        /// <summary>
        /// Runs when a manager finishes in any state. It first removes the manager from dmList,
        /// then checks in a fixed order: a paused book, a cancelled download, a download exception,
        /// a size mismatch and a missing or short temp file. Only when all pass does it extract the
        /// archive and mark the chapter downloaded.
        /// </summary>
        private static void Dm_DownloadCompleted(object sender, DownloadCompletedEventArgs args)
        {
            lock (dmList)
            {
                DownloadMng dm = sender as DownloadMng;
                if (dm != null && dmList.Contains(dm))
                {
                    dmList.Remove(dm);
                }
            }
            var binfo = args.UserState as BookQueueInfo;
            if (!GlobalData.LocalBooks.ContainsKey(binfo.chapter.BookId))
                return;
            try
            {
                var item = GlobalData.LocalBooks[binfo.chapter.BookId];
                // The paused check comes before the state checks, so a download cancelled by a
                // pause ends in PauseDownload rather than StopDownload.
                if (item.IsPaused)
                {
                    item?.PauseDownload();
                    return;
                }
                else if (args.State == DownloadCompleteState.Cancelled)
                {
                    GlobalData.LocalBooks[binfo.chapter.BookId].StopDownload();
                    return;
                }
                else if (args.State == DownloadCompleteState.Exception)
                {
                    // The chapter is marked as failed and OnError raised only while the book is
                    // not yet in error, so several failing chapters of one book report once.
                    if (item?.IsError()==false)
                    {
                        AlbumChapterDB.UpdateExceptioned(binfo.chapter.Uuid);
                        OnError?.Invoke(binfo, new Exception(args.Message));
                    }
                    // If the network is up, the book stops with an exception status. If it is
                    // down, the book is paused instead, and UpdatePartStatus is cleared before
                    // PauseDownload and set to "error" after it.
                    if (Internet.IsNetworkAlive())
                        item?.StopDownloadException();
                    else
                    {
                        item.UpdatePartStatus = "";
                        item?.PauseDownload();
                        item.UpdatePartStatus = "error";
                    }
                    InterruptDownload(binfo.chapter.BookId, false);
                    return;
                }
                else if (binfo.chapter.BytesReceived - binfo.chapter.ChapterSize != 0)
                {
                    if (item?.IsError() == false)
                    {
                        AlbumChapterDB.UpdateExceptioned(binfo.chapter.Uuid);
                        OnError?.Invoke(binfo, new Exception("下载文件数据丢失"));
                    }
                    item?.StopDownloadException();
                    InterruptDownload(binfo.chapter.BookId, false);
                    return;
                }
                string downloadPath = System.IO.Path.Combine(GlobalData.UserBookCacheDir, $@"{binfo.chapter.BookId}\{binfo.chapter.BookVersion}\");
                string localFile = System.IO.Path.Combine(downloadPath, $@"{binfo.chapter.Uuid}.ygb");
                string nfp = System.IO.Path.Combine(downloadPath, $@"{binfo.chapter.Uuid}.ygb.tmp");
                // A temp file under 5000 bytes is treated as missing.
                if (!System.IO.File.Exists(nfp) || new System.IO.FileInfo(nfp).Length < 5000)
                {
                    if (item?.IsError() == false)
                    {
                        AlbumChapterDB.UpdateExceptioned(binfo.chapter.Uuid);
                        OnError?.Invoke(binfo, new Exception("下载文件丢失"));
                    }
                    item?.StopDownloadException();
                    InterruptDownload(binfo.chapter.BookId, false);
                    return;
                }
                // Files are extracted into a BookId subfolder of the version folder, so all
                // chapters of one book version share one extraction folder.
                string unzupPath = System.IO.Path.Combine(downloadPath, binfo.chapter.BookId);
                try
                {
                    if (!System.IO.Directory.Exists(unzupPath))
                    {
                        System.IO.Directory.CreateDirectory(unzupPath);
                    }
                    // The keys come from the chapter id followed by the book item's id; the list
                    // is passed to ZipHelper.UnZip as an array.
                    var keys = Md5ConvertTo32(binfo.chapter.Uuid + item.Uuid);
                    if (keys == null || !ZipHelper.UnZip(nfp, unzupPath, keys.ToArray()))
                    {
                        // A temp file that fails to extract is deleted, so the next attempt starts
                        // from scratch.
                        if (!string.IsNullOrEmpty(nfp) && System.IO.File.Exists(nfp))
                        {
                            System.IO.File.Delete(nfp);
                        }
                        if (item?.IsError() == false)
                        {
                            AlbumChapterDB.UpdateExceptioned(binfo.chapter.Uuid);
                            OnError?.Invoke(binfo, new Exception("下载文件解压出错"));
                        }
                        item?.StopDownloadException();
                        InterruptDownload(binfo.chapter.BookId, false);
                        return;
                    }
                    else
                    {
                        AlbumChapterDB.UpdateDownloadedById(binfo.chapter.Uuid, true);
                    }

                    try
                    {
                        if (System.IO.File.Exists(localFile))
                        {
                            System.IO.File.Delete(localFile);
                        }
                        // After a successful extraction the temp file replaces any earlier .ygb. A
                        // failed rename is only logged, and OnComplete is still raised.
                        System.IO.File.Move(nfp, localFile);
                    }
                    catch (Exception rex)
                    {
                        logger.Error(rex);
                    }

                    if (OnComplete != null)
                    {
                        OnComplete(binfo);
                    }
                }
                catch (Exception ex)
                {
                    // An error during extraction or bookkeeping pauses the book instead of
                    // stopping it and raises no OnError.
                    item?.PauseDownload();
                    logger.Error(ex);
                    return;
                }

                // Calls UpdateDownload with only the chapter id once extraction succeeded.
                item?.UpdateDownload(binfo.chapter.Uuid);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                if (OnError != null) OnError.Invoke(binfo, ex);
                if (GlobalData.LocalBooks.ContainsKey(binfo.chapter.BookId))
                    GlobalData.LocalBooks[binfo.chapter.BookId].StopDownload();
            }

        }
        /// <summary>
        /// Handles completion from a System.Net-style download, which uses AsyncCompletedEventArgs.
        /// Unlike Dm_DownloadCompleted, it renames the temp file to .ygb before extracting and
        /// extracts from the .ygb file.
        /// </summary>
        private static void Wc_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            BookQueueInfo binfo = e.UserState as BookQueueInfo;
            if (!GlobalData.LocalBooks.ContainsKey(binfo.chapter.BookId))
                return;
            if (e.Cancelled)
            {
                GlobalData.LocalBooks[binfo.chapter.BookId].StopDownload();
            }
            else if (e.Error != null)
            {
                // On an error, only an index chapter stops the whole book; other chapters just
                // raise OnError.
                if (binfo.chapter.IsIndex)
                {
                    GlobalData.LocalBooks[binfo.chapter.BookId].StopDownload();
                }
                if (OnError != null) OnError(binfo, e.Error);
            }
            else
            {
                BookStoreItem item = GlobalData.LocalBooks[binfo.chapter.BookId];

                // When the received size differs from ChapterSize, the chapter's size is taken as
                // received and it is reported complete without any extraction.
                if (binfo.chapter.BytesReceived != binfo.chapter.ChapterSize)
                {
                    binfo.chapter.BytesReceived = binfo.chapter.ChapterSize;
                    item.UpdateDownload(binfo.chapter.Uuid);
                    if (OnComplete != null)
                    {
                        OnComplete(binfo);
                    }
                }
                else
                {
                    item.UpdateDownload(binfo.chapter.Uuid);

                    string downloadPath = System.IO.Path.Combine(GlobalData.UserBookCacheDir, $@"{binfo.chapter.BookId}\{binfo.chapter.BookVersion}\");
                    string localFile = System.IO.Path.Combine(downloadPath, $@"{binfo.chapter.Uuid}.ygb");
                    string nfp = System.IO.Path.Combine(downloadPath, $@"{binfo.chapter.Uuid}.ygb.tmp");
                    System.IO.FileInfo fi = new System.IO.FileInfo(nfp);
                    if (fi.Length < 5000)
                    {
                        if (OnError != null) OnError(binfo, e.Error);
                        GlobalData.LocalBooks[binfo.chapter.BookId].StopDownload();
                        return;
                    }
                    else
                    {
                        System.IO.File.Move(nfp, localFile);
                    }
                    string unzupPath = System.IO.Path.Combine(downloadPath, binfo.chapter.BookId);
                    try
                    {
                        if (!System.IO.Directory.Exists(unzupPath))
                        {
                            System.IO.Directory.CreateDirectory(unzupPath);
                        }
                        var keys = Md5ConvertTo32(binfo.chapter.Uuid + item.Uuid);
                        // A .ygb that fails to extract is deleted, but OnComplete below is still
                        // raised either way.
                        if (keys == null || !ZipHelper.UnZip(localFile, unzupPath,keys.ToArray()))
                        {
                            if (!string.IsNullOrEmpty(localFile) && System.IO.File.Exists(localFile))
                            {
                                System.IO.File.Delete(localFile);
                            }
                        }
                        else
                        {
                            AlbumChapterDB.UpdateDownloadedById(binfo.chapter.Uuid, true);
                        }

                        if (OnComplete != null)
                        {
                            OnComplete(binfo);
                        }
                    }
                    catch (Exception ex)
                    {
                        if (OnError != null) OnError(binfo, e.Error);
                        GlobalData.LocalBooks[binfo.chapter.BookId].StopDownload();
                        logger.Error(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Filled in the static constructor; BinaryToCode32 reads it.
        /// </summary>
        public static Dictionary<int, string> Code32;

        /// <summary>
        /// Hashes the UTF-8 bytes of the text with MD5, writes the 16 bytes as a 128-bit binary
        /// string and converts that to base 32. The fixed-width form always has 25 full groups plus
        /// a 3-bit top group. When the first byte is 0x00, that form starts with a "0" digit, so
        /// the form with no leading zeros differs and is put first, giving two keys. Otherwise the
        /// list holds one key. On an exception it returns a list holding a single null.
        /// </summary>
        private static List<string> Md5ConvertTo32(string content)
        {
            try
            {
                List<string> keys = new List<string>();
                MD5 md5 = new MD5CryptoServiceProvider();
                byte[] r = md5.ComputeHash(Encoding.UTF8.GetBytes(content));
                string binStr = "";
                foreach (var i in r)
                {
                    // PadLeft keeps every byte at 8 bits; for example 5 becomes "00000101", so the
                    // string is always 128 characters long.
                    binStr += Convert.ToString(i, 2).PadLeft(8, '0');
                }
                keys.Add(BinaryToCode32(binStr));
                if (binStr.StartsWith("0"))
                {
                    string k = BinaryToCode32(binStr.TrimStart('0'));
                    if (k != keys[0])
                    {
                        keys.Insert(0, k);
                    }
                }
                return keys;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                List<string> keys = new List<string>();
                keys.Add(null);
                return keys;
            }

        }

        /// <summary>
        /// Reads the binary string in 5-bit groups from the right and puts each group's digit in
        /// front. A final group shorter than 5 bits is written only when it is not zero. For
        /// example "1000001" gives "00001" = 1 → "1", then "10" = 2 → "21", while "0000001" gives
        /// only "1". An empty string gives an empty result.
        /// </summary>
        private static string BinaryToCode32(string binary)
        {
            string code = "";

            while (binary.Length > 0)
            {
                int len = binary.Length < 5 ? binary.Length : 5;
                var v = Convert.ToInt32(binary.Substring(binary.Length - len, len), 2);
                if ((len < 5 && v != 0) || len == 5)
                {
                    code = Code32[v] + code;
                }
                binary = binary.Remove(binary.Length - len, len);
            }
            return code;
        }

        /// <summary>
        /// Holds the managers that are still running; every access locks the list itself.
        /// </summary>
        static List<DownloadMng> dmList = new List<DownloadMng>();


        /// <summary>
        /// The System.Net counterpart of Dm_DownloadProgressChanged; it stores BytesReceived on the
        /// book item and then raises OnProgressChanged.
        /// </summary>
        private static void Wc_DownloadProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e)
        {
            BookQueueInfo binfo = e.UserState as BookQueueInfo;
            if (!GlobalData.LocalBooks.ContainsKey(binfo.chapter.BookId))
                return;
            BookStoreItem item = GlobalData.LocalBooks[binfo.chapter.BookId];

            item.UpdateDownload(binfo.chapter.Uuid, e.BytesReceived);

            if (OnProgressChanged != null)
            {
                OnProgressChanged(binfo);
            }
        }

        /// <summary>
        /// The info argument is not used. The method only wakes the download thread when entries
        /// are already waiting, so StacksEnQueue must add them first. It always returns true.
        /// </summary>
        public static bool Queue(BookStoreItemChapterInfo info)
        {
            if (Stacks.Count > 0)
            {
                autoEvent.Set();
            }
            return true;
        }
        /// <summary>
        /// Returns false for a null or already finished chapter, or when a chapter with the same
        /// Uuid is already waiting. Chapters being downloaded are not in the queue, so they are not
        /// checked. It does not wake the thread; call Queue after it.
        /// </summary>
        public static bool StacksEnQueue(BookStoreItemChapterInfo info)
        {
            if (info == null || info.IsFinished)
                return false;
            BookQueueInfo bi = new BookQueueInfo()
            {
                chapter = info
            };
            lock (Stacks)
            {
                foreach (var item in Stacks)
                {
                    if (item.chapter.Uuid == info.Uuid)
                        return false;
                }
                // Removing the handler before adding it keeps one subscription per chapter even
                // when the same chapter is queued again.
                bi.chapter.PropertyChanged -= Chapter_PropertyChanged;
                bi.chapter.PropertyChanged += Chapter_PropertyChanged;
                Stacks.Enqueue(bi);
                return true;
            }
        }
        /// <summary>
        /// The waiting chapters in FIFO order. Code that dequeues, scans or rebuilds it locks on
        /// the queue itself.
        /// </summary>
        static Queue<BookQueueInfo> Stacks;

        /// <summary>
        /// Starts signaled and resets itself each time it releases a wait, so one Set wakes the
        /// download thread for a single pass.
        /// </summary>
        static AutoResetEvent autoEvent;
    }
}
