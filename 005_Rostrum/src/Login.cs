/*
 * Runs the login window: the constructor binds the window to a LoginViewModel, mirrors its
 * password into the PasswordBox, ends any RostrumLauncher process and registers message hub
 * handlers for update checks, hiding the window and switching to the password tab. On load it
 * records the screen DPI ratio, fills the account drop-down from saved login history, makes this
 * window the application's main window, checks for an update and then either starts a third-party
 * login or clears its parameter. Account list events copy a saved password into the view model, or
 * delete an entry and save the history again. Both password inputs strip characters outside a
 * fixed set and switch two error indicators on the view model.
 */
namespace Rostrum
{
    using DesktopTool;
    using DigiBook_V3.ViewModels;
    using Rostrum.BusinessContext;
    using Rostrum.Controls;
    using Rostrum.Dialog;
    using Rostrum.Entity;
    using Rostrum.MessageHub;
    using Rostrum.Util;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Configuration;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Automation.Peers;
    using System.Windows.Automation.Provider;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Effects;
    using System.Windows.Media.Media3D;
    using System.Windows.Media.TextFormatting;
    using System.Windows.Shapes;

    public partial class Login : Window
    {
        private static NLog.Logger logger = NLog.LogManager.GetLogger(typeof(Login).FullName);
        private bool mSuppressPropertyChangedEvent;
        public LoginViewModel CurViewModel = new LoginViewModel();
        /// <summary>
        /// Set when Txt_Pwd_TextChanged strips characters, so the next change event with valid text
        /// only clears this flag and leaves the indicators as they are.
        /// </summary>
        private bool ispswtextchange;
        /// <summary>
        /// Holds the forgot-password window so AterForgetPWD can close it; each click replaces it.
        /// </summary>
        private FrameWindow frameWindow;

        public Login()
        {
            // The view model becomes the DataContext before InitializeComponent runs, so bindings
            // created by the XAML resolve against it.
            this.DataContext = this.CurViewModel;
            this.CurViewModel.PropertyChanged += new PropertyChangedEventHandler(this.ViewModel_PropertyChanged);
            this.InitializeComponent();
            // a PasswordBox can't be bound: a password the view model sets (saved account, cleared) is copied in here
            this.CurViewModel.DGUserinfo.PropertyChanged += (s, e) => { if (e.PropertyName == "PassWord") Dispatcher.BeginInvoke(new Action(() => { if (txt_Pwd.Password != (CurViewModel.DGUserinfo.PassWord ?? "")) txt_Pwd.Password = CurViewModel.DGUserinfo.PassWord ?? ""; })); };
            // Ends any running process with this name when the login window is created.
            SystemHelper.KillProcByName("RostrumLauncher");
            // Through the message hub, other parts of the application can check for updates from
            // an AboutWin, hide this window, or switch the input tabs back to the first tab.
            MessageHub.MessageHub.Register("CheckUpdate", new Operation(this.CheckUpdate));
            MessageHub.MessageHub.Register("LoginHidden", new Operation(this.LoginHidden));
            MessageHub.MessageHub.Register("SwithToPwLogin", delegate (object[] o) {
                this.TabInput.SelectedIndex = 0;
                return true;
            });
            GlobalData.IsLoginWindow = true;
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // Size is first scaled from a 1000x650 design for a 1920-wide screen; on screens 1366
            // wide or less, or when that result is no wider than 1000, it is recomputed against
            // the actual screen width.
            Size size = SizeCalculator.SetSizeByScreen(1000.0, 650.0, 1920);
            if (SystemParameters.PrimaryScreenWidth <= 1366.0 || size.Width <= 1000.0)
            {
                size = SizeCalculator.SetSizeByScreen(1000.0, 650.0, (int)SystemParameters.PrimaryScreenWidth);
                if (size.Height > SystemParameters.WorkArea.Height)
                {
                    // 1.5384615384615385 equals 1000/650, so the shrunk window keeps the design
                    // aspect ratio; a work area 700 high gives a 1076.9 x 700 window.
                    double num = 1.5384615384615385;
                    size.Width = SystemParameters.WorkArea.Height * num;
                    size.Height = SystemParameters.WorkArea.Height;
                }
            }
            this.Width = size.Width;
            this.Height = size.Height;
        }

