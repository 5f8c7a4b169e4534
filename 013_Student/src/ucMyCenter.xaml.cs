using System.Windows.Controls;

namespace Student
{
    /// <summary>
    /// 我的: the side menu of the my-center pages and the page chosen (MainViewModel.CurrentMyCenterPage).
    /// </summary>
    public partial class ucMyCenter : UserControl
    {
        public ucMyCenter()
        {
            InitializeComponent();
        }
    }
}
