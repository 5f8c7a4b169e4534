/*
 * A report panel that shows and hides itself through Visibility. The submit button passes the
 * Message text to the OnSubmit delegate, and closing through Close also empties that text.
 */
using System.Windows;
using System.Windows.Controls;

namespace DigiBook.Dialog
{
  /// <summary>
  /// ReportDialog.xaml 的交互逻辑
  /// </summary>
  public partial class ReportDialog : UserControl, DialogControl
  {
    public delegate void OnSubmitHandler(string Message);
    public OnSubmitHandler OnSubmit = null;

    public ReportDialog()
    {
      InitializeComponent();
    }

    #region DialogControl接口实现
    public void Close()
    {
      this.Visibility = System.Windows.Visibility.Collapsed;

      ClearData();
    }

    private void ClearData()
    {
      this.Message.Text = "";
    }

    public void Show()
    {
      this.Visibility = System.Windows.Visibility.Visible;
    }
    #endregion

    private void Close_btnClick(object sender, RoutedEventArgs e)
    {
      this.Close();
    }

    private void ImageButton_Click(object sender, RoutedEventArgs e)
    {
      // Submitting neither closes nor clears the panel, and nothing is invoked when OnSubmit is
      // null.
      OnSubmit?.Invoke(this.Message.Text);
    }
  }
}
