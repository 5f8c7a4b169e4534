/*
 * Borderless dialog for choosing the book download folder. It starts at a Users folder under the
 * application base directory and lets the user browse for another folder. On confirm it passes the
 * path to GlobalData and stores it under the cache_path key through DigiBook.Db.Register before
 * the window closes.
 */
using DigiBook.Entity;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace DigiBook.Controls
{
    /// <summary>
    /// BookDirSelect.xaml 的交互逻辑
    /// </summary>
    public partial class BookDirSelect : Window
    {
        public BookDirSelect()
        {
            InitializeComponent();
            this.path.Text = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"Users");
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove lets the user move the window by dragging the grid, since the window has no
            // standard title bar.
            this.DragMove();
        }

        private void close_btnClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void min_btnClick(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        private void Confirm_btnClick(object sender, RoutedEventArgs e)
        {
            // Empty or whitespace-only text is rejected with a message. Any other text is accepted
            // as typed or picked.
            if (string.IsNullOrWhiteSpace(this.path.Text))
            {
                System.Windows.MessageBox.Show("请选择路经！");
            }
            else
            {
                GlobalData.SetBookDownloadPath(path.Text);
                Close();
                DigiBook.Db.Register.SetValue("cache_path", path.Text);
            }
        }

        private void FileSelect_btnClick(object sender, RoutedEventArgs e)
        {
            FolderBrowserDialog folder = new FolderBrowserDialog();
            folder.Description = "请选择路径";
            DialogResult result = folder.ShowDialog();
            // Cancel keeps the current text. A picked folder is trimmed and then replaces it.
            if (result == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }
            string folderPath = folder.SelectedPath.Trim();
            this.path.Text = folderPath;
        }
    }
}
