using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using CommonServiceLocator;
using DigiBook.SDK.Context;
using NLog;

namespace Student
{
    /// <summary>
    /// What the whole program shares: the view models of the locator, the open windows, the message boxes
    /// (MsgBoxWin), the web-page window of the tasks and restart.
    /// </summary>
    public static class AppViewModel
    {
        private static Logger logger = LogManager.GetLogger("Student");

        public static MainViewModel Main => ServiceLocator.Current.GetInstance<MainViewModel>();

        public static LoginViewModel Login => ServiceLocator.Current.GetInstance<LoginViewModel>();

        public static MainWindow mainWindow { get; set; }

        /// <summary>Set at start-up (App.OnStartup); closed once the main window is shown.</summary>
        public static LoginWindow loginWindow { get; set; }

        /// <summary>The window ShowCEFWindow opened last.</summary>
        public static Window cefWindowNow { get; set; }

        /// <summary>当前版本号 (ProductVersion of Student.exe)</summary>
        public static string VersionNo => FileVersionInfo.GetVersionInfo(System.Windows.Forms.Application.ExecutablePath).ProductVersion;

        /// <summary>The AssemblyConfiguration text of Student.exe, handed to the launcher on update; "" when absent.</summary>
        public static string AssemblyDescription
        {
            get
            {
                var attribute = typeof(AppViewModel).Assembly.GetCustomAttribute<AssemblyConfigurationAttribute>();
                return attribute == null ? "" : attribute.Configuration;
            }
        }

        /// <summary>An information box; onOk runs when it is confirmed.</summary>
        public static void ShowInfomationWindow(string title, Action onOk, string message, string imgPath)
        {
            MsgBoxWin win = NewMsgBox(onOk);
            win.ShowInformation(message, title, imgPath);
            win.ShowDialog();
        }

        /// <summary>A confirm box; onYes runs on 确定, 取消 closes it.</summary>
        public static void ShowConfirmWindow(string title, Action onYes, string message, string imgPath, string message2)
        {
            MsgBoxWin win = NewMsgBox(onYes);
            win.ShowConfirm(message, title, imgPath, message2);
            win.ShowDialog();
        }

        public static void ShowInformation(string message)
        {
            MsgBoxWin win = NewMsgBox(null);
            win.ShowInformation(message);
            win.ShowDialog();
        }

        private static MsgBoxWin NewMsgBox(Action onYes)
        {
            MsgBoxWin win = new MsgBoxWin();
            if (Application.Current.MainWindow != null && Application.Current.MainWindow.IsVisible)
            {
                win.Owner = Application.Current.MainWindow;
            }
            win.CloseEvent += result =>
            {
                if (result == MessageBoxResult.Yes)
                    onYes?.Invoke();
                else if (result == MessageBoxResult.No)
                    win.Close();
            };
            return win;
        }

        /// <summary>Opens url in its own window (a task page asks for it); closed by its page or on exit.</summary>
        public static void ShowCEFWindow(string url, string title)
        {
            cefWindowNow = new FrameWindow(new ShowCEFWindowModule(url), title) { Owner = mainWindow };
            cefWindowNow.Show();
        }

        /// <summary>Sign in again: the SDK is closed and Student.exe started anew.</summary>
        public static void restart()
        {
            logger.Info("restart");
            DigiSDKContext.Dispose();
            System.Windows.Forms.Application.Restart();
            Environment.Exit(0);
        }

        public static void SaveLog(string message)
        {
            logger.Info(message);
        }

        public static void SaveErrorLog(string message)
        {
            logger.Error(message);
        }
    }
}
