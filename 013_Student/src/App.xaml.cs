using System;
using System.Windows;
using System.Windows.Threading;
using DigiBook.SDK.Context;
using NLog;

namespace Student
{
    /// <summary>
    /// App.xaml 的交互逻辑: starts the SDK, logs UI-thread exceptions and opens the login window
    /// (the first MainWindow, which LoginViewModel hides, shows and finally replaces with MainWindow).
    /// </summary>
    public partial class App : Application
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        protected override void OnStartup(StartupEventArgs e)
        {
            try
            {
                DigiSDKContext.Init();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            DispatcherUnhandledException += App_DispatcherUnhandledException;
            base.OnStartup(e);

            AppViewModel.loginWindow = new LoginWindow();
            MainWindow = AppViewModel.loginWindow;
            AppViewModel.loginWindow.Show();
        }

        private void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            e.Handled = true;
            logger.Error("捕获APP级别异常：");
            logger.Error(e.Exception);
        }
    }
}
