/*
 * Window wrapping a Loading control, whose cancel button closes the window unless DisableCancel
 * has hidden it.
 */
using System.Windows;

namespace BookReader.WPF
{
    public partial class WinLoading : Window
    {
        public WinLoading()
        {
            this.InitializeComponent();
            LoadingMask.btnCancel.Click += (s, e) => { this.Close(); };
        }

        public void DisableCancel()
        {
            LoadingMask.btnCancel.Visibility = Visibility.Collapsed;
        }

        public Dialog.Loading LoadingCtr
        {
            get { return LoadingMask; }
        }

        /// <summary>
        /// Hides Window.Show, so the inner control is shown first only when the call goes through a
        /// WinLoading reference.
        /// </summary>
        public new void Show()
        {
            LoadingCtr.Show();
            base.Show();
        }

    }
}
