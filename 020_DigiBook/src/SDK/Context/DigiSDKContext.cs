/*
 * Static facade that gives a host one place to reach the reader's login, shelf, download,
 * cover-image and tourist services. Its static constructor creates a DigiSDKHandler and subscribes
 * to preview, shelf and message-hub events, re-raising each one as its own SDK event with null
 * EventArgs. InternalLogin fills user state in DigiContext, StaticInfo, GlobalData and the Rostrum
 * BusinessContext, and later calls such as GetRecomendBookList read that state. Downloads are
 * passed to BookDLManager.SingleTon, tourist records to TouristDao, and Dispose ends the
 * online-time record that InternalLogin starts before disposing the handler.
 */
using BookReader.WPF;
using BookUI.WPF.Helper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Util.DB.Entity;
using Util.Http.Entity;
using DigiBook.Bussiness;
using DigiBook.LANTEVAN.Utils;
using static DigiBook.LANTEVAN.Utils.Constants;
using JXP.Models;
using NLog;
using JXP.Utilities;
using DigiBook.Utils;
using DigiBook.Entity.DataTrack;
using DigiBook.DataTrack;
using System.Windows.Media.Animation;
using System.Windows.Ink;
using Newtonsoft.Json;
using System.Windows.Forms;
using JXP.LantevanUtility;

namespace DigiBook.SDK.Context
{
    public static class DigiSDKContext
    {
        /// <summary>
        /// Assigned once, in the static constructor; the wrappers below (Init, Login, Logout,
        /// OpenBook, the textbook list calls, Dispose) call it directly, with no null check.
        /// </summary>
        private static DigiSDKHandler SDKHandler { get; set; }
        static NLog.Logger logger = NLog.LogManager.GetLogger("DigiSDKContext");

        public static Util.SetOwnerVisibility dlgSetOwnerVisibility;
        public static ReadPermissionCheck dlgReadPermissionCheck;

        public static event EventHandler PreViewInteractionEvent;
        public static event EventHandler SDKBookListChangedEvent;
        public static event EventHandler SDKUpdatePercentageEvent;
        public static event EventHandler SDKUpdateStatusEvent;
        public static event EventHandler SDKDownloandingBookEvent;
        public static event EventHandler SDKTokenExpiredEvent;
        public static event EventHandler SDKNotifyEvent;

        /// <summary>
        /// Runs once, before the first use of any member of this class; an exception is only
        /// logged, so the subscriptions made before the failing line stay in place and the later
        /// ones are skipped.
        /// </summary>
        static DigiSDKContext()
        {
            try
            {
                SDKHandler = new DigiSDKHandler();
                // Preview requests come from three sources, MainWindow, ResOpenHelper and
                // LantevanBookHandler, and all are merged into the single PreViewInteractionEvent.
                MainWindow.PreViewInteractionEvent += MainWindow_PreViewInteractionEvent;//注册课程预览回调
                ResOpenHelper.PreViewInteractionEvent += ResOpenHelper_PreViewInteractionEvent;
                DigiBook.Utils.LantevanBookHandler.PreViewInteractionEvent += ResOpenHelper_PreViewInteractionEvent;

                DigiBookShelf.BookListCollectionChangedEvent += DigiBookShelf_BookListCollectionChangedEvent;
                DigiBookShelf.BookListUpdatePercentageEvent += DigiBookShelf_BookListUpdatePercentageEvent;
                DigiBookShelf.BookListNotifyChangedEvent += DigiBookShelf_BookListNotifyChangedEvent;
                DigiBookShelf.BookStatusChangedToTeacherEvent += DigiBookShelf_BookStatusChangedToTeacherEvent;
                DigiBookShelf.BookShelfStatusChangedToEvent += DigiBookShelf_SDKDownloandingBookEventToStudentEvent;
                // A "TokenExpired" hub message raises SDKTokenExpiredEvent with a fresh object as
                // sender, and returning true reports the message as handled to the hub.
                MyMessageHub.MessageHub.Register("TokenExpired", delegate (object[] o)
                {
                    SDKTokenExpiredEvent?.Invoke(new object(), null);
                    return true;
                });
            }
            catch (Exception ex)
            {
                logger.Error("DigiSDKContext初始化错误:" + ex.Message);
            }
        }

