/*
 * Lists the method names the client recognizes by string and builds a lower-cased lookup of them.
 * GetList joins the CefMethods enum names with the static legacy list, and the constructor stores
 * that union, lower-cased, in MethodList. IsMatch compares one enum member with an incoming name,
 * ignoring case. Enum members are matched by their text, so renaming a member changes which
 * incoming name it accepts.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace Rostrum.Entity
{
    public class CefMethod
    {
        /// <summary>
        /// Member names are used as strings through ToString and Enum.GetNames, so their spelling
        /// must match incoming method names apart from case; the numeric values play no part here.
        /// </summary>
        public enum CefMethods
        {
            /// <summary>
            /// 获取浏览器本地储存的数据
            /// </summary>
            GetLocalStorage,

            /// <summary>
            /// 设置浏览器的本地储存数据
            /// </summary>
            SetLocalStorage,

            /// <summary>
            /// 消息中心导航
            /// </summary>
            MessageNav,

            /// <summary>
            /// 消息中心未读数量
            /// </summary>
            MessageCenterUnread,

            /// <summary>
            /// 打开思维导图
            /// </summary>
            openCaseMind,
            /// <summary>
            /// 打开网页
            /// </summary>
            openExternalBrowser,

            /// <summary>
            /// 打开个人中心
            /// </summary>
            OpenPersonalCenter,

            /// <summary>
            /// 打开略读
            /// </summary>
            OpenWordsStudy,

            /// <summary>
            /// 设置窗口大小
            /// </summary>
            setWindow,

            /// <summary>
            /// 解析完关闭页面
            /// </summary>
            CloseCase,

            /// <summary>
            /// 下载书本
            /// </summary>
            DownloadBook,

            /// <summary>
            /// 返回班级点名的结果
            /// </summary>
            returnRollCall,

            /// <summary>
            /// 最大化窗口
            /// </summary>
            MaxmizeWindow,

            OpenMediaPlayer,

            CloseMediaPlayer,

            /// <summary>
            /// 判断课程资源预览和下载时是否可以预览
            /// </summary>
            isPreview,

            /// <summary>
            /// 任务中心
            /// </summary>
            task_center,
            /// <summary>
            /// 任务创建页面
            /// </summary>
            task_display,

            /// <summary>
            /// AI备课
            /// </summary>
            openAIpreparation,

            /// <summary>
            /// AI备课 教学智备管理页
            /// </summary>
            navigatepreparation,

            /// <summary>
            /// 判断是否出现AI备课
            /// </summary>
            isOpenAIpreparation
        }

        /// <summary>
        /// Holds every known name in lower case, for example openCaseMind becomes opencasemind, so
        /// a lookup against it must lower-case the name first.
        /// </summary>
        public List<string> MethodList = new List<string>();
        public CefMethod()
        {
            // Rebuilt for each instance from GetList, with ToLower applied to each entry.
            MethodList = GetList().ToList().ConvertAll<string>(d => d.ToLower());
        }

        /// <summary>
        /// 判断方法是否匹配
        /// </summary>
        /// <returns></returns>
        public static bool IsMatch(CefMethods targetMethod, string methodName)
        {
            // Both sides are lower-cased before Equals, so task_Center matches
            // CefMethods.task_center.
            return targetMethod.ToString().ToLower().Equals(methodName.ToLower());
        }
        /// <summary>
        /// 获取方法列表
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<string> GetList()
        {
            // Union keeps the enum names first, in declaration order, and then adds the legacy
            // names not already present with identical spelling. Names found in both lists, such
            // as isPreview and task_center, appear once.
            return Enum.GetNames(typeof(CefMethods)).ToList().Union(legacy);
        }

        /// <summary>
        /// Names accepted alongside the enum members. GetList reads this list, so adding a string
        /// here is enough to have it appear in MethodList.
        /// </summary>
        private static List<string> legacy = new List<string> {
            "getMethodNameList",
            "getCefData",
            "InfoModified",
            "OutofService",
            "reopenapp",
            "reopenpep",
            "Login",
            "openurl",
            "getUserBooks",
            "getUserAllBooks",
            "openMelnetorBook",
            "OpenBook",
            "closeWindow",
            "OpenNewWindow",
            "lantevanBook",
            "melnetorBook",
            "On_Class",
            "extractlessonplan",
            "OpenPreview",
            "ClosePreview",
            "OpenCase",
            "EditCase",
            "user_center",
            "txc",
            "ToCases",
            "MinimizeCase",
            "ToCreate",
            "CloseEdit",
            "class_Cancel",
            "class_On",
            "lesson_center",
            "lesson_display",
            "task_display",
            "resource_center",
            "OpenInteractiveTool",
            "pressKey",
            "OpenResPreview",
            "CloseResPreview",
            "resource_center_share",
            "forceReloadWindow",
            "IsNeedToClose",
            "ConfirmClosingWindow",
            "userChangePwd",
            "SetClipboard",
            "task_center",
            "openNewWindowWithData",
            "toMyBookShelf",
            "SetClipboardV1",
            "getUserBooksAll",
            "SaveCase",
            "OpenWordsStudy",
            "OpenCloudPreview",
            "OpenTaskPreview",
            "readClipboard",
            "isPreview",
        };
    }
}
