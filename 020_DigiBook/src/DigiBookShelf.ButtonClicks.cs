/*
 * Handles the bookshelf's user actions: deleting a book after confirmation, applying filter
 * options, paging the book store, routing store item buttons to download or open, and opening a
 * book in a reader window. Deletion runs on the dispatcher and takes one of two paths by textbook
 * edition, then shares cleanup of lists, DAO rows and files, and always refreshes the shelf at the
 * end. Store paging keeps bookStoreIndex between 1 and bookStorePageCount and unchecks the paging
 * radio buttons afterwards. OpenBook reloads the stored status, checks the book can open, then
 * hands user and book data to the reader and saves the last page when it closes.
 */
using DigiBook.Bussiness;
using DigiBook.Controls;
using DigiBook.Dialog;
using DigiBook.Entity;
using DigiBook.LANTEVAN.Utils;
using DigiBook.SDK;
using DigiBook.SDK.Context;
using Newtonsoft.Json.Linq;
using NLog;
using lantevan.sdk.books;
using lantevan.sdk.sdkContext;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Util;
using static Util.DB.DBEngine;
using Util.DB.Entity;
using static Util.Http.HttpEngine;

namespace DigiBook
{
    public partial class DigiBookShelf : UserControl
    {
        /// <summary>
        /// 書包界面确认删除书包对话框
        /// </summary>
        private void DelConfirm_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The handler runs on every visibility change, so it acts only when DelConfirm.Result
            // is true; the deleteBook field must already hold the book chosen for deletion.
            if (DelConfirm.Result)
            {
                ShowOrHideLoading(true);
                logger.Info("点击删除书:" + deleteBook.TextbookEdition + ":" + deleteBook.Uuid);
                // Queuing at Background priority lets the loading indicator shown just before
                // render before the blocking delete work starts.
                Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() =>
                {
                    string err = "";

                    try
                    {
                        // The edition is trimmed before comparing, so "人教" with surrounding spaces
                        // still takes the SDK path; every other edition takes the local resource
                        // path.
                        if (deleteBook.TextbookEdition.Trim() == "人教")
                        {
                            // Cancellation runs on a separate thread via ThreadEx.Run, so
                            // DeleteTextBook is called without waiting for the cancel to complete.
                            JXP.Threading.ThreadEx.Run(
                                () =>
                                {
                                    SDKContext.Instance.CancelDownloadTextBookByTBId(deleteBook.Uuid);
                                }
                            );
                            logger.Info("SDKContext.Instance.DeleteTextBook" + deleteBook.Uuid);
                            bool res = SDKContext.Instance.DeleteTextBook(deleteBook.Uuid);
                            logger.Info("SDKContext.Instance.DeleteTextBook" + deleteBook.Uuid + " 删除结果:" + res.ToString());
                            // Returning here leaves the lambda early, but the finally block still
                            // rebuilds the list and hides the loading indicator.
                            if (!res)
                            {
                                logger.Error("删除人教书失败");
                                DigiBook.Controls.Toast.Show(gridMain, null, "删除人教书失败");
                                return;
                            }

                            // The local list is re-read to confirm removal; if the book is still
                            // listed, it counts as a failure even when DeleteTextBook returned
                            // true. The string aa collects one ID and Name per line only for the
                            // log.
                            var list = SDKContext.Instance.GetLocalMyTextbookList();
                            string aa = "";
                            foreach (var v in list)
                            {
                                aa += "\n" + v.ID + v.Name;
                            }
                            var exsitEntity = list.FirstOrDefault(p => p.ID == deleteBook.Uuid);
                            if (exsitEntity != null)
                            {
                                logger.Error("删除人教书失败");
                                logger.Info(" SDKContext.Instance.GetLocalMyTextbookList() \n 当前本地人教书：\n" + aa);
                                DigiBook.Controls.Toast.Show(gridMain, null, "删除人教书失败");
                                return;
                            }
                        }
                        else
                        {
                            //cancel download melnetor book
                            DigiSDKContext.CancelDownloadMELNETORBook(deleteBook.Uuid);
                            DigiUtil.RemoveClientRes(deleteBook);
                        }



                        // Shared cleanup for both paths: drop the book from the in-memory list,
                        // delete the current user's chapter and book rows, then remove its files
                        // through DigiUtil.RemoveBook.
                        RemoveFromMyBookList(deleteBook.Uuid);


                        UserChapterDao.DeleteByUserAndBook(DigiContext.CurrentUser.Uuid, deleteBook.Uuid, out err);
                        UserBookDao.DeleteByUserAndBook(DigiContext.CurrentUser.Uuid, deleteBook.Uuid, out err);
                        string bookpath;
                        DigiUtil.RemoveBook(deleteBook, out bookpath);

                        // Only the first zip status entry with a matching bookid is removed.
                        listZipSts.Remove(listZipSts.FirstOrDefault(b => b.bookid == deleteBook.Uuid));

                        //保证本地BookCollection.txt删除后再更新页面
                        System.Threading.Thread.Sleep(500);
                        // The store's copy of the book is set to "none" so the store view shows it
                        // as not downloaded.
                        Book delback = this.GetFromBookStoreList(deleteBook.Uuid);
                        if (delback != null)
                        {
                            delback.Status = "none";
                        }

                    }
                    catch (Exception ex)
                    {
                        // Exceptions are logged together with the SDK login state and not
                        // rethrown, so the finally block runs as on success.
                        logger.Error(ex);
                        logger.Error(string.Format("人教登录状态：{0} {1}", JXP.LantevanDtp.Paramter.CommonParamter.Instance.IsLogin, JXP.LantevanDtp.Paramter.CommonParamter.Instance.LoginStatus));
                    }
                    finally
                    {
                        // Runs after success, early return and exception alike: rebuild the user
                        // book list, reset the option form, hide loading, switch to the empty tip
                        // when myBookList has no items, and reload recommendations.
                        setMyUserBookList();
                        bookOptionForm1.resetData4Bookshelf(userBookList);
                        ShowOrHideLoading(false);

                        if (this.myBookList.Count == 0)
                        {
                            myBook.Visibility = System.Windows.Visibility.Collapsed;
                            spEmptyTip.Visibility = Visibility.Visible;
                        }
                        GetRecommandBooks();
                    }

                }));
            }
        }
        /// <summary>
        /// Callback that only logs; a null model is logged without an ID.
        /// </summary>
        private void DelBookFinish(JXP.Models.TransferTextbookModel tbModel)
        {
            if (tbModel == null)
                logger.Info("DelBookFinishCallBack  null ");
            else
                logger.Info("DelBookFinishCallBack" + tbModel.ID);
        }

        /// <summary>
        /// The options are stored as a clone per tab; the shelf reloads its books starting at page
        /// index 0, while the store reloads from page 1.
        /// </summary>
        private void BookOptionForm1_OnBookOption(BookOptionInfo bookOptionInfo)
        {

            if (IsSelectedBookShelf)
            {
                this.myBookOptionInfo = (BookOptionInfo)bookOptionInfo.Clone();
                this.LoadMyBook(true, true, 0);
            }
            else
            {
                this.bookStoreBookOptionInfo = (BookOptionInfo)bookOptionInfo.Clone();
                this.LoadBookStore(true, 1);
            }
        }



        /// <summary>
        /// Escape leaves delete mode by restoring the menu label and setting the Tag of delHandler
        /// and MyBookGrid back to "0".
        /// </summary>
        private void Shelf_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Menu_delItem.Content = "删除课本";
                this.delHandler.Tag = "0";
                this.MyBookGrid.Tag = "0";

            }
        }

        /// <summary>
        /// Switching IsSelectedBookShelf to false opens the store view, and only when the internet
        /// state is available; otherwise a message is shown and nothing changes.
        /// </summary>
        private void BtnAddTextBook_Click(object sender, EventArgs e)
        {
            if (JXP.LantevanDtp.Paramter.CommonParamter.Instance.GetInternetState == false)
            {
                CommonHelper.CreateMessage("当前网络服务状态出现问题，请稍后尝试!", null);
                return;
            }

            this.IsSelectedBookShelf = false;

        }


        /// <summary>
        /// Lower bound is page 1: on page 1 the button is only unchecked. From page 3 this loads
        /// page 2.
        /// </summary>
        private void OnBookStorePreviousPage(object sender, RoutedEventArgs e)
        {
            if (this.bookStoreIndex <= 1)
            {
                this.BookStorePrevious.IsChecked = false;
                return;
            }

            this.bookStoreIndex--;

            this.LoadBookStore(true, this.bookStoreIndex);

            this.BookStoreNext.IsChecked = false;
            this.BookStorePrevious.IsChecked = false;
        }

        /// <summary>
        /// The target page comes from the clicked radio button's text; non-numeric content is
        /// logged and ignored, and a numeric page loads directly with both arrow buttons unchecked.
        /// </summary>
        private void OnBookStoreSwitchPage(object sender, RoutedEventArgs e)
        {
            var pageBtn = sender as RadioButton;
            if (pageBtn != null)
            {
                int pageId = 0;
                bool res = int.TryParse((string)pageBtn.Content, out pageId);
                if (res == false)
                {
                    logger.Error("OnBookStoreSwitchPage int.TryParse return false");
                    return;
                }

                this.BookStorePrevious.IsChecked = false;
                this.BookStoreNext.IsChecked = false;
                this.LoadBookStore(true, pageId);
            }

        }



        /// <summary>
        /// Upper bound is bookStorePageCount: with index 5 and 5 pages the button is only
        /// unchecked; with index 4 it loads page 5.
        /// </summary>
        private void OnBookStoreNextPage(object sender, RoutedEventArgs e)
        {
            if (bookStoreIndex >= this.bookStorePageCount)
            {
                this.BookStoreNext.IsChecked = false;
                return;
            }

            this.bookStoreIndex++;

            this.LoadBookStore(true, this.bookStoreIndex);

            this.BookStorePrevious.IsChecked = false;
            this.BookStoreNext.IsChecked = false;
        }


        /// <summary>
        /// The page index is unboxed from the image's Tag, so the Tag must hold an int; LoadMyBook
        /// then runs on a thread pool task.
        /// </summary>
        private void Img_MyBookMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var img = sender as Image;
            myBookPageIndex = (int)img.Tag;
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                this.LoadMyBook(true, true, this.myBookPageIndex);
            });
        }

        /// <summary>
        /// Online-time tracking is ended only for non-internal logins, and the SDK logout is called
        /// in both cases.
        /// </summary>
        internal void Logout()
        {
            if (!DigiSDKContext.IsInternalLogin) DigiBook.DataTrack.TrackService.SingleTon.TrackDataEnd<DigiBook.Entity.DataTrack.RecOnline>(Rostrum.BusinessContext.BusinessContext.TrackID);
            SdkHandler.logout();
        }

        /// <summary>
        /// A guest user ("游客") must pass dlgReadPermissionCheck when one is set. Book details are
        /// then fetched again through BookApi.Find; only a null result aborts, with a network
        /// toast. A book that is still downloading on the shelf blocks every action. The fresh book
        /// replaces the DataContext before CheckBookStatus, and the event Tag picks the action.
        /// </summary>
        private void BookStoreItemBtnGroup_BtnGroupClick(object sender, BtnGroupRoutedEventArgs e)
        {
            #region 点击按钮获取书籍详细信息
            if (Rostrum.BusinessContext.BusinessContext.CurrentUser.UserName == "游客")
            {
                if (DigiSDKContext.dlgReadPermissionCheck != null && !DigiSDKContext.dlgReadPermissionCheck(""))
                {
                    return;
                }
            }
            var btnGroup = sender as BookStoreItemBtnGroup;
            var sBook = btnGroup.DataContext as Util.DB.Entity.Book;
            string err;

            if (!BookApi.Find(sBook.Uuid, out sBook, out err))
            {

            }

            if (sBook == null)
            {
                Controls.Toast.Show(gridMain, null, "网络连接异常，请稍后再试");
                return;
            }

            var books = myBookList.Where(o => o.Uuid == sBook.Uuid).ToList();
            if (books.Count > 0)
            {
                if (books[0].Status == "downloading")
                {
                    Controls.Toast.Show(gridMain, null, "当前教材正在下载，请等待下载完成后再继续操作！");
                    return;
                }
            }

            btnGroup.DataContext = sBook;


            if (!CheckBookStatus(btnGroup))
                return;
            #endregion

            if (e.Tag == "download")
            {
                BtnDownload_Click(btnGroup, "download");
            }
            else if (e.Tag == "downloadchapter")
            {
                this.btnDownloadChapter_Click(btnGroup);
            }
            else if (e.Tag == "downloadcontinue")
            {
                this.btnDownloadContinue_Click(btnGroup);
            }
            else if (e.Tag == "open")
            {
                OpenBook(btnGroup.DataContext as Book, DigiBook.Entity.OpenWay.Shelf, 0);
            }
        }


        /// <summary>
        /// Both the download and continue buttons reach DownloadBookTrigerByBtnGroup with the
        /// "download" tag unless another is passed.
        /// </summary>
        private void BtnDownload_Click(Controls.BookStoreItemBtnGroup sender, string tag = "download")
        {
            DownloadBookTrigerByBtnGroup(sender, tag);
        }


        /// <summary>
        /// 打开GEPbook
        /// </summary>
        public void OpenBook(Book book, DigiBook.Entity.OpenWay way = DigiBook.Entity.OpenWay.Shelf, int pageIndex = 0)
        {
            string msg = "";
            // A null book or one still unzipping returns without a message.
            if (book == null || book.IsUnZipping == true)
                return;
            string getStutsErrMsg = string.Empty;
            List<Book> CheckStutsBooks = new List<Book>();
            // The stored record is read by Uuid and indexed at [0], so the book must exist in
            // BookDao; its ChapterInfo JSON must contain a "chapterInfo" key, which fills
            // StaticInfo.CurrentBookChapterInfos.
            BookDao.ListByBookID(new List<string>() { book.Uuid }, out CheckStutsBooks, out getStutsErrMsg);
            //获取最新书状态
            book.Status = CheckStutsBooks[0].Status;
            var CurrentBookChapterInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<Newtonsoft.Json.Linq.JObject>(CheckStutsBooks[0].ChapterInfo);

            StaticInfo.CurrentBookChapterInfos = JsonUtils.Deserialize<List<Entity.Book.CurrentBookChapterInfo>>(CurrentBookChapterInfo["chapterInfo"].ToString());
            
            // CanOpen fills msg with the reason shown in the toast when the book cannot open.
            if (!book.CanOpen(out msg))
            {
                Controls.Toast.Show(this.gridMain, null, msg);
                return;
            }
            string bookfullName = DigiUtil.GetBookPDFullName(book.Uuid);
            // If the PDF file is missing, the user is told, and DeleteBook clears the book's
            // records so it can be downloaded again.
            if (!System.IO.File.Exists(bookfullName))
            {
                logger.Error("pdf " + bookfullName + " does not exist");
                string premsg = "\"" + book.BookName + "\"在本地可能被误删，请重新下载!";
                MessageBox.Show(premsg);
                msg = DeleteBook(book);
                return;
            }

            // The open time is stored as an int from DigiUtil.ConvertDateTimeToInt; if saving
            // fails, opening is abandoned. ResetTheFirstMyBook then runs before the reader is
            // built.
            if (!UserBookDao.UpdateLastUpdateTime(DigiContext.CurrentUser.Uuid, book.Uuid, DigiUtil.ConvertDateTimeToInt(DateTime.Now), out msg))
            {
                logger.Error("Util.DB.DBEngine.UserBookDao.UpdateLastUpdateTime error " + msg);
                return;
            }
            this.ResetTheFirstMyBook(book);

            DigiBook.Entity.BookOpenInfo bi = new Entity.BookOpenInfo();
            bi.FullName = bookfullName;
            bi.BookName = book.BookName;
            bi.BookDisplayName = book.DisplayName;
            bi.BookGrade = book.Grade;
            bi.BookSection = book.Period;
            bi.BookSubject = book.Subject;
            bi.BookOpenWay = way;
            bi.BookUser = DigiBook.Bussiness.DigiContext.CurrentUser.UserName;
            // IsOnline is true only for the exact status "online".
            if (book.Status == "online") bi.IsOnline = true;
            else bi.IsOnline = false;


            BookReader.WPF.Entity.UserInfo ui = new BookReader.WPF.Entity.UserInfo();
            ui.UserName = Bussiness.DigiContext.CurrentUser.UserName;
            ui.Type = Bussiness.DigiContext.CurrentUser.UserType.ToString();
            ui.Token = Bussiness.DigiContext.CurrentUser.Token;
            ui.Id = Bussiness.DigiContext.CurrentUser.Uuid;
            ui.GradeClasses = Bussiness.DigiUtil.ToGradeClasses(Bussiness.DigiContext.CurrentUser.ClassUserAuths);

            mwMelnetor = new BookReader.WPF.MainWindow();
            mwMelnetor.Platform = "PC";

            mwMelnetor.BookInfo = bi;
            mwMelnetor.UserInfo = ui;


            // The reader starts at the stored last page, and the Closing handler writes back
            // GetCurpagePhiIndex, so the reading position carries over between openings.
            mwMelnetor.StartIndex = UserBookDao.GetLastPageIndex(DigiContext.CurrentUser.Uuid, book.Uuid, out msg);

            mwMelnetor.dlgSetOwnerVisibility = DigiBook.SDK.Context.DigiSDKContext.dlgSetOwnerVisibility;

            mwMelnetor.Closing += (s, y) =>
            {
                UserBookDao.SetLastPageIndex(DigiContext.CurrentUser.Uuid, book.Uuid, mwMelnetor.GetCurpagePhiIndex(), out msg);
            };

            // Users of type 100 get the reader without its toolbar.
            if (DigiBook.Bussiness.DigiContext.CurrentUser.UserType == 100)
            {
                mwMelnetor.HideToolBar = true;
            }
            mwMelnetor.Owner = getNamedParentCtl(this) as Window;
            mwMelnetor.Show();

            // An "updated" book still opens; a message over the reader suggests updating it on the
            // shelf.
            if (book.Status == "updated")
            {
                CommonHelper.CreateMessage("教材已更新，建议在【我的书架】更新教材后使用。", mwMelnetor, 300);

            }

        }



        /// <summary>
        /// Removes the book from the shelf list, cancels its download, and deletes user chapter,
        /// user book, chapter and book rows; err is overwritten by each call, so only the last DAO
        /// message is returned. Status is set to "none" through the dispatcher.
        /// </summary>
        private string DeleteBook(Book book)
        {
            RemoveFromMyBookList(book.Uuid);

            //cancel download melnetor book
            DigiSDKContext.CancelDownloadMELNETORBook(book.Uuid);

            string err;
            UserChapterDao.DeleteByUserAndBook(DigiContext.CurrentUser.Uuid, book.Uuid, out err);
            UserBookDao.DeleteByUserAndBook(DigiContext.CurrentUser.Uuid, book.Uuid, out err);
            ChapterDao.DeleteByBook(book.Uuid, out err);
            BookDao.Delete(book, out err);
            UserBookDao.DeleteBook(book.Uuid, out err);

            Dispatcher.BeginInvoke(new Action(delegate
            {
                book.Status = "none";
            }));
            return err;
        }

        private void btnDownloadContinue_Click(BookStoreItemBtnGroup sender)
        {
            this.DownloadBookTrigerByBtnGroup(sender, "download");
        }

        /// <summary>
        /// Chapter download passes the "downloadchapter" tag to the shared download trigger.
        /// </summary>
        private void btnDownloadChapter_Click(BookStoreItemBtnGroup sender)
        {
            this.DownloadBookTrigerByBtnGroup(sender, "downloadchapter");
        }
    }
}