        /// <summary>
        /// Each shelf handler below passes the original sender through and replaces the EventArgs
        /// with null, so subscribers get all their data from the sender.
        /// </summary>
        private static void DigiBookShelf_SDKDownloandingBookEventToStudentEvent(object se, EventArgs e)
        {
            SDKDownloandingBookEvent?.Invoke(se, null);
        }

        private static void DigiBookShelf_BookStatusChangedToTeacherEvent(object sender, EventArgs e)
        {
            SDKUpdateStatusEvent?.Invoke(sender, null);
        }

        private static void DigiBookShelf_BookListUpdatePercentageEvent(object sender, EventArgs e)
        {
            SDKUpdatePercentageEvent?.Invoke(sender, null);
        }

        private static void DigiBookShelf_BookListNotifyChangedEvent(object sender, EventArgs e)
        {
            SDKNotifyEvent?.Invoke(sender, null);
        }
        private static void DigiBookShelf_BookListCollectionChangedEvent(object sender, EventArgs e)
        {
            SDKBookListChangedEvent?.Invoke(sender, null);
        }

        /// <summary>
        /// Both preview handlers pass the URL string as the sender, so PreViewInteractionEvent
        /// subscribers must cast sender to string to read the URL.
        /// </summary>
        private static void ResOpenHelper_PreViewInteractionEvent(string url)
        {
            PreViewInteractionEvent?.Invoke(url, null);
        }

        private static void MainWindow_PreViewInteractionEvent(string url)
        {
            PreViewInteractionEvent?.Invoke(url, null);
        }

        /// <summary>
        /// Set to true only by InternalLogin; nothing in this class sets it back to false, not even
        /// Logout.
        /// </summary>
        public static bool IsInternalLogin { get; private set; } = false;

        /// <summary>
        /// 是否测试登录
        /// </summary>
        public static bool IsTestLogin { get; set; } = false;
        /// <summary>
        /// 在线资料播放器
        /// </summary>
        public static WeldeRo.MiniPlayer OnlineMiniPlayer
        {
            get
            {
                return ResOpenHelper.OnlineMiniPlayer;
            }
            set
            {
                ResOpenHelper.OnlineMiniPlayer = value;
            }
        }

        /// <summary>
        /// Public field, so code can assign it directly and skip the property.
        /// </summary>
        public static List<Book> _RecomendBookList;

        public static List<Book> RecomendBookList
        {
            get { return _RecomendBookList; }
            set
            {
                // This is a reference comparison, so assigning the same list instance does
                // nothing; the setter raises no event in either case.
                if (_RecomendBookList != value)
                {
                    _RecomendBookList = value;
                }
            }
        }

        /// <summary>
        /// 获取我的推荐
        /// </summary>
        public static void GetRecomendBookList()
        {
            // Machine-test accounts make no request and RecomendBookList keeps its value; a null
            // UserRole gives null from ?.ToLower(), so the check is false and the request is made.
            if (Rostrum.BusinessContext.BusinessContext.CurrentUser.UserRole?.ToLower() == "machine-test") return;
            List<Book> books;
            string err;
            bool reponse = Util.Http.HttpEngine.BookApi.GetTextbookRecommend(out books,out err);
            // On failure the previous list is kept and only the error text is logged.
            if (!reponse)
            {
                logger.Error(err);
            }
            else
            {
                RecomendBookList = books;
            }
        }
        public static void DownloadRecommandBook(string BookID)
        {
            // Only publishes a "RecommendBtnClick" message, with a new Book as sender and the ID
            // as argument; the download itself is done by whatever subscribes.
            MessagingCenter.Send<object, string>(new Book(), "RecommendBtnClick", BookID);
        }

