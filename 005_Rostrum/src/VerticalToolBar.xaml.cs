using DesktopTool;
using DigiBook;
using DigiBook.SDK.Context;
using Rostrum.BusinessContext;
using Rostrum.Controls;
using Rostrum.MessageHub;
using System;
using System.Collections.Generic;
using System.Windows;

namespace Rostrum
{
    /// <summary>
    /// The teacher's module bar at the right edge, shown after login. It opens the DigiBook shelf
    /// ("SwitchBookShelf" / "InitialBookShelf") and the web modules ("EducationalResearchNav",
    /// "TaskCentreNav", "ResCenterNav"; one window per module, the bars hide while it is open and come
    /// back on "ShowToolBarH/V"). "OpenBackGroundCanvas" sends the bars behind a window just opened.
    /// The interactive-tool window (its settings menu: about, feedback, contact, relogin) closes and
    /// minimises by message: "CloseInteractiveToolFrameWindow" / "MinimizeInteractiveToolFrameWindow".
    /// </summary>
    public partial class VerticalToolBar : Window
    {
        private FrameWindow shelfWindow;
        private InteractiveToolFrameWindow toolWindow;
        /// <summary>
        /// A module window and the page module in it; a closed one is no longer IsLoaded and is replaced.
        /// </summary>
        private class Page
        {
            public InteractiveFrameWindow Window;
            public CefModuleBase Module;
        }
        private readonly Dictionary<string, Page> pageWindows = new Dictionary<string, Page>();
        private readonly Dictionary<string, Operation> handlers = new Dictionary<string, Operation>();

        public VerticalToolBar()
        {
            InitializeComponent();
            On("ShowToolBarV", o => ShowBar());
            On("OpenBackGroundCanvas", o => Topmost = false);
            // the shelf type comes as BookShelfType (OnlineMsgNav, AdView)
            On("SwitchBookShelf", o => OpenShelf(o.Length > 0 && o[0] is BookShelfType t ? t : BookShelfType.小书架));
            On("InitialBookShelf", o => OpenShelf(BookShelfType.小书架));
            On("EducationalResearchNav", o => OpenPage("教研", Arg(o, BusinessUrl.EducationalResearch)));
            On("TaskCentreNav", o => OpenPage("任务中心", Arg(o, BusinessUrl.TaskCentre)));
            On("ResCenterNav", o => OpenPage("资源中心", Arg(o, BusinessUrl.Smarteducation)));
            On("CloseInteractiveToolFrameWindow", o => { toolWindow?.Close(); BarsBack(); });
            On("MinimizeInteractiveToolFrameWindow", o => BarsBack());
            // sent by Relogin before the toolbars close: the windows opened from here close with them
            On("CloseAllWinwtpep", o =>
            {
                foreach (var p in pageWindows.Values) p.Window.Close();
                pageWindows.Clear();
                shelfWindow?.Close();
                toolWindow?.Close();
            });
            Closed += (s, e) =>
            {
                foreach (var h in handlers) MessageHub.MessageHub.UnRegister(h.Key, h.Value);
            };
        }

        /// <summary>
        /// Message handlers run on the UI thread (pages send from the browser's thread).
        /// </summary>
        private void On(string message, Action<object[]> action)
        {
            Operation op = o =>
            {
                Dispatcher.BeginInvoke(new Action(() => action(o ?? new object[0])));
                return true;
            };
            handlers[message] = op;
            MessageHub.MessageHub.Register(message, op);
        }

        private static string Arg(object[] o, string defaultUrl)
        {
            return o.Length > 0 && !string.IsNullOrEmpty(o[0]?.ToString()) ? o[0].ToString() : defaultUrl;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Rect rc = SystemParameters.WorkArea;
            Left = rc.Right - ActualWidth;
            Top = rc.Top + (rc.Height - ActualHeight) / 2;
        }

        private void ShowBar()
        {
            Show();
            Topmost = true;
        }

        private void HideBars()
        {
            GlobalToolBarData.HToolBarInstance?.Hide();
            Hide();
        }

        private void BarsBack()
        {
            MessageHub.MessageHub.Execute("ShowToolBarH");
            ShowBar();
        }

        public void OpenShelf(BookShelfType type)
        {
            if (shelfWindow == null || !shelfWindow.IsLoaded)
            {
                shelfWindow = new FrameWindow(new DigiBookShelf(), "书架", "");
                shelfWindow.Show();
            }
            else
            {
                shelfWindow.ShowRestore();
                shelfWindow.Activate();
            }
            DigiSDKContext.SwitchBookShelf(type);
        }

        public void OpenPage(string title, string url)
        {
            Page page;
            if (pageWindows.TryGetValue(title, out page) && page.Window.IsLoaded)
            {
                page.Module.NavigateTo(url);
                page.Window.Activate();
            }
            else
            {
                page = new Page { Module = new ClassPrepareModule(url) };
                page.Window = new InteractiveFrameWindow(page.Module, title, url);
                pageWindows[title] = page;
                page.Window.Show();
            }
            HideBars();
        }

        public void OpenInteractiveTool()
        {
            if (toolWindow == null || !toolWindow.IsLoaded)
            {
                toolWindow = new InteractiveToolFrameWindow(new ClassPrepareModule(BusinessUrl.InteractiveToolApi), "互动工具");
                toolWindow.Show();
            }
            else
            {
                toolWindow.ShowRestore();
                toolWindow.Activate();
            }
            HideBars();
        }

        private void Shelf_Click(object sender, RoutedEventArgs e) => OpenShelf(BookShelfType.小书架);

        private void Store_Click(object sender, RoutedEventArgs e) => OpenShelf(BookShelfType.大书架);

        private void EducationalResearch_Click(object sender, RoutedEventArgs e) => OpenPage("教研", BusinessUrl.EducationalResearch);

        private void TaskCentre_Click(object sender, RoutedEventArgs e) => OpenPage("任务中心", BusinessUrl.TaskCentre);

        private void ResCenter_Click(object sender, RoutedEventArgs e) => OpenPage("资源中心", BusinessUrl.Smarteducation);

        private void InteractiveTool_Click(object sender, RoutedEventArgs e) => OpenInteractiveTool();
    }
}
