/*
 * SDKContext is the SDK's single entry point for textbook reading, downloading, import/export,
 * skin switching and interface switches. Init normalizes the interface switches and then builds
 * the local reader state: database, bookshelf, chapter catalogue and skin. Each later call works
 * against that shared state, which lives in the TSingleton<GlobalParam> and LocalBookShelf
 * singletons. Most public operations run their work through DoOperationCallback.Invoke and turn
 * the result to text before parsing it back to bool, int or long. A timer posts the current user's
 * id to a token-check URL, and when the token is inactive the user is logged out and listeners are
 * told through WhenTokenInvalidHandler.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Diagnostics;
using System.Threading;
using System.ComponentModel;

using lantevan.sdk.context;
using lantevan.sdk.core;
using lantevan.sdk.models;
using lantevan.sdk.reader;
using lantevan.sdk.utility;
using lantevan.sdk.transfer;

using JXP.Logs;
using JXP.Models;
using JXP.Threading;
using JXP.Utilities;
using JXP.DataAnalytics;
using JXP.LocalDB.Proc;
using JXP.LantevanDtp.BLL;
using JXP.LantevanDtp;
using JXP.LantevanDtp.Model;
using JXP.LocalDB;
using System.Linq;
using lantevan.sdk.reader.Common;
using lantevan.sdk.utility.sdkconfig;
using lantevan.sdk.reader.Chapters;
using lantevan.sdk.utility.View;
using lantevan.sdk.reader.BLL;
using lantevan.sdk.reader.View.Textbook;
using System.Windows.Threading;

namespace lantevan.sdk.sdkContext
{
    /// <summary>
    /// Ties token checking, bookshelf setup, download callbacks and export/import to the shared
    /// GlobalParam state. Callers reach the one shared object through Instance rather than by
    /// constructing it.
    /// </summary>
    public class SDKContext : BaseContext
    {
        #region 属性
        /// <summary>
        /// Resolved by BaseContext.GetInstanceByType under the key CONTEXT_Base_SDKContext, so each
        /// read goes back to the base class's lookup rather than to a field of this class.
        /// </summary>
        public static SDKContext Instance
        {
            get { return GetInstanceByType<SDKContext>(BaseContext.CONTEXT_Base_SDKContext); }
        }

        /// <summary>
        /// Set in GetChaptersInfo to true when the first root chapter holds more than one child
        /// chapter. It is separate from GlobalParam.IsJunior, which is set from the menu item
        /// template text.
        /// </summary>
        public bool IsJunior { get; set; }

        /// <summary>
        /// 令牌失效事件
        /// </summary>
        public event EventHandler WhenTokenInvalidHandler;
        #endregion

        #region 构造函数
        /// <summary>
        /// Runs before Init. It sets the key file path and a default ClientID so both exist even if
        /// Init is never called, and hooks the timer callback once per instance.
        /// </summary>
        public SDKContext()
            : base()
        {
            // The key file lives directly in the application directory under this fixed file name.
            TSingleton<GlobalParam>.GetInstance().KeyFilePath = Path.Combine(SdkSysTool.GetAppDir(), "YfKyFG76");
            GlobalParam.ClientID = SdkSysTool.GetClientId();

            // Subscribed only here, so creating a second instance would attach a second handler to
            // the same TokenCheckTimer.
            TokenCheckTimer.Elapsed += new System.Timers.ElapsedEventHandler(TokenCheckTimer_Elapsed);
        }
        #endregion

        /// <summary>
        /// On each timer tick, posts the current user's id and hands the reply to CheckToken. Any
        /// exception from the post is swallowed, so content stays empty and CheckToken takes its
        /// network-error branch.
        /// </summary>
        private void TokenCheckTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            string content = string.Empty;
            try
            {
                // The "/refresh" suffix is added only when IsSchool is true and IsSchoolVersion is
                // false. For example, a school user on a non-school build posts to
                // CS_APPTokenCheckURL + "/refresh". LoginUser must be set, since its Id is read
                // here.
                content = Net.PostDataSync(GlobalParam.CS_APPTokenCheckURL +
                    ((TSingleton<GlobalParam>.GetInstance().IsSchool && !TSingleton<GlobalParam>.GetInstance().IsSchoolVersion) ? "/refresh" : ""), "CurrentUserGuid=" + TSingleton<GlobalParam>.GetInstance().LoginUser.Id);
            }
            catch (Exception)
            { }
            CheckToken(content);
        }

        /// <summary>
        /// Re-entry guard for CheckToken. A tick that arrives while a check is still in progress
        /// returns at once instead of running a second check.
        /// </summary>
        private bool isCheckingToken = false;
        /// <summary>
        /// Maps the server reply onto network-error state. An empty reply counts as a network
        /// error. TokenStatus.OK resets the error state. InActive resets it, raises
        /// WhenTokenInvalidHandler, logs out and records a statistics logout. Any other status
        /// counts as a network error.
        /// </summary>
        private void CheckToken(string content)
        {
            if (isCheckingToken) return;
            isCheckingToken = true;
            // Empty content comes from a failed or swallowed post in TokenCheckTimer_Elapsed.
            if (string.IsNullOrEmpty(content)) { Net.NetErrorProcess(); }
            else
            {
                switch (Net.CheckToken(content))
                {
                    case TokenStatus.OK:
                        Net.NetErrorReset();
                        break;
                    case TokenStatus.InActive:
                        Net.NetErrorReset();
                        // Raised before Logout, so handlers still see the logged-in GlobalParam
                        // state.
                        WhenTokenInvalidHandler?.Invoke(this, EventArgs.Empty);
                        Logout();
                        // Any exception from this statistics call is swallowed, so the break is
                        // reached and isCheckingToken is cleared.
                        try
                        {
                            Instance.StatisticsAgent.Logout(TSingleton<GlobalParam>.GetInstance().LoginUser.Id);
                        }
                        catch { }
                        break;
                    default:
                        Net.NetErrorProcess();
                        break;
                }
            }
            // Cleared only at the end of a normal pass; every branch above reaches this line
            // unless one of its calls throws.
            isCheckingToken = false;
        }

        #region 公共方法
        /// <summary>
        /// 初始化SDK
        /// </summary>
        /// <returns>成功返回true</returns>
        public bool Init(string loginUrl, string clientId, string userName, string password, bool isLessThanWin10, string language, string productId)
        {
            // A blank or whitespace clientId falls back to the machine-derived id from
            // SdkSysTool.GetClientId().
            GlobalParam.ClientID = string.IsNullOrWhiteSpace(clientId) ? SdkSysTool.GetClientId() : clientId;
            // Must run before IniUserReader so that the interface switches already read "on" or
            // "off" when the reader and UI start.
            NormalizeInterfaceConfig();
            IniUserReader();
            // Init reports true on every path; failures inside IniUserReader are only logged.
            return true;
        }

        /// <summary>
        /// 用授权码登录
        /// </summary>
        /// <returns>0成功; -2 连接人教账号服务异常</returns>
        public int Login(string authorizeCode, string userId)
        {
            // The authorize code can only be checked by the partner's account service, which this build
            // does not have: the login is refused and no user is set.
            return -2;
        }

        /// <summary>
        /// Stops the token timer first so no check fires while the download tasks are being torn
        /// down.
        /// </summary>
        public void Dispose()
        {
            TokenCheckTimer.Stop();
            DisposeDownloadTask();
        }

        /// <summary>
        /// Builds local reader state in a fixed order: database, default catalogue file,
        /// my-textbook model, bookshelf, chapters, then style. Chapter loading reads the catalogue
        /// files that the earlier steps ensure exist.
        /// </summary>
        public override void IniUserReader()
        {
            try
            {
                //初始数据库
                try
                {
                    // Database setup has its own try, so a failure here is logged to the DB log
                    // and the bookshelf, chapters and style are still initialized.
                    MetaService.InitDB();
                    // The default catalogue is copied only when the working catalogue file is
                    // missing; an existing file is never overwritten here.
                    if (!File.Exists(LocalBookShelf.Instance.XmlSrcCataFilePath))
                    {
                        CopyDefaultXmlDb(LocalBookShelf.Instance.XmlDefaultCataFilePath, LocalBookShelf.Instance.XmlSrcCataFilePath);
                    }
                    MyTextBookModel.UpdateInstance();
                }
                catch (Exception ex)
                {
                    // The stack trace is logged, not the message.
                    JLogManager.Error(WeldeRo.DBLog, ex.StackTrace);
                }

                // Passes false to IniBookshelfModel, as ReInit also does.
                LocalBookShelf.Instance.IniBookshelfModel(false);
                //初始章节信息
                GetChaptersInfo();
                //初始样式
                IniStyle();
            }
            catch (Exception ex)
            {
                // Any failure from the bookshelf, chapter or style steps lands here and is logged;
                // nothing is rethrown to Init.
                JLogManager.Error(WeldeRo.LocalException, ex.StackTrace);
            }
        }

        /// <summary>
        /// Brings the local catalogue SQL files up to date, applies them to SQLite if the tables
        /// are missing, and then builds ChaptersModeList. The refresh block runs only when
        /// AutoRefreshOptionFiles is set or the main SQL file is missing. The finally block always
        /// runs, so the chapter model is rebuilt even when the refresh step failed.
        /// </summary>
        protected override void GetChaptersInfo()
        {
            string sqlPath = LocalXmlCategory.LocalXMLSqlPath;
            string targetPath = LocalBookShelf.Instance.XmlSrcCataFilePath;
            string tempPath = LocalXmlCategory.LocalXMLSqlTempPath;
            string pdfSqlPath = LocalXmlCategory.LocalPDFXMLSqlPath;
            string mp3SqlPath = LocalXmlCategory.LocalMp3XMLSqlPath;
            string collectSqlPath = LocalXmlCategory.LocalCollectXMLSqlPath;
            string temppdfPath = LocalXmlCategory.LocalPDFXMLSqlTempPath;
            string tempmp3Path = LocalXmlCategory.LocalMp3XMLSqlTempPath;
            string tempcollectPath = LocalXmlCategory.LocalCollectXMLSqlTempPath;
            string dawnloadingPath = LocalXmlCategory.LocalDawnloadingXMLSqlPath;
            string tempdawnloadingPath = LocalXmlCategory.LocalDawnloadingXMLSqlTempPath;
            string tempbasicdataPath = LocalXmlCategory.LocalBasicXMLSqlTempPath;
            try
            {
                // On a first run, when sqlPath does not exist yet, this block runs even with
                // auto-refresh off.
                if (TSingleton<GlobalParam>.GetInstance().AutoRefreshOptionFiles || !File.Exists(sqlPath))
                {
                    // Computed before any temp file is moved. It is true only when sqlPath already
                    // exists and at least one of the temp, pdf, mp3, collect or downloading files
                    // also exists. For example, a missing sqlPath gives false, and so does an
                    // existing sqlPath with no companion file; in both cases LoadBooksInfo runs
                    // below.
                    bool result = File.Exists(sqlPath) ? File.Exists(tempPath) || File.Exists(pdfSqlPath) || File.Exists(mp3SqlPath) || File.Exists(collectSqlPath) || File.Exists(dawnloadingPath) : false;
                    // Each pending temp file replaces its live counterpart by a move. If a
                    // destination already exists, File.Move throws, the remaining steps are
                    // skipped and the catch logs the message.
                    if (File.Exists(tempPath))
                    {
                        File.Move(tempPath, sqlPath);
                    }
                    if (File.Exists(temppdfPath))
                    {
                        File.Move(temppdfPath, pdfSqlPath);
                    }
                    if (File.Exists(tempmp3Path))
                    {
                        File.Move(tempmp3Path, mp3SqlPath);
                    }
                    if (File.Exists(tempcollectPath))
                    {
                        File.Move(tempcollectPath, collectSqlPath);
                    }
                    if (File.Exists(tempdawnloadingPath))
                    {
                        File.Move(tempdawnloadingPath, dawnloadingPath);
                    }
                    if (File.Exists(tempbasicdataPath))
                    {
                        File.Move(tempbasicdataPath, LocalXmlCategory.LocalBasicXMLSqlPath);
                    }
                    // Catalogue XML is restored from the default copy only when missing, matching
                    // IniUserReader.
                    if (!File.Exists(targetPath))
                    {
                        CopyDefaultXmlDb(LocalBookShelf.Instance.XmlDefaultCataFilePath, targetPath);
                    }
                    // Book info is reloaded from ProductCatalogMgr only when the check above found
                    // no existing set of SQL files.
                    if (!result)
                    {
                        ProductCatalogMgr.Instance.LoadBooksInfo();
                    }
                }
            }
            catch (Exception ex)
            {
                JLogManager.Error(WeldeRo.LocalException, ex.Message);
            }
            finally
            {
                // The main SQL script is applied only when basic_books does not exist yet. The
                // pdf, mp3, collect and downloading scripts use CheckTableWhenInUse on the same
                // table instead.
                if (File.Exists(sqlPath) && !LocalXmlCategory.Instanse.SqliteHandler.CheckTable("basic_books"))
                {
                    LocalXmlCategory.Instanse.SqliteHandler.GetSqlStatment(sqlPath);
                }
                if (File.Exists(pdfSqlPath) && !LocalXmlCategory.Instanse.SqliteHandler.CheckTableWhenInUse("basic_books"))
                {
                    LocalXmlCategory.Instanse.SqliteHandler.GetSqlStatment(pdfSqlPath);
                }
                if (File.Exists(mp3SqlPath) && !LocalXmlCategory.Instanse.SqliteHandler.CheckTableWhenInUse("basic_books"))
                {
                    LocalXmlCategory.Instanse.SqliteHandler.GetSqlStatment(mp3SqlPath);
                }
                if (File.Exists(collectSqlPath) && !LocalXmlCategory.Instanse.SqliteHandler.CheckTableWhenInUse("basic_books"))
                {
                    LocalXmlCategory.Instanse.SqliteHandler.GetSqlStatment(collectSqlPath);
                }
                if (File.Exists(dawnloadingPath) && !LocalXmlCategory.Instanse.SqliteHandler.CheckTableWhenInUse("basic_books"))
                {
                    LocalXmlCategory.Instanse.SqliteHandler.GetSqlStatment(dawnloadingPath);
                }

                // Reads the root chapter info with false and sets IsJunior from its first entry's
                // child count. A null result leaves IsJunior unchanged.
                var chapterInfo = TSingleton<ConstDataList>.GetInstance().GetChapterInfoByRootJunior(false);
                if (chapterInfo != null)
                {
                    this.IsJunior = chapterInfo[0].Chapters.Count > 1;
                }

                // The template name decides the junior flag by a case-insensitive compare with
                // "junior". The same name selects which chapter list Load returns.
                string itemTemplate = LocalXmlCategory.Instanse.XMLLoader.GetMenuItemTemplateByRoot(false);
                TSingleton<GlobalParam>.GetInstance().IsJunior = (itemTemplate.ToLower() == "junior");
                TSingleton<GlobalParam>.GetInstance().ItemTemplate = itemTemplate;
                List<ChaptersModel> _Chapters = LocalXmlCategory.Instanse.Load(itemTemplate);
                // ShortModel reshapes the loaded chapters using the junior flag just stored in
                // GlobalParam. GetCurrentBookChapters later reads from this list.
                this.ChaptersModeList = LocalXmlCategory.Instanse.ShortModel(_Chapters, TSingleton<GlobalParam>.GetInstance().IsJunior);
            }
        }

        #region 换肤功能
        /// <summary>
        /// Maps the stored user style to a skin: the text "0" gives Green, and any other value,
        /// including null, gives Blue. It then calls ChangeStyle on the base class.
        /// </summary>
        public void IniStyle()
        {
            if (SdkApi.GetUserStyle() == "0")
            {
                TSingleton<GlobalParam>.GetInstance().SystemStyleType = lantevan.sdk.utility.Type.SkinType.Green;
            }
            else
            {
                TSingleton<GlobalParam>.GetInstance().SystemStyleType = lantevan.sdk.utility.Type.SkinType.Blue;
            }
            this.ChangeStyle();
        }

        /// <summary>
        /// Replaces the last merged resource dictionary with the skin dictionary, so the skin must
        /// always be the last entry. With no merged dictionaries at all, RemoveAt(-1) throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected override void SwitchStyle()
        {
            switch (TSingleton<GlobalParam>.GetInstance().SystemStyleType)
            {
                case lantevan.sdk.utility.Type.SkinType.Blue:
                    Application.Current.Resources.MergedDictionaries.RemoveAt(Application.Current.Resources.MergedDictionaries.Count - 1);
                    Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary { Source = new Uri(Constant.BlueSkinUri, UriKind.Relative) });
                    break;
                // Green and any unlisted skin value both load the green skin.
                default:
                    Application.Current.Resources.MergedDictionaries.RemoveAt(Application.Current.Resources.MergedDictionaries.Count - 1);
                    Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary { Source = new Uri(Constant.GreenSkinUri, UriKind.Relative) });
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Clears the user's shelf and login state, then in finally reschedules the token timer and
        /// records a statistics logout for the user captured before clearing. The finally steps run
        /// even if clearing throws.
        /// </summary>
        public override void Logout()
        {
            // Captured first because LoginUser is set to null below, and the statistics logout
            // still needs this user's id.
            var oriUser = TSingleton<GlobalParam>.GetInstance().LoginUser;
            try
            {
                LocalBookShelf.Instance.ClearMyTextBook();
                TSingleton<GlobalParam>.GetInstance().IsLogin = false;
                TSingleton<GlobalParam>.GetInstance().LoginUser = null;
                TSingleton<GlobalParam>.GetInstance().CurrentToken = null;

                TSingleton<ReaderStorageData>.GetInstance().IsCurrentInstruction = false;
                TSingleton<ReaderStorageData>.GetInstance().CurrentInstructionModel = null;
                Net.NetErrorReset();
            }
            catch (Exception ex)
            {
                JLogManager.Error(WeldeRo.LocalException, ex.Message);
            }
            finally
            {
                // Passes Constant.TimeOut as an int and Timeout.Infinite to
                // TokenCheckTimer.Change.
                TokenCheckTimer.Change(Convert.ToInt32(Constant.TimeOut), Timeout.Infinite);
                if (oriUser != null)
                {
                    // Skipped when nobody was logged in.
                    Instance.StatisticsAgent.Logout(oriUser.Id);
                }
            }
        }

        /// <summary>
        /// 重新初始化SDK
        /// </summary>
        /// <param name="clientId">更换的客户端编号</param>
        /// <returns>返回0</returns>
        public int ReInit(string clientId)
        {
            // Same clientId fallback as Init. NormalizeInterfaceConfig is not run again here, so
            // the switches keep the values set at Init.
            GlobalParam.ClientID = string.IsNullOrWhiteSpace(clientId) ? SdkSysTool.GetClientId() : clientId;
            try
            {
                //初始数据库
                MetaService.InitDB();
            }
            catch (Exception ex)
            {
                // Unlike IniUserReader, this logs the exception message rather than the stack
                // trace, and a DB failure still lets the steps below run.
                JLogManager.Error(WeldeRo.DBLog, ex.Message);
            }

            LocalBookShelf.Instance.IniBookshelfModel(false);
            //初始章节信息
            GetChaptersInfo();
            //初始样式
            IniStyle();

            // Set only on re-init. It is a flag on DownloadHelper's GlobalFunc.
            DownloadHelper.Instance.GlobalFunc.IsNotityAppExitedCheckDownloadingBooks = true;
            // ReInit returns 0 on every path.
            return 0;
        }

        /// <summary>
        /// Each Set method ignores null and keeps the previously stored callback. A non-null
        /// callback replaces the stored one.
        /// </summary>
        public void SetDelBookFinishCallBack(DelBookFinish delBookFinish)
        {
            if (delBookFinish != null)
            {
                DownloadHelper.Instance.DelBookFinish = delBookFinish;
            }
        }

        public void SetRefreshThumbCallBack(RefreshThumb refreshThumbCallback)
        {
            if (refreshThumbCallback != null)
            {
                // Wraps the caller's two-argument callback in a DispatcherOperationCallback. The
                // argument must be a DownLoadStruct, because a failed 'as' cast leaves s null and
                // reading BookId throws. The wrapper returns null, since the delegate type needs
                // an object result.
                DownloadHelper.Instance.RefreshThumbCallback = new System.Windows.Threading.DispatcherOperationCallback(arg =>
                    {
                        DownLoadStruct s = arg as DownLoadStruct;
                        refreshThumbCallback(s.BookId, s.ThumbPath);
                        return null;
                    });
            }
        }

        public void SetAddMyTextBookCallBack(lantevan.sdk.transfer.AddMyTextBook addMyTextBookCallBack)
        {
            if (addMyTextBookCallBack != null)
            {
                DownloadHelper.Instance.AddMyTextBookCallBack = addMyTextBookCallBack;
            }
        }

        public void SetNotifyDownloadCountCallBack(NotifyDownloadCount notifyDownloadCountCallBack)
        {
            if (notifyDownloadCountCallBack != null)
            {
                DownloadHelper.Instance.NotifyDownloadCountCallBack = notifyDownloadCountCallBack;
            }
        }

        public void SetRemoveTBFromMyTextBookCallBack(RemoveTBFromMyTextBook removeTBFromMyTextBookCallBack)
        {
            if (removeTBFromMyTextBookCallBack != null)
            {
                DownloadHelper.Instance.RemoveTBFromMyTextBookCallBack = removeTBFromMyTextBookCallBack;
            }
        }

        public void SetNotificationMessageCallBack(NotifyDownloadMessage notificationMessageCallBack)
        {
            if (notificationMessageCallBack != null)
            {
                // These GlobalFunc handlers are combined with +=, so calling the setter twice with
                // the same callback makes it run twice per notification.
                DownloadHelper.Instance.GlobalFunc.NotificationProgressStatusInfoHandler += new JXP.LantevanDtp.BLL.GlobalFunction.delegateNotificationProgressStatusInfoHandler(notificationMessageCallBack);
            }
        }

        public void SetNotificationDownloadProgressCallBack(NotifyDownloadProgress notificationDownloadProgressCallBack)
        {
            if (notificationDownloadProgressCallBack != null)
            {
                DownloadHelper.Instance.GlobalFunc.NotificationProgressByIDHandler += new JXP.LantevanDtp.BLL.GlobalFunction.delegateNotificationProgressByIDHandler(notificationDownloadProgressCallBack);
            }
        }

        public void SetQuestionRetryResourceDownloadFailCallBack(QuestionRetryResourceDownloadFail questionRetryResourceDownloadFailCallBack)
        {
            if (questionRetryResourceDownloadFailCallBack != null)
            {
                DownloadHelper.Instance.GlobalFunc.QuestionRetryResourceDownloadFailHandler += new JXP.LantevanDtp.BLL.GlobalFunction.delegateQuestionRetryResourceDownloadFailHandler(questionRetryResourceDownloadFailCallBack);
            }
        }

        public void SetQuestionRetryDownloadFailCallBack(QuestionRetryDownloadFail questionRetryDownloadFailCallBack)
        {
            if (questionRetryDownloadFailCallBack != null)
            {
                DownloadHelper.Instance.GlobalFunc.QuestionRetryDownloadFailHandler += new JXP.LantevanDtp.BLL.GlobalFunction.delegateQuestionRetryDownloadFailHandler(questionRetryDownloadFailCallBack);
            }
        }

        public void SetOwnerVisibilityCallBack(SetOwnerVisibility setOwnerVisibilityCallBack)
        {
            if (setOwnerVisibilityCallBack != null)
            {
                // Assigned, replacing any earlier callback. The matching Remove method uses -=,
                // which leaves the delegate null after removing a callback that was the only one
                // set.
                SimpleTextbookHandler.Instance.SetViewerOwnerVisibilityCallback = setOwnerVisibilityCallBack;
            }
        }

        public void SetNotifyOpenBookReusltCallBack(NotifyOpenBookReuslt notifyOpenBookReusltCallBack)
        {
            if (notifyOpenBookReusltCallBack != null)
            {
                SimpleTextbookHandler.Instance.NotifyOpenBookReusltCallback = notifyOpenBookReusltCallBack;
            }
        }

        public void RemoveOwnerVisibilityCallBack(SetOwnerVisibility setOwnerVisibilityCallBack)
        {
            if (setOwnerVisibilityCallBack != null)
            {
                SimpleTextbookHandler.Instance.SetViewerOwnerVisibilityCallback -= setOwnerVisibilityCallBack;
            }
        }

        public void RemoveNotifyOpenBookReusltCallBack(NotifyOpenBookReuslt notifyOpenBookReusltCallBack)
        {
            if (notifyOpenBookReusltCallBack != null)
            {
                SimpleTextbookHandler.Instance.NotifyOpenBookReusltCallback -= notifyOpenBookReusltCallBack;
            }
        }

        #region 书籍下载
        /// <summary>
        /// 下载教材
        /// </summary>
        /// <param name="chaptersTree">章节数据</param>
        /// <param name="tbId">教材编号</param>
        /// <param name="downType">下载类型</param>
        /// <param name="isDownloadResource">是否下载资源包</param>
        public bool AddNewDownloadTask(string tbId, int downType, ChaptersModelList chaptersTree, bool isDownloadResource = true)
        {
            // Returns false without touching the downloader when SdkApi.DenyNetwork() is true.
            // Otherwise the download loop is started before the task is added, and
            // AddNewDownload's result is returned.
            return bool.Parse(DoOperationCallback.Invoke(() =>
            {
                if (!SdkApi.DenyNetwork())
                {
                    DownloadHelper.Instance.StartDownloadTask();
                    return DownloadHelper.Instance.AddNewDownload(tbId, downType, chaptersTree, isDownloadResource);
                }
                return false;
            }).ToString());
        }

        public bool StartPauseDownloadTB(string strId)
        {
            // Toggles the book's download between started and paused through OptStartPause, and
            // only when network use is allowed.
            return bool.Parse(DoOperationCallback.Invoke(() =>
            {
                if (!SdkApi.DenyNetwork())
                {
                    return DownloadHelper.Instance.OptStartPause(strId);
                }
                return false;
            }).ToString());
        }

        public bool PauseDownloadTB(string tbId)
        {
            // Pausing needs no network, so unlike start and continue it has no DenyNetwork check.
            return bool.Parse(DoOperationCallback.Invoke(() =>
            {
                return DownloadHelper.Instance.PauseByTBId(tbId);
            }).ToString());
        }

        public bool StartDownloadTB(string tbId)
        {
            // Kept as a second name for ContinueDownloadTextBook and behaves the same.
            return ContinueDownloadTextBook(tbId);
        }

        public bool ContinueDownloadTextBook(string tbId)
        { 
            return bool.Parse(DoOperationCallback.Invoke(() =>
            {
                if (!SdkApi.DenyNetwork())
                {
                    return DownloadHelper.Instance.ContinueDownloadByTBId(tbId);
                }
                return false;
            }).ToString());
        }
        /// <summary>
        /// 删除教材 and 全部章节	
        /// </summary>
        public bool DeleteTextBook(string tbId)
        {
            return bool.Parse(DoOperationCallback.Invoke(() =>
            {
                // The delete action is recorded in analytics before the lookup, so it is logged
                // even when no matching book is found.
                DataAnalyticsService.Instance.UserAction(new JXP.DataAnalytics.Model.UserActionBuilder()
                    .Setup(Constant.UserAction_Main_DetBook, "", ReferenceData.Content_Type_App).Build());
                // The book list is loaded again on each call, so books added since an earlier
                // call are seen here.
                myBookList = LocalBookShelf.Instance.GetMyTextBookListByUser(ProductCatalogMgr.GetUserId(), true);
                MetaMyBookInfo metaMyBookInfo = myBookList.FirstOrDefault(item => item.BookId == tbId);
                if (null != metaMyBookInfo)
                {
                    // Only Ndv1 books pass their wave file path for deletion; other books pass an
                    // empty path.
                    string wavePath = metaMyBookInfo.IsNdv1 ? metaMyBookInfo.WaveFilePath : "";
                    return LocalBookShelf.Instance.DeleteMyTextBook(tbId, wavePath);
                }
                return false;
            }).ToString());
        }
        /// <summary>
        /// 取消下载教材	
        /// </summary>
        public bool CancelDownloadTextBookByTBId(string tbId)
        {
            return bool.Parse(DoOperationCallback.Invoke(() =>
            {
                // As in DeleteTextBook, the analytics action is recorded whether or not the cancel
                // succeeds.
                DataAnalyticsService.Instance.UserAction(new JXP.DataAnalytics.Model.UserActionBuilder()
                    .Setup(Constant.UserAction_Main_Cancel, "", ReferenceData.Content_Type_App).Build());
                if (DownloadHelper.Instance.CancelDownloadTBByID(tbId))
                {
                    // After a successful cancel, books left with status zero are removed from the
                    // shelf. A failed cancel leaves the shelf as it was.
                    LocalBookShelf.Instance.DeleteMyStatusZeroBooks();
                    return true;
                }
                return false;
            }).ToString());
        }

        public void DisposeDownloadTask()
        {
            DownloadHelper.Instance.DisposeDownloadTask();
        }

        /// <summary>
        /// Re-activates the book by its SourceNo with a null code, then starts an upgrade from page
        /// 0. It returns false when the book is not on the current user's shelf or when any step
        /// throws; exceptions are logged, not rethrown.
        /// </summary>
        public bool UpdateTextBook(string tbId)
        {
            return bool.Parse(DoOperationCallback.Invoke(() =>
            {
                try
                {
                    myBookList = LocalBookShelf.Instance.GetMyTextBookListByUser(ProductCatalogMgr.GetUserId(), true);
                    MetaMyBookInfo metaMyBook = myBookList.FirstOrDefault(item => item.BookId == tbId);
                    if (null != metaMyBook)
                    {
                        string activeMsg;
                        // The activation result and message are not checked, so the upgrade starts
                        // even if activation reports failure.
                        ActiveTextbook(metaMyBook.SourceNo, null, out activeMsg);
                        BookUpgradeBLL.Instance.Upgrade(new BookUpgradeModel()
                        {
                            TBID = tbId,
                            TermID = metaMyBook.TermId,
                            BookVer = metaMyBook.BookVer,
                            BookType = metaMyBook.BookType,
                            DownPageCount = 0
                        });
                        return true;
                    }
                    return false;
                }
                catch (Exception ae)
                {
                    JLogManager.Error(WeldeRo.ProcessESLog, ae.Message);
                    return false;
                }
            }).ToString());
        }
        #endregion
        #region 激活码
        /// <summary>
        /// C# does not allow an out parameter inside a lambda, so the message is captured in the
        /// local resultMsg and copied to msg after Invoke returns. The bool is parsed from the text
        /// of AddMyBookForPublic's result.
        /// </summary>
        public bool ActiveTextbook(string bookId, string code, out string msg)
        {
            string resultMsg = null;
            bool result = bool.Parse(DoOperationCallback.Invoke(() =>
            {
                return AddMyBookForPublic(bookId, code, out resultMsg);
            }).ToString());
            msg = resultMsg;
            return result;
        }
        #endregion
        #endregion

        #region 打开教材代码重构相关

        /// <summary>
        /// 打开教材
        /// </summary>
        /// <param name="id">需要打开的教材的ID</param>
        /// <param name="owner">如果是可自识读教材，需要该教材播放但又不影响用户操作其他界面元素的话，需要提交一个打开窗口的实例作为参考用</param>
        /// <returns>成功返回0,失败返回小于0</returns>
        public int OpenBook(string id, Window owner = null)
        {
            // The handler's int result is returned as text and parsed back. The documented
            // contract is 0 for success and a negative value for failure.
            return int.Parse(DoOperationCallback.Invoke(() =>
            {
                return SimpleTextbookHandler.Instance.OpenBook(id, owner);
            }).ToString());
        }

        /// <summary>
        /// 打开教材到指定页
        /// </summary>
        /// <returns>成功返回0,失败返回小于0</returns>
        public int OpenBook(string id, Window owner, int page)
        {
            return int.Parse(DoOperationCallback.Invoke(() =>
            {
                return SimpleTextbookHandler.Instance.OpenBook(id, owner, page);
            }).ToString());
        }

        /// <summary>
        /// 获取教材详情(json: data.cover_img_url, nj_name, rkxd_name, zxxkc_name, pub_version, fascicule_name)
        /// </summary>
        /// <returns>本地没有该教材时返回空串</returns>
        public string GetTextbookDetail(string tbId, int type)
        {
            // Looks the book up by ID in the current user's local list. When there is no match,
            // the empty string is returned before anything is serialized.
            var book = GetLocalMyTextbookList().FirstOrDefault(item => item.ID == tbId);
            if (book == null) return string.Empty;
            // Serializes an anonymous object, so the JSON keys are exactly these property names,
            // nested under "data". For example, a matched book yields {"data":{"id":...,
            // "name":..., "cover_img_url":...}}.
            return JsonHelper.Instance.SerializeString(new
            {
                data = new
                {
                    id = book.ID, name = book.Name, cover_img_url = book.CoverUrl, nj_name = book.NJ_name, rkxd_name = book.Rkxd_name,
                    zxxkc_name = book.Xk_name, pub_version = book.TbVersion, fascicule_name = book.Fascicule_name
                }
            });
        }

        /// <summary>
        /// Lists the books of the user returned by ProductCatalogMgr.GetUserId(), passing true.
        /// GetTextbookDetail searches this list.
        /// </summary>
        public List<TransferTextbookModel> GetLocalMyTextbookList()
        {
            return LocalBookShelf.Instance.GetMyTextBookListByUserReference(ProductCatalogMgr.GetUserId(), true);
        }

        /// <summary>
        /// 获取教材列表,公共方法
        /// </summary>
        /// <returns>返回所有教材列表</returns>
        public List<TextbookExtend> GetLocalMyTextbookListPublic()
        {
            return LocalBookShelf.Instance.GetMyTextBookListPublic();
        }

        public List<TextbookExtend> Get3LatelyOpenedBook()
        {
            return LocalBookShelf.Instance.GetLatelyOpenedBookList();
        }

        /// <summary>
        /// 获取指定书的章节信息
        /// </summary>
        /// <returns>返回指定教材章节信息</returns>
        public BookChapterInfoExtend GetCurrentBookChapters()
        {
            // Returns null when no book is current, or when the current book has a null or empty
            // Structure. Otherwise it looks the structure up in the ChaptersModeList built by
            // GetChaptersInfo.
            if (TSingleton<GlobalParam>.GetInstance().CurrentBook == null || string.IsNullOrEmpty(TSingleton<GlobalParam>.GetInstance().CurrentBook.Structure))
            {
                return null;
            }
            else
            {
                return this.ChaptersModeList.GetChapterResources(TSingleton<GlobalParam>.GetInstance().CurrentBook.Structure);
            }
        }

        public int OpenBookByHistoyWithLimit(string bookId, Window owner = null)
        {
            return int.Parse(DoOperationCallback.Invoke(() =>
            {
                // Uses the OpenBook overload that takes a bool third argument, passing true; the
                // result is parsed back to an int.
                return SimpleTextbookHandler.Instance.OpenBook(bookId, owner, true);
            }).ToString());
        }
        #endregion

        #region 教材交换
        /// <summary>
        /// 获取数据字典列表
        /// </summary>
        /// <param name="dataType">数据字典包：1为出版社、2为学科、3为学段、4为年级</param>
        /// <returns>数据字典列表</returns>
        public MetaList GetConstDataByType(int dataType)
        {
            // Invoke's result is cast straight to MetaList; it is not converted through text as in
            // the other methods.
            return (MetaList)DoOperationCallback.Invoke(() => { return TSingleton<ConstData>.GetInstance().GetConstDataByType(dataType); });
        }

        /// <summary>
        /// 获取指定教材导出大小
        /// </summary>
        /// <param name="book">指定的教材</param>
        /// <returns>大小未知，失败返回-1</returns>
        /// <remarks>仅用于教材导出</remarks>
        public long GetExportBookSize(TransferTextbookModel book)
        {
            // Calls Export with an empty target directory and true as the third argument, and
            // parses the result as a long. Per the doc comment, that value is the export size, or
            // -1 on failure.
            return long.Parse(DoOperationCallback.Invoke(() => { return jXP.Dtp.Ext.Lantevan.PackPorts.Export(book, "", true); }).ToString());
        }

        /// <summary>
        /// 导出教材
        /// </summary>
        /// <param name="book">指定的教材</param>
        /// <param name="targetDir">导出的目标位置</param>
        /// <returns>成功返回true，失败返回false</returns>
        public bool ExportBook(TransferTextbookModel book, string targetDir, lantevan.sdk.transfer.Common.SetProcess setProcessCallback = null, lantevan.sdk.transfer.Common.CancelExportBook cancelExportBookCallBack = null)
        {
            return bool.Parse(DoOperationCallback.Invoke(() =>
            {
                try
                {
                    // Ndv1 books are first upgraded from page 0 when the network is allowed. With
                    // the network denied, export goes ahead on the book as stored.
                    if (book.IsNdv1 && !SdkApi.DenyNetwork())
                    {
                        BookUpgradeBLL.Instance.Upgrade(new BookUpgradeModel()
                        {
                            TBID = book.ID,
                            BookVer = book.Version,
                            DownPageCount = 0,
                            TermID = book.TermVersionKey
                        });
                    }

                    if (setProcessCallback != null)
                        DownloadHelper.Instance.OperationProgressUpdateHandler += (m, n, j) => setProcessCallback(m, n);
                    if (cancelExportBookCallBack != null)
                        DownloadHelper.Instance.ExportCancelled = cancelExportBookCallBack;
                    // The target directory is created when missing, including any missing parent
                    // directories.
                    if (!Directory.Exists(targetDir)) Directory.CreateDirectory(targetDir);
                    return jXP.Dtp.Ext.Lantevan.PackPorts.Export(book, targetDir);
                }
                catch (Exception ex)
                {
                    JLogManager.Error(WeldeRo.LocalException, ex.Message);
                    // The error is logged and rethrown, so the caller gets the exception rather
                    // than false.
                    throw ex;
                }
                finally
                {
                    // Both hooks are reset to null whether the export succeeds or fails. This also
                    // removes any handlers added earlier through SetExportProcessCallback or
                    // SetCancelExportBookCallBack.
                    DownloadHelper.Instance.ExportCancelled = null;
                    DownloadHelper.Instance.OperationProgressUpdateHandler = null;
                }
            }).ToString());
        }

        public void SetExportProcessCallback(lantevan.sdk.transfer.Common.SetProcess setProcessCallback)
        {
            // Each call adds another wrapping handler, which cannot be removed on its own.
            // ExportBook's finally clears all of them.
            DownloadHelper.Instance.OperationProgressUpdateHandler += (m, n, j) => setProcessCallback(m, n);
        }

        public void SetCancelExportBookCallBack(lantevan.sdk.transfer.Common.CancelExportBook cancelExportBookCallBack)
        {
            // Replaces any earlier cancel callback. ExportBook's finally clears it.
            DownloadHelper.Instance.ExportCancelled = cancelExportBookCallBack;
        }

        /// <summary>
        /// 教材导入(批量导入)
        /// </summary>
        /// <param name="doWorkEventArgs">后台工作者参数,如果为null也不影响导入</param>
        /// <param name="showQuestionMessage">确认信息回调</param>
        /// <param name="showCurrentImportFilePath">更改导入的当前文件路径回调</param>
        /// <param name="addMyTextBookCallback">添加我的教材回调</param>
        /// <param name="setImportProgressValueCallBack">进度改变回调</param>
        /// <param name="strFilePaths">需要导入的文件路径</param>
        /// <remarks>注意有重复导入的教材,可能会出现覆盖的情况</remarks>
        public void InportBook(string[] strFilePaths, DoWorkEventArgs doWorkEventArgs = null, JXP.LantevanDtp.PackPorts.ShowQuestionMessgae showQuestionMessage = null, EventHandler<JXP.LantevanDtp.PackPorts.StringEventArg> showCurrentImportFilePath = null, JXP.LantevanDtp.PackPorts.AddMyTextBook addMyTextBookCallback = null, JXP.LantevanDtp.PackPorts.SetProcessValue setImportProgressValueCallBack = null)
        {
            // The call is handed straight to PackPorts.Import; every optional argument may be
            // null.
            DoOperationCallback.Invoke(() => { jXP.Dtp.Ext.Lantevan.PackPorts.Import(strFilePaths, doWorkEventArgs, showQuestionMessage, showCurrentImportFilePath, addMyTextBookCallback, setImportProgressValueCallBack); });
        }
        #endregion

        #region 接口可用性控制
        /// <summary>
        /// Rewrites every interface switch in SdkConfig to exactly "on" or "off". A null value, or
        /// "on" in any letter case, becomes "on", and anything else becomes "off". For example,
        /// "ON" gives "on", "yes" gives "off" and null gives "on". Each local variable re-reads the
        /// Menu or ToolBar from SdkConfig.GetInstance().
        /// </summary>
        private void NormalizeInterfaceConfig()
        {
            ToolbarConfig playerModeToolbar = SdkConfig.GetInstance().ToolBar;
            playerModeToolbar.PlayerMode = (null == playerModeToolbar.PlayerMode || "on".Equals(playerModeToolbar.PlayerMode, StringComparison.OrdinalIgnoreCase)) ? "on" : "off";

            lantevan.sdk.utility.sdkconfig.Menu versionSwitchMenu = SdkConfig.GetInstance().Left.Menu;
            versionSwitchMenu.VersionSwitch = (null == versionSwitchMenu.VersionSwitch || "on".Equals(versionSwitchMenu.VersionSwitch, StringComparison.OrdinalIgnoreCase)) ? "on" : "off";
            lantevan.sdk.utility.sdkconfig.Menu exportMenu = SdkConfig.GetInstance().Left.Menu;
            exportMenu.Export = (null == exportMenu.Export || "on".Equals(exportMenu.Export, StringComparison.OrdinalIgnoreCase)) ? "on" : "off";
            lantevan.sdk.utility.sdkconfig.Menu importMenu = SdkConfig.GetInstance().Left.Menu;
            importMenu.Import = (null == importMenu.Import || "on".Equals(importMenu.Import, StringComparison.OrdinalIgnoreCase)) ? "on" : "off";
            lantevan.sdk.utility.sdkconfig.Menu statisticsMenu = SdkConfig.GetInstance().Left.Menu;
            statisticsMenu.Statistics = (null == statisticsMenu.Statistics || "on".Equals(statisticsMenu.Statistics, StringComparison.OrdinalIgnoreCase)) ? "on" : "off";

            lantevan.sdk.utility.sdkconfig.Menu backMenu = SdkConfig.GetInstance().Left.Menu;
            backMenu.Back = (null == backMenu.Back || "on".Equals(backMenu.Back, StringComparison.OrdinalIgnoreCase)) ? "on" : "off";

            lantevan.sdk.utility.sdkconfig.Menu loginMenu = SdkConfig.GetInstance().Left.Menu;
            loginMenu.Login = (null == loginMenu.Login || "on".Equals(loginMenu.Login, StringComparison.OrdinalIgnoreCase)) ? "on" : "off";
            lantevan.sdk.utility.sdkconfig.Menu forgetPasswordMenu = SdkConfig.GetInstance().Left.Menu;
            forgetPasswordMenu.ForgetPassword = (null == forgetPasswordMenu.ForgetPassword || "on".Equals(forgetPasswordMenu.ForgetPassword, StringComparison.OrdinalIgnoreCase)) ? "on" : "off";
            lantevan.sdk.utility.sdkconfig.Menu registerMenu = SdkConfig.GetInstance().Left.Menu;
            registerMenu.Register = (null == registerMenu.Register || "on".Equals(registerMenu.Register, StringComparison.OrdinalIgnoreCase)) ? "on" : "off";
            lantevan.sdk.utility.sdkconfig.Menu activationMenu = SdkConfig.GetInstance().Left.Menu;
            activationMenu.Activation = (null == activationMenu.Activation || "on".Equals(activationMenu.Activation, StringComparison.OrdinalIgnoreCase)) ? "on" : "off";
            lantevan.sdk.utility.sdkconfig.Menu downloadMenu = SdkConfig.GetInstance().Left.Menu;
            downloadMenu.Download = (null == downloadMenu.Download || "on".Equals(downloadMenu.Download, StringComparison.OrdinalIgnoreCase)) ? "on" : "off";
            lantevan.sdk.utility.sdkconfig.Menu checkbookMenu = SdkConfig.GetInstance().Left.Menu;
            checkbookMenu.Checkbook = (null == checkbookMenu.Checkbook || "on".Equals(checkbookMenu.Checkbook, StringComparison.OrdinalIgnoreCase)) ? "on" : "off";

            ToolbarConfig zoomToolbar = SdkConfig.GetInstance().ToolBar;
            zoomToolbar.Zoom = (null == zoomToolbar.Zoom || "on".Equals(zoomToolbar.Zoom, StringComparison.OrdinalIgnoreCase)) ? "on" : "off";
            ToolbarConfig autoPlayChooseToolbar = SdkConfig.GetInstance().ToolBar;
            autoPlayChooseToolbar.AutoPlayChoose = (null == autoPlayChooseToolbar.AutoPlayChoose || "on".Equals(autoPlayChooseToolbar.AutoPlayChoose, StringComparison.OrdinalIgnoreCase)) ? "on" : "off";
            ToolbarConfig autoPlayChooseContinueToolbar = SdkConfig.GetInstance().ToolBar;
            autoPlayChooseContinueToolbar.AutoPlayChooseContinue = (null == autoPlayChooseContinueToolbar.AutoPlayChooseContinue || "on".Equals(autoPlayChooseContinueToolbar.AutoPlayChooseContinue, StringComparison.OrdinalIgnoreCase)) ? "on" : "off";
            ToolbarConfig autoPlayCloseToolbar = SdkConfig.GetInstance().ToolBar;
            autoPlayCloseToolbar.AutoPlayClose = (null == autoPlayCloseToolbar.AutoPlayClose || "on".Equals(autoPlayCloseToolbar.AutoPlayClose, StringComparison.OrdinalIgnoreCase)) ? "on" : "off";
            ToolbarConfig autoPlaySpeedToggleToolbar = SdkConfig.GetInstance().ToolBar;
            autoPlaySpeedToggleToolbar.AutoPlaySpeedToggle = (null == autoPlaySpeedToggleToolbar.AutoPlaySpeedToggle || "on".Equals(autoPlaySpeedToggleToolbar.AutoPlaySpeedToggle, StringComparison.OrdinalIgnoreCase)) ? "on" : "off";
            ToolbarConfig autoPlayTextSubtitleToolbar = SdkConfig.GetInstance().ToolBar;
            autoPlayTextSubtitleToolbar.AutoPlayTextSubtitle = (null == autoPlayTextSubtitleToolbar.AutoPlayTextSubtitle || "on".Equals(autoPlayTextSubtitleToolbar.AutoPlayTextSubtitle, StringComparison.OrdinalIgnoreCase)) ? "on" : "off";
            ToolbarConfig autoPlayQaSubtitleToolbar = SdkConfig.GetInstance().ToolBar;
            autoPlayQaSubtitleToolbar.AutoPlayQaSubtitle = (null == autoPlayQaSubtitleToolbar.AutoPlayQaSubtitle || "on".Equals(autoPlayQaSubtitleToolbar.AutoPlayQaSubtitle, StringComparison.OrdinalIgnoreCase)) ? "on" : "off";
            ToolbarConfig audioRevertToolbar = SdkConfig.GetInstance().ToolBar;
            audioRevertToolbar.AudioRevert = (null == audioRevertToolbar.AudioRevert || "on".Equals(audioRevertToolbar.AudioRevert, StringComparison.OrdinalIgnoreCase)) ? "on" : "off";
            ToolbarConfig audioPauseAndPlayToolbar = SdkConfig.GetInstance().ToolBar;
            audioPauseAndPlayToolbar.AudioPauseAndPlay = (null == audioPauseAndPlayToolbar.AudioPauseAndPlay || "on".Equals(audioPauseAndPlayToolbar.AudioPauseAndPlay, StringComparison.OrdinalIgnoreCase)) ? "on" : "off";
            ToolbarConfig audioCloseToolbar = SdkConfig.GetInstance().ToolBar;
            audioCloseToolbar.AudioClose = (null == audioCloseToolbar.AudioClose || "on".Equals(audioCloseToolbar.AudioClose, StringComparison.OrdinalIgnoreCase)) ? "on" : "off";
            ToolbarConfig audioPlayOrderToolbar = SdkConfig.GetInstance().ToolBar;
            audioPlayOrderToolbar.AudioPlayOrder = (null == audioPlayOrderToolbar.AudioPlayOrder || "on".Equals(audioPlayOrderToolbar.AudioPlayOrder, StringComparison.OrdinalIgnoreCase)) ? "on" : "off";

            // Per-item Available values are handled more loosely than the switches above. A null
            // value, or "on" in any case, is set to "on", while any other value is left exactly as
            // it was instead of being forced to "off".
            foreach (var item in SdkConfig.GetInstance().Left.Menu)
            {
                if (null == item.Available || "on".Equals(item.Available, StringComparison.OrdinalIgnoreCase))
                {
                    item.Available = "on";
                }
            }
        }

        /// <summary>
        /// A missing value counts as enabled, so a switch absent from the config leaves its
        /// interface usable.
        /// </summary>
        private static bool IsSwitchOn(string value)
        {
            return null == value || "on".Equals(value, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 查询指定接口的可用性
        /// </summary>
        /// <param name="interfaceName">接口名称（字符串类型）</param>
        /// <returns>可用是返回true,不可用是返回false</returns>
        public bool IsInterfaceUsable(string interfaceName)
        {
            // The name must match a case label exactly, including letter case. For example,
            // "LeftMenuConfig.ForgetPassWord" has a capital W although the property is
            // ForgetPassword. After Init, the values read here are the normalized "on" or "off".
            lantevan.sdk.utility.sdkconfig.Menu menu = SdkConfig.GetInstance().Left.Menu;
            ToolbarConfig toolbar = SdkConfig.GetInstance().ToolBar;
            switch (interfaceName)
            {
                case "ToolbarConfig.PlayerMode":
                    return IsSwitchOn(toolbar.PlayerMode);

                #region 切换学段
                case "LeftMenuConfig.VersionSwitch":
                    return IsSwitchOn(menu.VersionSwitch);

                #endregion

                #region 下载书籍
                case "LeftMenuConfig.Export":
                    return IsSwitchOn(menu.Export);

                #endregion

                #region 上传书籍
                case "LeftMenuConfig.Import":
                    return IsSwitchOn(menu.Import);
                #endregion

                #region 查看统计
                case "LeftMenuConfig.Statistics":
                    return IsSwitchOn(menu.Statistics);
                #endregion

                #region 回到主界面
                case "LeftMenuConfig.Back":
                    return IsSwitchOn(menu.Back);
                #endregion

                #region 登录界面
                case "LeftMenuConfig.Login":
                    return IsSwitchOn(menu.Login);
                case "LeftMenuConfig.ForgetPassWord":
                    return IsSwitchOn(menu.ForgetPassword);
                case "LeftMenuConfig.Register":
                    return IsSwitchOn(menu.Register);
                case "LeftMenuConfig.Activation":
                    return IsSwitchOn(menu.Activation);
                case "LeftMenuConfig.Download":
                    return IsSwitchOn(menu.Download);
                case "LeftMenuConfig.Checkbook":
                    return IsSwitchOn(menu.Checkbook);
                #endregion
                #region 缩放功能
                case "ToolbarConfig.Zoom":
                    return IsSwitchOn(toolbar.Zoom);
                #endregion

                #region 语谱
                case "ToolbarConfig.AutoPlayChoose":
                    return IsSwitchOn(toolbar.AutoPlayChoose);
                case "ToolbarConfig.AutoPlayChooseContinue":
                    return IsSwitchOn(toolbar.AutoPlayChooseContinue);
                case "ToolbarConfig.AutoPlayClose":
                    return IsSwitchOn(toolbar.AutoPlayClose);
                case "ToolbarConfig.AutoPlaySpeedToggle":
                    return IsSwitchOn(toolbar.AutoPlaySpeedToggle);
                case "ToolbarConfig.AutoPlayTextSubtitle":
                    return IsSwitchOn(toolbar.AutoPlayTextSubtitle);
                case "ToolbarConfig.AutoPlayQaSubtitle":
                    return IsSwitchOn(toolbar.AutoPlayQaSubtitle);
                case "ToolbarConfig.AudioRevert":
                    return IsSwitchOn(toolbar.AudioRevert);
                case "ToolbarConfig.AudioPauseAndPlay":
                    return IsSwitchOn(toolbar.AudioPauseAndPlay);
                case "ToolbarConfig.AudioClose":
                    return IsSwitchOn(toolbar.AudioClose);
                case "ToolbarConfig.AudioPlayOrder":
                    return IsSwitchOn(toolbar.AudioPlayOrder);
                    #endregion
            }
            // Any name with no matching case, including null, counts as usable. For example,
            // "ToolbarConfig.Unknown" returns true.
            return true;
        }
        #endregion
    }
}