        /// <summary>
        /// Returns an empty string on success, including the machine-test early return, or the
        /// exception message on failure, in which case GlobalData.IsOffline becomes true; a failed
        /// LANTEVAN login is only logged and still returns success.
        /// </summary>
        public static string InternalLogin(Account account, Type[] externalTrackTypes = null)
        {
            string errmsg = string.Empty;
            try
            {
                // The token and current user are stored first so that the tracking and LANTEVAN
                // steps below can read them from shared state.
                DigiContext.CurrentUser = account;
                Entity.StaticInfo.Token = account.Token;
                // UpdateUserInfo must run before the "machine-test" check below, because that
                // check reads Rostrum.BusinessContext.BusinessContext.CurrentUser, which this call sets.
                UpdateUserInfo(account);
                Entity.GlobalData.CurrentUser = new Entity.UserInfo()
                {
                    UserName = account.UserName,
                    Password = account.Password,
                    UUID = account.Uuid,
                    RealName = account.RealName
                };
                DigiBook.Entity.GlobalData.IsOffline = false;

                // Set before tracking starts, so if a later step throws, IsInternalLogin stays
                // true while IsOffline is also true.
                IsInternalLogin = true;


                // digibook.db内的table复用了web端sql，不需要Download数据库初始化


                //数据跟踪初始化
                TrackService.SingleTon.inInitialize(Environment.CurrentDirectory + "\\track.ini", Entity.GlobalData.CurrentUser.UUID, externalTrackTypes);


                //上传
                TrackService.SingleTon.UploadTackedData();

                //任何时候都可以跟踪的数据。在线时间
                TrackService.SingleTon.TrackDataStart<RecOnline>(
                    new RecOnline() { UserId = DigiBook.Entity.GlobalData.CurrentUser.UUID }
                    , Rostrum.BusinessContext.BusinessContext.TrackID);

                #region jingjapne
                // Machine-test accounts return here as a success, after tracking has started but
                // before the LANTEVAN login.
                if (Rostrum.BusinessContext.BusinessContext.CurrentUser.UserRole?.ToLower() == "machine-test")
                {
                    return "";
                }
                // The ID sent is sixId when it is non-empty and Uuid otherwise; for example an
                // empty sixId with Uuid "u1" sends "u1".
                if (DigiBook.LANTEVAN.Utils.LANTEVANHandler.LoginByProvincePId
                    (string.IsNullOrEmpty(Bussiness.DigiContext.CurrentUser.sixId) ? DigiContext.CurrentUser.Uuid : DigiContext.CurrentUser.sixId))
                {
                    // Only -1 counts as failure here; any other return value is accepted as a
                    // login.
                    if (DigiBook.LANTEVAN.Utils.SdkHandler.login() == -1)
                    {
                        logger.Log(LogLevel.Error, "人教登陆不成功");
                    }
                }
                else
                    logger.Log(LogLevel.Warn, "获取人教登录信息失败");

                #endregion
            }
            catch (Exception ex)
            {
                errmsg = ex.Message;
                logger.Error(ex);
                Entity.GlobalData.IsOffline = true;
            }
            return errmsg;
        }
        public static void UpdateUserInfo(Account account)
        {
            // Replaces the Rostrum current user with a new Userinfo mapped from the account, and
            // the machine-test checks in this class read its UserRole.
            Rostrum.BusinessContext.BusinessContext.CurrentUser = Util.AutoMapperHelper.AutoMap<Account, Rostrum.BusinessContext.Userinfo>(account);
        }
        public static void SwitchBookShelf(BookShelfType ShelfType)
        {
            // Like ResetMySelfOption and ShowToast below, this only sends a MessagingCenter
            // message; the work is done by whoever subscribes to that message name.
            MessagingCenter.Send<object, BookShelfType>(new object(), "SwitchBookShelf", ShelfType);
        }
        public static void ResetMySelfOption()
        {
            MessagingCenter.Send<object>(new object(), "ResetMySelfOption");
        }
        public static void ShowToast(string msg)
        {
            MessagingCenter.Send<string>(msg, "ShowToast");
        }
        /// <summary>
        /// 初始化
        /// </summary>
        public static int Init()
        {
            // The handler's result is returned unchanged, and IsUseJuniorStyle is forced to false
            // after every Init call, even when Init reports failure.
            int InitResult = SDKHandler.Init();
            SdkConstants.IsUseJuniorStyle = false;
            return InitResult;
        }
        public static int Login(string param, int sn, string authCode)
        {
            try
            {
                // param must be JSON for ParnerResp, and a missing or empty PersonId is replaced
                // by "144" before the handler is called. Unlike InternalLogin, exceptions are
                // logged and then rethrown to the caller.
                var resp = Newtonsoft.Json.JsonConvert.DeserializeObject<ParnerResp>(param);
                if (string.IsNullOrEmpty(resp.PersonId)) resp.PersonId = "144";
                return SDKHandler.Login(resp, sn, authCode);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                throw;
            }
        }
        public static void InsertTourist(string id, string token)
        {
            string errmsg;
            // The tourist methods below report DAO errors only to the log; callers get no result
            // that signals failure.
            Util.DB.DBEngine.TouristDao.Insert(new Tourist() { TouristID = id, TouristToken = token }, out errmsg);
            if (!string.IsNullOrEmpty(errmsg)) logger.Error(errmsg);
        }
        public static void GetTourist(out List<Tourist> Tourists)
        {
            string errmsg;
            // Tourists is whatever the DAO returns, even when errmsg is set.
            Util.DB.DBEngine.TouristDao.List(out Tourists, out errmsg);
            if (!string.IsNullOrEmpty(errmsg)) logger.Error(errmsg);
        }
        public static void DeleteTourist()
        {
            string errmsg;
            Util.DB.DBEngine.TouristDao.Delete(out errmsg);
            if (!string.IsNullOrEmpty(errmsg)) logger.Error(errmsg);
        }
        public static void UpdateTourist(Tourist t)
        {
            string errmsg;
            Util.DB.DBEngine.TouristDao.Update(t, out errmsg);
            if (!string.IsNullOrEmpty(errmsg)) logger.Error(errmsg);
        }
        /// <summary>
        /// Decodes to 280x360 pixels. OnLoad reads all data at EndInit, so the stream can be
        /// disposed right after, and Freeze makes the image usable from other threads.
        /// </summary>
        public static BitmapImage GetImage(string imagePath)
        {
            BitmapImage myBitmapImage = new BitmapImage();
            myBitmapImage.BeginInit();

            myBitmapImage.CacheOption = BitmapCacheOption.OnLoad;
            myBitmapImage.DecodePixelWidth = 280;
            myBitmapImage.DecodePixelHeight = 360;
            try
            {
                // A local file is read into memory first, so the file is not held open; any other
                // string is treated as a URI, and a string that is not a valid URI makes new Uri
                // throw.
                if (File.Exists(imagePath))
                {
                    using (Stream s = new MemoryStream(File.ReadAllBytes(imagePath)))
                    {
                        myBitmapImage.StreamSource = s;
                        myBitmapImage.EndInit();
                        myBitmapImage.Freeze();
                    }
                }
                else
                {
                    myBitmapImage.UriSource = new Uri(imagePath);
                    myBitmapImage.EndInit();
                    myBitmapImage.Freeze();
                }
            }
            catch (Exception)
            {
            }
            return myBitmapImage;
        }

