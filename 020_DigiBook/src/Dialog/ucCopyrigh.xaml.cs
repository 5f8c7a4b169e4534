using System.Windows;
using System.Windows.Controls;

using DigiBook.Controls;
using JXP.Data;
using DigiBook.Utils;

namespace DigiBook.Dialog
{
    /// <summary>
    /// ucCopyrigh.xaml 的交互逻辑
    /// </summary>
    public partial class ucCopyrigh : UserControl
    {
        public ucCopyrigh()
        {
            InitializeComponent(); 
        }
        /// <summary>
        /// Never reset to false here, so once confirmed it stays true for this instance.
        /// </summary>
        public bool Result;
        private void Confirm_btnClick(object sender, RoutedEventArgs e)
        {
            Result = true;
            this.Visibility = Visibility.Collapsed;
        }
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Visibility = Visibility.Collapsed;
        }

    }
}
