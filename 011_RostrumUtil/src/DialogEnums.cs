namespace Rostrum.Util
{
    /// <summary>
    /// Buttons of a message box: ComboButton shows cancel and OK. YesNo is the same two-button box
    /// (its callers pass both captions and test for Yes).
    /// </summary>
    public enum DialogMode
    {
        ComboButton,
        YesNo = ComboButton,
    }

    public enum DialogSize
    {
        Small,
        SizeMiddele,
        Lage,
    }

    public enum DialogType
    {
        None,
        Warning,
        Error,
        Correct,
    }
}