        /// <summary>
        /// The local cover cache folder sits under the executable's startup folder, not under the
        /// current working directory.
        /// </summary>
        private static readonly string BOOK_COVER_PATH =
            System.Windows.Forms.Application.StartupPath + "\\Cache\\Book";
        /// <summary>
        /// 根据封面地址获得对应的本地地址
        /// </summary>
        /// <param name="cover"></param>
        /// <returns></returns>
        private static string GetLocalCoverPath(string cover)
        {
            if (string.IsNullOrEmpty(cover))
            {
                return "";
            }
            cover = cover.Replace('\\', '/');
            int last = cover.LastIndexOf('/');
            if (last < 0)
            {
                return "";
            }
            string local = BOOK_COVER_PATH + "\\" + cover.Substring(last + 1);
            return local;
        }
        public static BitmapImage ShowCover(string Source)
        {
            if (string.IsNullOrEmpty(Source))
            {
                return null;
            }
            // Sources without "cover" are relative names joined to the LANTEVAN cover URL. Sources with
            // "cover" are served only from the local cache and return null when the file is not
            // there.
            if (!Source.Contains("cover"))
            {
                // The source is joined to the cover URL with no separator added, so it must
                // already fit the URL's format.
                return GetImage(Constant.LANTEVANCoverUrl + Source);
            }
            else
            {
                string BookCover = GetLocalCoverPath(Source);
                if (System.IO.File.Exists(BookCover))
                {
                    return GetImage(BookCover);
                }
                else
                {
                    return null;
                }
            }
        }
        public static void Logout()
        {
            // Only the handler logs out; IsInternalLogin, the tracking state and the cached user
            // objects in this class are left as they are.
            SDKHandler.Logout();
        }
        /// <summary>
        /// 获取我的课本
        /// </summary>
        /// <param name="type">0:全部教材，1：按学科分类，2：按年级分类</param>
        public static string GetMyTextBookList(int type = 0)
        {
            return SDKHandler.GetMyTextBookList(type);
        }
        public static void GetMyTextBookListAsync(Action<IAsyncResult> action, int type = 0)
        {
            // Both async variants pass the same type values as GetMyTextBookList, and the results
            // come back through the callback.
            SDKHandler.GetMyTextBookListAsync(type, action);

        }
        public static void GetMyTextBookListAsyncR(Action<IAsyncResult> action, int type = 0)
        {
            SDKHandler.GetMyTextBookListAsyncR(type, action);

        }
        /// <param name="bookId">书ID</param>
        /// <param name="way">1 阅读 2 播放 3 全功能 </param>
        /// <param name="page">默认翻页到第几页，不发指令 传null，注意：小于0将 得到第1页</param>
        /// <param name="readerWin">阅读器的Window</param>
        public static int OpenBook(string bookId, Window owner, out Window readerWin, Entity.OpenWay way = Entity.OpenWay.FullFunc, int? page = 1)
        {
            // Returns the handler's status code and gives the reader window through readerWin;
            // page is passed through unchanged.
            return SDKHandler.OpenBook_Inner(bookId, owner, out readerWin, way, page);
        }
        /// <summary>
        /// 将要下载
        /// </summary>
        public static void DownloadMELNETORBook(Book book, Chapter[] chapters)
        {
            BookDLManager.SingleTon.InnerDLMelnetorBooks(book, chapters);
        }

