using System.Windows;

namespace Student
{
    /// <summary>
    /// 联系客服 as a dialog (settings menu of MainWindow and FrameWindow).
    /// </summary>
    public partial class ContactUsNewWin : Window
    {
        public ContactUsNewWin()
        {
            InitializeComponent();
        }
    }
}
