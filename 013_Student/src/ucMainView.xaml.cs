using System.Windows.Controls;

namespace Student
{
    /// <summary>
    /// 首页: the class state of the student (teacher in class or not) and the way into the class page.
    /// </summary>
    public partial class ucMainView : UserControl
    {
        public ucMainView()
        {
            InitializeComponent();
        }
    }
}
