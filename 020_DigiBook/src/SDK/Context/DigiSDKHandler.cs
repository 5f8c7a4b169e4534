/*
 * Wraps the reader SDK, the local book database and the desktop shell behind integer status codes
 * and JSON strings for the rest of the app. Init must run before anything else: it sets up the
 * database, the SDK context, cache paths and the DPI ratio that the list and open methods later
 * rely on. The book-list methods turn database or SDK records into one list shape, rewrite cover
 * URLs and serialize the result. The open methods look a book id up in the downloaded lists, then
 * hand it either to the book utility or to the SDK reader. Errors are routed through Message, so
 * most failures reach the caller as -1 and a message callback.
 */
using BookReader.WPF.Controls;
using BookReader.WPF;
using DigiBook.LANTEVAN;
using DigiBook.LANTEVAN.Utils;
using static DigiBook.LANTEVAN.Utils.Constants;
using DigiBook.Bussiness;
using Rostrum.BusinessContext;
using DigiBook.DataTrack;
using DigiBook.Entity;
using DigiBook.Entity.DataTrack;
using DigiBook.Entitys;
using JXP.LantevanUtility;
using JXP.Cef.Utils;
using Newtonsoft.Json;
using NLog;
using lantevan.sdk.reader.View.Textbook;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows.Threading;
using Microsoft.Win32;
using Util;
using Util.DB;
using Util.DB.Entity;
using Util.Http.Entity;
using lantevan.sdk.sdkContext;
using lantevan.sdk.context;

namespace DigiBook.SDK.Context
{
    internal class DigiSDKHandler
    {
        #region Field
        /// <summary>
        /// Built from the same MessageHandler as this class, so login failures and the errors
        /// reported by Message reach one shared callback.
        /// </summary>
        private readonly LoginHandler LoginHandler;
        private static readonly Logger logger = LogManager.GetLogger("DigiBook.SDK.Context.DigiSDKHandler");
        /// <summary>
        /// Holds OnMessageCallback. Message raises it for user-visible errors; it is null until a
        /// caller subscribes.
        /// </summary>
        private  readonly MessageHandler MessageHandler;
        #endregion

        #region PublicMethod
        public DigiSDKHandler()
        {
            MessageHandler = new MessageHandler();
            LoginHandler = new LoginHandler(MessageHandler);
        }
        /// <summary>
        /// Turns an error text into a status code. A non-empty text is sent to the callback,
        /// logged, and gives -1. Null or empty gives 0 with no side effects. Catch blocks return
        /// its result, so any exception text yields -1.
        /// </summary>
        private int Message(string msg)
        {
            if (!string.IsNullOrEmpty(msg))
            {
                MessageHandler.OnMessageCallback?.Invoke(msg);
                logger.Error(msg);
                return -1;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Returns only the SDK context's init result. The steps after it still run when it fails,
        /// so database, cache and DPI setup happen either way.
        /// </summary>
        private bool SDKInit(Rostrum.BusinessContext.IConnect connect = null)
        {
            // A null connect passes a null database password.
            Util.DB.DBEngine.Init(connect?.DBAesPwd);
            Library.Init();
            // Sets the CEF cache location before SDKContext.Init and clears it after that call.
            // Moving either step across the init changes which cache the SDK starts with.
            CefCacheHelper.SetCefCachePath(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, @"lantevan.sdk\lantevan\TempCache"));
            SystemHelper.AddFirewallRules(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, @"thirdlib\pepserver\pepserver.exe"));
            // The boolean argument is true when the OS version is below Windows 10. The remaining
            // literals are passed through as they stand.
            var result = SDKContext.Instance.Init(Rostrum.BusinessContext.BusinessUrl.SdkClientLogin, Constant.CLIENT_ID, string.Empty, string.Empty, System.Environment.OSVersion.IsLessThan(JXP.OsInfo.OsVersion.Windows10), "zh-CN", "161");
            CefCacheHelper.DeleteCache();
            System.Net.ServicePointManager.DefaultConnectionLimit = 100;
            lantevan.sdk.utility.WebApiConstants.HTTPMODE = "https://";
            SdkConstants.IsUseCloudDownload = true;
            // The download path and temp-cache folders are built by plain string concatenation on
            // the base directory. BaseDirectory normally ends with a separator, which is why no
            // separator is added.
            GlobalData.SetBookDownloadPath(System.AppDomain.CurrentDomain.BaseDirectory + "melnetor.sdk\\Users\\");
            Util.FileHelper.DeleteFileInDir(System.AppDomain.CurrentDomain.BaseDirectory + "melnetor.sdk\\Cache\\Tmp\\");

            // 96 is the baseline DPI of a 100% scale. A screen reporting DpiX 144 gives a DPIRatio
            // of 1.5; DpiX 120 gives 1.25.
            float dpi = 96;
            using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                logger.Info($"当前系统DPI：{graphics.DpiX}");
                GraphicContext.DPIRatio = graphics.DpiX / dpi;
            }
            return result;
        }
        /// <summary>
        /// Returns 0 on success or -3 when SDK initialization fails. In the failure case the
        /// token-invalid handler is not attached. Each successful call adds another handler, so
        /// calling Init twice shows the message box twice.
        /// </summary>
        internal int Init()
        {
            SystemHelper.initPcParamTask.Start();
            if (!SDKInit(SqliteConnect.Instance))
            {
                return -3;
            }
            SDKContext.Instance.WhenTokenInvalidHandler += delegate
            {
                System.Windows.Forms.MessageBox.Show("Token失效了");
            };
            return 0;
        }
        internal int Login(string userName, string Pwd, int sn, string authCode)
        {
            return LoginHandler.Login(userName, Pwd, sn, authCode);
        }
        internal int Login(ParnerResp param, int sn, string authCode)
        {
            return LoginHandler.Login(param, sn, authCode);
        }
        /// <summary>
        /// GlobalData is cleared only after LoginHandler.Logout returns. If Logout throws, the user
        /// data stays in place and the error goes to the message callback.
        /// </summary>
        internal void Logout()
        {
            try
            {
                LoginHandler.Logout();
                GlobalData.ClearData();
            }
            catch (Exception e)
            {
                Message("logout wrong ==>" + e.Message);
            }
        }

