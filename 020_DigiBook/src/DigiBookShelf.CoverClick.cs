/*
 * Handles the shelf's reaction to clicks on book covers and download progress rings, and keeps
 * shelf books in step with the local database. SetMyBookListStatusAndDoAction matches each book
 * against the current user's UserBook rows, then resumes paused chapter downloads or starts
 * unzipping. SetMyBookList binds a collection to the list control and builds pager dots on the UI
 * thread, and setMyUserBookList reloads userBookList from the database. BookCoverClick branches on
 * the cover's status tag: a guest reading quota, chapter downloads, a background check for updated
 * chapters, or opening the book in the LANTEVAN or MELNETOR reader, after which the book is
 * usually moved to the front of userBookList. BookCoverOpen repeats the open path for a bare Book,
 * and PrgressbarClick pauses or resumes a download and raises BookListUpdatePercentageEvent.
 */
using DigiBook.Bussiness;
using DigiBook.Controls;
using DigiBook.DataTrack;
using DigiBook.Entity;
using OpenWay = DigiBook.Entity.OpenWay;
using DigiBook.SDK.Context;
using DigiBook.Utils;
using Rostrum.BusinessContext;
using Microsoft.Win32;
using MyMessageHub;
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Util;
using Util.DB;
using Util.DB.Entity;
using Util.Http;
using System.Windows.Threading;
using DigiBook.Entity.DataTrack;
using System.Net.Cache;
using System.Runtime;
using DigiBook.Utils.DataConvert;
using System.Windows.Media.Animation;
using BookReader.WPF;

