/*
 * Builds the addresses of the backend APIs and web pages the client uses, exposed as static string
 * properties, so no instance is needed and no call order applies. Base addresses come from
 * appSettings and are read once, when the class is first used, into static fields. Properties then
 * join a base with a fixed path on every read. Settings hold separate bases for APIs, web pages, a
 * WebSocket service, a file service and two Edu services. A few properties return a configured
 * address whole or with only a route suffix, and some results are templates that the caller still
 * fills in or extends.
 */
namespace Rostrum.BusinessContext
{
    /// <summary>
    /// 业务API地址配置
    /// </summary>
    public class BusinessUrl
    {
        /// <summary>
        /// Read once, during type initialization; a missing key leaves the field null, and because
        /// C# string concatenation treats null as empty, LoginUrl would then be just
        /// "/authe-center/ulogin" instead of throwing.
        /// </summary>
        private static readonly string GEPENDPOINT = System.Configuration.ConfigurationManager.AppSettings["MelnetorEndPoint"];
        private static readonly string GEPWEBENDPOINT = System.Configuration.ConfigurationManager.AppSettings["MelnetorWebEndPoint"];
        /// <summary>
        /// Public, unlike the API bases around it, so other classes can read it; it is the base of
        /// OnClass, PrepareLesson, ResourceCenter and the other education pages, and also of
        /// UplaodResource.
        /// </summary>
        public static readonly string EDUWEBENDPOINT = System.Configuration.ConfigurationManager.AppSettings["EduWebEndPoint"];
        /// <summary>
        /// Base of the WebSocket service; QRCodeLogin is the only property that reads it.
        /// </summary>
        private static readonly string GEPWSSENDPOINT = System.Configuration.ConfigurationManager.AppSettings["MelnetorWssEndPoint"];

        /// <summary>
        /// Not readonly, so any code can reassign EDU_1_ENDPOINT or EDU_2_ENDPOINT at run time, and
        /// properties such as Edu_2_Login return the new base on their next read because they
        /// concatenate on every access.
        /// </summary>
        public static string EDU_1_ENDPOINT = System.Configuration.ConfigurationManager.AppSettings["Edu_1_EndPoint"];
        public static string EDU_2_ENDPOINT = System.Configuration.ConfigurationManager.AppSettings["Edu_2_EndPoint"];

        /// <summary>
        /// These three settings hold complete page addresses, not bases: InteractiveToolApi and
        /// EducationalResearch append only a "#/home" route, and QPHomworkWeb returns GDHomework
        /// unchanged.
        /// </summary>
        private static readonly string InteractiveTool = System.Configuration.ConfigurationManager.AppSettings["InteractiveTool"];
        private static readonly string EducationalResearchs = System.Configuration.ConfigurationManager.AppSettings["EducationalResearch"];
        private static readonly string GDHomework = System.Configuration.ConfigurationManager.AppSettings["GDHomework"];
        /// <summary>
        /// Public base of the file service; UplaodResourcenew appends "/upload/file" to it.
        /// </summary>
        public static readonly string FILESVCENDPOINT = System.Configuration.ConfigurationManager.AppSettings["FileSvcEndPoint"];
      
        
        #region 登录、登出相关API
        /// <summary>
        /// 登录URL
        /// </summary>
        public static string LoginUrl
        {
            // Computed on each read, so it reflects the current GEPENDPOINT; with a base B the
            // result is B/authe-center/ulogin.
            get { return GEPENDPOINT + "/authe-center/ulogin"; }
        }

        /// <summary>
        /// 短信验证码登录
        /// </summary>
        public static string SMSLoginUrl
        {
            get { return GEPENDPOINT + "/authe-center/phone-login "; }
        }

        /// <summary>
        /// 登出URL
        /// </summary>
        public static string LogoutUrl
        {
            get { return GEPENDPOINT + "/authe-center/logout"; }
        }