        /// <summary>
        /// Runs GetMyTextBookList on a delegate's BeginInvoke with no state object. The callback
        /// receives only the IAsyncResult, so the JSON string has to be fetched through EndInvoke
        /// on the same delegate.
        /// </summary>
        internal void GetMyTextBookListAsync(int num, Action<IAsyncResult> action)
        {
            Func<int, string> func = GetMyTextBookList;
            func.BeginInvoke(num, new AsyncCallback(action), null);
        }

        /// <summary>
        /// Same pattern as GetMyTextBookListAsync, but for the unfiltered list with raw status.
        /// </summary>
        internal void GetMyTextBookListAsyncR(int num, Action<IAsyncResult> action)
        {
            Func<int, string> func = GetMyTextBookListR;
            func.BeginInvoke(num, new AsyncCallback(action), null);
        }

        /// <summary>
        /// type chooses the source: All adds recommendations, Lantevan and Local read the local
        /// database, LK reads the SDK's local list. An unknown type, or a failure, returns an empty
        /// string.
        /// </summary>
        internal string GetMyTextBookList(int type)
        {
            // Starts the recommendation fetch without waiting for it. The All branch therefore
            // merges whatever DigiSDKContext.RecomendBookList holds at that moment, which may be
            // null or the result of an earlier fetch.
            Task.Factory.StartNew(() => { DigiSDKContext.GetRecomendBookList(); });

            string dataJson = "";
            LantevanMyBookData data = null;
            try
            {
                switch (type)
                {
                    case (int)MyBookType.All:
                        data = this.GetgepBookDataIncludeRecommend();
                        break;
                    case (int)MyBookType.Lantevan:
                        data = this.GetgepBookData();
                        break;
                    case (int)MyBookType.LK:
                        data = this.GetpepBookData();
                        break;
                    case (int)MyBookType.Local:
                        data = this.GetgepBookData();
                        break;
                }
            }
            catch (Exception e)
            {
                // Exceptions from the builders are reported but not rethrown. data stays null, so
                // the method returns "".
                Message(e.ToString());
            }
            if (data != null)
            {
                data.Data.List.ForEach(p => {
                    if (p.CoverImgUrl.Contains("pub_cloud"))
                    {
                        int pubIndex = p.CoverImgUrl.IndexOf("pub_cloud");
                        string url = p.CoverImgUrl.Substring(pubIndex - 1, p.CoverImgUrl.Length - pubIndex+1);
                        p.CoverImgUrl = Constant.LANTEVANCoverUrl + url;
                    }
                });
                dataJson = JsonConvert.SerializeObject(data);
            }
            return dataJson;
        }

