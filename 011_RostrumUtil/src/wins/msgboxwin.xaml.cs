/*
 * Shows a topmost modal message window whose button ends the whole process, and hides the window
 * from the Alt+Tab switcher through CommonHelper each time it is activated.
 */
using System;

using System.Windows;
using System.Windows.Controls;

namespace Rostrum.Util.wins
{
    /// <summary>
    /// msgboxwin.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MsgBoxWin : Window
    {
        public MsgBoxWin()
        {
            InitializeComponent();

            Activated += MsgBoxWin_Activated;
        }

        void MsgBoxWin_Activated(object sender, EventArgs e)
        {
            CommonHelper.HideAltTab(this);
        }

        public void Show(string msg)
        {
            txtMsg.Text = "        " + msg;

            Topmost = true;
            // ShowDialog blocks the caller until the window closes or the process exits.
            ShowDialog();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Environment.Exit(0);
            Close();
            CommonHelper.msgBoxWin = null;
        }
    }
}