        /// <summary>
        /// 获取登录用户的信息
        /// </summary>
        public static string GetLoginInfoUrl
        {
            get
            {
                return GEPENDPOINT + "/login/common/improve/information";
            }
        }
        /// <summary>
        /// 微信二维码登录
        /// </summary>
        public static string WXLogin
        {
            get
            {
                return GEPENDPOINT + "/authe-center/thirdparty-login";
            }

        }

        /// <summary>
        /// 微信绑定
        /// </summary>
        public static string WXLoginBind
        {
            get
            {
                // Unlike WXLogin, this path has an extra "/opengateway" segment between the base
                // and "/authe-center", ending in thirdparty-bind instead of thirdparty-login.
                return GEPENDPOINT + "/opengateway/authe-center/thirdparty-bind";
            }
        }

        /// <summary>
        /// 微信绑定URL
        /// </summary>
        public static string WXLoginBindUrl
        {
            get
            {
                // Composite format template: callers fill it with string.Format, passing the
                // openId as argument 0 and the unionId as argument 1, and both values land in the
                // query after the "#/bind" client route.
                return GEPWEBENDPOINT + "/wxLogin.html#/bind?thirdParty=wechat_web&openId={0}&unionId={1}";
            }
        }

        /// <summary>
        /// QQ登录绑定URL
        /// </summary>
        public static string QQLoginBindUrl
        {
            get
            {
                // Same template shape as WXLoginBindUrl but with thirdParty=qq_web; argument 0 is
                // the openId and argument 1 the unionId.
                return GEPWEBENDPOINT + "/qqLogin.html#/bind?thirdParty=qq_web&openId={0}&unionId={1}";
            }
        }

        /// <summary>
        /// QQ登录URL
        /// </summary>
        public static string QQLogin
        {
            get
            {
                // Same qqLogin.html page as QQLoginBindUrl but at its root route, with no
                // placeholders to fill.
                return GEPWEBENDPOINT + "/qqLogin.html#/";
            }
        }

        /// <summary>
        /// 扫描二维码登录获取Token
        /// </summary>
        public static string QRCodeLoginGetToken
        {
            get
            {
                // Token request on the HTTP API base, separate from QRCodeLogin, which uses the
                // WebSocket base.
                return GEPENDPOINT + "/authe-center/generate-token-login";
            }
        }
        #endregion

        #region 验证码相关API
        /// <summary>
        /// 图形验证码获取
        /// </summary>
        public static string VerifyCodeUrl
        {
            get
            {
                return GEPENDPOINT + "/authe-center/common/captcha";
            }
        }

        /// <summary>
        /// 短信验证码获取
        /// </summary>
        public static string SMSCodeUrl
        {
            get { return GEPENDPOINT + "/authe-center/send  "; }
        }
        #endregion

        #region 用户个人中心相关API
        /// <summary>
        /// 意见与反馈接口
        /// </summary>
        public static string FeedbackAddUrl
        {
            get { return GEPENDPOINT + "/app/auth/uuas-app/v1/feedback/add"; }
        }
        #endregion

        #region 通过Token获取用户信息
        /// <summary>
        /// 通过Token获取用户信息
        /// </summary>
        public static string QuryUserInfoByToken
        {
            get { return GEPENDPOINT + "/common/uuas-login/v1/findByToken"; }
        }
        #endregion

        #region 扫描二维码登录
        /// <summary>
        /// 扫描二维码登录
        /// </summary>
        public static string QRCodeLogin
        {
            get
            {
                // Ends with a slash, so anything appended becomes the last path segment of the
                // socket address.
                return GEPWSSENDPOINT + "/authe-center/ws/qrcode/";
            }
        }
        #endregion

        #region "教育节点配置地址"
        /// <summary>
        /// 教育节点URL
        /// </summary>
        public static string GetEduURL
        {
            get { return GEPENDPOINT + "/auth/uuas-app/v1/realmName/find"; }
        }
        #endregion
        //验证备课码是否合法
        public static string CheckCode
        {
            get { return GEPENDPOINT + "/lesson-pre/lesson/checkCode"; }
        }

