// Stand-in for the partner SDK's transfer layer (lantevan.sdk.transfer, JXP.LantevanDtp.BLL.GlobalFunction):
// the callbacks 023 and 020 register and the download task list. The partner's download server is not part of
// the stand-in: a task is queued and kept in the user's local list (status 0) but no bytes are fetched.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using JXP.Models;
using lantevan.sdk.books.Common;
using lantevan.sdk.reader.BLL;

namespace lantevan.sdk.transfer
{
    public enum DownloadMsgEnum { }

    public delegate void DelBookFinish(TransferTextbookModel tbModel);
    public delegate void NotifyDownloadMessage(string tbId, string message, DownloadMsgEnum downloadMsgEnum);
    public delegate void NotifyDownloadProgress(TransferTextbookModel tb);
    public delegate void NotifyDownloadCount(int count);
    public delegate void RemoveTBFromMyTextBook(string tbId);
    public delegate void RefreshThumb(string bookId, string thumbPath);
    public delegate void AddMyTextBook(TransferTextbookModel tbModel);
    public delegate bool QuestionRetryDownloadFail();
    public delegate bool QuestionRetryResourceDownloadFail();
    public delegate void OperationProgressUpdate(string tbId, int progress, string message);

    public class DownLoadStruct
    {
        public string BookId { get; set; }
        public string ThumbPath { get; set; }
    }

    public class DownloadHelper
    {
        public static DownloadHelper Instance { get; } = new DownloadHelper();

        public JXP.LantevanDtp.BLL.GlobalFunction GlobalFunc { get; } = new JXP.LantevanDtp.BLL.GlobalFunction();
        public DelBookFinish DelBookFinish;
        public DispatcherOperationCallback RefreshThumbCallback;
        public AddMyTextBook AddMyTextBookCallBack;
        public NotifyDownloadCount NotifyDownloadCountCallBack;
        public RemoveTBFromMyTextBook RemoveTBFromMyTextBookCallBack;
        public OperationProgressUpdate OperationProgressUpdateHandler;
        public lantevan.sdk.transfer.Common.CancelExportBook ExportCancelled;

        /// <summary>Queued tasks: textbook id -> paused.</summary>
        private readonly Dictionary<string, bool> tasks = new Dictionary<string, bool>();

        public void StartDownloadTask() { }

        /// <summary>Queues the textbook and puts it on the user's list as not finished (status 0).</summary>
        public bool AddNewDownload(string tbId, int downType, ChaptersModelList chaptersTree, bool isDownloadResource)
        {
            string userId = ProductCatalogMgr.GetUserId();
            var list = MyTextBookStore.Load(userId);
            var book = list.FirstOrDefault(b => b.ID == tbId);
            if (book == null)
            {
                book = new TransferTextbookModel { ID = tbId, UserID = userId };
                list.Add(book);
            }
            book.TransType = downType;
            book.IsDownloadResource = isDownloadResource ? 1 : 0;
            MyTextBookStore.Save(userId, list);
            lock (tasks) { tasks[tbId] = false; }
            JXP.LantevanDtp.Configuration.BookDomain.Instance.downloadingIndex.Add(userId + "_" + tbId);
            AddMyTextBookCallBack?.Invoke(book);
            NotifyDownloadCountCallBack?.Invoke(tasks.Count);
            return true;
        }

        /// <summary>Toggles a queued task between paused and running; false when no such task.</summary>
        public bool OptStartPause(string tbId)
        {
            lock (tasks)
            {
                if (!tasks.ContainsKey(tbId)) return false;
                tasks[tbId] = !tasks[tbId];
                return true;
            }
        }

        public bool PauseByTBId(string tbId)
        {
            lock (tasks)
            {
                if (!tasks.ContainsKey(tbId)) return false;
                tasks[tbId] = true;
                return true;
            }
        }

        public bool ContinueDownloadByTBId(string tbId)
        {
            lock (tasks)
            {
                if (!tasks.ContainsKey(tbId)) return false;
                tasks[tbId] = false;
                return true;
            }
        }

        public bool CancelDownloadTBByID(string tbId)
        {
            bool removed;
            lock (tasks) { removed = tasks.Remove(tbId); }
            JXP.LantevanDtp.Configuration.BookDomain.Instance.downloadingIndex.Remove(ProductCatalogMgr.GetUserId() + "_" + tbId);
            if (removed) NotifyDownloadCountCallBack?.Invoke(tasks.Count);
            return removed;
        }

        public void DisposeDownloadTask()
        {
            lock (tasks) { tasks.Clear(); }
            JXP.LantevanDtp.Configuration.BookDomain.Instance.downloadingIndex.Clear();
        }
    }
}

namespace lantevan.sdk.transfer.Common
{
    public delegate void SetProcess(string tbId, int progress);
    public delegate bool CancelExportBook(string tbId);
}

namespace JXP.LantevanDtp.BLL
{
    using lantevan.sdk.transfer;
    using JXP.LantevanDtp.Model;

    public class GlobalFunction
    {
        public delegate void delegateNotificationProgressStatusInfoHandler(string tbId, string message, DownloadMsgEnum downloadMsgEnum);
        public delegate void delegateNotificationProgressByIDHandler(TransferTextbookModel tb);
        public delegate bool delegateQuestionRetryResourceDownloadFailHandler();
        public delegate bool delegateQuestionRetryDownloadFailHandler();

        public bool IsNotityAppExitedCheckDownloadingBooks { get; set; }
        public event delegateNotificationProgressStatusInfoHandler NotificationProgressStatusInfoHandler;
        public event delegateNotificationProgressByIDHandler NotificationProgressByIDHandler;
        public event delegateQuestionRetryResourceDownloadFailHandler QuestionRetryResourceDownloadFailHandler;
        public event delegateQuestionRetryDownloadFailHandler QuestionRetryDownloadFailHandler;
    }

    /// <summary>Upgrades come from the partner's server, which the stand-in has not: nothing is changed.</summary>
    public class BookUpgradeBLL
    {
        public static BookUpgradeBLL Instance { get; } = new BookUpgradeBLL();
        public bool Upgrade(BookUpgradeModel model) { return false; }
    }
}
