/*
 * A panel for composing a topic: the user types text, attaches up to nine local images and ticks
 * classes or a student. On submit the panel swaps to a loading view, shows a completion image
 * after one second, and after two more seconds closes itself and passes a TopicArgs to OnSubmit.
 * Which check boxes appear depends on UserType, read when the control loads. PicList and the
 * images in pic_list are kept in step, with the add button left as the last child of pic_list. The
 * delayed steps sleep on new threads and then run through the Dispatcher, and submitVersion lets
 * Close cancel any step still pending.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using BookReader.WPF.Utils;
using System.Threading;
using System.Windows.Threading;
using BookReader.WPF.Entity;
using NLog;

namespace BookReader.WPF.Dialog
{
    /// <summary>
    /// 发表话题的编辑框
    /// </summary>
    public partial class EditTopic : UserControl, DialogControl
    {
        public static Logger logger = LogManager.GetLogger("TestApp.WPF.Dialog.EditTopic");

        /// <summary>
        /// Compared with "1" in UserControl_Loaded and Button_Click: "1" loads class check boxes
        /// and makes ticking a class mandatory; any other value, null included, loads the student
        /// list and allows submitting with nothing ticked.
        /// </summary>
        public string UserType { get; set; }

        /// <summary>
        /// Read by LoadClassInfo when UserType is "1", so it needs to be set before the control's
        /// Loaded event; each entry becomes one check box.
        /// </summary>
        public List<GradeClass> GradeClasses { get; set; }

        /// <summary>
        /// Payload handed to OnSubmit. This dialog always sends Page 0, and Classes holds the
        /// ClassId of each checked class box.
        /// </summary>
        public class TopicArgs
        {
            public int Page { get; set; }

            public string Content { get; set; }

            public List<string> Images { get; set; }

            public List<string> Classes { get; set; }
        }

        /// <summary>
        /// Paths of the attached images in the order added; each path appears at most once because
        /// AddPic_btnClick skips duplicates.
        /// </summary>
        private List<string> PicList = null;

        /// <summary>
        /// Drives the spinner through Timer_Tick; the first submit callback and Close_btnClick stop
        /// it.
        /// </summary>
        private DispatcherTimer timer = null;
        /// <summary>
        /// Called on the UI thread after Close has already run, so handlers see a cleared panel and
        /// must rely on the contents of the TopicArgs.
        /// </summary>
        public Action<TopicArgs> OnSubmit = null;

        /// <summary>
        /// Raised on every Close, so delayed submit callbacks from an earlier opening are ignored.
        /// </summary>
        private int submitVersion = 0;

        public EditTopic()
        {
            InitializeComponent();

            PicList = new List<string>();
            
            InitTimer();
        }

        #region Method

        /// <summary>
        /// 显示
        /// </summary>
        public void Show()
        {
            this.Visibility = Visibility.Visible;
            MainPage.Visibility = Visibility.Visible;
            LoadingPage.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public void Close()
        {
            // Bumped before anything is cleared, so any delayed submit step that captured the
            // older value returns without touching the UI or calling OnSubmit.
            submitVersion++;
            this.Visibility = Visibility.Collapsed;
            // MainPage is made visible again so the next Show starts from the editor rather than
            // the loading view.
            MainPage.Visibility = Visibility.Visible;
            LoadingPage.Visibility = Visibility.Collapsed;

            ClearData();
            ResetImage();
        }

        private void InitTimer()
        {
            timer = new DispatcherTimer();
            // 80 ms per tick with 45 degrees per step gives eight steps per turn, so one full turn
            // takes 640 ms.
            timer.Interval = new TimeSpan(0, 0, 0, 0, 80);
            timer.Tick += Timer_Tick;
        }

        private double m_Angle = 0;
        private void Timer_Tick(object sender, EventArgs e)
        {
            m_Angle += 45;
            // The modulo keeps the angle within 0 to 315 instead of growing without bound.
            m_Angle %= 360;
            // Rotation is about the image centre, taken from ActualWidth and ActualHeight at each
            // tick.
            ShareImage.RenderTransform = new RotateTransform(m_Angle, ShareImage.ActualWidth / 2, ShareImage.ActualHeight / 2);
        }

        private void ResetImage()
        {
             // Puts back the loading image in case the completion image from an earlier submit is
             // still shown.
             ShareImage.Source = new BitmapImage(new Uri("/melnetor.bookReader;component/Resources/share/img_loading.png", UriKind.Relative));
             ShareImage.RenderTransform = new RotateTransform(0, ShareImage.ActualWidth / 2, ShareImage.ActualHeight / 2);
             ShareInfo.Text = "正在提交中...0%";
             m_Angle = 0;
        }

        /// <summary>
        /// 清除数据
        /// </summary>
        public void ClearData()
        {
            content.Text = "";
            // Removes every child except the last, which is the add button that AddPic_btnClick
            // always inserts images in front of.
            pic_list.Children.RemoveRange(0, pic_list.Children.Count - 1);
            foreach (CheckBox item in class_list.Children)
            {
                item.IsChecked = false;
            }
            PicList.Clear();
            addBtn.Visibility = Visibility.Visible;
            // With only the button left the count is 0, and the custom format "0/9" renders it as
            // "0/9"; with three images it would read "3/9".
            CountLabel.Text = (pic_list.Children.Count - 1).ToString("0/9");
        }

        /// <summary> 
        /// 加载班级
        /// </summary> 
        private void LoadClassInfo()
        {
            // Clearing first keeps repeated Loaded events from adding the boxes twice.
            class_list.Children.Clear();
            foreach (var gc in GradeClasses)
            {
                // The ClassId stored in DataContext is what GetSelectClass later returns for a
                // ticked box.
                CheckBox chk = new CheckBox { Content = gc.FullClassName, DataContext = gc.ClassId };
                class_list.Children.Add(chk);
            }
        }

        /// <summary>
        /// 加载学生信息
        /// </summary>
        private void LoadStudentList()
        {
            try
            {
                class_list.Children.Clear();
                string classId = ConstantType.ClassId;
                // With no current class id the list stays empty, since it was cleared above.
                if (classId == null) return;
                CheckBox chk = new CheckBox();
                chk.Content = "示例学生";
                chk.DataContext = "2";
                class_list.Children.Add(chk);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

       /// <summary>
       /// 获取选中的Class
       /// </summary>
       /// <returns></returns>
        private List<String> GetSelectClass()
        {
            List<String> classes = new List<string>();
            foreach(var item in class_list.Children)
            {
                CheckBox chk = item as CheckBox;
                // Children that are not check boxes are skipped, and IsChecked is compared with
                // true so an indeterminate (null) state counts as unchecked.
                if(chk!=null && chk.IsChecked == true)
                {	
                    // DataContext holds the ClassId, or "2" for the student box; a null
                    // DataContext adds a null entry.
                    classes.Add(chk.DataContext?.ToString());
                }
            }
            return classes;
        }

        /// <summary>
        /// 提交按钮
        /// </summary> 
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string content = this.content.Text;
                if (string.IsNullOrWhiteSpace(content))
                {
                    ShowMessage("请输入话题内容");
                    return;
                }

                List<string> classes = GetSelectClass();
                // Only a UserType of "1" needs at least one class; other users may submit without
                // ticking anything.
                if (classes.Count <= 0&&UserType=="1")
                {
                    ShowMessage("请选择班级");
                    return;
                }
                MainPage.Visibility = Visibility.Collapsed;
                LoadingPage.Visibility = Visibility.Visible;
                // Captured so both delayed callbacks can tell whether Close ran in the meantime.
                int version = submitVersion;

                // Runs on the UI thread about one second after the click, through the delayed
                // Invoke overload.
                Invoke(() =>
                {
              
                    if (version != submitVersion) return;
                    timer.Stop();
                    ResetImage();
                    ShareInfo.Text = "正在提交中...100%";
                    ShareImage.Source = new BitmapImage(new Uri("/melnetor.bookReader;component/Resources/share/img_complete_s1.png", UriKind.Relative));
                    ShareInfo.Text = "提交成功";
                    // Images is a copy because the Close call below clears PicList through
                    // ClearData before OnSubmit runs; classes is a fresh list that Close does not
                    // touch.
                    TopicArgs args = new TopicArgs() { Page = 0, Content = content, Images = new List<string>(this.PicList), Classes = classes };
                    // A further two-second delay, so OnSubmit fires about three seconds after the
                    // click while the completion image is on screen.
                    Invoke(() =>
                    {
                        if (version != submitVersion) return;
                        // Close runs first and bumps submitVersion, so the panel is hidden and
                        // reset before the handler receives the args.
                        Close();
                        OnSubmit?.Invoke(args);
                    }, 2);
                }, 1);
            } 
            catch (Exception ex)
            {
                logger.Error(ex);
                // Close is queued on the dispatcher rather than called inline.
                Invoke(() => Close());
            }
        }

        /// <summary>
        /// 关闭按钮
        /// </summary> 
        private void Close_btnClick(object sender, RoutedEventArgs e)
        {
            Close();
            // Close already calls ResetImage; stopping the timer here halts the spinner.
            timer.Stop();
            ResetImage();
        }

        /// <summary>
        /// 委托
        /// </summary>
        /// <param name="action"></param>
        private void Invoke(Action action)
        {
            // Queues the action on this control's dispatcher without waiting for it to run.
            this.Dispatcher.BeginInvoke(action);
        }

        /// <summary>
        /// 委托
        /// </summary>
        /// <param name="action"></param>
        /// <param name="delay"></param>
        private void Invoke(Action action, double delay)
        {
            new Thread(() =>
            {
                // delay is in seconds: 1 becomes 1000 ms and 2 becomes 2000 ms, slept on a new
                // thread so the UI thread is not blocked.
                Thread.Sleep((int)(delay * 1000));
                Invoke(action);
            }).Start();
        }
        #endregion 

        #region Add Pic
        /// <summary>
        /// 添加照片
        /// </summary>
        private void AddPic_btnClick(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();
            ofd.Multiselect = true;
            ofd.Title = "请选择图片";
            ofd.Filter = "图像文件(*.jpg;*.jpeg;*.png)|*.jpg;*.jpeg;*.jpe;*.png|JPEG 文件交换格式(*.jpg;*.jpeg)|*.jpg;*.jpeg;*.jpe|可移植网络图形(*.png)|*.png";

            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (ofd.FileNames != null)
                {
                    foreach(string filepath in ofd.FileNames)
                    {
                        // Ten children means nine images plus the add button, so selected files
                        // beyond that are dropped.
                        if (pic_list.Children.Count >= 10) break;
                        // A path already attached is skipped, so choosing the same file twice adds
                        // it once.
                        if (PicList.Contains(filepath)) continue;
                        PicList.Add(filepath);

                        Image img = new Image();
                        img.Source = new BitmapImage(new Uri(filepath));
                        img.DataContext = filepath;
                        img.Width = 36;
                        img.Cursor = Cursors.Hand;
                        img.Height = 36;
                        img.Margin = new Thickness(13, 0, 0, 0);
                        img.Stretch = Stretch.Fill;
                        img.PreviewMouseLeftButtonUp += Image_PreviewMouseLeftButtonUp;
                        // Inserted just before the last child so the add button stays at the end.
                        pic_list.Children.Insert(pic_list.Children.Count - 1, img);
                        if (pic_list.Children.Count >= 10)
                        {
                            addBtn.Visibility = Visibility.Collapsed;
                        }
                        CountLabel.Text = (pic_list.Children.Count - 1).ToString("0/9");
                    }
                }
            }
        }

        /// <summary>
        /// 删除该图片
        /// </summary>
        private void Image_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var img = sender as Image;
            if (img!=null)
            {
                // Removes the path stored in DataContext, keeping PicList matched with the images
                // on screen.
                PicList.Remove(img.DataContext?.ToString());
                pic_list.Children.Remove(img);
                // After a removal there are fewer than nine images, so the add button is shown
                // again.
                addBtn.Visibility = Visibility.Visible;
                CountLabel.Text = (pic_list.Children.Count - 1).ToString("0/9");
            }
        }
        #endregion

        #region 选择照片
        /// <summary>
        /// 选择照片
        /// </summary> 
        private void Switch_PicBar(object sender, RoutedEventArgs e)
        {
            if (Pic_View.Visibility == Visibility.Visible)
            {
                Pic_View.Visibility = Visibility.Collapsed;
                // Hiding the picture bar moves the submit area down by 73 units and showing it
                // moves it back up by the same amount, so alternate calls cancel out.
                cSubmit.Margin = new Thickness(cSubmit.Margin.Left, cSubmit.Margin.Top + 73, cSubmit.Margin.Right, cSubmit.Margin.Bottom);
            }
            else
            {
                Pic_View.Visibility = Visibility.Visible;
                cSubmit.Margin = new Thickness(cSubmit.Margin.Left, cSubmit.Margin.Top - 73, cSubmit.Margin.Right, cSubmit.Margin.Bottom);
            }
        }

        /// <summary>
        /// 内容改变时
        /// </summary> 
        private void content_TextChanged(object sender, TextChangedEventArgs e)
        {
            // TipLabel acts as placeholder text and is shown only while the box is empty.
            if ((sender as TextBox).Text.Length==0)
            {
                TipLabel.Visibility = Visibility.Visible;
            }
            else
            {
                TipLabel.Visibility = Visibility.Collapsed;
            }
        }
        #endregion

        /// <summary>
        /// 显示消息
        /// </summary>
        /// <param name="Message"></param>
        private void ShowMessage(string Message)
        {
            // Queued on the dispatcher, so the message appears after the current handler returns.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                MessageDialog.Show(Message);
            }));
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Any UserType other than "1" takes the student branch.
            if (UserType != "1")
            {
                LoadStudentList();
                SelectLabel.Text = "选择要提醒的同学";
            }
            else
            {
                SelectLabel.Text = "选择班级";
                LoadClassInfo();
            }
        }
    }
}