        public static string CheckFloderCode
        {
            // Pairs with ExtractFolder under "/resource/v2/my/disk/sharelink" (check, then
            // extract), just as CheckCode and Extract form the matching pair under
            // "/lesson-pre/lesson".
            get{ return GEPENDPOINT+ "/resource/v2/my/disk/sharelink/check"; }
    }
       //备课码提取资源
       public static string Extract
        {
            get { return GEPENDPOINT+ "/lesson-pre/lesson/extract"; }
        }
        //文件夹提取资源
        public static string ExtractFolder
        {
            get{ return GEPENDPOINT+ "/resource/v2/my/disk/sharelink/extract"; }
        }
        //课堂
        public static string OnClass
        {
            // Education page addresses end in a "#/" route, so the part after "#" is a client-side
            // route, not a server path.
            get { return EDUWEBENDPOINT+"/education/home-pc-web/#/";}
        }
        //备课
        public static string PrepareLesson
        {
            get { return EDUWEBENDPOINT+"/education/preparelesson-pc-web/#/lesson"; }
        }
        //任务中心
        public static string TaskCentre
        {
            get { return EDUWEBENDPOINT + "/education/task-pc-web/#/taskCenter"; }
        }
        //备课码资源提取
        public static string LessonExtract
        {
            // Unlike FolderExtract, this page address ends at its route and leaves no query value
            // open.
            get { return EDUWEBENDPOINT + "/education/preparelesson-pc-web/#/lessonDetail"; }

        }
        //文件夹资源提取
        public static string FolderExtract
        {
            // Ends with an empty fileId value, so the caller appends the id directly; an id F
            // gives ...#/index?type=NetworkDis&subType=resource&fileId=F.
            get { return EDUWEBENDPOINT + "/education/resource-pc-web/#/index?type=NetworkDis&subType=resource&fileId="; }

        }
        //资源中心
        public static string ResourceCenter
        {
            // Also the base of Smarteducation, whose route text starts right after this trailing
            // "#/".
            get { return EDUWEBENDPOINT + "/education/resource-pc-web/#/"; }
        }
        //备课统计页面
        public static string StudyStatistics
        {
            get { return EDUWEBENDPOINT + "/education/preparelesson-pc-web/#/studyStatistics"; }
        }
        //个人信息
        public static string PersonalInfo
        {
            // Same result as PersonnalCenter; both append "/personalInfo.html#/" to the web base.
            get { return GEPWEBENDPOINT+ "/personalInfo.html#/"; }
        }
        //编辑个人信息
        public static string EditPersonalInfo
        {
            // The authorLogin.html page without the code and userType parameters that EditInfo
            // carries.
            get { return GEPWEBENDPOINT + "/authorLogin.html#/";}
        }
        /// <summary>
        /// 课堂上课
        /// </summary>
        public static string ClassBegin
        {
            get { return GEPENDPOINT+ "/course/beginClass"; }
        }
        /// <summary>
        /// 课堂下课
        /// </summary>
        public static string ClassOver
        {
            get { return GEPENDPOINT+ "/lesson-pre/course/overClass"; }

        }
        /// <summary>
        /// 查询上课状态
        /// </summary>
        public static string CheckClassStatus
        {
            get { return GEPENDPOINT+ "/lesson-pre/course/isBeginClassForScheduler"; }

        }
        /// <summary>
        /// 互动工具
        /// </summary>
        //互动工具API
        public static string InteractiveToolApi
        {
            // Nothing is inserted between the configured address and "#/home", so any separator
            // has to be part of the setting itself.
            get { return InteractiveTool+"#/home"; }
        }
        //教育科研API
        public static string EducationalResearch
        {
            get { return EducationalResearchs+"#/home"; }
        }
        /// <summary>
        /// 应用中心
        /// </summary>
        public static string AppCenter
        {
            get { return GEPWEBENDPOINT+ "/application/"; }

        }
        //思维导图
        public static string MindMap
        {
            get { return EDUWEBENDPOINT+"/education/mind-mapping/#/MindBoard"; }
        }
        //课堂点名
        public static string RollCall
        {
            get { return GEPWEBENDPOINT+"/roll-call/#/"; }
        }
        //单词学习
        public static string WordsStudy
        {
            get { return GEPWEBENDPOINT + "/word-learning/#/index"; }
        }
        //智慧教育
        public static string Smarteducation
        {
            // Built on the ResourceCenter property rather than a base field, so with education
            // base E the result is
            // E/education/resource-pc-web/#/index?type=EduResource&subType=resource, and any
            // change to ResourceCenter carries over here.
            get { return ResourceCenter+ "index?type=EduResource&subType=resource"; }
        }
        #region 大数据分析
        /// <summary>
        /// 资源相关统计 批量查询统计数据
        /// </summary>
        public static string QryBookDLCount
        {
            // The three statistics addresses share the "/analyse/bravovia-analyse/v1/download"
            // prefix and differ only by a "/count" suffix, an "/if" suffix or none.
            get { return GEPENDPOINT + "/analyse/bravovia-analyse/v1/download/count"; }
        }

