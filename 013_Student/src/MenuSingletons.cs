/*
 * Hands out the navigation views and web modules that the shell switches between. Plain views are
 * created lazily once and cached in volatile static fields, using double-checked locking on one
 * shared lock object, so every later call returns the same instance. Web modules are instead
 * constructed anew on each call with their site address and the shared ClassAction callback,
 * overwriting the previous reference. Two of them attach an Unloaded handler that disposes the CEF
 * browser hosted in their wfhBrowser, so the browser is released when the control is unloaded.
 */
using Rostrum.BusinessContext;
using Student.Entity;
using System;
using System.Windows.Threading;

namespace Student
{
    /// <summary>
    /// 导航栏模块单例
    /// </summary>
    public class MenuSingletons
    {
        /// <summary>
        /// One lock serves all lazy views, so concurrent first creations of different views wait on
        /// each other.
        /// </summary>
        static object _Singleton_Lock = new object();
        /// <summary>
        /// volatile makes the unlocked first null check read the latest published reference from
        /// any thread.
        /// </summary>
        static volatile ucDigiBookShelf _BookShelf = null;
        /// <summary>
        /// 首页对象
        /// </summary>
        static volatile ucMainView _MainView = null;
        /// <summary>
        /// 课堂模块
        /// </summary>
        static volatile OnClassModule _OnClassModule = null;
        /// <summary>
        /// 我的
        /// </summary>
        static volatile ucMyCenter _MyCenter = null;
        /// <summary>
        /// 更多-联系我们
        /// </summary>
        static volatile ucContactUsNew _ContactUs = null;

        /// <summary>
        /// 更多-关于
        /// </summary>
        static volatile ucAbout _About = null;


        /// <summary>
        /// 更多-帮助与反馈
        /// </summary>
        static volatile ucHelp _Help = null;
        /// <summary>
        /// 教材导航栏切换模块
        /// </summary>
        /// <returns></returns>
        public static ucMainView MainViewInstance()
        {
            // Checked twice: the outer test skips the lock once the view exists, and the inner one
            // stops a thread that waited on the lock from creating a second view.
            if (_MainView == null)
            {
                lock (_Singleton_Lock)
                {
                    if (_MainView == null)
                    {
                        _MainView = new ucMainView();
                    }
                }
            }
            return _MainView;
        }

        /// <summary>
        /// 数字资源模块
        /// </summary>
        /// <returns></returns>
        public static ucDigiBookShelf DigiBookShelfInstance()
        {
            if (_BookShelf == null)
            {
                lock (_Singleton_Lock)
                {
                    if (_BookShelf == null)
                    {
                        _BookShelf = new ucDigiBookShelf();
                    }
                }
            }
            return _BookShelf;
        }

        /// <summary>
        /// Callback passed to every web module constructor below.
        /// </summary>
        static System.Action ClassAction;
        /// <summary>
        /// 任务栏
        /// </summary>
        /// <returns></returns>
        public static OnClassModule OnClassModuleInstance()
        {
            // A fresh module and browser on every call; the previous instance is not reused.
            _OnClassModule = new OnClassModule(BusinessUrl.TaskBar, ClassAction);

            // Disposes the CEF browser child when the module is unloaded; exceptions here are not
            // caught, unlike the MissionModule handler.
            _OnClassModule.Unloaded += (s, e) =>
            {
                ((((OnClassModule)s).wfhBrowser.Child) as Xilium.CefGlue.WindowsForms.CefWebBrowser).Dispose();
            };
            return _OnClassModule;
        }

        //个人中心
        static PersonalCenterModule _PersonalCenterModule;
        /// <summary>
        /// 个人中心模块
        /// </summary>
        /// <returns></returns>
        public static PersonalCenterModule PersonalCenterModuleInstance()
        {
            // Built fresh on every call, with no Unloaded disposal attached here.
            _PersonalCenterModule = new PersonalCenterModule(BusinessUrl.PersonalInfo, ClassAction);
            return _PersonalCenterModule;
        }


        static MyReportModule _MyReportModule;
        /// <summary>
        /// 作业报告
        /// </summary>
        /// <returns></returns>
        public static MyReportModule MyReportModuleInstance()
        {
            // Report module, rebuilt on each call like the other web modules.
            _MyReportModule = new MyReportModule(BusinessUrl.Report, ClassAction);
            return _MyReportModule;
        }

        static HomeworkModule _HomeworkModule;
        /// <summary>
        /// 作业
        /// </summary>
        /// <returns></returns>
        public static HomeworkModule OnHomeworkModuleInstance()
        {
            // Each call creates a new HomeworkModule for the homework address; its constructor
            // sets up its own return-to-main callback.
            _HomeworkModule = new HomeworkModule(BusinessUrl.HomeWork, ClassAction);
            return _HomeworkModule;
        }

        /// <summary>
        /// 统一授权界面
        /// </summary>
        /// <returns></returns>
        
        static ucAuthorize _ucAuthorize;
        /// <summary>
        /// Lazily cached like the other views, under the same lock.
        /// </summary>
        public static ucAuthorize ucAuthorizeInstance()
        {
            if (_ucAuthorize == null)
            {
                lock (_Singleton_Lock)
                {
                    if (_ucAuthorize == null)
                    {
                        _ucAuthorize = new ucAuthorize();
                    }
                }
            }
            return _ucAuthorize;
        }

        /// <summary>
        /// 我的任务
        /// </summary>
        /// <returns></returns>
        static MissionModule _MissionModule;
        public static MissionModule OnMissionModuleInstance()
        {
            _MissionModule = new MissionModule(BusinessUrl.TaskCalendar, ClassAction);

            // Any exception from the disposal, such as a child that is not a CefWebBrowser turning
            // the cast into null, is swallowed so unloading never fails.
            _MissionModule.Unloaded += (s, e) =>
            {
                try
                {
                    (((MissionModule)s).wfhBrowser.Child as Xilium.CefGlue.WindowsForms.CefWebBrowser).Dispose();
                }
                catch (Exception ex1)
                { 
                    
                }
                
            };

            return _MissionModule;
        }

        /// <summary>
        /// 我的
        /// </summary>
        /// <returns></returns>
        public static ucMyCenter MyCenterInstance()
        {
            // Same double-checked pattern; the first caller's instance is kept for the life of the
            // app since nothing resets the field.
            if (_MyCenter == null)
            {
                lock (_Singleton_Lock)
                {
                    if (_MyCenter == null)
                    {
                        _MyCenter = new ucMyCenter();
                    }
                }
            }
            return _MyCenter;
        }

        /// <summary>
        /// 更多-联系我们
        /// </summary>
        /// <returns></returns>
        public static ucContactUsNew ContactUsInstance()
        {
            if (_ContactUs == null)
            {
                lock (_Singleton_Lock)
                {
                    if (_ContactUs == null)
                    {
                        _ContactUs = new ucContactUsNew();
                    }
                }
            }
            return _ContactUs;
        }

        /// <summary>
        /// 更多-关于
        /// </summary>
        /// <returns></returns>
        public static ucAbout AboutInstance()
        {
            if (_About == null)
            {
                lock (_Singleton_Lock)
                {
                    if (_About == null)
                    {
                        _About = new ucAbout();
                    }
                }
            }
            return _About;
        }


        /// <summary>
        /// 更多-帮助与反馈
        /// </summary>
        /// <returns></returns>
        public static ucHelp HelpInstance()
        {
            if (_Help == null)
            {
                lock (_Singleton_Lock)
                {
                    if (_Help == null)
                    {
                        _Help = new ucHelp();
                    }
                }
            }
            return _Help;
        }
    }
}
