namespace DigiBook.Dialog
{
  /// <summary>
  /// 弹出框控件接口
  /// </summary>
  public interface DialogControl
  {
    /// <summary>
    /// 关闭弹出框
    /// </summary>
    void Close();
    
    /// <summary>
    /// 显示弹出框
    /// </summary>
    void Show();
  }
}
