/*
 * A confirmation panel that reports its outcome through the public Result field: the confirm
 * handler sets Result to true and hides the panel, while the close handler only hides it.
 */
using System.Windows;
using System.Windows.Controls;
using Util;
using MessageBox = System.Windows.MessageBox;

namespace DigiBook.Dialog
{
    /// <summary>
    /// UCDeleteConfirm.xaml 的交互逻辑
    /// </summary>
    public partial class ConfirmDlg : UserControl
    {
        /// <summary>
        /// 点击确认true；否则false；
        /// </summary>
        public bool Result;
        public ConfirmDlg()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 确认事件对应方法
        /// </summary>
        private void Confirm_btnClick(object sender, RoutedEventArgs e)
        {
            Result = true;
            this.Visibility = System.Windows.Visibility.Collapsed;
        }
        /// <summary>        
        /// 退出
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Hides the panel without touching Result, so Result keeps its previous value, which
            // is false on a new instance.
            this.Visibility = System.Windows.Visibility.Collapsed;
        }
    }
}