namespace DigiBook
{
    public partial class DigiBookShelf : UserControl
    {
        /// <summary>
        /// Adds every book to the shelf and copies status from the user's UserBook rows. When
        /// bCheck4Action is true it also starts the follow-up work: resuming a download or
        /// unzipping. If either batch query fails, the method logs and returns before any book is
        /// inserted.
        /// </summary>
        void SetMyBookListStatusAndDoAction(List<Util.DB.Entity.Book> books, bool bCheck4Action = true)
        {
            string msg = "";
            bool rs = false;

            List<Chapter> chapters = null;
            List<UserChapter> userchapters = null;
            List<UserBook> userbooks = null;
            List<Util.DB.Entity.Book> dbbooks = null;

            // The ids are collected once, so the user-book and book lookups each run as a single
            // batch query instead of one query per book.
            List<string> ids = books.Select(p => p.Uuid).ToList();
            rs = Util.DB.DBEngine.UserBookDao.ListByUserIdAndBookIds(DigiContext.CurrentUser.Uuid, ids, out userbooks, out msg);
            if (!rs)
            {
                logger.Error(msg);
                return;
            }

            // This query uses the same ids. A failure here also aborts the whole method before the
            // loop runs.
            rs = Util.DB.DBEngine.BookDao.ListByBookID(ids, out dbbooks, out msg);
            if (!rs)
            {
                logger.Error(msg);
                return;
            }

            foreach (var book in books)
            {
                {
                    // Insertion happens before the user-book check. A book with no UserBook row is
                    // still shown, but it gets no status sync and no follow-up action.
                    InsertToMyBookList(book);
                    // Only the first matching row, ElementAt(0), is read below, so its status and
                    // time decide the result for this book.
                    var userbookList = userbooks.Where(p => p.BookId == book.Uuid).Distinct();

                    // Skipping here also skips the LastUpdateTime copy and any download or unzip
                    // action for this book.
                    if (userbookList.Count() == 0)
                    {
                        continue;
                    }
                    // A book stored as downloading takes the user-book status when that row says
                    // finished, partly finished, non-latest or offline, and the change is saved.
                    // For example, a downloading book with a BookDownloadFinished user row becomes
                    // finished in the database.
                    if (book.Status == BookType.BookDownloading.ToString())
                        if (userbookList.ElementAt(0).Status == BookType.BookDownloadFinished.ToString() ||
                            userbookList.ElementAt(0).Status == BookType.BookFinishedPart.ToString()||
                            userbookList.ElementAt(0).Status == BookType.BookDownloadNonLatest.ToString() ||
                            userbookList.ElementAt(0).Status == BookType.BookOffLine.ToString())
                        {
                            book.Status = userbookList.ElementAt(0).Status;
                            Util.DB.DBEngine.BookDao.Update(book, out msg);
                        }
                    // The time is copied for every matched book, even when its status was left
                    // unchanged above.
                    book.LastUpdateTime = userbookList.ElementAt(0).LastUpdateTime;
                    // 做额外的安排
                    // 子章节下载完，解压缩。或者漏了解压缩。漏了的话通过内部检查进行解压缩。
                    // 如果是下载中，则恢复下载章节。
                    if (!bCheck4Action)
                    {
                        continue;
                    }

                    // Local chapters of this book feed both the unzip check and the resume. If
                    // chapters comes back null, needUnzipChapter treats that as nothing to unzip.
                    Util.DB.DBEngine.ChapterDao.ListByBook(book.Uuid, out chapters, out msg);
                    bool needUnzip = book.Status == "unzipping";
                    bool needUnzipChapter = chapters == null ? false : chapters.Any(p => p.Status == BookType.BookDownloadNonLatest.ToString());
                    // Downloading is tested first, so a downloading book never reaches the unzip
                    // branch even when some of its chapters are non-latest.
                    if (book.Status == BookType.BookDownloading.ToString())
                    {
                        // Resuming goes ahead only when this user-chapter query succeeds. On
                        // failure the book is skipped quietly.
                        var result = DBEngine.UserChapterDao.ListByBook(DigiBook.Entity.GlobalData.CurrentUser.UserName, out userchapters, out msg);
                        if (result)
                        {
                            #region 恢复续传
                            //只操作章节(该书籍下)状态
                            chapters = chapters.Where(p => p.Status == BookType.BookPaused.ToString()).ToList();
                            #endregion

                            // 粤教 books resume through the MELNETOR downloader, which needs PdfPath
                            // and PdfFileSize. These are fetched from the server when the local
                            // row lacks them. If that lookup fails, the whole method returns, so
                            // later books in the list are not processed either.
                            if (book.TextbookEdition == "粤教")
                            {
                                if (book.PdfPath == null)
                                {
                                    Util.DB.Entity.Book remoteBook;
                                    if (!HttpEngine.BookApi.Find(book.Uuid, out remoteBook, out msg))
                                    {
                                        logger.Error("Util.Http.HttpEngine.BookApi.ListByIds error " + msg);
                                        base.Dispatcher.BeginInvoke((Action)(() =>
                                        {
                                        }));
                                        return;
                                    }
                                    else
                                    {
                                        book.PdfPath = remoteBook.PdfPath;
                                        book.PdfFileSize = remoteBook.PdfFileSize;
                                    }
                                }
                                // Only the chapters filtered to paused status above are passed, so
                                // chapters that already finished are not downloaded again.
                                DigiSDKContext.DownloadMELNETORBook(book, chapters.ToArray());
                            }
                            else
                            {
                                // Other editions resume through the LANTEVAN downloader, driven by the
                                // ChapterInfo JSON. Mode 0 downloads the whole book. Mode 1
                                // downloads only the checked entries.
                                JXP.Models.ChaptersModelList chaptersModelList = JXP.Utilities.JsonHelper.Instance.JsonsDeserialize<JXP.Models.ChaptersModelList>(book.ChapterInfo);
                                // When any paused chapter matches an entry, that entry is checked
                                // and then every entry in the list is checked as well. So a single
                                // match is enough to lead to a whole-book download.
                                if (chaptersModelList != null)
                                {
                                    foreach (var chapter in chapters)
                                    {
                                        var tmpitem = chaptersModelList.FirstOrDefault(p => p.Id == chapter.Uuid);
                                        if (tmpitem != null)
                                        {
                                            tmpitem.IsChecked = true;
                                            chaptersModelList.ToList().ForEach(item =>
                                            {
                                                item.IsChecked = true;
                                            });
                                        }
                                    }
                                }

                                // Mode 0 is used when the JSON gave no list, or when every entry
                                // is checked. For example, 5 of 5 checked gives mode 0, and 3 of 5
                                // checked gives mode 1 with the list as it stands.
                                if (chaptersModelList == null || (chaptersModelList.Count == chaptersModelList.Where(p => p.IsChecked == true).Count()))
                                {
                                    DigiSDKContext.DownloadLANTEVANBook(book.Uuid, 0, chaptersModelList);
                                }
                                else
                                    DigiSDKContext.DownloadLANTEVANBook(book.Uuid, 1, chaptersModelList);
                            }

                        }
                    }
                    else if (needUnzip || needUnzipChapter)
                    {
                        // The book is passed only when its own status is "unzipping". Chapters are
                        // passed only when some of them are non-latest. Either argument can be
                        // null, but not both, because of the test above.
                        DigiSDKContext.UnZipMELNETORBook(needUnzip ? book : null, needUnzipChapter ? chapters.FindAll(p => p.Status == BookType.BookDownloadNonLatest.ToString()).ToArray() : null);
                    }
                }
            }
        }