        /// <summary>
        /// 从下载队列里移出，如果该书在下载中，要取消
        /// </summary>
        /// <param name="bookID"></param>
        public static void CancelDownloadMELNETORBook(string bookID)
        {
            BookDLManager.SingleTon.RemoveFromResDownloadList(bookID, true);
        }
        /// <summary>
        /// 解压GEP打包过的课本
        /// </summary>
        /// <param name="book"></param>
        public static void UnZipMELNETORBook(Book book, Chapter[] chapters)
        {
            BookDLManager.SingleTon.UnZipMelnetorBooks(book, chapters);
        }
        /// <summary>
        /// 下载Pep
        /// </summary>
        /// <param name="bookId"></param>
        /// <param name="downType"></param>
        /// <param name="chaptersModels"></param>
        public static void DownloadLANTEVANBook(string bookId, int downType, ChaptersModelList chaptersModels)
        {
            BookDLManager.SingleTon.InnerDLLantevanBooks(bookId, downType, chaptersModels);
        }

        public static bool StartPauseDownloadBooks(string bookId, string status)
        {
            // The status string and the returned flag are passed to and from BookDLManager
            // unchanged.
            return BookDLManager.SingleTon.InnerStartPauseDownloadBooks(bookId, status);
        }

        /// <summary>
		/// 下载状态报告器
		/// </summary>
		/// <param name="downloadStatusChangeHanler"></param>
		public static void RegisterDLStatusCallback(DownloadStatusChange downloadStatusChangeHanler)
        {
            // Normal delegate combining applies: registering the same handler twice makes it run
            // twice, and removing it takes the same delegate instance.
            BookDLManager.SingleTon.DownloadStatusChange += downloadStatusChangeHanler;
        }
        /// <summary>
		/// 下载状况报告移出
		/// </summary>
		/// <param name="downloadStatusChangeHanler"></param>

		public static void UnRegisterDLStatusCallback(DownloadStatusChange downloadStatusChangeHanler)
        {
            BookDLManager.SingleTon.DownloadStatusChange -= downloadStatusChangeHanler;
        }
        public static bool hasSubscribed = false;
        public static void Dispose()
        {
            // 在线跟踪数据结束
            if (TrackService.SingleTon.RecTimeTypes?.Length > 0)
                TrackService.SingleTon.TrackDataEnd<RecOnline>(Rostrum.BusinessContext.BusinessContext.TrackID);
            // 退出账号
            SDKHandler.Dispose();
        }
    }
}
