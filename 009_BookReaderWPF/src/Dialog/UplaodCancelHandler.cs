/*
 * Parameterless callback signature for reacting when an upload is cancelled.
 */
namespace BookReader.WPF.Dialog
{
    public delegate void UplaodCancelHandler();
}