        /// <summary>
        /// 资源相关统计 查询该书籍是否已经记录下载数据
        /// </summary>
        public static string QryIfBookDownload
        {
            get { return GEPENDPOINT + "/analyse/bravovia-analyse/v1/download/if"; }
        }

        /// <summary>
        /// 资源相关统计 下载次数更新接口/上传数据到服务器
        /// </summary>
        public static string UpdateBookDownloadData
        {
            // Returns exactly the same address as UpLoadBuryDataUrl, so both properties reach one
            // endpoint.
            get { return GEPENDPOINT + "/analyse/bravovia-analyse/v1/download"; }
        }

        /// <summary>
        /// 用户信息查询接口
        /// </summary>
        public static string QryUserInfo
        {
            get { return GEPENDPOINT + "/manage/auth/uuas-manage/v1/user/find"; }
        }


        /// <summary>
        /// 出版商
        /// </summary>
        public static string PressListUrl
        {
            get { return GEPENDPOINT + "/auth/uuas-manage/v1/dictionary/pressList"; }
        }

        /// <summary>
        /// 获取学科
        /// </summary>
        public static string SubjectList
        {
            get { return GEPENDPOINT + "/auth/uuas-manage/v1/dictionary/subjectList"; }
        }

        /// <summary>
        /// 获取学科分类
        /// </summary>
        public static string BookrackFiltratesfind
        {
            get { return GEPENDPOINT + "/auth/uuas-app/v1/bookrackFiltrates/find"; }
        }

        /// <summary>
        /// 更新接口
        /// </summary>
        public static string VersionUrl
        {
            // Already carries the query string terminalType=PC, so any further parameter must be
            // added with "&", not "?".
            get { return GEPENDPOINT + "/auth/uuas-app/v1/terminalVersion/newestVersion?terminalType=PC"; }
        }
        /// <summary>
        /// 版本更新(2018/8/7)
        /// </summary>
        public static string VersionUrlNew
        {
            get {
                return GEPENDPOINT + "/version/auth/manage-version/v1/version/download";
            }
        }
        #endregion

        #region 埋点
        //上传埋点数据通用
        public static string UpLoadBuryDataUrl
        {
            get { return GEPENDPOINT + "/analyse/bravovia-analyse/v1/download"; }
        }

        /// <summary>
        /// 统计在线时长（在组件初始化的时候调用，上传离线数据）
        /// </summary>
        public static string TrackOnlineTimeUrl
        {
            // These tracking addresses share the "/analyse/bravovia-analyse/v1" prefix with the
            // download statistics and end in online, browse/textbook and browse/resource.
            get { return GEPENDPOINT + "/analyse/bravovia-analyse/v1/online"; }
        }

        /// <summary>
        /// 记录打开书籍的次数
        /// </summary>
        public static string TrackOpenBookUrl
        {
            get { return GEPENDPOINT + "/analyse/bravovia-analyse/v1/browse/textbook"; }
        }


        /// <summary>
        /// 查看资源次数
        /// </summary>
        public static string TrackOpenResUrl
        {
            get { return GEPENDPOINT + "/analyse/bravovia-analyse/v1/browse/resource"; }

        }
        #endregion

