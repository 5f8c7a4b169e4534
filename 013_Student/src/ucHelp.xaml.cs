using System.Windows.Controls;

namespace Student
{
    /// <summary>
    /// 帮助与反馈: the feedback form of ucHelpViewModel (the logs are uploaded with it).
    /// </summary>
    public partial class ucHelp : UserControl
    {
        public ucHelp()
        {
            InitializeComponent();
        }
    }
}
