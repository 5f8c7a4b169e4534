/*
 * Keeps the shelf's book list in step with three sources. refreshPageByOptions rebuilds the
 * recommended part of myBookList from the SDK's recommend list, filtered by the current options,
 * and appends an empty placeholder book when anything is shown. MergeLocalLANTEVANBook saves
 * textbooks from the SDK's local list for the current user into local storage and userBookList.
 * UpdateMyBookStatusByServerInner compares the user's stored books with server records and writes
 * "removed" or "updated" states through BookDao and UserBookDao. It then queues SetMyBookList on
 * the Dispatcher so the view is rebuilt on the UI thread.
 */
namespace DigiBook
{
    using DigiBook.Bussiness;
    using DigiBook.Models;
    using DigiBook.Properties;
    using JXP.Models;
    using JXP.Threading;
    using Newtonsoft.Json.Linq;
    using NLog;
    using lantevan.sdk.sdkContext;
    using lantevan.sdk.utility;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SQLite;
    using System.Linq;
    using System.Net.Http;
    using System.Windows;
    using System.Windows.Controls;
    using Util.DB;
    using Util.DB.Entity;
    using Util.Http;
    using static Util.DB.DBEngine;
    using Utils = DigiBook.Utils;
    using Task = System.Threading.Tasks.Task;
    using DigiBook.SDK.Context;

    public partial class DigiBookShelf : UserControl
    {
        /// <summary>
        /// Pairs a book id with a list of file names; the constructor keeps a reference to the
        /// given list, so the caller's later changes show through.
        /// </summary>
        class UnZipStatus
        {
            public UnZipStatus(string bookid, List<string> UnZipFileList)
            {
                this.bookid = bookid;
                this.UnZipFileList = UnZipFileList;
            }

            public string bookid;
            public List<string> UnZipFileList;

        }

