/*
 * Contract for dialogs that can be shown and closed by callers.
 */
namespace BookReader.WPF.Dialog
{
    public interface DialogControl
    {
        void Show();
        void Close();
    }
}