        #region 个人中心web相关
        /// <summary>
        /// 个人中心
        /// </summary>
        public static string PersonnalCenter
        {
            get { return GEPWEBENDPOINT + "/personalInfo.html#/"; }
        }
        //我的班级
        public static string MyClass
        {
            get { return GEPWEBENDPOINT + "/classManage.html#/";}

        }
        /// <summary>
        /// 密码重置
        /// </summary>
        public static string PassWordReset
        {
            get { return GEPWEBENDPOINT + "/findPassword.html#/"; }
        }

        //信息修改
        public static string EditInfo
        {
            // Holds named tokens {modifyCode} and {userType}, not numbered ones, so they are
            // filled by text replacement; passing this string to string.Format would throw a
            // FormatException.
            get { return GEPWEBENDPOINT + "/authorLogin.html#/?code={modifyCode}&userType={userType}"; }
        }
        #endregion

        #region 消息系统 相关

        /// <summary>
        /// 获取消息列表
        /// </summary>
        public static string GetUserMsgList
        {
            // The three message addresses share "/inform/auth/uuas-inform/v1/user" and differ only
            // in the final list, unread or read segment.
            get { return GEPENDPOINT + "/inform/auth/uuas-inform/v1/user/list"; }
        }

        /// <summary>
        /// 获取未读消息（右上角数字）
        /// </summary>
        public static string GetUnReadMsg
        {
            get { return GEPENDPOINT + "/inform/auth/uuas-inform/v1/user/unread"; }
        }


        /// <summary>
        /// 标记为已读消息
        /// </summary>
        public static string LabelReadedMsg
        {
            get { return GEPENDPOINT + "/inform/auth/uuas-inform/v1/user/read"; }
        }
        #endregion
        /// <summary>
        /// 上传资源
        /// </summary>
        public static string UplaodResource
        {
            // This upload goes through the gateway on the education web base, while
            // UplaodResourcenew targets the separate file service base.
            get { return EDUWEBENDPOINT+ "/gateway/commonservice/upload/file"; }
        }
        /// <summary>
        /// 上传资源新地址
        /// </summary>
        public static string UplaodResourcenew
        {
            get { return FILESVCENDPOINT+ "/upload/file"; }
        }
        /// <summary>
        /// 获取2.0登录
        /// </summary>
        public static string Edu_2_Login
        {
            get
            {
                // Reads EDU_2_ENDPOINT on every access, so reassigning that public field redirects
                // this and the other Edu_2 addresses at once.
                return EDU_2_ENDPOINT + "/app/sso/getAccessToken";
            }
        }
        /// <summary>
        /// 获取特色应用链接
        /// </summary>
        public static string Edu_2_TechApp
        {
            get
            {
                return EDU_2_ENDPOINT + "/education/custom-pc/index.html";
            }
        }

        /// <summary>
        /// 获取作业链接
        /// </summary>
        public static string Edu_2_HomeWork
        {
            get
            {
                return EDU_2_ENDPOINT + "/education/homework-pc/index.html";
            }
        }


        //预约回课相关
        public static string Edu_Appoint
        {
            get { return GEPENDPOINT + "/reserve/brake"; }
        }

        //教学点管理
        public static string CourseManagement { get { return EDU_2_ENDPOINT + "/education/course/index.html#/"; } }
        //获取当前班级、科目
        public static string GetCurrentClass { get { return GEPENDPOINT + "/lesson-pre/course/getTeacherCourseInfo"; } }
        //获取班级信息
        public static string GetClassInfo { get { return GEPENDPOINT + "/task-center/app/v1/common/class/list"; } }
       
        //下发作业到班级
        public static string SendTask2Class{get{ return GEPENDPOINT + "/task-center/app/v1/task/teacher/send";}}
        //测试授权
        public static string HomeworkAuthorize { get { return GEPENDPOINT + "/manage/auth/uuas-manage/v1/homeWorkOrganization/authorize"; } }
        //测试查询授权
        public static string CheckHomeworkAuthorize { get { return GEPENDPOINT + "/manage/auth/uuas-manage/v1/homeWorkOrganization/check/authorize"; } }

