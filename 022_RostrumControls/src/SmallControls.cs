using System.Windows;
using System.Windows.Controls;

namespace Rostrum.Controls
{
    /// <summary>
    /// Button shown as a text link (retry on the login window, copy ID on the feedback window).
    /// </summary>
    public class Textbutton : Button
    {
    }

    /// <summary>
    /// One saved account in the account lists: Name is the account, DisplayName what is shown.
    /// </summary>
    public class UcListComboBoxItem
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
    }

    /// <summary>
    /// Drop-down of saved accounts (UcListComboBoxItem) on the login window; its DataContext is the
    /// login view model.
    /// </summary>
    public class UcListComboBox : ComboBox
    {
    }

    /// <summary>
    /// Confirmation panel shown in a MessageBoxWindow before signing in again.
    /// </summary>
    public class ReloginConfirm : UserControl
    {
        public ReloginConfirm()
        {
            Content = new TextBlock
            {
                Text = "确定要重新登录吗？",
                FontSize = 18,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
            };
        }
    }

    /// <summary>
    /// WM_SYSCOMMAND codes used by the frame windows.
    /// </summary>
    public class SysCommand
    {
        public const int SC_RESTORE = 0xF120;
    }

    /// <summary>
    /// Data behind a function radio button: whether its command may run.
    /// </summary>
    public class FunctionModel
    {
        public bool CanExecute { get; set; } = true;
    }
}
