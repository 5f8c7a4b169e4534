namespace DesktopTool
{
    /// <summary>
    /// Which module a page message is meant for (wParam of WM_JSTOCSHARP, CefModuleBase.ModeuleIdentity).
    /// Same values as Student.enumModule (013 PageHistory.cs).
    /// </summary>
    public enum enumModule
    {
        None = -1,
        OnClass = 0,
        ClassPrepare = 1
    }
}
