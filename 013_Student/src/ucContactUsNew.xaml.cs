using System.Windows.Controls;

namespace Student
{
    /// <summary>
    /// 联系客服: how to reach customer service (page of the my-center menu and ContactUsNewWin).
    /// </summary>
    public partial class ucContactUsNew : UserControl
    {
        public ucContactUsNew()
        {
            InitializeComponent();
        }
    }
}
