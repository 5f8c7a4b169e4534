/*
 * Drives a three-page share panel. Page one lists a chapter's annotation resources as check boxes,
 * page two lists grade classes, and page three shows a spinning progress image and the outcome.
 * Checking or unchecking a resource box updates the SelectSources list and the SelectSize total,
 * which Button_Click tests against a 60 MB cap before moving to page two. Submit_Click needs at
 * least one checked class and starts the spin timer. Two seconds later it either shows success and
 * closes, or shows failure and returns to page two. Delayed work and UI updates are posted to the
 * dispatcher through the two Invoke helpers.
 */
using BookUI.WPF.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Windows.Media;
using BookReader.WPF.Entity;
using NLog;
using Newtonsoft.Json;
using BookCore.Entity;

namespace BookReader.WPF.Dialog
{
    /// <summary>
    /// ShareResources.xaml 的交互逻辑
    /// </summary>
    public partial class ShareResources : UserControl, DialogControl
    {
        public static Logger logger = LogManager.GetLogger("TestApp.WPF.Dialog.ShareResources");

        /// <summary>
        /// The cap is in bytes, 60 × 1024 × 1024 = 62,914,560, and is compared with the summed
        /// AnnotInfo sizes.
        /// </summary>
        private static readonly decimal MAXIMUM_SHARE_SIZE = 60 * 1024 * 1024;
        /// <summary>
        /// Units go up in steps of 1024 and are indexed by how many times ConvertHex divides the
        /// size.
        /// </summary>
        private static readonly string[] SizeUnits = { "Byte", "KB", "MB", "GB", "TB" };

        private class Resp
        {
            public string Message { get; set; }

            public int Code { get; set; }

            public class Body
            {
            }
        }

        public int Page { get; set; }

        public string BookId { get; set; }

        public string ChapterId { get; set; }

        /// <summary>
        /// Must be set before the Loaded event, since LoadClassInfo enumerates it. A null list
        /// throws there, and the error is only logged.
        /// </summary>
        public List<GradeClass> GradeClasses { get; set; }

        /// <summary>
        /// 选中的共享资源
        /// </summary>
        private List<string> SelectSources = null;

        /// <summary>
        /// 选中资源的总大小，由各选中项 Tag 中 AnnotInfo 的 Size 累加
        /// </summary>
        private decimal SelectSize = 0;

        private List<CheckBox> AllCheck;

        private DispatcherTimer timer = null;

        private double m_Angle = 0;

        public ShareResources()
        {
            InitializeComponent();
            this.SelectSources = new List<string>();
            this.AllCheck = new List<CheckBox>();
            // The timer is built once here. Submit_Click starts it, and the close and result paths
            // stop it.
            InitTimer();
        }

        /// <summary>
        /// Both lists are built when the control loads: resources for ChapterId, and classes from
        /// GradeClasses.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            LoadLocalResources();
            LoadClassInfo();
        }

