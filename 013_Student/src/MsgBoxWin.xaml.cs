/*
 * Message window that shows a title, message text, an optional image and buttons created in code,
 * then reports which button closed it. A caller creates it, calls ShowInformation for a single
 * confirm button or ShowConfirm for cancel plus confirm, and subscribes to CloseEvent. Each button
 * handler stores result, raises CloseEvent, clears AppViewModel.Main.CurrentUcMsg and closes the
 * window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Student.Util;
using BookReader.WPF.Utils;

namespace Student
{
    /// <summary>
    /// 弹出消息框
    /// </summary>
    public partial class MsgBoxWin : Window
    {
        public delegate void CloseEventHandler(MessageBoxResult result);
        public event CloseEventHandler CloseEvent;
        /// <summary>
        /// Holds MessageBoxResult.None, the enum default, until a button handler assigns Yes or No.
        /// </summary>
        public MessageBoxResult result;

        public MsgBoxWin()
        {
            InitializeComponent();
        }

        public ImageSource TipsImg { get; set; }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            SizeCalculator.GetSizeByWorkArea();
            // The width is a fixed share of the work area: a 1920-pixel work area gives 1920 ×
            // 0.28125 = 540.
            this.Width = SystemParameters.WorkArea.Width * 0.28125;
        }


        public void ShowInformation(string message, string title = "提示", string imgPath = null)
        {
            txtTitle.Text = title;
            TxtContent.Text = message;
            Button b = new Button();
            b.Content = "确定";
            b.Click += ButtonYes_Click;
            b.Style = (Style)FindResource("PositiveBtn");
            // Each call appends new buttons to dp_btns, so calling a Show method twice on one
            // window leaves both sets visible.
            this.dp_btns.Children.Add(b);
            b.Focus();

            if (imgPath != null)
            {
                this.TipsImg = new BitmapImage(new Uri(imgPath, UriKind.RelativeOrAbsolute));
                img.Source = TipsImg;
            }

        }

        public void ShowConfirm(string message, string title = "提示", string imgPath = null, string message2 = null)
        {
            txtTitle.Text = title;
            TxtContent.Text = message;
            Button b = new Button();
            b.Content = "取消";
            b.Click += ButtonNo_Click;
            b.Style = (Style)FindResource("NegativeBtn");
            this.dp_btns.Children.Add(b);
            b = new Button();
            b.Content = "确定";
            b.Click += ButtonYes_Click;
            b.Style = (Style)FindResource("PositiveBtn");
            this.dp_btns.Children.Add(b);
            if (imgPath != null)
            {
                this.TipsImg = new BitmapImage(new Uri(imgPath, UriKind.RelativeOrAbsolute));
                img.Source = TipsImg;
            }

            if (message2 != null)
            {
                TxtContent1.Text = message2;
                TxtContent1.Visibility = Visibility.Visible;
            }
            // By this point b refers to the second button, so keyboard focus lands on confirm
            // rather than cancel.
            b.Focus();

        }


        private void ButtonNo_Click(object sender, RoutedEventArgs e)
        {
            result = MessageBoxResult.No;
            CloseEvent?.Invoke(result);
            AppViewModel.Main.CurrentUcMsg = null;
            Close();

        }

        private void ButtonYes_Click(object sender, RoutedEventArgs e)
        {
            result = MessageBoxResult.Yes;
            CloseEvent?.Invoke(result);
            AppViewModel.Main.CurrentUcMsg = null;
            Close();

        }

        private void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Raises CloseEvent with whatever result holds, which is None if no button was
            // pressed, and leaves CurrentUcMsg untouched.
            CloseEvent?.Invoke(result);
            this.Close();
        }
    }
}
