/*
 * Message window like MsgBoxWin, with an extra ShowConfirmButton variant in which the caller
 * supplies the button captions and the font sizes of both message lines. Callers create it, call
 * one Show method and subscribe to CloseEvent. The button handlers store Yes or No in result,
 * raise CloseEvent, close the window and clear AppViewModel.Main.CurrentUcMsg. Button_Click closes
 * with the current result and does not clear CurrentUcMsg.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Student.Util;
using BookReader.WPF.Utils;

namespace Student
{
    /// <summary>
    /// 弹出消息框
    /// </summary>
    public partial class MsgBoxWinN : Window
    {
        public delegate void CloseEventHandler(MessageBoxResult result);
        public event CloseEventHandler CloseEvent;
        public MessageBoxResult result;

        public MsgBoxWinN()
        {
            InitializeComponent();
        }

        public ImageSource TipsImg { get; set; }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            SizeCalculator.GetSizeByWorkArea();
            // Same sizing as MsgBoxWin: a 1600-pixel work area gives 1600 × 0.28125 = 450 pixels
            // of width.
            this.Width = SystemParameters.WorkArea.Width * 0.28125;
        }

        /// <summary>
        /// Result is not assigned here, so subscribers receive None unless a button handler set it
        /// earlier.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            CloseEvent?.Invoke(result);
            this.Close();
        }
        public void ShowInformation(string message, string title = "提示")
        {
            txtTitle.Text = title;
            TxtContent.Text = message;
            Button b = new Button();
            b.Content = "确定";
            b.Click += ButtonYes_Click;
            b.Style = (Style)FindResource("PositiveBtn");
            // Each Show call appends buttons to dp_btns rather than replacing them, so one call
            // per window keeps a single set.
            this.dp_btns.Children.Add(b);
            b.Focus();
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
            b.Focus();

        }

        /// <summary>
        /// The left caption goes on the button wired to ButtonNo_Click and the right caption on the
        /// one wired to ButtonYes_Click. Both font sizes default to 24.
        /// </summary>
        public void ShowConfirmButton(string message, string title = "提示", string imgPath = null, string message2 = null, string lbtnContent = "取消", string rbtnContent = "确定", int sz1 = 24, int sz2 = 24)
        {
            txtTitle.Text = title;
            TxtContent.Text = message;
            TxtContent.FontSize = sz1;
            Button b = new Button();
            b.Content = lbtnContent;
            b.Click += ButtonNo_Click;
            b.Style = (Style)FindResource("NegativeBtn");
            this.dp_btns.Children.Add(b);
            b = new Button();
            b.Content = rbtnContent;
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
                // sz2 is applied only when message2 is given, because TxtContent1 stays hidden
                // otherwise.
                TxtContent1.FontSize = sz2;
                TxtContent1.Visibility = Visibility.Visible;
            }
            // Focus goes to the right-hand button, the one that yields Yes.
            b.Focus();

        }


        private void ButtonNo_Click(object sender, RoutedEventArgs e)
        {
            result = MessageBoxResult.No;
            CloseEvent?.Invoke(result);
            // The window closes before CurrentUcMsg is cleared, which is the reverse of the order
            // in ButtonYes_Click.
            Close();
            AppViewModel.Main.CurrentUcMsg = null;

        }

        private void ButtonYes_Click(object sender, RoutedEventArgs e)
        {
            result = MessageBoxResult.Yes;
            CloseEvent?.Invoke(result);
            AppViewModel.Main.CurrentUcMsg = null;
            Close();

        }
    }
}