        private void refreshPageByOptions()
        {
            // Placeholder entries (IsEmpty) are dropped first so they are never matched or counted
            // below; one is added back at the end.
            List<Book> books = myBookList.ToList().FindAll(p => p.IsEmpty);
            foreach (var item in books)
            {
                myBookList.Remove(item);
            }

            List<Book> serverBooks = new List<Book>();
            if (DigiSDKContext.RecomendBookList != null)
            {
                // IsRecommend and obj are set on the SDK's shared objects before cloning, so each
                // clone carries IsRecommend = true; myBookList receives the clones, not the SDK's
                // own instances.
                foreach (Book b in DigiSDKContext.RecomendBookList)
                {
                    b.IsRecommend = true;
                    b.obj = new object();
                    serverBooks.Add(Models.Clone.DepthClone(b) as Book);
                }
            }
            // Publisher is a substring match and the other filters are exact. An empty value, or
            // "全部" for Fuzzy, leaves that filter off. Example: Fuzzy "教育" keeps a book whose
            // publisher contains it, then QueryGrade keeps only books with an equal Grade.
            if (string.IsNullOrEmpty(myBookOptionInfo.Fuzzy) == false
                && myBookOptionInfo.Fuzzy != "全部")
                serverBooks = serverBooks.FindAll(p => p.Publisher.Contains(myBookOptionInfo.Fuzzy));
            if (string.IsNullOrEmpty(myBookOptionInfo.QuerySection) == false)
                serverBooks = serverBooks.FindAll(p => p.Period == myBookOptionInfo.QuerySection);
            if (string.IsNullOrEmpty(myBookOptionInfo.QueryGrade) == false)
                serverBooks = serverBooks.FindAll(p => p.Grade == myBookOptionInfo.QueryGrade);
            if (string.IsNullOrEmpty(myBookOptionInfo.QuerySubject) == false)
                serverBooks = serverBooks.FindAll(p => p.Subject == myBookOptionInfo.QuerySubject);

            lock (myBookList)
            {
                // All recommended books from the previous pass are removed before the new filtered
                // set is added, so a change of options replaces them rather than piling them up.
                List<Book> allRecommend = myBookList.ToList().FindAll(p => p.IsRecommend);
                allRecommend.ForEach(p => { myBookList.Remove(p); });

                foreach (var item in serverBooks)
                {
                    if (item == null)
                        continue;
                    // A book already in the list with the same Uuid wins, so a recommended copy
                    // never duplicates a book the user owns.
                    var localBook = myBookList.FirstOrDefault(p => p.Uuid == item.Uuid);
                    if (localBook == null)
                    {
                        myBookList.Add(item);
                    }
                }

                // The option form is reset before the placeholder is added, so it sees only real
                // books.
                if (IsSelectedBookShelf)
                    this.bookOptionForm1.resetData4Bookshelf(this.myBookList);

                if (myBookList.Count > 0)
                {
                    myBook.Visibility = Visibility.Visible;
                    spEmptyTip.Visibility = Visibility.Collapsed;
                    // The trailing IsEmpty book serves as the placeholder tile; the next refresh
                    // removes it again at the start.
                    myBookList.Add(new Book { IsEmpty = true, Cover = "defult", Status = "finished" });
                }
                else
                {
                    myBook.Visibility = Visibility.Collapsed;
                    spEmptyTip.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// 合并本地同步书籍
        /// </summary>
        void MergeLocalLANTEVANBook()
        {
            try
            {
                var lantevanLocalList = SDKContext.Instance.GetLocalMyTextbookList();//本地课本列表   
                // Only entries whose UserID matches the current user's Uuid are merged.
                List<TransferTextbookModel> books = SDKContext.Instance.GetLocalMyTextbookList()
                                                    .FindAll(p => p.UserID == Rostrum.BusinessContext.BusinessContext.CurrentUser.Uuid);
                foreach (var item in books)
                {
                    // Books already in myBookList are skipped; only new ones trigger the detail
                    // request and the save.
                    Book localBook = myBookList.FirstOrDefault(p => p.Uuid == item.ID);
                    if (localBook == null)
                    {
                        string bookDetial = SDKContext.Instance.GetTextbookDetail(item.ID, 0);
                        // Any missing field or invalid JSON throws. The merge then stops, and
                        // HasMergeLocalLANTEVANBook stays false.
                        JObject bookObj = JObject.Parse(bookDetial);

                        // Cover, grade, period, subject, version and volume come from the detail
                        // JSON's "data" object, while Publisher and TextbookEdition are fixed. The
                        // "人教" edition is what UpdateMyBookStatusByServerInner later selects for
                        // its resource-update check.
                        Book b = new Book()
                        {
                            Uuid = item.ID,
                            BookName = item.Name,
                            BookSize = item.BookSize,
                            Cover = bookObj["data"]["cover_img_url"].ToString(),
                            Grade = bookObj["data"]["nj_name"].ToString(),
                            Period = bookObj["data"]["rkxd_name"].ToString(),
                            Publisher = "人民教育出版社",
                            Subject = bookObj["data"]["zxxkc_name"].ToString(),
                            TextbookEdition = "人教",
                            IssueVersion = bookObj["data"]["pub_version"].ToString(),
                            Volume = bookObj["data"]["fascicule_name"].ToString()
                        };

                        // IsShowContinue maps to "part_finished"; otherwise the book is
                        // "finished".
                        if (item.IsShowContinue)
                            b.Status = "part_finished";
                        else
                            b.Status = "finished";

                        DigiUtil.Save(b, new List<Chapter>(), new List<Chapter>());

                        // userBookList gets the book only when no entry with that Uuid exists, so
                        // repeated merges add no duplicates.
                        Book bookInDB = userBookList.FirstOrDefault(p => p.Uuid == item.ID);//本地缓存中查找
                        if (bookInDB == null)
                        {
                            userBookList.Add(b);
                        }
                    }
                }

                // Set only after every book was handled without an exception.
                HasMergeLocalLANTEVANBook = true;
            }
            catch (Exception ex)
            {
                // The full exception is logged; books saved before the failure stay saved.
                logger.Error("MergeLocalLANTEVANBook:" + ex);
            }

        }

        /// <summary>
        /// 更新本地图书
        /// </summary>
        private void UpdateMyBookStatusByServerInner()
        {
            try
            {
                logger.Info("从服务器更新书籍状态");
                //更新我的图书状态
                string msg = "";
                PageResult<Book> result = null;
                // Page 1 with a page size of 10000 reads the user's stored books in a single call.
                bool success = BookDao.ListByUser(DigiContext.CurrentUser.Uuid, 1, 10000, out result, out msg);
                if (!success)
                {
                    logger.Error("Util.DB.DBEngine.BookDao.ListByUser return false " + msg);
                    return;
                }

                List<Book> myBooks = result.Records;

                if (myBooks == null || myBooks.Count == 0)
                {
                    return;
                }

                // Keyed by Uuid; if two records share a Uuid, the later one is kept. These entries
                // are the objects that are changed and written back below.
                var dBooks = new Dictionary<string, Book>();
                foreach (var myBook in myBooks)
                {
                    dBooks[myBook.Uuid] = myBook;
                }

                List<Book> serverBooks = null;
                // Only ids of locally stored books are sent; server books whose ids are not in the
                // dictionary are skipped in the loop.
                success = HttpEngine.BookApi.ListByIds(dBooks.Keys.ToList(), out serverBooks, out msg);
                if (!success || serverBooks == null)
                {
                    logger.Error($"查找书籍更新信息失败，msg:{msg},serverBooks is null:{serverBooks == null}");
                    return;
                }

                foreach (var serverBook in serverBooks)
                {
                    if (!dBooks.ContainsKey(serverBook.Uuid))
                    {
                        continue;
                    }

                    // Stays at this initial value in the online 粤教 branch, which still reaches
                    // UserBookDao.UpdateStatus.
                    string operateHistory = "";
                    // Removal on the server takes priority over any version check.
                    if (serverBook.IsRemoved)
                    {
                        dBooks[serverBook.Uuid].Status = "removed";
                        BookDao.Update(dBooks[serverBook.Uuid], out msg);
                        operateHistory = "removed";
                    }
                    else if (serverBook.IssueVersion != dBooks[serverBook.Uuid].IssueVersion && dBooks[serverBook.Uuid].TextbookEdition == "粤教")//粤教
                    {
                        // For a 粤教 book whose IssueVersion differs, a local copy is only marked
                        // "updated". An "online" book is instead refreshed in place from the
                        // server's full record.
                        if (dBooks[serverBook.Uuid].Status != "online")//粤教本地书
                        {
                            dBooks[serverBook.Uuid].Status = "updated";
                            BookDao.Update(dBooks[serverBook.Uuid], out msg);
                            operateHistory = "updated";
                        }
                        else
                        {
                            Book onlineBook;
                            bool result1 = HttpEngine.BookApi.Find(serverBook.Uuid, out onlineBook, out msg);
                            if (!result1)
                            {
                                // A failed lookup ends the whole pass. The queued refresh shows
                                // the current list, and neither the remaining books nor the 人教
                                // check are processed.
                                logger.Error("Util.Http.HttpEngine.BookApi.ListByIds error " + msg);
                                //加载图书列表
                                this.Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    this.SetMyBookList(myBookList);
                                }));
                                return;
                            }
                            dBooks[serverBook.Uuid].BookName = onlineBook.BookName;
                            dBooks[serverBook.Uuid].TextBookName = onlineBook.TextBookName;
                            dBooks[serverBook.Uuid].Volume = onlineBook.Volume;
                            dBooks[serverBook.Uuid].Cover = onlineBook.Cover;

                            // The refreshed record is written with SaveJson and then through
                            // BookDao, and its Status stays "online".
                            dBooks[serverBook.Uuid].OnlinePdf = onlineBook.OnlinePdf;
                            dBooks[serverBook.Uuid].OnlinePdfSize = onlineBook.OnlinePdfSize;
                            SaveJson(dBooks[serverBook.Uuid]);

                            BookDao.Update(dBooks[serverBook.Uuid], out msg);
                        }
                    }
                    else
                    {
                        // Applies only to the "machine-test" role, compared case-insensitively. &&
                        // binds before ||, so a book is updated when the local PackVer is 0 and
                        // the sizes differ, or when the server PackVer is higher. Example: local
                        // PackVer 0 with size 100 against server size 120 is updated; local
                        // PackVer 2 against server 3 is updated; 2 against 2 is skipped.
                        if (Rostrum.BusinessContext.BusinessContext.CurrentUser.UserRole?.ToLower() == "machine-test" && (dBooks[serverBook.Uuid].PackVer == 0 && serverBook.BookSize != dBooks[serverBook.Uuid].BookSize || serverBook.PackVer > dBooks[serverBook.Uuid].PackVer))
                        {
                            dBooks[serverBook.Uuid].Status = "updated";
                            BookDao.Update(dBooks[serverBook.Uuid], out msg);
                            operateHistory = "updated";
                        }
                        else
                        {
                            // Unchanged books skip the UserBookDao write below.
                            continue;
                        }
                    }

                    // Records the outcome for this user and book.
                    UserBookDao.UpdateStatus(DigiContext.CurrentUser.Uuid, serverBook.Uuid, operateHistory, out msg);
                }

                //获取是否有资源更新接口
                List<Book> lantevanBooks = serverBooks.FindAll(p => p.TextbookEdition.Trim() == "人教" && p.Status != "removed");
                // Server records whose TextbookEdition trims to "人教" and whose Status is not
                // "removed" go to GetTBIsUpdate; a null answer skips this step.
                if (lantevanBooks.Count > 0)
                {
                    var updateBooks = GetTBIsUpdate(lantevanBooks);
                    if (updateBooks != null)
                    {
                        foreach (var key in dBooks.Keys)
                        {
                            // Matches TBID against the stored Uuid; books with no entry, or with
                            // IsUpdate false, keep their status.
                            var updateInfo = updateBooks.Where(p => p.TBID == dBooks[key].Uuid).FirstOrDefault();
                            if (updateInfo == null)
                                continue;
                            if (updateInfo.IsUpdate)
                            {
                                // A book is marked "updated" only if it also exists in the SDK's
                                // local textbook list.
                                var lantevanBook = SDKContext.Instance.GetLocalMyTextbookList().FirstOrDefault(p => p.ID == dBooks[key].Uuid);
                                if (lantevanBook != null)
                                {
                                    dBooks[key].Status = "updated";
                                    BookDao.Update(dBooks[key], out msg);
                                    UserBookDao.UpdateStatus(DigiContext.CurrentUser.Uuid, dBooks[key].Uuid, "updated", out msg);
                                }
                            }
                        }
                    }
                }

                //重新获取用户图书
                success = BookDao.ListByUser(DigiContext.CurrentUser.Uuid, 1, 10000, out result, out msg);
                // The user's books are read again after the writes above; a failed read stops
                // before the UI refresh.
                if (!success)
                {
                    logger.Error("Util.DB.DBEngine.BookDao.ListByUser return false " + msg);
                    return;
                }

                myBooks = result.Records;

                //界面重新刷新图书
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // BeginInvoke queues the refresh to run later on the UI thread and passes it
                    // myBookList.
                    this.SetMyBookList(myBookList);
                }));
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, without the stack trace.
                logger.Error("BeginUpdateMyBookStatusByServer:" + ex.Message);
            }
        }
    }
}
