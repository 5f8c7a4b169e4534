using Rostrum.MessageHub;
using System;
using System.Windows;

namespace Rostrum
{
    /// <summary>
    /// The bar at the bottom edge, shown after login. Its exit sends "ReleaseAndClose" (class over,
    /// logout, the toolbars and keyboard close, the program ends). It comes back on "ShowToolBarH" and
    /// steps behind a window just opened on "OpenBackGroundCanvas".
    /// </summary>
    public partial class HorizonToolBar : Window
    {
        private readonly Operation showBar;
        private readonly Operation toBack;

        public HorizonToolBar()
        {
            InitializeComponent();
            showBar = o => { Dispatcher.BeginInvoke(new Action(() => { Show(); Topmost = true; })); return true; };
            toBack = o => { Dispatcher.BeginInvoke(new Action(() => Topmost = false)); return true; };
            MessageHub.MessageHub.Register("ShowToolBarH", showBar);
            MessageHub.MessageHub.Register("OpenBackGroundCanvas", toBack);
            Closed += (s, e) =>
            {
                MessageHub.MessageHub.UnRegister("ShowToolBarH", showBar);
                MessageHub.MessageHub.UnRegister("OpenBackGroundCanvas", toBack);
            };
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Rect rc = SystemParameters.WorkArea;
            Left = rc.Left + (rc.Width - ActualWidth) / 2;
            Top = rc.Bottom - ActualHeight;
        }

        private void Exit_Click(object sender, RoutedEventArgs e)
        {
            MessageHub.MessageHub.Execute("ReleaseAndClose");
        }
    }
}
