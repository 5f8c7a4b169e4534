/*
 * Shows a modal message dialog whose size follows the primary screen and whose text, icon and one
 * or two buttons come from constructor arguments. Callers go through the static DgShow or DgShowh
 * methods. These build an instance, store it in the shared messageBox field, set owner and
 * topmost, run ShowDialog and map its nullable result to DialogResultEx. Button captions are
 * applied only when the window loads, from fields the constructors store. The buttons either set
 * DialogResult or close the window, and IsReverse swaps which button yields Yes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Rostrum.Util;

namespace Rostrum.Controls
{
    /// <summary>
    /// MessageBoxWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MessageBoxWindow : Window
    {
        /// <summary>
        /// Set by the constructors and read in the Loaded handler to choose between the single
        /// button and the button pair.
        /// </summary>
        private DialogMode CurMode;

        private string singleBtnContent;

        private string comboBtnContent1;

        private string comboBtnContent2;

        /// <summary>
        /// When true, the cancel button returns Yes and the OK button returns No, inverting the
        /// default mapping.
        /// </summary>
        public bool IsReverse = false;

        /// <summary>
        /// Shared by all the static show methods; DgShow treats a loaded instance here as an open
        /// dialog and returns Skip instead of showing another.
        /// </summary>
        public static MessageBoxWindow messageBox;

        public MessageBoxWindow()
        {
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            this.InitializeComponent();
            // Captions are applied on Loaded rather than here, because the parameterized
            // constructors set CurMode and the caption fields only after this constructor returns.
            this.Loaded += MessageBoxWindow_Loaded;
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            Size size = new Size();

            // Three sizing cases: screens narrower than 1200 pass 1200 to the calculator, screens
            // with an aspect ratio under 1.7 get a size proportional to screen width, and the rest
            // pass 1920.
            if (SystemParameters.PrimaryScreenWidth < 1200)
            {
                size = SizeCalculator.SetSizeByScreen(620, 580, 1200);
            }
            else
            {
                if (SystemParameters.PrimaryScreenWidth / SystemParameters.PrimaryScreenHeight < 1.7)//16:10分辨率
                {
                    double height_k = 620.0 / 580.0;
                    // Example: at 1440x900 the ratio is 1.6, so height_k is about 1.069, MaxWidth
                    // is 1440 × 1.069 × 0.4 ≈ 615.7 and MaxHeight ≈ 658.2; a 1920x1080 screen has
                    // a ratio of about 1.78 and takes the else branch.
                    double MaxWidth = SystemParameters.PrimaryScreenWidth * height_k * 0.4;
                    double MaxHeight = MaxWidth * height_k;
                    size.Width = MaxWidth;
                    size.Height = MaxHeight;
                }
                else
                {
                    size = SizeCalculator.SetSizeByScreen(620, 580, 1920);
                }
            }

            this.Width = size.Width;
            this.Height = size.Height;

            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }

        private void MessageBoxWindow_Loaded(object sender, RoutedEventArgs e)
        {
            if (CurMode == DialogMode.ComboButton)
            {
                // Null or empty captions fall back to the built-in default texts.
                comboiBtn1.Content = string.IsNullOrEmpty(comboBtnContent1) ? "取消" : comboBtnContent1;
                comboiBtn2.Content = string.IsNullOrEmpty(comboBtnContent2) ? "确定" : comboBtnContent2;
                singleBtn.Visibility = Visibility.Collapsed;
            }
            else
            {
                singleBtn.Content = string.IsNullOrEmpty(singleBtnContent) ? "知道了" : singleBtnContent;
                comboBtn.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Content1 labels the single button as well as the first button of the pair, so one
        /// argument serves both modes.
        /// </summary>
        public MessageBoxWindow(string str, string rstr, Window window, DialogMode Mode, String Content1, string Content2, string tipsTitle, DialogType dialogType, SolidColorBrush Content2FontColor = null, bool isReverse = false) : this()
        {
            this.IsReverse = isReverse;

            // A null brush leaves TS2 with the foreground it has from the XAML.
            if (Content2FontColor != null)
            {
                this.TS2.Foreground = Content2FontColor;
            }
            this.txt_title.Text = tipsTitle;
            TS1.Text = str;

            // A null or empty secondary text hides TS2 entirely rather than showing a blank line.
            if (string.IsNullOrEmpty(rstr))
            {
                TS2.Visibility = Visibility.Collapsed;
            }
            else
            {
                TS2.Visibility = Visibility.Visible;
                TS2.Text = rstr;
            }

            CurMode = Mode;

            singleBtnContent = Content1;
            comboBtnContent1 = Content1;
            comboBtnContent2 = Content2;

            // None shows the title in the no-logo text block; Warning, Error and Correct load a
            // packed image resource and show stb_Msg; any other value changes nothing beyond the
            // title set above.
            switch (dialogType)
            {
                default:
                    break;
                case DialogType.None:
                    this.txt_title_noLogo.Text = tipsTitle;
                    this.txt_title_noLogo.Visibility = Visibility.Visible;
                    break;
                case DialogType.Warning:
                    imgLogo.Source = new BitmapImage(new Uri("pack://application:,,,/Rostrum.Controls;component/Resources/Logos/icon_warning_2@2x.png"));
                    this.stb_Msg.Visibility = Visibility.Visible;
                    break;
                case DialogType.Error:
                    imgLogo.Source = new BitmapImage(new Uri("pack://application:,,,/Rostrum.Controls;component/Resources/Logos/icon_error_2@2x.png"));
                    this.stb_Msg.Visibility = Visibility.Visible;
                    break;
                case DialogType.Correct:
                    imgLogo.Source = new BitmapImage(new Uri("pack://application:,,,/Rostrum.Controls;component/Resources/Logos/icon_correct_2@2x.png"));
                    this.stb_Msg.Visibility = Visibility.Visible;
                    break;
            }


        }

        public MessageBoxWindow(UIElement content, Window window, DialogMode Mode, String Content1, String Content2) : this()
        {
            // The passed element replaces whatever the XAML placed in Container, so the text
            // blocks set by the other constructor play no part here.
            this.Container.Children.Clear();
            this.Container.Children.Add(content);
            CurMode = Mode;

            singleBtnContent = Content1;
            comboBtnContent1 = Content1;
            comboBtnContent2 = Content2;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // In WPF, setting DialogResult on a modal window also closes it, so the Close below
            // only matters when IsReverse is false, and ShowDialog then returns false.
            if (this.IsReverse)
            {
                this.DialogResult = true;
            }
            this.Close();
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // No Close call is needed, because assigning DialogResult ends ShowDialog.
            if (this.IsReverse)
            {
                this.DialogResult = false;
            }
            else
            {
                this.DialogResult = true;
            }

        }

        private void Btn_Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        public static DialogResultEx DgShow(string str, string rstr, Window window, DialogMode Mode = DialogMode.ComboButton, DialogSize dialogSize = DialogSize.Small, String Content1 = "", string Content2 = "", string tipsTitle = "", DialogType dialogType = DialogType.None, SolidColorBrush Content2FontColor = null, bool isReverse = false, bool isTopmst = true)
        {
            // Returns Skip without showing anything while a dialog from any of the show methods is
            // still loaded.
            if (messageBox != null && messageBox.IsLoaded)
            {
                return DialogResultEx.Skip;
            }

            try
            {
                messageBox = new MessageBoxWindow(str, rstr, window, Mode, Content1, Content2, tipsTitle, dialogType, Content2FontColor, isReverse);
                // Small replaces the height with a fixed 400; other sizes keep the screen-based
                // height.
                if (dialogSize == DialogSize.Small)
                {
                    messageBox.Height = 400;
                }

                messageBox.Owner = window;
                messageBox.Topmost = isTopmst;
                bool? user_res = messageBox.ShowDialog();
                // Closing without a DialogResult, as the close button does, makes ShowDialog
                // return false, which maps to No.
                return user_res.Value ? DialogResultEx.Yes : DialogResultEx.No;
            }
            catch (Exception ex)
            {
                // Any exception, from construction or from showing, is reported as No.
                return DialogResultEx.No;
            }
            finally
            {
                messageBox?.Close();
            }
        }

        public static DialogResultEx DgShow(UIElement content, Window window, DialogMode Mode = DialogMode.ComboButton, DialogSize dialogSize = DialogSize.Small, String Content1 = "", string Content2 = "")
        {
            if (messageBox != null && messageBox.IsLoaded)
            {
                return DialogResultEx.Skip;
            }

            try
            {
                messageBox = new MessageBoxWindow(content, window, Mode, Content1, Content2);
                if (dialogSize == DialogSize.Small)
                {
                    // Content dialogs get 430 rather than 400 when Small.
                    messageBox.Height = 430;
                }

                messageBox.Owner = window;
                messageBox.Topmost = true;
                bool? user_res = messageBox.ShowDialog();
                return user_res.Value ? DialogResultEx.Yes : DialogResultEx.No;
            }
            catch (Exception ex)
            {
                return DialogResultEx.No;
            }
            finally
            {
                // An exception thrown while constructing the window reaches Close on the previous
                // instance, if there is one.
                messageBox?.Close();
            }
        }
        /// <summary>
        /// Same as the text DgShow but without the open-dialog check, so it shows even while
        /// another dialog is loaded and overwrites messageBox.
        /// </summary>
        public static DialogResultEx DgShowh(string str, string rstr, Window window, DialogMode Mode = DialogMode.ComboButton, DialogSize dialogSize = DialogSize.Small, String Content1 = "", string Content2 = "", string tipsTitle = "", DialogType dialogType = DialogType.None, SolidColorBrush Content2FontColor = null, bool isReverse = false, bool isTopmst = true)
        {
            try
            {
                messageBox = new MessageBoxWindow(str, rstr, window, Mode, Content1, Content2, tipsTitle, dialogType, Content2FontColor, isReverse);
                if (dialogSize == DialogSize.Small)
                {
                    messageBox.Height = 400;
                }

                messageBox.Owner = window;
                messageBox.Topmost = isTopmst;
                bool? user_res = messageBox.ShowDialog();
                return user_res.Value ? DialogResultEx.Yes : DialogResultEx.No;
            }
            catch (Exception ex)
            {
                return DialogResultEx.No;
            }
            finally
            {
                messageBox?.Close();
            }
        }
    }
}
