/*
 * Container control that displays whichever UserControl is assigned to its CurrentUserControl
 * dependency property, so the shown page can be switched through a binding. When the value
 * changes, the callback empties GridMain and adds the new control. Assigning null leaves the grid
 * empty.
 */
using GalaSoft.MvvmLight;
using System.Windows;
using System.Windows.Controls;

namespace Student
{
    public partial class WebUserControlHost : UserControl
    {
        #region public static readonly DependencyProperty CurrentPageProperty = DependencyProperty.Register("CurrentUserControl", typeof(UserControl), typeof(WebUserControlHost), new UIPropertyMetadata(new PropertyChangedCallback(CurrentUserControlPropertyChanged)));

        public static readonly DependencyProperty CurrentPageProperty =
            DependencyProperty.Register(
            "CurrentUserControl",
            typeof(UserControl),
            typeof(WebUserControlHost),
            new UIPropertyMetadata(new PropertyChangedCallback(CurrentUserControlPropertyChanged)));

        /// <summary>
        /// Because this field is static, every host instance shares it, and it records the last
        /// control set on any of them.
        /// </summary>
        private static UserControl lastPage = null;

        public UserControl CurrentUserControl
        {
            get
            {
                return (UserControl)this.GetValue(CurrentPageProperty);
            }
            set { this.SetValue(CurrentPageProperty, value); }
        }

        private static void CurrentUserControlPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // When the new value equals lastPage, the callback returns early and the grid is left
            // as it is.
            if (lastPage != (e.NewValue as UserControl))
            {
                lastPage = e.NewValue as UserControl;
            }
            else
            {
                return;
            }
            var body = (d as WebUserControlHost).GridMain;
            body.Children.Clear();

            if (e.NewValue != null)
            {
                body.Children.Add(e.NewValue as UserControl);
            }
        }
        #endregion



        public WebUserControlHost()
        {
			InitializeComponent();
        }
	}
}
