/*
 * A confirmation panel for deleting a student, shown and hidden only through Visibility.
 * SetMessage fills in the prompt and returns the same instance, so it can be chained before Show.
 * The confirm button calls OnSubmit and closes the panel only when that delegate returns true.
 */
using NLog;
using System;
using System.Windows;
using System.Windows.Controls;

namespace DigiBook.Dialog
{
    /// <summary>
    /// StudentDelDialog.xaml 的交互逻辑
    /// </summary>
    public partial class StudentDelDialog : UserControl, DialogControl
    {
        private static Logger logger = LogManager.GetLogger("DigiBook.Dialog.StudentDelDialog");

        public delegate bool OnSubmitHandler();
        public OnSubmitHandler OnSubmit = null;

        public StudentDelDialog()
        {
            InitializeComponent();
        }

        #region DialogControl接口实现
        public void Close()
        {
            this.Visibility = System.Windows.Visibility.Collapsed;
        }

        public StudentDelDialog SetMessage(string name, string id)
        {
            try
            {
                // The prompt is built from the given name and id. A failure while setting it is
                // logged, and the instance is still returned.
                Title.Text = "确定删除" + name + "（" + id + "）同学吗？";
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            return this;
        }

        public void Show()
        {
            this.Visibility = System.Windows.Visibility.Visible;
        }
        #endregion

        private void Close_btnClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void ImageButton_Click(object sender, RoutedEventArgs e)
        {
            // A null delegate counts as false, so both a missing delegate and a false result leave
            // the panel open.
            if (OnSubmit?.Invoke() ?? false) Close();
        }
    }
}