        /// <summary>
        /// The type argument is ignored. It always reads the full database list with raw status
        /// through GetgepBookDataR and returns "" on failure.
        /// </summary>
        internal string GetMyTextBookListR(int type)
        {
            string dataJson = "";
            LantevanMyBookDataR data = null;
            try
            {    
                data = this.GetgepBookDataR();
            }
            catch (Exception e)
            {
                Message(e.ToString());
            }
            if (data != null)
            {
                dataJson = JsonConvert.SerializeObject(data);
            }
            return dataJson;
        }

        /// <summary>
        /// Maps the SDK's local textbook list into the common list shape. Every entry is marked
        /// downloaded ("1") with Type "1".
        /// </summary>
        private LantevanMyBookData GetpepBookData()
        {
            var result = new LantevanMyBookData();
            result.Data = new LantevanMyBookList();
            result.Data.List = new List<LantevanBookInfo>();

            // If the SDK call or mapping throws, the error is logged and whatever was mapped so
            // far is returned. The caller gets a partial or empty list, never an exception.
            try
            {
                var lantevanBookList = SDKContext.Instance.GetLocalMyTextbookListPublic();

                foreach (var book in lantevanBookList)
                {
                    var bookInfo = new LantevanBookInfo()
                    {
                        Detail = new LantevanBookDetail()
                    };
                    bookInfo.Id = book.ID;
                    bookInfo.Name = book.Name;
                    bookInfo.DownloadState = "1";
                    bookInfo.Type = "1";
                    bookInfo.CoverImgUrl = book.CoverUrl;
                    string tmp;
                    // The chained assignment copies each display name into both the code field and
                    // the name field. For example, Rkxd and RkxdName both receive Rkxd_name.
                    bookInfo.Detail.Rkxd = tmp = book.Rkxd_name;
                    bookInfo.Detail.RkxdName = tmp;
                    bookInfo.Detail.Nj = tmp = book.NJ_name;
                    bookInfo.Detail.NjName = tmp;
                    bookInfo.Detail.FasciculeName = tmp = book.Fascicule_name;
                    bookInfo.Detail.Ceci = tmp;
                    bookInfo.Detail.Zxxkc = tmp = book.Xk_name;
                    bookInfo.Detail.ZxxkcName = tmp;
                    bookInfo.Detail.Publisher = book.Press;
                    result.Data.List.Add(bookInfo);
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
                System.Windows.Application.Current.Dispatcher.BeginInvoke((Action)(()=> {
                    logger.Error("获取人教书籍信息失败");
                }));
                
            }
            return result;
        }
        /// <summary>
        /// Lists the current user's books from the local database (page 1, size 10000, so at most
        /// 10000 records). Only finished, updated and part_finished books are included. If the DAO
        /// call fails, the error is logged and an empty list is returned.
        /// </summary>
        private LantevanMyBookData GetgepBookData()
        {
            var result = new LantevanMyBookData();
            result.Data = new LantevanMyBookList();
            result.Data.List = new List<LantevanBookInfo>();

            // This local string hides the Message method inside this scope. It receives the DAO's
            // error text.
            string Message = "";
            PageResult<Book> bookListPage;
            var createResult = DBEngine.BookDao.ListByUser(DigiContext.CurrentUser.Uuid, 1, 10000, out bookListPage, out Message);
            if (!createResult)
            {
                logger.Error(Message);
                return result;
            }
            var bookList = bookListPage.Records;

            foreach (var book in bookList)
            {
                // The double negation keeps a book only when its Status equals one of the three
                // listed values.
                if (!(book.Status != "finished" && book.Status != "updated" && book.Status != "part_finished"))
                {
                    var bookInfo = new LantevanBookInfo();
                    bookInfo.Id = book.Uuid;
                    bookInfo.Name = book.BookName;
                    bookInfo.DownloadState = "1";
                    bookInfo.CoverImgUrl = book.Pic;
                    // Ids of exactly 32 characters are tagged Type "0"; every other length is
                    // tagged "1". The same rule is used in the recommendation branch.
                    if (bookInfo.Id.Length == 32)
                        bookInfo.Type = "0";
                    else
                        bookInfo.Type = "1";
                    // PublishTime is filled with the current time when the list is built, not with
                    // a stored date.
                    bookInfo.Detail = new LantevanBookDetail
                    {
                        Edition = book.TextbookEdition,
                        Nj = book.Grade,
                        NjName = book.Grade,
                        Publisher = book.Publisher,
                        PublishTime = DateTime.Now.ToString(),
                        Zxxkc = book.Subject,
                        ZxxkcName = book.Subject,
                        Rkxd = book.Period,
                        RkxdName = book.Period,
                        Size = book.BookSize.ToString(),
                        Ceci = book.Volume,
                        FasciculeName = book.Volume
                    };
                    // Fascicule is "01" when Volume contains "上". A missing Volume, or any other
                    // text, falls through to "02".
                    if (book.Volume?.Contains("上")??false)
                    {
                        bookInfo.Detail.Fascicule = "01";
                    }
                    else
                    {
                        bookInfo.Detail.Fascicule = "02";
                    }
                    result.Data.List.Add(bookInfo);
                }
            }
            return result;
        }

        /// <summary>
        /// Like GetgepBookData, but also accepts downloading, paused, exceptional and online books,
        /// then appends recommended books the user does not already have.
        /// </summary>
        private LantevanMyBookData GetgepBookDataIncludeRecommend()
        {
            var result = new LantevanMyBookData();
            result.Data = new LantevanMyBookList();
            result.Data.List = new List<LantevanBookInfo>();

            string Message = "";
            PageResult<Book> bookListPage;
            var createResult = DBEngine.BookDao.ListByUser(DigiContext.CurrentUser.Uuid, 1, 10000, out bookListPage, out Message);
            if (!createResult)
            {
                logger.Error(Message);
                return result;
            }
            var bookList = bookListPage.Records;
            LantevanBookInfo bookInfo;
            foreach (var book in bookList)
            {
                // A book is kept if its Status is one of the six listed values, or if it is
                // "online".
                if (!(book.Status != "finished" && book.Status != "updated" && book.Status != "part_finished" && book.Status != "downloading" && book.Status != "paused" && book.Status != "exceptional") || book.Status == "online")
                {
                    bookInfo = new LantevanBookInfo();
                    bookInfo.Id = book.Uuid;
                    bookInfo.Name = book.BookName;
                    // The three in-progress statuses are passed through as DownloadState.
                    // finished, updated, part_finished and online all become "1".
                    if (book.Status == "downloading" || book.Status == "paused" || book.Status == "exceptional")
                        bookInfo.DownloadState = book.Status;
                    else
                        bookInfo.DownloadState = "1";
                    bookInfo.CoverImgUrl = book.Pic;
                    if (bookInfo.Id.Length == 32)
                        bookInfo.Type = "0";
                    else
                        bookInfo.Type = "1";
                    bookInfo.Detail = new LantevanBookDetail
                    {
                        Edition = book.TextbookEdition,
                        Nj = book.Grade,
                        NjName = book.Grade,
                        Publisher = book.Publisher,
                        PublishTime = DateTime.Now.ToString(),
                        Zxxkc = book.Subject,
                        ZxxkcName = book.Subject,
                        Rkxd = book.Period,
                        RkxdName = book.Period,
                        Size = book.BookSize.ToString(),
                        Ceci = book.Volume,
                        FasciculeName = book.Volume
                    };
                    if (book.Volume?.Contains("上") ?? false)
                    {
                        bookInfo.Detail.Fascicule = "01";
                    }
                    else
                    {
                        bookInfo.Detail.Fascicule = "02";
                    }
                    result.Data.List.Add(bookInfo);
                }
            }
            //添加推荐书目
            if (DigiSDKContext.RecomendBookList != null)
            {
                // The join finds recommended uuids that already appear in the built list, so they
                // are not added twice. Example: recommendations {A, B} with A already listed
                // causes only B to be appended.
                var tmp1 = DigiSDKContext.RecomendBookList.Join(result.Data.List, m => m.Uuid, c => c.Id, (m, c) =>
                    new { id = m.Uuid }
                );
                foreach (var nBook in DigiSDKContext.RecomendBookList)
                {
                    var tmpBook = tmp1.FirstOrDefault(p => p.id == nBook.Uuid);
                    if (tmpBook != null)
                    {
                        continue;
                    }
                    bookInfo = new LantevanBookInfo();
                    bookInfo.Id = nBook.Uuid;
                    bookInfo.Name = nBook.BookName;
                    // Appended recommendations use the DownloadState "recommended" in place of a
                    // download status.
                    bookInfo.DownloadState = "recommended";
                    bookInfo.CoverImgUrl = nBook.Pic;
                    if (bookInfo.Id.Length == 32)
                        bookInfo.Type = "0";
                    else
                        bookInfo.Type = "1";
                    bookInfo.Detail = new LantevanBookDetail
                    {
                        Edition = nBook.TextbookEdition,
                        Nj = nBook.Grade,
                        NjName = nBook.Grade,
                        Publisher = nBook.Publisher,
                        PublishTime = DateTime.Now.ToString(),
                        Zxxkc = nBook.Subject,
                        ZxxkcName = nBook.Subject,
                        Rkxd = nBook.Period,
                        RkxdName = nBook.Period,
                        Size = nBook.BookSize.ToString(),
                        Ceci = nBook.Volume,
                        FasciculeName = nBook.Volume
                    };
                    if (nBook.Volume?.Contains("上") ?? false)
                    {
                        bookInfo.Detail.Fascicule = "01";
                    }
                    else
                    {
                        bookInfo.Detail.Fascicule = "02";
                    }
                    result.Data.List.Add(bookInfo);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns every database book for the user with no status filter. Type is fixed at "0" and
        /// the raw Status is copied into State, so the caller does its own filtering.
        /// </summary>
        private LantevanMyBookDataR GetgepBookDataR()
        {
            var result = new LantevanMyBookDataR();
            result.Data = new LantevanMyBookListR();
            result.Data.List = new List<MelnetorBookInfoR>();

            string Message = "";
            PageResult<Book> bookListPage;
            var createResult = DBEngine.BookDao.ListByUser(DigiContext.CurrentUser.Uuid, 1, 10000, out bookListPage, out Message);
            if (!createResult)
            {
                logger.Error(Message);
                return result;
            }
            var bookList = bookListPage.Records;

            foreach (var book in bookList)
            {
                var bookInfo = new MelnetorBookInfoR();
                bookInfo.Id = book.Uuid;
                bookInfo.Name = book.BookName;
                bookInfo.DownloadState = "1";
                bookInfo.CoverImgUrl = book.Pic;
                bookInfo.Type = "0";
                bookInfo.State = book.Status;
                bookInfo.Detail = new LantevanBookDetail
                {
                    Edition = book.TextbookEdition,
                    Nj = book.Grade,
                    NjName = book.Grade,
                    Publisher = book.Publisher,
                    PublishTime = DateTime.Now.ToString(),
                    Zxxkc = book.Subject,
                    ZxxkcName = book.Subject,
                    Rkxd = book.Period,
                    RkxdName = book.Period,
                    Size = book.BookSize.ToString(),
                    Ceci = book.Volume,
                    FasciculeName = book.Volume
                };
                if (book.Volume?.Contains("上") ?? false)
                {
                    bookInfo.Detail.Fascicule = "01";
                }
                else
                {
                    bookInfo.Detail.Fascicule = "02";
                }
                result.Data.List.Add(bookInfo);
            }
            return result;
        }
        /// <summary>
        /// Returns -1 when offline or when the id is empty. Otherwise it tries three sources in
        /// order: the downloaded book list, the remote book API (which saves the book and its
        /// chapters locally), then the textbook list opened through the SDK. If no source matches,
        /// it falls through to return 0.
        /// </summary>
        internal int OpenBook(string bookId, System.Windows.Window Owner, DigiBook.Entity.OpenWay way = DigiBook.Entity.OpenWay.TaskBar, int page = 1)
        {
            if (GlobalData.IsOffline || string.IsNullOrEmpty(bookId))
            {
                return -1;
            }
            try
            {
                var Book = DigiBook.Utils.BookUtil.GetMelnetorBookList((int)MyBookType.LK);
                // A null list gives a null comparison, which is false, so the loop is skipped
                // without an exception.
                if (Book?.Data.List.Count > 0)
                {
                    foreach (MyBookInfo item in Book?.Data.List)
                    {
                        if ((item.Id == bookId))
                        {
                            DigiBook.Utils.BookUtil.OpenMelnetorBook(bookId, Owner, way, page);
                            return 0;
                        }
                    }
                }
                //查找远程
                Util.DB.Entity.Book bookR = null;
                var message = string.Empty;
                // A failed remote lookup stops the method with -1 before the textbook list is
                // checked.
                if (!Util.Http.HttpEngine.BookApi.Find(bookId, out bookR, out message))
                {
                    logger.Error("Util.Http.HttpEngine.BookApi.ListByIds error " + message);
                    return -1;
                }
                if (bookR != null)
                {
                    ChapterJsonEntity chatperJson;

                    // ChapterInfo holds the chapter JSON. Its chapter list is passed to
                    // DigiUtil.Save as both catalog arguments.
                    chatperJson = JsonConvert.DeserializeObject<ChapterJsonEntity>(bookR.ChapterInfo);
                    List<Chapter> catelogArray = new List<Chapter>();
                    catelogArray.AddRange(chatperJson.Chapters);

                    DigiUtil.Save(bookR, catelogArray, catelogArray);
                }

                var lantevanBook = DigiBook.Utils.BookUtil.GetLantevanBookList((int)MyBookType.Lantevan);
                if (lantevanBook.Data.List?.Count > 0)
                {

                    //人教教材
                    foreach (var item in lantevanBook.Data.List)
                    {
                        if (item.Id == bookId)
                        {
                            // A matching textbook is opened only when its DownloadState is "1". A
                            // match in any other state returns -1.
                            if (item.DownloadState == "1")
                            {
                                // The SDK's return code becomes this method's result. A non-empty
                                // message text for that code is shown to the user before
                                // returning.
                                var iRet = SDKContext.Instance.OpenBook(bookId, Owner, page);

                                MyMessageHub.MessageHub.Execute("OpenLantevanBook");

                                var txt = Util.LantevanBookHelper.GetOpenLantevanBookErrMsg(iRet);
                                if (txt != "")
                                {
                                    System.Windows.MessageBox.Show(txt);
                                }
                                return iRet;
                            }
                            else
                            {
                                return -1;
                            }   
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception becomes -1 through Message.
                return Message("OpenBook" + e.ToString());
            }
            return 0;
        }


        /// <summary>
        /// Ids of 32 or more characters open through the book utility and return the reader window.
        /// Shorter ids open through the SDK reader. In that case the reader window is found by
        /// title, restyled and returned in readerWin. Most exits send "ResetTheFirstMyBook". When
        /// nothing matches, a toast is shown and -1 is returned.
        /// </summary>
        internal int OpenBook_Inner(string bookId, System.Windows.Window Owner,out System.Windows.Window readerWin, DigiBook.Entity.OpenWay way = DigiBook.Entity.OpenWay.TaskBar, int? page = 1)
        {
            readerWin = null;
            // The reset message is sent even on this early -1 exit, so listeners are notified for
            // an empty or offline request too.
            if (GlobalData.IsOffline || string.IsNullOrEmpty(bookId))
            {
                MessagingCenter.Send<string>(bookId, "ResetTheFirstMyBook");
                return -1;
            }
            try
            {
                if(bookId.Length >= 32)
                {
                    var Book = DigiBook.Utils.BookUtil.GetMelnetorBookList((int)MyBookType.LK);
                    if (Book?.Data.List.Count > 0)
                    {
                        foreach (MyBookInfo item in Book?.Data.List)
                        {
                            if ((item.Id == bookId))
                            {
                                // A null page means page 1 on this path. The SDK path further down
                                // passes -1 for a null page.
                                if (!page.HasValue)
                                    page = 1;
                                System.Windows.Window win = DigiBook.Utils.BookUtil.OpenMelnetorBook(bookId, Owner, way, page.Value);
                                // A null window returns -1 without sending "ResetTheFirstMyBook".
                                if (win == null)
                                    return -1;
                                readerWin = win;
                                MessagingCenter.Send<string>(bookId, "ResetTheFirstMyBook");
                                return 0;
                            }
                        }
                    }
                }
                else
                {
                    //人教书目
                    try
                    {
                        var lantevanBook = DigiBook.Utils.BookUtil.GetLantevanBookList((int)MyBookType.LK);
                        if (lantevanBook.Data.List?.Count > 0)
                        {
                            foreach (var item in lantevanBook.Data.List)
                            {
                                if (item.Id == bookId)
                                {

                                    // Any document already open in the SDK reader is closed before
                                    // the new one is opened.
                                    if (BaseBookReader.Instance.IsDocOpened)
                                    {
                                        lantevan.sdk.reader.View.Textbook.BaseBookReader.Instance.CloseBook(true);
                                    }
                                    int iRet = 0;
                                    if (!page.HasValue)
                                        iRet = SDKContext.Instance.OpenBook(bookId, Owner, -1);
                                    else
                                        iRet = SDKContext.Instance.OpenBook(bookId, Owner, page.Value);

                                    MyMessageHub.MessageHub.Execute("OpenLantevanBook");
                                    var txt = Util.LantevanBookHelper.GetOpenLantevanBookErrMsg(iRet);
                                    if (txt != "")
                                    {
                                        System.Windows.MessageBox.Show(txt);
                                    }

                                    string message = string.Empty;
                                    // Records the open time as the book's last update time for the
                                    // current user. A failure is only logged and does not change
                                    // the result.
                                    if (!Util.DB.DBEngine.UserBookDao.UpdateLastUpdateTime(DigiBook.Bussiness.DigiContext.CurrentUser.Uuid, bookId, DigiBook.Bussiness.DigiUtil.ConvertDateTimeToInt(DateTime.Now), out message))
                                    {
                                        logger.Error("Util.DB.DBEngine.UserBookDao.UpdateLastUpdateTime error " + message);
                                    }

                                    // The open info is stored on ucResourceCenter as the current
                                    // book and sent once as a tracking record. The record is
                                    // stamped with a timestamp down to hundredths of a second.
                                    var bookinfo = new DigiBook.Entity.BookOpenInfo();
                                    bookinfo.BookName = item.Name;
                                    bookinfo.BookDisplayName = item.Name;
                                    bookinfo.BookGrade = item.Detail.NjName;
                                    bookinfo.BookSection = item.Detail.RkxdName;
                                    bookinfo.BookSubject = item.Detail.ZxxkcName;
                                    bookinfo.BookOpenWay = way;
                                    bookinfo.BookUser = DigiBook.Bussiness.DigiContext.CurrentUser.UserName;
                                    bookinfo.BookId = item.Id;
                                    ucResourceCenter.CurrentBookOpenInfo = bookinfo;
                                    TrackService.SingleTon.TrackDataOnce(new RecOpenLantevanBook()
                                    {
                                        BookId = item.Id,
                                        BookName = item.Name,
                                        BookSection = item.Detail.RkxdName,
                                        BookGrade = item.Detail.NjName,
                                        BookSubject = item.Detail.ZxxkcName,
                                        BookOpenWay = ((int)way).ToString(),
                                        OnlineOrLocal = ((int)OpenType.Loacl).ToString()
                                    }, DateTime.Now.ToString("yyyyMMddHHmmssff"));
                                    Console.WriteLine(string.Format("iRet:{0}", iRet));

                                    // Finds the SDK reader's top-level window by its title. If
                                    // found, its WPF root window is made borderless, non-resizable
                                    // and centered, then returned through readerWin.
                                    int iHwnd = Util.CommonHelper.FindWindow(null, "人教阅读");
                                    if (iHwnd != 0)
                                    {
                                        HwndSource hWndSource = HwndSource.FromHwnd(new System.IntPtr(iHwnd));
                                        readerWin = hWndSource.RootVisual as System.Windows.Window;
                                        readerWin.ResizeMode = ResizeMode.NoResize;
                                        readerWin.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                                        readerWin.WindowStyle = WindowStyle.None;
                                    }

                                    MessagingCenter.Send<string>(bookId, "ResetTheFirstMyBook");
                                    return iRet;

                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // If the lookup or bookkeeping above throws, the book is still opened
                        // through the SDK with an empty BookOpenInfo. The method returns -1 from
                        // Message whatever the SDK returned, though readerWin may already be set.
                        int iRet = 0;
                        ucResourceCenter.CurrentBookOpenInfo = new DigiBook.Entity.BookOpenInfo();
                        if (!page.HasValue)
                            iRet = SDKContext.Instance.OpenBook(bookId, Owner, -1);
                        else
                            iRet = SDKContext.Instance.OpenBook(bookId, Owner, page.Value);

                        MyMessageHub.MessageHub.Execute("OpenLantevanBook");
                        var txt = Util.LantevanBookHelper.GetOpenLantevanBookErrMsg(iRet);
                        if (txt != "")
                        {
                            System.Windows.MessageBox.Show(txt);
                        }

                        string message = string.Empty;
                        if (!Util.DB.DBEngine.UserBookDao.UpdateLastUpdateTime(DigiBook.Bussiness.DigiContext.CurrentUser.Uuid, bookId, DigiBook.Bussiness.DigiUtil.ConvertDateTimeToInt(DateTime.Now), out message))
                        {
                            logger.Error("Util.DB.DBEngine.UserBookDao.UpdateLastUpdateTime error " + message);
                        }

                        Console.WriteLine(string.Format("iRet:{0}", iRet));
                        int iHwnd = Util.CommonHelper.FindWindow(null, "人教阅读");
                        if (iHwnd != 0)
                        {
                            HwndSource hWndSource = HwndSource.FromHwnd(new System.IntPtr(iHwnd));
                            readerWin = hWndSource.RootVisual as System.Windows.Window;
                            readerWin.ResizeMode = ResizeMode.NoResize;
                            readerWin.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                            readerWin.WindowStyle = WindowStyle.None;
                        }
                        MessagingCenter.Send<string>(bookId, "ResetTheFirstMyBook");
                        return Message("OpenBook" + e.ToString());
                    }
                }
            }
            catch (Exception e)
            {
                return Message("OpenBook" + e.ToString());
            }
            // Reached when no list holds the id: a toast is shown and -1 is returned.
            MessagingCenter.Send<string>("教材未下载或已下架", "ShowToast");
            return -1;
        }


        /// <summary>
        /// Clears the temp cache folder synchronously, then runs log pruning on a separate thread
        /// so the caller does not wait for it.
        /// </summary>
        private void startUpProcess()
        {
            Util.FileHelper.DeleteFileInDir(System.AppDomain.CurrentDomain.BaseDirectory + "Temp\\Cache\\");
            Thread t = new Thread(deleteTask);
            t.Start();
        }

        /// <summary>
        /// Keeps files from the 7 most recent distinct last-write dates and deletes the older ones.
        /// Nothing is deleted unless the files span more than 7 distinct dates. Example: files
        /// spread over 9 dates are ranked newest first, and files on the ranks 7 and 8 dates, the
        /// two oldest, are deleted.
        /// </summary>
        private void deleteLog(List<FileInfo> tmpFIs)
        {
            int reserveCount = 7;
            List<DateTime> lstReserveTime = new List<DateTime>();

            tmpFIs.ForEach(f =>
            {
                if (!lstReserveTime.Contains(f.LastWriteTime.Date))
                    lstReserveTime.Add(f.LastWriteTime.Date);
            });
            // The comparer sorts dates newest first, so each date's index is its age rank.
            lstReserveTime.Sort((left, right) =>
            {
                if (DateTime.Compare(left, right) > 0)
                    return -1;
                else if (DateTime.Compare(left, right) == 0)
                    return 0;
                else
                    return 1;
            });

            if (lstReserveTime.Count > reserveCount)
            {
                foreach (var item in tmpFIs)
                {
                    if (lstReserveTime.IndexOf(item.LastWriteTime.Date) >= reserveCount)
                    {
                        Util.FileHelper.DeleteSingleFile(item.FullName);
                    }
                }
            }

        }

        private void deleteTask()
        {
            try
            {
                // Each file group is pruned on its own, so each one keeps its own 7 most recent
                // days.
                DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + @"melnetor.sdk\logs\");
                List<FileInfo> logFIs = new List<FileInfo>(dir.GetFiles());
                // The pattern is not anchored: it matches any name containing "Setup Lo", with any
                // number of trailing g's. In the next pattern the dot matches any character before
                // "log".
                List<FileInfo> tmpFIs = logFIs.FindAll(f => new Regex("Setup Log*").IsMatch(f.Name));
                deleteLog(tmpFIs);
                tmpFIs = logFIs.FindAll(f => new Regex(@"[0-9]+-[0-9]+-[0-9]+.log").IsMatch(f.Name));
                deleteLog(tmpFIs);

                dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + @"Log\");
                logFIs = new List<FileInfo>(dir.GetFiles());
                // Every file in the Log folder is pruned as one group.
                deleteLog(logFIs);

            }
            catch (DirectoryNotFoundException)
            {
                logger.Info("Log directory not found,exit log clearing");
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
        }
        #endregion

        /// <summary>
        /// Releases the SDK context, the database engine and the library. Calls after this would
        /// use disposed components, so it must come after the last list or open call.
        /// </summary>
        internal void Dispose()
        {
            lantevan.sdk.sdkContext.SDKContext.Instance.Dispose();
            DBEngine.Dispose();
            Library.Release();
        }
    }
}