        /// <summary>
        /// 检测更新
        /// </summary>
        private bool CheckUpdate(params object[] i)
        {
            // Only acts when the first argument is an AboutWin, which is passed to the update
            // check; true here contrasts with the false passed by the check on load.
            if (i.Length > 0 && i[0] is AboutWin)
            {
                VersionUpdate versionUpdate = new VersionUpdate();
                versionUpdate.versionUpdateModel.CheckUpdateExNew(i[0] as AboutWin, true);
            }
            return true;
        }

        /// <summary>
        /// 隐藏登录框
        /// </summary>
        private bool LoginHidden(params object[] i)
        {
            try
            {
                // Hiding rather than closing keeps the window and its registered handlers alive;
                // any exception from the visibility change is ignored.
                this.Visibility = Visibility.Hidden;
            }
            catch (Exception)
            {

            }
            return true;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // 96 is the standard DPI, so the ratio is 1.0 at 100% scaling and 1.5 at 144 DPI.
            int num = 96;
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
            {
                GraphicContext.DPIRatio = graphics.DpiX / (float)num;
            }
            this.GetRecordedUserInfo();
            // The window must be MainWindow before the update check, which receives it through
            // Application.Current.MainWindow.
            Application.Current.MainWindow = (Window)this;
            VersionUpdate versionUpdate = new VersionUpdate();
            // The result is only compared with 1 and 2: either one shows the update indicator, and
            // 1 also blocks the third-party login below.
            int isUpR = versionUpdate.versionUpdateModel.CheckUpdateExNew(Application.Current.MainWindow, false);
            // The indicator is set through the dispatcher queue, so it is applied after the
            // current loading work.
            Application.Current.Dispatcher.BeginInvoke((Delegate)(Action)delegate
            {
                if (isUpR == 1 || isUpR == 2)
                    this.CurViewModel.UpdateSeeVisible = true;
                else
                    this.CurViewModel.UpdateSeeVisible = false;
            });
            
            //判断指定文件是否存在
            string currentPath = GlobalData.GetCurrentPath();
            // A login.log file in the application folder stops the automatic third-party login;
            // whenever that login is skipped the file is deleted and the parameter emptied, and
            // File.Delete does nothing when the file is missing.
            string path = System.IO.Path.Combine(currentPath, "login.log");
            //如果不需要强制升级,且有第三方参数
            if (isUpR != 1 && !string.IsNullOrEmpty(LoginApi.Thirdpartyparameter) && !File.Exists(path))
            {
                CurViewModel.ThirdpartyDologin(true, "");
            }
            else
            {
                File.Delete(path);
                LoginApi.Thirdpartyparameter = string.Empty;
            }
            // With no login history loaded, the account list button is hidden.
            if (GlobalData.UserLogs == null)
            {
                this.txtAcc.IsOpenListVisible = false;
            }
        }

        private void Login_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

        }

