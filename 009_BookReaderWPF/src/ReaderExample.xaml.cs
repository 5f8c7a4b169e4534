/*
 * Demo window that opens a PDF in the viewer control on load and on each button click, alternating
 * between two fixed files. It releases the viewer when the window closes.
 */
using System;
using System.Windows;

namespace BookReader.WPF
{
    /// <summary>
    /// Interaction logic for ReaderExample.xaml
    /// </summary>
    public partial class ReaderExample : Window
    {
        private string[] books = new string[] {
            @"D:/xiaohui/uuid111/uuid111.pdf",
            @"D:/xiaohui/uuid222/uuid222.pdf"
        };
        /// <summary>
        /// Count of open attempts; its value modulo 2 picks the next path, so files open in the
        /// order first, second, first and so on.
        /// </summary>
        private int iiiii = 0;

        public ReaderExample()
        {
            this.InitializeComponent();

            // A zero handle gives a Graphics for the desktop, and its DPI is passed to the viewer
            // before any file opens.
            var desktopGraphics = System.Drawing.Graphics.FromHwnd(IntPtr.Zero);
            view_control.Platform = "product";
            view_control.DpiX = (int)desktopGraphics.DpiX;
            view_control.DpiY = (int)desktopGraphics.DpiY;

            this.Loaded += MainWindow_Loaded;
        }

        private void MainWindow_Loaded(object sender,RoutedEventArgs e)
        {
            string strFilename = books[iiiii % 2];
            OpenPDFFile(strFilename);
            iiiii++;
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (view_control != null)
            {
                view_control.Release();
                // Set to null after release so that later size-change calls see null and skip the
                // viewer.
                view_control = null;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            string strFilename = books[iiiii % 2];
            OpenPDFFile(strFilename);
            iiiii++;
        }

        private bool OpenPDFFile(string pdf_file_name)
        {
            // The name is recorded even when opening fails.
            file_name_ = pdf_file_name;
            if (!view_control.OpenPDF(pdf_file_name))
            {
                return false;
            } 
            return true;
        }

        private void Canvas_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (view_control != null)
            {
                view_control.UpdateControlSize();
            }
        }

        private string file_name_ = "";
    }
}
