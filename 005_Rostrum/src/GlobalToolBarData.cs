using System;

namespace Rostrum
{
    /// <summary>
    /// The toolbars shown after login (set by LoginViewModel.ShowMonitoredWin), and the handler that
    /// follows an online message to its module (ApplicationViewModel.OnlineMsgNav).
    /// </summary>
    public static class GlobalToolBarData
    {
        public static HorizonToolBar HToolBarInstance;
        public static VerticalToolBar VToolBarInstance;
        public static Func<string, string, bool> OnlineMsgNavDlg;
    }
}