        private void LoadClassInfo()
        {
            class_list.Children.Clear();
            try
            {
                foreach (var gc in GradeClasses)
                {
                    CheckBox item = new CheckBox()
                    {                        
                        Content = gc.FullClassName,
                        Tag = gc
                    };

                    class_list.Children.Add(item);
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
        }

        /// <summary>
        /// 装载资源列表
        /// </summary>
        private void LoadLocalResources()
        {
            // Emptying the panels first keeps repeated calls from Loaded and Show from duplicating
            // boxes. The selection list and size are reset by hand because removing boxes does not
            // uncheck them.
            this.ClearData();
            //文件类型
            Dictionary<string, bool> types = new Dictionary<string, bool>();
            // The dictionary serves only as a set of file types; the true values are never read.
            types["Audio"] = true;
            types["Image"] = true;
            types["Pdf"] = true;
            types["Ppt"] = true;
            types["Txt"] = true;
            types["Video"] = true;
            types["Word"] = true;

            List<AnnotInfo> list = BookCore.Util.AnnotInfoUtil.Instance.GetAnnotInfosByChapterId(ChapterId);
            // With no annotations for the chapter, the panels stay empty.
            if (list == null || list.Count <= 0) return;
            foreach (var ai in list)
            {
                if (types.ContainsKey(ai.Type))
                {
                    AddCheckBoxItem(this.Resource_Item_01, ai.RealName, ai);
                }
                else if (ai.Type == "Pics")
                {
                    if (!String.IsNullOrEmpty(ai.RealName))
                    {
                        // Each name in RealNames gets its own box, and all of these boxes are
                        // tagged with the same AnnotInfo.
                        for (int i = 0; i < ai.RealNames.Length; i++)
                        {
                            AddCheckBoxItem(this.Resource_Item_01, ai.RealNames[i], ai);
                        }
                    }
                }
                else if (ai.Type == "Mark")
                {
                    // Marks go to the third panel, labelled with at most 25 characters of their
                    // text plus an ellipsis.
                    AddCheckBoxItem(this.Resource_Item_03, (ai.Text.Length > 25) ? ai.Text.Substring(0,25) + "..." : ai.Text, ai);
                }
            }
        }

        private void AddCheckBoxItem(Panel p, string name, AnnotInfo ai)
        {
            // Entries without a display name get no box.
            if (String.IsNullOrEmpty(name)) return;
            var cb = new CheckBox()
            {
                Content = name,
                Tag = ai,
            };
            p.Children.Add(cb);
        }

        private void InitTimer()
        {
            timer = new DispatcherTimer();
            // At 80 ms per tick and 45° per tick, the image turns once every 8 ticks, or 640 ms.
            timer.Interval = new TimeSpan(0, 0, 0, 0, 80);
            timer.Tick += new EventHandler(Timer_Tick);
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            m_Angle += 45;
            m_Angle %= 360;
            ShareImage.RenderTransform = new RotateTransform(m_Angle, ShareImage.ActualWidth / 2, ShareImage.ActualHeight / 2);
        }

        public void Show()
        {
            LoadLocalResources();
            Visibility = Visibility.Visible;
        }

        public void Close()
        {
            // The control is hidden rather than removed, then reset to page one so the next Show
            // starts at the resource list.
            Visibility = Visibility.Hidden;
            this.Page_01.Visibility = Visibility.Visible;
            this.Page_02.Visibility = Visibility.Hidden;
            this.Page_03.Visibility = Visibility.Hidden;
            this.ClearData();
            this.ResetImage();
            if (AllCheck.Count > 0)
            {
                this.AllCheck.ForEach(c => c.IsChecked = false);
                this.AllCheck.Clear();
            }
        }

        /// <summary>
        /// 清除界面数据
        /// </summary>
        public void ClearData()
        {
            this.Resource_Item_01.Children.Clear();
            this.Resource_Item_02.Children.Clear();
            this.Resource_Item_03.Children.Clear();
            SelectSources.Clear();
            SelectSize = 0;
        }

        private void Close_btnClick(object sender, RoutedEventArgs e)
        {
            this.Close();
            // Stopping the timer here halts the spin if the panel is closed mid-share.
            timer.Stop();
            ResetImage();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The checks are posted to the dispatcher, so they run after the click handler
            // returns.
            Invoke(() =>
            {
                if (this.SelectSources.Count <= 0)
                {
                    MessageDialog.Show("请选择需要分享的资源");
                    return;
                }
                // The selection must be non-empty and within the 60 MB cap before the class page
                // appears.
                if (this.SelectSize > MAXIMUM_SHARE_SIZE)
                {
                    MessageDialog.Show("分享的资源最大不超出60MB");
                    return;
                }
                this.Page_01.Visibility = Visibility.Hidden;
                this.Page_02.Visibility = Visibility.Visible;
            });
        }

        private void AllSelect_CbClick(object sender, RoutedEventArgs e)
        {
            // The box's Tag holds the name of the WrapPanel whose children it checks; an empty Tag
            // does nothing.
            string name = (sender as CheckBox).Tag?.ToString();
            if (String.IsNullOrEmpty(name)) return;
            AllCheck.Add(sender as CheckBox);
            try
            {
                var wrapPanel = this.FindName(name) as System.Windows.Controls.WrapPanel;
                // Checking each child raises Item_Checked, which adds the child to the selection
                // and size totals, while boxes that are already checked raise nothing. A missing
                // panel or a non-checkbox child throws, and the error is logged.
                foreach (var child in wrapPanel.Children)
                {
                    (child as CheckBox).IsChecked = true;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        private void AllUnselect_CbClick(object sender, RoutedEventArgs e)
        {
            string name = (sender as CheckBox).Tag?.ToString();
            if (String.IsNullOrEmpty(name)) return;
            // Drops the box from AllCheck, then unchecks every child, each of which fires
            // Item_Unchecked to subtract its size.
            AllCheck.Remove(sender as CheckBox);
            try
            {
                var wrapPanel = this.FindName(name) as System.Windows.Controls.WrapPanel;
                foreach (var child in wrapPanel.Children)
                {
                    (child as CheckBox).IsChecked = false;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        private void ResetImage()
        {
            // Restores the loading image, zero rotation, the 0% text and the angle, so the next
            // share starts fresh.
            ShareImage.Source = new BitmapImage(new Uri($"/melnetor.bookReader;component/Resources/share/img_loading.png", UriKind.Relative));
            ShareImage.RenderTransform = new RotateTransform(0, ShareImage.ActualWidth / 2, ShareImage.ActualHeight / 2);
            ShareInfo.Text = "分享中...0%";
            m_Angle = 0;
        }

        private void Submit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // At least one checked class is required before switching to the progress page.
                List<string> checkedClass = GetSelectClass();
                if (checkedClass.Count <= 0)
                {
                    Invoke(() => { MessageDialog.Show("请选择分享的班级!"); });
                    return;
                }

                this.Page_02.Visibility = Visibility.Hidden;
                this.Page_03.Visibility = Visibility.Visible;
                timer.Start();
                bool RespResult = true;                
                // Runs two seconds later on the dispatcher, stopping the spin and showing the
                // outcome.
                Invoke(() =>
                {
                    timer.Stop();
                    ResetImage();
                    if (RespResult)
                    {
                        ShareInfo.Text = "分享中...100%";
                        Remark.Text = "";
                        ShareImage.Source = new BitmapImage(new Uri($"/melnetor.bookReader;component/Resources/share/img_complete_s1.png", UriKind.Relative));
                        ShareInfo.Text = "分享成功";
                        // On success, the panel closes itself after two more seconds.
                        Invoke(() => { this.Close(); }, 2);
                    }
                    else
                    {
                        ShareImage.Source = new BitmapImage(new Uri($"/melnetor.bookReader;component/Resources/share/img_error_s1.png", UriKind.Relative));
                        ShareInfo.Text = "分享失败";
                        // On failure, after 0.6 s the panel returns to the class page with the
                        // loading image reset.
                        Invoke(() =>
                        {
                            this.Page_03.Visibility = Visibility.Hidden;
                            this.Page_02.Visibility = Visibility.Visible;
                            this.ResetImage();
                            this.Page_01.Visibility = Visibility.Hidden;
                        }, 0.6);
                    }
                }, 2);
            }
            catch (Exception ex)
            {
                logger.Error(ex);                
                Invoke(() => { this.Close(); });
            }
        }

        private void Invoke(Action action)

        {
            // BeginInvoke queues the action on the UI thread and returns immediately.
            Dispatcher.BeginInvoke(action);
        }

        private void Invoke(Action action, double delay)
        {
            // A background thread sleeps for delay seconds (0.6 becomes 600 ms) and then posts the
            // action, so the UI thread is never blocked.
            new Thread(() =>
            {
                Thread.Sleep((int)(delay * 1000));
                Invoke(action);
            }).Start();
        }

        private void Back_btnClick(object sender, RoutedEventArgs e)
        {
            this.Page_01.Visibility = Visibility.Visible;
            this.Page_02.Visibility = Visibility.Hidden;
        }

        private void Item_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                var cb = sender as CheckBox;
                SelectSources.Add(cb.Content.ToString());
                // The compound assignment updates the running total and copies it into size. A box
                // with no AnnotInfo tag adds 0.
                decimal size = SelectSize += (cb.Tag as AnnotInfo)?.Size ?? 0;
                // The tip shows the item count and the formatted total, such as 3 items and
                // 1.46MB.
                this.Select_Tip.Text = SelectSources.Count.ToString("已选择0条，共") + ConvertHex(size);
                // The warning appears once the total passes the cap, and it is hidden only in
                // Item_Unchecked.
                if (size > MAXIMUM_SHARE_SIZE)
                {
                    Select_Alarm.Visibility = Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        private void Item_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                var cb = sender as CheckBox;
                // Remove drops only the first entry with this text, so duplicate names are removed
                // one at a time.
                SelectSources.Remove(cb.Content.ToString());
                decimal size = SelectSize -= (cb.Tag as AnnotInfo)?.Size ?? 0;
                this.Select_Tip.Text = SelectSources.Count.ToString("已选择0条，共") + ConvertHex(size);
                if (size > MAXIMUM_SHARE_SIZE)
                {
                    Select_Alarm.Visibility = Visibility.Visible;
                }
                else
                {
                    Select_Alarm.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Divides by 1024 while the value exceeds 1024. For example, 1,536,000 bytes becomes 1500
        /// KB and then 1.46 MB, printed as "1.46MB", while exactly 1024 stays "1024Byte".
        /// </summary>
        private string ConvertHex(decimal size)
        {
            int i = 0;
            for (; i < SizeUnits.Length; i++)
            {
                if (size > 1024)
                {
                    size /= 1024;
                }
                else
                {
                    break;
                }
            }
            return size.ToString("0.##") + SizeUnits[i];
        }

        private List<string> GetSelectClass()
        {
            List<string> ids = new List<string>();
            foreach (var child in class_list.Children)
            {
                CheckBox cb = child as CheckBox;
                // Collects the DataContext text of each checked box in the class list; unchecked
                // boxes and non-checkbox children are skipped.
                if (cb is CheckBox && cb?.IsChecked == true)
                {
                    ids.Add(cb.DataContext?.ToString());
                }
            }
            return ids;
        }
    }
}
