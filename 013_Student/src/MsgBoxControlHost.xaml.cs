/*
 * Hosts one UserControl at a time: setting CurrentUserControl replaces GridMain's children with
 * the new control, or empties the grid when the value is null.
 */
using System.Windows;
using System.Windows.Controls;

namespace Student
{
    /// <summary>
    /// 消息盒子控件承载
    /// </summary>
    public partial class MsgBoxControlHost : UserControl
    {
        /// <summary>
        /// 当前使用的控件属性
        /// </summary>
        public UserControl CurrentUserControl
        {
            get { return (UserControl)GetValue(CurrentPageProperty); }
            set { SetValue(CurrentPageProperty, value); }
        }

        public static readonly DependencyProperty CurrentPageProperty =
            DependencyProperty.Register("CurrentUserControl", typeof(UserControl), typeof(MsgBoxControlHost),
            new UIPropertyMetadata(new PropertyChangedCallback(CurrentUserControlPropertyChanged)));

        /// <summary>
        /// Static, so every MsgBoxControlHost shares it: if a host is given the control last
        /// assigned to any host, the callback returns early and that host's grid stays unchanged.
        /// </summary>
        static UserControl lastPage;
        static void CurrentUserControlPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (lastPage != e.NewValue as UserControl)
                lastPage = e.NewValue as UserControl;
            else
                return;
            Grid grid = (d as MsgBoxControlHost).GridMain;
            grid.Children.Clear();
            if (e.NewValue != null)
                grid.Children.Add(e.NewValue as UserControl);
        }

        public MsgBoxControlHost()
        {
            InitializeComponent();
        }
    }
}