        /// <summary>
        /// Binds the shelf list and builds one pager dot per page. A null collection is replaced by
        /// an empty one, so the empty-shelf tip is shown instead.
        /// </summary>
        void SetMyBookList(ObservableCollection<Util.DB.Entity.Book> bookList, int pageIndex = 0)
        {
            if (bookList == null)
            {
                bookList = new ObservableCollection<Book>();
            }

            int userbookCount = bookList.Count();
            // The page count is rounded up. For example, 25 books with a page size of 10 gives 2 +
            // 1 = 3 pages, and 0 books gives 0 pages and no dots.
            myBookPageCount = userbookCount / myBookPageSize + (userbookCount % myBookPageSize > 0 ? 1 : 0);

            try
            {
                // All UI work is queued through BeginInvoke, so callers may run on a background
                // thread. Exceptions raised inside the queued delegate happen later on the
                // dispatcher, outside this try.
                base.Dispatcher.BeginInvoke(new Action(() =>
                {
                    myBook.ItemsSource = bookList;
                    // 无书架翻页
                    myBookPager.Visibility = System.Windows.Visibility.Collapsed;

                    if (bookList.Count > 0)
                    {
                        // Scrolling to the first item puts the view back at the top after the
                        // source is replaced.
                        myBook.ScrollIntoView(bookList[0]);
                        myBook.Visibility = System.Windows.Visibility.Visible;
                        spEmptyTip.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        myBook.Visibility = System.Windows.Visibility.Collapsed;
                        spEmptyTip.Visibility = System.Windows.Visibility.Visible;
                    }

                    // Each dot's Tag holds its page index, and the dot at pageIndex gets the
                    // "click" image. For example, 3 pages with pageIndex 0 gives one clicked dot
                    // followed by two normal ones.
                    for (int i = 0; i < myBookPageCount; i++)
                    {
                        System.Windows.Controls.Image img = new System.Windows.Controls.Image();
                        img.Margin = new Thickness(0, 0, 10, 0);
                        img.Cursor = System.Windows.Input.Cursors.Hand;
                        img.Tag = i;
                        img.MouseLeftButtonUp += new MouseButtonEventHandler(Img_MyBookMouseLeftButtonUp);
                        if (pageIndex == i) //第一个点 被点击状态
                            img.Source = new BitmapImage(new Uri("/melnetor.sdk.digiBook;component/resources/img_dot_click_s1.png", UriKind.Relative));
                        else
                            img.Source = new BitmapImage(new Uri("/melnetor.sdk.digiBook;component/resources/img_dot_normal_s1.png", UriKind.Relative));
                        myBookPager.Children.Add(img);
                    }
                }));
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
        }

        /// <summary>
        /// Clears userBookList and refills it from the first database page of up to 1000 of the
        /// current user's books. When the query fails, the list is left empty.
        /// </summary>
        void setMyUserBookList()
        {
            string msg;
            PageResult<Book> rs = null;
            userBookList.Clear();
            bool result = DBEngine.BookDao.ListByUser(DigiContext.CurrentUser.Uuid, 1, 1000, out rs, out msg);
            if (!result)
            {
                logger.Error(msg);
                return;
            }
            // Records are added through the UserBookList member, after the clear above ran on
            // userBookList.
            rs.Records.ForEach(b => UserBookList.Add(b));
        }

        private void BookCover_BookCoverBtnClick(object sender, BookCoverBtnClickEventArgs e)
        {
            // Forwards the clicked cover and its status tag to BookCoverClick with the default
            // open way.
            BookCoverClick(sender as BookCover, e.Tag);
        }
        /// <summary>
        /// Tag is the book's status string and selects what a click does. A temporary
        /// BookStoreItemBtnGroup carries the cover's Book as its DataContext, so the download
        /// helpers and later steps read the book from it.
        /// </summary>
        public void BookCoverClick(BookCover sender, string Tag, OpenWay openWay = OpenWay.None)
        {
            string msg = "";
            //检查游客登录
            var BtnDownload = new DigiBook.Controls.BookStoreItemBtnGroup();
            BookCover cover = sender;
            Book book = cover.DataContext as Book;
            BtnDownload.DataContext = book;
            // A guest opening an online book spends one reading from the stored quota. With no
            // Tourist row the count shows as 0, and the dialog then hides Continue. For example, a
            // count of 3 and OK saves 2. Cancel returns without opening.
            if (BusinessContext.CurrentUser.UserName == "游客" && Tag == BookType.BookOnLine.ToString())
            {
                List<Tourist> t;
                DigiSDKContext.GetTourist(out t);

                int rmCount = 0;
                if (t.Count > 0)
                {
                    rmCount = t[0].TouristReadingCount;
                }

                winTouristBookCount win = new winTouristBookCount();
                win.txtCount.Text = rmCount.ToString();
                if (rmCount == 0)
                {
                    win.btnContinue.Visibility = System.Windows.Visibility.Collapsed;
                    win.btnClose.Content = "关闭";
                }
                win.Owner = Application.Current.MainWindow;
                win.ShowDialog();
                if (win.ok)
                {
                    rmCount--;

                    t[0].TouristReadingCount = rmCount;
                    DigiSDKContext.UpdateTourist(t[0]);
                }
                else
                {
                    return;
                }
            }

            // A partly finished book resumes its chapter download, and a book in the exception
            // state restarts the download in "downloadchapter" mode.
            if (Tag == BookType.BookFinishedPart.ToString())
            {
                btnDownloadChapter_Click(BtnDownload);
            }
            else if (Tag == BookType.BookException.ToString())
            {
                BtnDownload_Click(BtnDownload, "downloadchapter");
            }
            else if (Tag == BookType.BookDownloadNonLatest.ToString())
            {
                // The spinner is shown here, and every path of the background task below hides it
                // again on the UI thread.
                ShowOrHideLoading(true);
                CancellationTokenSource Source = new CancellationTokenSource();
                CancellationToken Token = Source.Token;
                Task.Factory.StartNew(() =>
                {
                    // The shared MELNETOR progress is reset before a new update download starts.
                    GlobalMELNETORBook.State = false;
                    GlobalMELNETORBook.Percentage = 0;

                    //检查书籍有无更新时下载相应的更新章节（DownloadBook(Book book, Chapter[] chapters)）
                    var result = HttpEngine.ChapterApi.ListByBook(book.Uuid, out List<Chapter> remoteChapters, out msg);
                    // A failed server query shows the message and hides the spinner through
                    // Dispatcher.Invoke, because this code runs on a pool thread.
                    if (!result)
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            MessageBox.Show(msg);
                            ShowOrHideLoading(false);
                        }));
                        logger.Error("[BookCoverClick]Util.Http.HttpEngine.BookApi.ListByIds error " + msg);
                        return;
                    }

                    // Remote chapters are split into two groups: non-latest chapters with a size
                    // are updates, and all the rest are not. For example, chapters (10 KB,
                    // non-latest), (0, non-latest) and (5 KB, finished) give one update and two
                    // others.
                    List<Chapter> updatadBook = remoteChapters.FindAll(p => (p.Size > 0 && p.Status == BookType.BookDownloadNonLatest.ToString()));
                    List<Chapter> noUpdataBook = remoteChapters.FindAll(p => ((p.Size == 0 && p.Status == BookType.BookDownloadNonLatest.ToString()) || p.Status != BookType.BookDownloadNonLatest.ToString()));

                    // Only 粤教 books queue the updated chapters here. Other editions reach a
                    // download only through the noUpdataBook branch further down.
                    if (book.TextbookEdition == "粤教")
                    {
                        DigiSDKContext.DownloadMELNETORBook(book, updatadBook.ToArray());
                    }

                    if (result == false)
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            ShowOrHideLoading(false);
                        }));
                        return;
                    }

                    List<Chapter> deletedChapters = new List<Chapter>();
                    List<Chapter> localChapters = new List<Chapter>();

                    // A failed local lookup stops the task after hiding the spinner. Nothing is
                    // deleted and no time is stamped.
                    result = Util.DB.DBEngine.ChapterDao.ListByBook(book.Uuid, out localChapters, out msg);
                    if (result == false)
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            ShowOrHideLoading(false);
                        }));
                        return;
                    }

                    // A local chapter with no matching remote Uuid counts as removed on the
                    // server. If such a chapter was non-latest, the book itself is marked
                    // non-latest and saved.
                    foreach (var item in localChapters)
                    {
                        if (remoteChapters.Where(p => p.Uuid == item.Uuid).Count() == 0)
                        {
                            if (item.Status == BookType.BookDownloadNonLatest.ToString())
                            {
                                book.Status = BookType.BookDownloadNonLatest.ToString();
                                Util.DB.DBEngine.BookDao.Update(book, out msg);
                            }
                            deletedChapters.Add(item);

                            var deleteditem = remoteChapters.FirstOrDefault(p => p.Uuid == item.Uuid);

                            //保证按章下载的章节有被服务端删除的章节时，将服务端删除的章节移除，以保证打开图书架上的教材后只下载剩余的章节，防止剩余的章节看不了的情况。
                            if (deleteditem != null)
                            {
                                item.Name = deleteditem.Name;
                                item.IsNoDir = deleteditem.IsNoDir;
                                item.Depth = deleteditem.Depth;
                                item.ParentId = deleteditem.ParentId;
                                item.IsDir = deleteditem.IsDir;
                                item.IsEleD = deleteditem.IsEleD;
                                item.EleCount = deleteditem.EleCount;
                                item.IsOther = deleteditem.IsOther;
                                item.OtherCount = deleteditem.OtherCount;
                                // 版本二 
                                item.IsInteraction = deleteditem.IsInteraction;
                                item.ChapterType = deleteditem.ChapterType;
                                item.Size = deleteditem.Size;
                                item.LastUpdateTime = deleteditem.LastUpdateTime;
                                item.PageNum = deleteditem.PageNum;
                                item.BegPageNum = deleteditem.BegPageNum;

                                //书籍分析相关
                                if (BusinessContext.CurrentUser != null && BusinessContext.CurrentUser.UserRole == "STUDENT")
                                {
                                    item.IsSyncDataBS = deleteditem.IsSyncDataBS;
                                    item.SyncDataBSUrlList = deleteditem.SyncDataBSUrlList;
                                }

                                Util.DB.DBEngine.ChapterDao.Update(item, out msg);
                            }
                        }
                    }

                    // All chapters gathered above are deleted in one call. The list may be empty.
                    Util.DB.DBEngine.ChapterDao.DeleteByIds(deletedChapters.Select(p => p.Uuid).ToList(), out msg);

                    // 子章节下载完，解压缩。或者漏了解压缩。漏了的话通过内部检查进行解压缩。
                    List<Chapter> chapters;
                    // The remaining local chapters decide the stamped state. If all of them are
                    // finished (an empty list counts too), the book is stamped finished. Otherwise
                    // it is stamped "downloading", with the current time in either case.
                    macBook macBook = new macBook();

                    Util.DB.DBEngine.ChapterDao.ListByBook(book.Uuid, out chapters, out msg);
                    if (chapters.Where(p => p.Status != BookType.BookDownloadFinished.ToString()).Count() == 0)
                    {
                        macBook.UpdateLastUpdateTime(book.Uuid, DigiBook.Utils.DataConvert.DateTimeConvert.GetLongDate(DateTime.Now), BookType.BookDownloadFinished);
                    }
                    else
                    {
                        macBook.UpdateLastUpdateTime(book.Uuid, DigiBook.Utils.DataConvert.DateTimeConvert.GetLongDate(DateTime.Now), "downloading");
                    }

                    // 做额外的安排
                    if (noUpdataBook.Count > 0)
                    {
                        // When any remote chapter is not an update, the book is saved and every
                        // local chapter is handed to the MELNETOR downloader, whatever the book's
                        // edition.
                        Util.DB.DBEngine.BookDao.Update(book);
                        DigiSDKContext.DownloadMELNETORBook(book, chapters.ToArray());
                    }
                    else if (chapters.Where(p => { return p.Status != BookType.BookDownloadFinished.ToString(); }).Count() == 0)
                    {
                        // With no such chapters and every local chapter finished, the book is only
                        // saved.
                        Util.DB.DBEngine.BookDao.Update(book);
                    }
                    // Back on the UI thread, the single book goes through the status sync with
                    // actions enabled, so a resume or unzip can start, and then the spinner is
                    // hidden.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        SetMyBookListStatusAndDoAction(new List<Book>() { book }, true);

                        ShowOrHideLoading(false);
                    }));
                });
            }
            else if (Tag == BookType.BookOffLine.ToString())
            {
                // An offline book is not opened. Only a toast on gridMain tells the user.
                DigiBook.Controls.Toast.Show(gridMain, null, "当前教材已下架");
            }
            else if (Tag == BookType.BookOnLine.ToString())
            {
                if (BusinessContext.CurrentUser.UserRole?.ToLower() == "student")
                {
                    // The permission check stops students only when the delegate exists and
                    // returns false. If the delegate is null, `?.Invoke` yields null, `!null` is
                    // null, and `null ?? false` is false, so the open goes ahead.
                    if (!DigiSDKContext.dlgReadPermissionCheck?.Invoke("阅读") ?? false)
                    {
                        return;
                    }
                }

                ShowOrHideLoading(true);

                // tmpbook is the same Book as book, read back through BtnDownload's DataContext.
                var tmpbook = BtnDownload.DataContext as Util.DB.Entity.Book;
                // 人教 books open in the LANTEVAN reader, and only one document can be open there. The
                // current one is closed before the new book is opened.
                if (tmpbook.TextbookEdition.Trim() == "人教")
                {
                    if (lantevan.sdk.reader.View.Textbook.BaseBookReader.Instance.IsDocOpened)
                    {
                        lantevan.sdk.reader.View.Textbook.BaseBookReader.Instance.CloseBook(true);
                    }
                    // The return code is mapped to a message, and an empty message means the open
                    // succeeded. The OpenLantevanBook hub message is sent whether or not it did.
                    int rs = lantevan.sdk.sdkContext.SDKContext.Instance.OpenBook(tmpbook.Uuid, null, -1);
                    MessageHub.Execute("OpenLantevanBook");
                    string errMsg = Util.LantevanBookHelper.GetOpenLantevanBookErrMsg(rs);
                    if (errMsg != "")
                    {
                        MessageBox.Show(errMsg);
                    }
                    else
                    {
                        // Only a successful open records the open details for the resource center
                        // and sends one tracking record. The record's key is the current time down
                        // to hundredths of a second.
                        BookOpenInfo info = new BookOpenInfo();
                        info.BookName = tmpbook.BookName;
                        info.BookDisplayName = tmpbook.DisplayName;
                        info.BookGrade = tmpbook.Grade;
                        info.BookSection = tmpbook.Period;
                        info.BookSubject = tmpbook.Subject;
                        info.BookOpenWay = openWay;
                        info.BookUser = DigiContext.CurrentUser.UserName;
                        info.BookId = tmpbook.Uuid;
                        BookReader.WPF.Controls.ucResourceCenter.CurrentBookOpenInfo = info;
                        TrackService.SingleTon.TrackDataOnce(new RecOpenLantevanBook()
                        {
                            BookId = tmpbook.Uuid,
                            BookName = tmpbook.BookName,
                            BookSection = tmpbook.Period,
                            BookGrade = tmpbook.Grade,
                            BookSubject = tmpbook.Subject,
                            BookOpenWay = ((int)openWay).ToString(),
                            OnlineOrLocal = ((int)OpenType.Loacl).ToString(),
                        }, DateTime.Now.ToString("yyyyMMddHHmmssff"));
                    }

                    // Moving the book to index 0 keeps the most recently opened book first. This,
                    // ResetTheFirstMyBook and the time update run even when the reader reported an
                    // error.
                    var bookInList = userBookList.FirstOrDefault(p => p.Uuid == tmpbook.Uuid);
                    if (bookInList != null)
                    {
                        userBookList.Remove(bookInList);
                        userBookList.Insert(0, bookInList);
                    }
                    ResetTheFirstMyBook(BtnDownload.DataContext as Book);
                    if (!Util.DB.DBEngine.UserBookDao.UpdateLastUpdateTime(DigiContext.CurrentUser.Uuid, book.Uuid, DigiUtil.ConvertDateTimeToInt(DateTime.Now), out msg))
                    {
                        logger.Error("Util.DB.DBEngine.UserBookDao.UpdateLastUpdateTime error " + msg);
                    }
                    ShowOrHideLoading(false);
                }
                else
                {
                    var obook = BtnDownload.DataContext as Util.DB.Entity.Book;
                    var path = DigiUtil.GetBookPDFullName(book.Uuid);
                    // A book still marked "online", or one whose PDF is not on disk, is viewed
                    // through BookService080 on a new task. The shelf is reordered and the method
                    // returns early.
                    if (obook.Status == "online" || !System.IO.File.Exists(path))
                    {
                        taskFactory = new System.Threading.Tasks.TaskFactory();
                        taskFactory.StartNew(() =>
                         {
                             HttpEngine.BookService080.viewmodelbook = obook;
                             int rs = HttpEngine.BookService080.StartView();
                         });

                        var bookInList = userBookList.FirstOrDefault(p => p.Uuid == book.Uuid);
                        if (bookInList != null)
                        {
                            userBookList.Remove(bookInList);
                            userBookList.Insert(0, bookInList);
                        }
                        ResetTheFirstMyBook(BtnDownload.DataContext as Book);
                        if (!Util.DB.DBEngine.UserBookDao.UpdateLastUpdateTime(DigiContext.CurrentUser.Uuid, book.Uuid, DigiUtil.ConvertDateTimeToInt(DateTime.Now), out msg))
                        {
                            logger.Error("Util.DB.DBEngine.UserBookDao.UpdateLastUpdateTime error " + msg);
                        }
                        return;
                    }
                    // Any earlier MELNETOR reader window is closed first, so mw always refers to
                    // the single window opened last.
                    if (mw != null)
                        mw.Close();

                    // A null window is logged as the user cancelling the open. The shelf is then
                    // left in its order and the spinner is hidden. The same happens when the book
                    // is not in userBookList.
                    Window openedWindow = BookUtil.OpenMelnetorBook(obook.Uuid, Application.Current.MainWindow, openWay, null);
                    mw = openedWindow as BookReader.WPF.MainWindow;

                    var bookopen = userBookList.FirstOrDefault(p => p.Uuid == book.Uuid);
                    if (openedWindow != null && bookopen != null)
                    {
                        userBookList.Remove(bookopen);
                        userBookList.Insert(0, bookopen);
                    }
                    else
                    {
                        logger.Info("取消打开教材");
                        ShowOrHideLoading(false);
                        return;
                    }
                    ResetTheFirstMyBook(BtnDownload.DataContext as Book);

                    // The PDF is checked again after the reader opens. If it is gone, the user is
                    // told to download again and DeleteBook is called with the book, whose result
                    // is kept in msg.
                    path = DigiUtil.GetBookPDFullName(book.Uuid);
                    if (!System.IO.File.Exists(path))
                    {
                        logger.Error("pdf " + path + " does not exist");
                        var str = "\"" + book.BookName + "\"在本地可能被误删，请重新下载!";
                        MessageBox.Show(str);
                        msg = DeleteBook(book);
                        ShowOrHideLoading(false);
                    }
                    else
                    {
                        ShowOrHideLoading(false);
                    }
                }
            }
        }
        /// <summary>
        /// 默认书架打开教材
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="Tag"></param>
        /// <param name="openWay"></param>
        public void BookCoverOpen(Book sender, string Tag, OpenWay openWay = OpenWay.None)
        {
            // Opens a Book that has no cover control. It acts only when Tag is the online status:
            // the guest quota applies, but there is no student permission check and no spinner.
            string msg = "";

            var BtnDownload = new DigiBook.Controls.BookStoreItemBtnGroup();
            Book cover = sender;
            BtnDownload.DataContext = cover;
            //检查游客登录
            if (BusinessContext.CurrentUser.UserName == "游客" && Tag == BookType.BookOnLine.ToString())
            {
                List<Tourist> t;
                DigiSDKContext.GetTourist(out t);

                int rmCount = 0;
                if (t.Count > 0)
                {
                    rmCount = t[0].TouristReadingCount;
                }

                winTouristBookCount win = new winTouristBookCount();
                win.txtCount.Text = rmCount.ToString();
                if (rmCount == 0)
                {
                    win.btnContinue.Visibility = System.Windows.Visibility.Collapsed;
                    win.btnClose.Content = "关闭";
                }
                win.Owner = Application.Current.MainWindow;
                win.ShowDialog();
                if (win.ok)
                {
                    rmCount--;

                    t[0].TouristReadingCount = rmCount;
                    DigiSDKContext.UpdateTourist(t[0]);
                }
                else
                {
                    return;
                }
            }

            if (Tag == BookType.BookOnLine.ToString())
            {
                var tmpbook = BtnDownload.DataContext as Util.DB.Entity.Book;
                // This path matches the 人教 branch of BookCoverClick: the open document is closed,
                // the new book is opened, and success is recorded, tracked and moved to the front.
                if (tmpbook.TextbookEdition.Trim() == "人教")
                {
                    if (lantevan.sdk.reader.View.Textbook.BaseBookReader.Instance.IsDocOpened)
                    {
                        lantevan.sdk.reader.View.Textbook.BaseBookReader.Instance.CloseBook(true);
                    }
                    int rs = lantevan.sdk.sdkContext.SDKContext.Instance.OpenBook(tmpbook.Uuid, null, -1);
                    MessageHub.Execute("OpenLantevanBook");
                    string errMsg = Util.LantevanBookHelper.GetOpenLantevanBookErrMsg(rs);
                    if (errMsg != "")
                    {
                        MessageBox.Show(errMsg);
                    }
                    else
                    {
                        BookOpenInfo info = new BookOpenInfo();
                        info.BookName = tmpbook.BookName;
                        info.BookDisplayName = tmpbook.DisplayName;
                        info.BookGrade = tmpbook.Grade;
                        info.BookSection = tmpbook.Period;
                        info.BookSubject = tmpbook.Subject;
                        info.BookOpenWay = openWay;
                        info.BookUser = DigiContext.CurrentUser.UserName;
                        BookReader.WPF.Controls.ucResourceCenter.CurrentBookOpenInfo = info;
                        TrackService.SingleTon.TrackDataOnce(new RecOpenLantevanBook()
                        {
                            BookId = tmpbook.Uuid,
                            BookName = tmpbook.BookName,
                            BookSection = tmpbook.Period,
                            BookGrade = tmpbook.Grade,
                            BookSubject = tmpbook.Subject,
                            BookOpenWay = ((int)openWay).ToString(),
                            OnlineOrLocal = ((int)OpenType.Loacl).ToString(),
                        }, DateTime.Now.ToString("yyyyMMddHHmmssff"));
                    }
                    var bookInList = userBookList.FirstOrDefault(p => p.Uuid == tmpbook.Uuid);
                    if (bookInList != null)
                    {
                        userBookList.Remove(bookInList);
                        userBookList.Insert(0, bookInList);
                    }
                    ResetTheFirstMyBook(BtnDownload.DataContext as Book);
                    if (!Util.DB.DBEngine.UserBookDao.UpdateLastUpdateTime(DigiContext.CurrentUser.Uuid, cover.Uuid, DigiUtil.ConvertDateTimeToInt(DateTime.Now), out msg))
                    {
                        logger.Error("Util.DB.DBEngine.UserBookDao.UpdateLastUpdateTime error " + msg);
                    }
                }
                else
                {
                    // This branch reaches tmpbook, which was set from the same DataContext as the
                    // Uuid passed to OpenMelnetorBook.
                    Window win = BookUtil.OpenMelnetorBook((BtnDownload.DataContext as Book).Uuid, Application.Current.MainWindow, openWay, null);
                    // As in BookCoverClick, a cancelled open or a book absent from userBookList
                    // returns without reordering the shelf or checking the PDF.
                    var bookInList = userBookList.FirstOrDefault(p => p.Uuid == tmpbook.Uuid);
                    if (win != null && bookInList != null)
                    {
                        userBookList.Remove(bookInList);
                        userBookList.Insert(0, bookInList);
                    }
                    else
                    {
                        logger.Info("取消打开教材");
                        return;
                    }
                    ResetTheFirstMyBook(BtnDownload.DataContext as Book);

                    var path = DigiUtil.GetBookPDFullName(cover.Uuid);
                    if (!System.IO.File.Exists(path))
                    {
                        logger.Error("pdf " + path + " does not exist");
                        var str = "\"" + cover.BookName + "\"在本地可能被误删，请重新下载!";
                        MessageBox.Show(str);
                        msg = DeleteBook(cover);
                    }
                    else
                    {
                    }
                }
            }
        }
        private void Progressbar_CircleProgressClick(object sender, CircleProgressClickEventArgs e)
        {
            // Forwards the ring and its requested status to PrgressbarClick.
            PrgressbarClick(sender as CircleProgressBar, e.NewStatus);
        }

        #region 方法
        /// <summary>
        /// Does nothing when the sender is not a CircleProgressBar or carries no Book.
        /// </summary>
        void PrgressbarClick(CircleProgressBar sender, string NewStatus)
        {
            if ((sender as CircleProgressBar) == null)
                return;

            Book book = (sender as CircleProgressBar).DataContext as Book;
            if (book == null)
            {
                return;
            }

            string msg = "";

            // Pausing saves the book, tells the SDK to pause, and copies the status to the
            // matching userBookList entry, so the shelf list and the database agree.
            if (NewStatus == "paused")
            {
                book.Status = "paused";
                Util.DB.DBEngine.BookDao.Update(book, out msg);
                DigiSDKContext.StartPauseDownloadBooks(book.Uuid, "paused");
                var user = userBookList.FirstOrDefault(p => p.Uuid == book.Uuid);
                user.Status = "paused";
            }
            else if (NewStatus == BookType.BookDownloading.ToString())
            {
                // Resuming follows the same order with the downloading status: database, then SDK,
                // then the in-memory shelf entry.
                book.Status = BookType.BookDownloading.ToString();
                Util.DB.DBEngine.BookDao.Update(book, out msg);
                DigiSDKContext.StartPauseDownloadBooks(book.Uuid, BookType.BookDownloading.ToString());
                var user = userBookList.FirstOrDefault(p => p.Uuid == book.Uuid);
                user.Status = BookType.BookDownloading.ToString();
            }

            // The event is raised with the book for any non-null book, even when NewStatus matched
            // neither branch and nothing changed.
            BookListUpdatePercentageEvent?.Invoke(book, null);
        }
        #endregion
    }
}
