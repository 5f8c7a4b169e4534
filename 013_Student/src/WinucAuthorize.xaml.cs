/*
 * Window that shows the GlobalData authorization text, sizes itself through SizeHelper, and stores
 * the user's choice in result before closing, so callers read result once it has closed.
 */
using GalaSoft.MvvmLight.Messaging;
using Student.Entity;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Student
{
    /// <summary>
    /// WinucAuthorize.xaml 的交互逻辑
    /// </summary>
    public partial class WinucAuthorize : Window
    {
        /// <summary>
        /// Stays false when the window is closed any way other than the Yes button.
        /// </summary>
        public bool result = false; //true--继续，false取消
        public WinucAuthorize()
        {
            InitializeComponent();
            // Leading spaces indent the first line of the text.
            txt.Text = "       " + GlobalData.AuthorizeData;
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);


            var size = SizeHelper.SetSizeByScreen(600, 665);
            this.Width = size.Width;
            this.Height = size.Height;
        }

        private void btnCancelClick(object sender, RoutedEventArgs e)
        {
            result = false;
            this.Close();
        }

        private void btnYesClick(object sender, RoutedEventArgs e)
        {
            result = true;
            this.Close();
        }
    }
}
