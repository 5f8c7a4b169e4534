using NLog;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;

namespace Rostrum
{
    /// <summary>
    /// The virtual keyboard key, shown with the login window (touch screens have no keyboard) and
    /// closed on exit: it opens the system on-screen keyboard.
    /// </summary>
    public partial class VirtrualKB : Window
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        public VirtrualKB()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Rect rc = SystemParameters.WorkArea;
            Left = rc.Right - ActualWidth;
            Top = rc.Bottom - ActualHeight;
        }

        private void Keyboard_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // a 32-bit process finds the 64-bit system's osk.exe only through Sysnative
                string osk = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "Sysnative", "osk.exe");
                Process.Start(File.Exists(osk) ? osk : "osk.exe");
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }
    }
}