        /// <summary>
        /// 第三方登录
        /// </summary>
        public static string ThirdpartyLogin
        {
            // Uses partner-login under "/authe-center", which is distinct from the
            // thirdparty-login path behind WXLogin.
            get { return GEPENDPOINT + "/authe-center/partner-login"; }
        }
        #region 天翼云盘
        //查询支持第三方机构类型的应用列表
        public static string FindPartner { get { return GEPENDPOINT + "/app/auth/uuas-app/v1/rule/find/partner"; } }
        //新增
        public static string AddCloud { get { return GEPENDPOINT + "/resource/resouResourceUgc/insertReturnUser"; } }
        //修改
        public static string UpDataCloud { get { return GEPENDPOINT + "/resource/resouResourceUser/updateResource"; } }
        //删除
        public static string DeleteCloud { get { return GEPENDPOINT + "/resource/resouResourceUser/updateResource"; } }
        //查询
        public static string QueryCloud { get { return GEPENDPOINT + "/resource/resouResourceUser/ulist"; } }
        #endregion
        #region 第三方作业
        //获取作业token
        public static string QPHomworkToken { get { return GEPENDPOINT + "/manage/auth/uuas-manage/v1/homeWorkOrganization/getToken"; } }
        //作业跳转链接
        public static string QPHomworkWeb { get { return GDHomework; }
    }
        //通过token获取sessionId
        public static string QuerySessionIdByToken { get { return GEPENDPOINT + "/authe-center/getSessionId"; } }
        #endregion
        #region 技术服务提供iseed确认弹窗
        /// <summary>
        /// 技术服务提供iseed确认弹窗
        /// </summary>
        public static string Confirm_access
        {
            // Confirm_access, IsAuthorized and IsShowButton all sit under "/authe-center/iseed"
            // and differ only in the last segment.
            get { return GEPENDPOINT + "/authe-center/iseed/confirm_access"; }
        }
        #endregion
        #region iseed登录态失效
        /// <summary>
        /// iseed登录态失效
        /// </summary>
        public static string IsAuthorized
        {
            get { return GEPENDPOINT + "/authe-center/iseed/isAuthorized"; }
        }
        #endregion

        #region 校验是否显示AI备课
        /// <summary>
        /// 校验是否显示AI备课
        /// </summary>
        public static string IsShowButton
        {
            get { return GEPENDPOINT+ "/authe-center/iseed/isShowButton"; }
        }
        /// <summary>
        /// 查询白板打开AI备课
        /// </summary>
        //查询白板打开AI备课
        public static string IsShowAIpreparation
        {
            // Unlike IsShowButton, this check is served from the app path "/app/auth/uuas-app/v1"
            // rather than authe-center.
            get { return GEPENDPOINT+ "/app/auth/uuas-app/v1/application/ai/preparationEntryInfo"; }
        }
        #endregion
        #region SDK、学生端页面（App.config）
        /// <summary>
        /// 在线PDF文件地址前缀
        /// </summary>
        public static string FilePDFEndPointUrl { get { return System.Configuration.ConfigurationManager.AppSettings["FilePDFEndPoint"]; } }
        /// <summary>
        /// Unlike the fields above, these properties query appSettings on every read and add no
        /// path, so a missing key gives the caller null rather than a partial address.
        /// </summary>
        public static string SdkClientLogin { get { return System.Configuration.ConfigurationManager.AppSettings["SdkClientLogin"]; } }
        public static string SdkServerLogin { get { return System.Configuration.ConfigurationManager.AppSettings["SdkServerLogin"]; } }
        public static string TaskBar { get { return System.Configuration.ConfigurationManager.AppSettings["TaskBar"]; } }
        public static string Report { get { return System.Configuration.ConfigurationManager.AppSettings["Report"]; } }
        public static string HomeWork { get { return System.Configuration.ConfigurationManager.AppSettings["HomeWork"]; } }
        public static string TaskCalendar { get { return System.Configuration.ConfigurationManager.AppSettings["TaskCalendar"]; } }
        #endregion
    }
}