        /// <summary>
        /// 关闭按钮事件
        /// </summary>
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            base.Close();
            // Shutdown ends the whole application, not just this window.
            Application.Current.Shutdown();
        }

        /// <summary>
        /// 鼠标左键按下拖动事件
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is down; the account list closes on any press
            // that reaches this handler.
            if(e.LeftButton == MouseButtonState.Pressed)
            {
                DragMove();
            }
            
            this.txtAcc.CloseList();
        }

        /// <summary>
        /// 切换历史账号时，根据是否有已保存密码设置记住密码状态
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The name is raised by txtAcc_SelectedEvent after a history account is picked;
            // remember-password is ticked exactly when that account brought a non-empty saved
            // password.
            if (e.PropertyName == "UserListSelectionChange")
            {
                if (string.IsNullOrEmpty(this.CurViewModel.DGUserinfo.PassWord))
                {
                    this.CurViewModel.DGUserinfo.IsRemember = false;
                }
                else
                {
                    this.CurViewModel.DGUserinfo.IsRemember = true;

                }
            }
        }

        /// <summary>
        /// 获取本地登录历史记录
        /// </summary>
        private void GetRecordedUserInfo()
        {
            // AccountUtils.Load fills GlobalData.UserLogs; each drop-down item carries only the
            // user name, so saved passwords stay in GlobalData.UserLogs.
            AccountUtils.Load();
            if (GlobalData.UserLogs != null && GlobalData.UserLogs.Count > 0)
            {
                foreach (LoginInfoModel item in GlobalData.UserLogs)
                {
                    this.CurViewModel.DisplayUserLogs.Add(new UcListComboBoxItem
                    {
                        Name = item.UserName,
                    });
                }
            }
        }

        /// <summary>
        /// 忘记密码
        /// </summary>
        private void ForgetPwd_Click(object sender, MouseButtonEventArgs e)
        {
            // The handler is registered on each click and unregistered when that window closes, so
            // the reset page can close it through the hub while it is open.
            MessageHub.MessageHub.Register("AterForgetPWD", new Operation(this.AterForgetPWD));
            this.frameWindow = new FrameWindow((UserControl)new ClassPrepareModule(BusinessUrl.PassWordReset), "忘记密码", "")
            {
                WindowState = WindowState.Maximized,
                Owner = (Window)this
            };
            this.frameWindow.Show();
            // The typed password is cleared as soon as the reset window opens.
            this.CurViewModel.DGUserinfo.PassWord = "";
            this.frameWindow.Closed += (s, args) => MessageHub.MessageHub.UnRegister("AterForgetPWD", new Operation(this.AterForgetPWD));
        }

        private bool AterForgetPWD(params object[] i)
        {
            this.frameWindow.Close();
            return true;
        }

        /// <summary>
        /// 用户协议
        /// </summary>
        private void UserProtocol_Click(object sender, MouseButtonEventArgs e)
        {
            // The page address is read from the User_Protocol app setting.
            Window protocolWindow = new FrameWindow((UserControl)new CefModuleBase(ConfigurationManager.AppSettings["User_Protocol"]), "用户协议", "");
            protocolWindow.Owner = (Window)this;
            protocolWindow.Show();
        }

        /// <summary>
        /// 隐私政策
        /// </summary>
        private void PrivateProtocol_Click(object sender, MouseButtonEventArgs e)
        {
            // The page address is read from the app setting under the key shown.
            Window protocolWindow = new FrameWindow((UserControl)new CefModuleBase(ConfigurationManager.AppSettings["Privacy _Protocol"]), "隐私政策", "");
            protocolWindow.Owner = (Window)this;
            protocolWindow.Show();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void PasswordBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {

        }

        private void BtnClose_Click(object sender, MouseButtonEventArgs e)
        {
            base.Close();
            Application.Current.Shutdown();
        }

        private void MyTxtBox_DeleClick(object sender, RoutedEventArgs e)
        {
            // When the last entry is removed the list button is hidden first; the deleted name
            // arrives as the event's OriginalSource.
            if (CurViewModel.DisplayUserLogs.Count == 1)
            {
                txtAcc.IsOpenListVisible = false;
            }
            UcListComboBoxItem firstOrDefault = CurViewModel.DisplayUserLogs.FirstOrDefault((UcListComboBoxItem p) => p.Name == e.OriginalSource.ToString());
            CurViewModel.DisplayUserLogs.Remove(firstOrDefault);
            // The saved entry is matched on trimmed names, and the remaining history is written
            // back by AccountUtils.Save.
            LoginInfoModel firstOrDefault2 = GlobalData.UserLogs.FirstOrDefault((LoginInfoModel p) => p.UserName.Trim() == firstOrDefault.Name.Trim());
            GlobalData.UserLogs.Remove(firstOrDefault2);
            AccountUtils.Save();
        }
        private void txtAcc_SelectedEvent(object sender, RoutedEventArgs e)
        {
            CurViewModel.DGUserinfo.UserName = e.OriginalSource.ToString();
            // Picking a name sets the user name even when no saved entry matches; only a match
            // copies its password and raises UserListSelectionChange, which then sets
            // remember-password in ViewModel_PropertyChanged.
            LoginInfoModel loginInfoModel = GlobalData.UserLogs.ToList().FirstOrDefault((LoginInfoModel p) => p.UserName == e.OriginalSource.ToString());
            if (loginInfoModel != null)
            {
                CurViewModel.DGUserinfo.PassWord = loginInfoModel.Password;
                CurViewModel.OnPropertyChanged("UserListSelectionChange");
            }
           
        }

        private void txtAcc_ClearPasswordEvent(object sender, RoutedEventArgs e)
        {
            // Clearing from the account box empties the password and unticks remember-password.
            CurViewModel.DGUserinfo.PassWord = "";
            CurViewModel.DGUserinfo.IsRemember = false;
        }

        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            try
            {
                // While the plain-text box is shown, Txt_Pwd_TextChanged does the filtering
                // instead.
                if (CurViewModel.ShowPassword)
                {
                    return;
                }
                // Each match is one allowed character, so fewer matches than characters means
                // something else was typed; "ab c" gives 3 matches for 4 characters, so the
                // password becomes "abc" and the invalid-character indicator shows.
                string input = "[a-zA-Z0-9!?@#%$]";
                string text = "";
                MatchCollection matchCollection = Regex.Matches(((PasswordBox)sender).Password, input);
                foreach (var item in matchCollection)
                {
                    text += ((Match)item).ToString();
                }
                if (matchCollection.Count != ((PasswordBox)sender).Password.Length)
                {
                    CurViewModel.TPasswordeorrVisibility = Visibility.Visible;
                    CurViewModel.PasswordeorrVisibility = Visibility.Hidden;
                    CurViewModel.DGUserinfo.PassWord = text;
                    // Writing the filtered text back raises PasswordChanged again; that pass finds
                    // only allowed characters and equal values, so neither branch changes
                    // anything.
                    txt_Pwd.Password = text;
                    SetSelection(txt_Pwd, txt_Pwd.Password.Length, txt_Pwd.Password.Length);
                }
                else if (CurViewModel.DGUserinfo.PassWord != ((PasswordBox)sender).Password || txt_Pwd.Password != ((PasswordBox)sender).Password)
                {
                    // Valid input that differs from the view model is copied into it and the
                    // normal indicator is shown.
                    CurViewModel.TPasswordeorrVisibility = Visibility.Hidden;
                    CurViewModel.PasswordeorrVisibility = Visibility.Visible;
                    CurViewModel.DGUserinfo.PassWord = ((PasswordBox)sender).Password;
                }
            }
            catch (Exception)
            {

            }
        }

        //定位光标在文本框最后的位置
        private void SetSelection(PasswordBox passwordBox, int start, int length)
        {
            // PasswordBox has no public way to set the selection, so its non-public Select method
            // is called by reflection with start at the text length, placing the caret after the
            // last character; if the method is not found, the exception is swallowed by the
            // caller's catch.
            passwordBox.GetType()
                    .GetMethod("Select", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(passwordBox, new object[] { start, length });
        }

        private void TabInput_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var viewModel = this.DataContext as LoginViewModel;
            // Switching tabs clears the error message left by the other login mode.
            viewModel.ErrInfo = "";
        }

        private void txt_Pwd_Show_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {

        }

        private void Txt_Pwd_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Only the plain-text box is filtered here; PasswordBox_PasswordChanged handles
                // the hidden mode.
                if (CurViewModel.ShowPassword)
                {

                    string input = "[a-zA-Z0-9!?@#%$]";
                    string text = "";
                    MatchCollection matchCollection = Regex.Matches(((TextBox)sender).Text, input);
                    foreach (var item in matchCollection)
                    {
                        text += ((Match)item).ToString();
                    }
                    if (matchCollection.Count != ((TextBox)sender).Text.Length)
                    {
                        CurViewModel.TPasswordeorrVisibility = Visibility.Visible;
                        CurViewModel.PasswordeorrVisibility = Visibility.Hidden;
                        ispswtextchange = true;
                        CurViewModel.DGUserinfo.PassWord = text;
                        // After the view model update the caret moves to the end of the box's
                        // current text.
                        txt_Pwd_Show.CaretIndex = txt_Pwd_Show.Text.Length;
                    }
                    else if (!ispswtextchange)
                    {
                        CurViewModel.TPasswordeorrVisibility = Visibility.Hidden;
                        CurViewModel.PasswordeorrVisibility = Visibility.Visible;
                    }
                    else
                    {
                        ispswtextchange = false;
                    }
                }
                else
                {
                    return;
                }

            }
            catch (Exception)
            {

            }
        }
    }
}
