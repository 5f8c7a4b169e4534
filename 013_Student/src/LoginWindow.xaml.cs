/*
 * Login window that, when built, marks the app as being in login mode, ends any process named
 * Student.Launcher and subscribes to LoginHidden. It then runs an update check whose result
 * decides both whether the update button shows and whether a third-party login starts at once. Two
 * password inputs, a plain TextBox and a PasswordBox, are each filtered only while IsShowPassword
 * selects them. Characters other than letters, digits and !?@#%$ are stripped, the filtered value
 * is written to loginUser.PassWord, and the error hint replaces the normal hint.
 */
using Student.Dialog;
using Student.Entity;
using Student.MessageHub;
using Student.Util;
using BookReader.WPF.Utils;
using System;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;

namespace Student
{
    /// <summary>
    /// LoginWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LoginWindow : Window
    {
        public LoginWindow()
        {
            InitializeComponent();
            GlobalData.IsLoginWindow = true;           
            SystemHelper.KillProcByName("Student.Launcher");
            MessageHub.MessageHub.Register("LoginHidden", LoginHidden);
            //初始化按钮显隐
            AppViewModel.Login.ShowButton();
            //监听文本框变化
            txt_Pwd_Show.TextChanged += Txt_Pwd_Show_TextChanged;
            //检查新版本
            VersionUpdate versionUpdate = new VersionUpdate();
            //先检查更新更新文件，检查到更新则不进行第三方登录
            int isUpR = versionUpdate.versionUpdateModel.CheckUpdateExNew(this,false);
            // Visibility is set later through the dispatcher queue, not at once. A result of 1 or
            // 2 shows the update button; any other value hides it.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (isUpR == 1 || isUpR == 2)
                {
                    AppViewModel.Login.UpdateSeeVisible = true;
                }
                else
                {
                    AppViewModel.Login.UpdateSeeVisible = false;
                }
            }));
            // Only result 1 blocks the third-party login. With result 2 and a non-empty parameter,
            // the update button shows and ThirdpartyDologin still runs.
            if (isUpR != 1 && !string.IsNullOrEmpty(LoginApi.Thirdpartyparameter))
            {
                //说明 正常打开是直接 走第三方登录。
                AppViewModel.Login.ThirdpartyDologin();
            }
            else
            {
                // Cleared so the parameter is not used again; this branch also runs when it was
                // already empty.
                LoginApi.Thirdpartyparameter = string.Empty;
            }

        }

        /// <summary>
        /// Handles the plain-text box and does nothing while the password is hidden.
        /// </summary>
        private void Txt_Pwd_Show_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (AppViewModel.Login.loginUser.IsShowPassword)
                {
                    //检测是否合理
                    string normalStr = "[a-zA-Z0-9!?@#%$]";
                    string temstr = "";
                    // Each match is one allowed character, so the count equals the length only
                    // when every character is allowed. For example, "ab c" gives 3 matches against
                    // length 4, so PassWord becomes "abc".
                    MatchCollection matches = Regex.Matches(((TextBox)sender).Text, normalStr);
                    foreach (var item in matches)
                    {
                        temstr += item.ToString();
                    }
                    if (matches.Count != ((TextBox)sender).Text.Length)
                    {
                        AppViewModel.Login.TPasswordeorrVisibility = System.Windows.Visibility.Visible;
                        AppViewModel.Login.PasswordeorrVisibility = System.Windows.Visibility.Hidden;
                        // With this flag set, the next fully valid change only clears the flag and
                        // does not bring back the normal hint, so the error hint stays through one
                        // more TextChanged event.
                        ispswtextchange = true;
                        AppViewModel.Login.loginUser.PassWord = temstr;
                        // Moves the caret to the end of the box's current text.
                        txt_Pwd_Show.SelectionStart = txt_Pwd_Show.Text.Length;
                    }
                    else
                    {
                        if (!ispswtextchange)
                        {
                            AppViewModel.Login.TPasswordeorrVisibility = System.Windows.Visibility.Hidden;
                            AppViewModel.Login.PasswordeorrVisibility = System.Windows.Visibility.Visible;
                        }
                        else
                        {
                            ispswtextchange = false;
                        }
                    }

                }
            }
            catch (Exception ex)
            { }
        }
        /// <summary>
        /// Used only by Txt_Pwd_Show_TextChanged. It is set when characters are stripped and
        /// cleared by the next valid change.
        /// </summary>
        bool ispswtextchange=false;
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // The size comes from SizeCalculator's work-area result and is applied after base
            // initialization has run.
            Size size = SizeCalculator.GetSizeByWorkArea();
            Width = size.Width;
            Height = size.Height;

        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        /// <summary>
        /// Called through the hub for LoginHidden. It hides the window but does not close it, so
        /// the instance stays alive. It returns true even if hiding throws.
        /// </summary>
        bool LoginHidden(params object[] i)
        {
            try
            {
                //隐藏登录窗口
                this.Visibility = Visibility.Hidden;
            }
            catch (Exception ex)
            {
            }
            return true;
        }
        
        //超出范围替换输入内容
        private void Txt_Pwd_PasswordChanged(object sender, RoutedEventArgs e)
        {
            try
            {
                //变明文密码输入框
                if (!AppViewModel.Login.loginUser.IsShowPassword)
                {
                    //检测是否合理
                    string normalStr = "[a-zA-Z0-9!?@#%$]";
                    string temstr = "";
                    MatchCollection matches = Regex.Matches(((PasswordBox)sender).Password, normalStr);
                    foreach (var item in matches)
                    {
                        temstr += item.ToString();
                    }
                    if (matches.Count != ((PasswordBox)sender).Password.Length)
                    {
                        AppViewModel.Login.TPasswordeorrVisibility = System.Windows.Visibility.Visible;
                        AppViewModel.Login.PasswordeorrVisibility = System.Windows.Visibility.Hidden;
                        AppViewModel.Login.loginUser.PassWord = temstr;
                        // Writing the filtered value back to the PasswordBox raises
                        // PasswordChanged again. In that second call every character is valid and
                        // equals PassWord, so the check below leaves the error hint shown.
                        txt_Pwd.Password = temstr;
                        SetSelection(txt_Pwd, txt_Pwd.Password.Length, 0);
                    }
                    else
                    {
                        // The normal hint comes back only when the box text differs from the
                        // stored PassWord.
                        if (!(AppViewModel.Login.loginUser.PassWord == ((PasswordBox)sender).Password))
                        {
                            AppViewModel.Login.TPasswordeorrVisibility = System.Windows.Visibility.Hidden;
                            AppViewModel.Login.PasswordeorrVisibility = System.Windows.Visibility.Visible;
                        }
                    }
                }
            }
            catch (Exception ex)
            { }
        }
        /// <summary>
        /// PasswordBox has no public caret API, so its non-public instance Select(start, length) is
        /// called by reflection. A start at the password length with length 0 puts the caret at the
        /// end.
        /// </summary>
        private void SetSelection(PasswordBox passwordBox, int start, int length)
        {
            passwordBox.GetType()
                       .GetMethod("Select", BindingFlags.Instance | BindingFlags.NonPublic)
                       .Invoke(passwordBox, new object[] { start, length });
        }

    }
}
