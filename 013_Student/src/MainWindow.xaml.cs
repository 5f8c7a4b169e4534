/*
 * Main application window placed at the top-left, as wide as the work area, with its height a
 * fixed fraction of that width. Closing is always cancelled. The confirmation dialog gets Exit as
 * its callback, and Exit closes any current CEF window, disposes the SDK context and ends the
 * process. The class check runs in both the constructor and the Loaded handler, and two buttons
 * open and close the settings popup.
 */
using System;
using System.CodeDom;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using Student.Entity;
using Student.Util;
using Student.MessageHub;
using System.Windows.Threading;
using Xilium.CefGlue;
using NLog;
using Student.Dialog;
using System.Windows.Forms.Design;
using SuperSocket.ClientEngine;
using WebSocket4Net;
using Newtonsoft.Json;
using Rostrum.BusinessContext;


namespace Student
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        private Rect rcnormal;
        public MainWindow()
        {
            InitializeComponent();
            Left = 0;
            Top = 0;
            Rect rc = System.Windows.SystemParameters.WorkArea;
            this.Width = rc.Width;
            this.Height = this.Width * 0.541666;
            this.Loaded += MainWindow_Loaded;
            this.Closing += this.MainWindow_Closing;
            AppViewModel.Main.CheckOnClass();
        }

        private void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            AppViewModel.ShowConfirmWindow("确认是否退出",Exit, "确认退出？", "pack://application:,,,/Student;component/Resources/Images/img_Quit.png","示例数字教材应用平台？");
            // Every close request is cancelled here, so the window stays open unless the
            // confirmation dialog calls Exit.
            e.Cancel = true;
        }

        private void Exit()
        {
            // The CEF window is closed and the SDK context disposed before the process ends with
            // code 0.
            if (AppViewModel.cefWindowNow != null)
                AppViewModel.cefWindowNow.Close();
            DigiBook.SDK.Context.DigiSDKContext.Dispose();
            System.Environment.Exit(0);
        }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            AppViewModel.Main.CheckOnClass();
        }

        public void ShowRestore()
        {
            try
            {
                this.Show();
                // Only a minimized window is set back to Normal, so a maximized one keeps its
                // state; exceptions from showing are ignored.
                if (this.WindowState == WindowState.Minimized)
                {
                    this.WindowState = WindowState.Normal;
                }
            }
            catch (System.Exception e)
            {
                
            }
        }
        private void AppWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The contact window is modal and owned by the main window.
            ContactUsNewWin newWin = new ContactUsNewWin();
            newWin.Owner = this;
            newWin.ShowDialog();
        }

        private void btnSetting_Click(object sender, RoutedEventArgs e)
        {
            // The settings popup is opened here and closed by btnShowAd_Click.
            settingMenuPopup.IsOpen = true;
        }

        private void btnShowAd_Click(object sender, RoutedEventArgs e)
        {
            settingMenuPopup.IsOpen = false;
        }

    }
}
