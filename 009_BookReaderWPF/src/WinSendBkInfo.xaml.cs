/*
 * Small window placed relative to its owner and closed along with it. The owner is given either as
 * a native window handle or as a WPF Window, and each overload offsets the window from the owner's
 * bottom-right corner.
 */
using System;
using System.Windows;
using System.Windows.Interop;

namespace BookReader.WPF
{
    public partial class WinSendBkInfo : Window
    {
        private int iParentWnd = 0;
        public WinSendBkInfo()
        {
            this.InitializeComponent();
        }

        private void Window_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                // DragMove runs until the button is released, so the logged position is where the
                // drag ended.
                this.DragMove();
                Console.WriteLine(string.Format("Left = {0},Top = {1}",this.Left,this.Top));
            }
        }

        public void Show(Int32 parentWnd,string bookId,int paageNo)
        {
            iParentWnd = parentWnd;
            // The handle must belong to a WPF window in this process, since the owner is taken
            // from its root visual.
            HwndSource parentHwndSource = HwndSource.FromHwnd((System.IntPtr)iParentWnd);
            Owner = parentHwndSource.RootVisual as Window;
            // This overload closes the window when the owner becomes hidden; the other overload
            // closes it when the owner closes.
            Owner.IsVisibleChanged += OnOwnerHided;
            this.Left = Owner.Left + Owner.Width - 50;
            this.Top = Owner.Top+Owner.Height-10;
            this.Show();
        }

        public void Show(Window parentWnd, string bookId, int paageNo)
        {
            Owner = parentWnd;
            Owner.Closed += OnOwnerClosed;
            this.Left = Owner.Left + Owner.Width - 100;
            this.Top = Owner.Top + Owner.Height - 50;
            this.Show();
        }

        void OnOwnerHided(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only the change to hidden closes the window; becoming visible is ignored.
            if (!(bool)e.NewValue)
            {
                this.Close();
                Owner.IsVisibleChanged -= OnOwnerHided;
            }
        }

        void OnOwnerClosed(object sender, EventArgs e)
        {
            this.Close();
            Owner.Closed -= OnOwnerClosed;
        }

        private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
        }
    }
}
