/*
 * A modal window for clearing shared book resources, working in two modes chosen by user type. For
 * type 1, Init lists share records from the HTTP book-share API, and the clear button deletes each
 * selected record by book id. For other users, Init loads the user's own books from the local
 * database and asks BookReaderApi which resources of those books came from others; clearing then
 * removes those resources. Checkboxes added by Init keep bookSelected in sync through Cb_Checked,
 * and the select-all handlers only toggle checkboxes, relying on those events. The constructor
 * does not call Init, so the list stays empty until a caller runs it.
 */
using BookReader.WPF;
using DigiBook.Bussiness;
using DigiBook.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Util.DB;
using static Util.DB.DBEngine;
using Util.DB.Entity;
using Util.Http.Entity.BookShare;
using Util.Http;
using NLog;
using MessageBox = System.Windows.MessageBox;

namespace DigiBook.Dialog
{
    /// <summary>
    /// ShareArea.xaml 的交互逻辑
    /// </summary>
    public partial class ShareArea : Window, DialogControl
    {
        public static NLog.Logger logger = NLog.LogManager.GetLogger("ShareArea");

        /// <summary>
        /// Selected entries are keyed by checkbox Tag, which is a book id in type-1 mode and a book
        /// uuid otherwise. Each value is the checkbox's DataContext: null in type-1 mode, and the
        /// resource key-value pair otherwise.
        /// </summary>
        Dictionary<string, object> bookSelected = new Dictionary<string, object>();
        public ShareArea()
        {
            InitializeComponent();

            if (GlobalData.UserInfo.UserType == 1)
            {
                this.title.Text = "已分享书本";
            }
        }
        private void Close_btnClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        #region 点击清除
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // An empty selection shows a warning and returns before any deletion, leaving the
            // window open.
            if (bookSelected == null || bookSelected.Count == 0)
            {
                MessageBox.Show("请选择需要清理的书本", "提示", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // This branch must match how Init filled bookSelected. In type-1 mode the keys are
            // share book ids; otherwise they are book uuids with a key-value pair as the value.
            if (DigiContext.CurrentUser.UserType == 1)
            {
                foreach (KeyValuePair<string, object> obj in bookSelected)
                {
                    // A failed delete is logged and the loop moves on to the rest, and the success
                    // message below does not depend on these results.
                    if (!HttpEngine.BookShareApi.Delete(obj.Key))
                        logger.Error("Util.Http.HttpEngine.BookShareApi.Delete return false");
                }
            }
            else
            {
                foreach (KeyValuePair<string, object> obj in bookSelected)
                {
                    // The cast relies on Init having stored the ListResFromOtherOne entry as the
                    // checkbox's DataContext. Its string list is passed on to RemoveRes together
                    // with the book's full name.
                    KeyValuePair<string, List<string>> kv = (KeyValuePair<string, List<string>>)obj.Value;
                    BookReaderApi.RemoveRes(DigiContext.CurrentUser.Uuid, DigiUtil.GetBookPDFullName(obj.Key), kv.Value);
                }
            }
            this.DialogResult = true;
            MessageBox.Show("清理成功。");
            this.Close();
        }
        #endregion

        #region 全选
        private void AllSelect_CbClick(object sender, RoutedEventArgs e)
        {
            // The checkbox Tag holds the name of the WrapPanel it controls. Appending an empty
            // string turns a null Tag into an empty string, which returns early.
            string tag = (sender as CheckBox).Tag + "";
            if (string.IsNullOrEmpty(tag)) return;
            try
            {
                // Each child whose state changes raises Checked, so Cb_Checked updates
                // bookSelected. A missing panel or a child that is not a CheckBox throws, and the
                // exception is only logged.
                WrapPanel wp = this.FindName(tag) as WrapPanel;
                foreach (CheckBox cb in wp.Children)
                {
                    cb.IsChecked = true;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }
        #endregion

        #region 取消全选
        private void AllUnselect_CbClick(object sender, RoutedEventArgs e)
        {
            string tag = (sender as CheckBox).Tag + "";
            if (string.IsNullOrEmpty(tag)) return;
            try
            {
                // Mirrors select-all. Unchecked is routed to the same handler, which removes the
                // keys.
                WrapPanel wp = this.FindName(tag) as WrapPanel;
                foreach (CheckBox cb in wp.Children)
                {
                    cb.IsChecked = false;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }
        #endregion

        #region 初始化
        public void Init()
        {
            string err = "";
            if (GlobalData.UserInfo.UserType == 1)
            {
                //获取分享列表
                List<ShareCleanItem> lst;
                // On failure the error text is logged and the list is left empty.
                bool flag = HttpEngine.BookShareApi.ListClean(out lst, out err);
                if (!flag)
                {
                    logger.Error("Util.Http.HttpEngine.BookShareApi.ListClean return false", err);
                    return;
                }

                foreach (var item in lst)
                {
                    CheckBox cb = new CheckBox();
                    cb.Content = item.BookName;
                    cb.Tag = item.BookId;
                    cb.Checked += Cb_Checked;
                    cb.Unchecked += Cb_Checked;
                    Resource_Item_01.Children.Add(cb);
                }
            }
            else
            {
                //获取我的书本资源
                List<string> myBookFullNameList = new List<string>();
                PageResult<Book> pageResult;
                // A failed query or an empty result is logged and returns, leaving the list empty.
                bool flag = Util.DB.DBEngine.BookDao.ListByUser(DigiContext.CurrentUser.Uuid, 1, 10000, out pageResult, out err);
                if (!flag)
                {
                    logger.Error("Util.DB.DBEngine.BookDao.ListByUser return false ", err);
                    return;
                }
                else if (pageResult.Records == null || pageResult.Records.Count == 0)
                {
                    logger.Error("pageResult.Records is empty");
                    return;
                }
                else
                {
                    foreach (var book in pageResult.Records)
                    {
                        // Book uuids are converted to the full-name form passed to BookReaderApi,
                        // and the clear handler applies the same conversion to each key.
                        myBookFullNameList.Add(DigiUtil.GetBookPDFullName(book.Uuid));
                    }
                }

                var otherOneShared = BookReaderApi.ListResFromOtherOne(DigiContext.CurrentUser.Uuid, myBookFullNameList);
                foreach (var kv in otherOneShared)
                {
                    // Keys of the returned map are matched against book uuids to find a display
                    // name, and entries with no matching book are skipped.
                    var items = pageResult.Records.Where(o => o.Uuid == kv.Key).ToList();
                    if (items == null || items.Count == 0) continue;
                    
                    CheckBox cb = new CheckBox();
                    cb.Content = items[0].BookName;
                    cb.Tag = kv.Key;
                    // The whole key-value pair is kept as DataContext so the clear handler can
                    // read its resource list without another query.
                    cb.DataContext = kv;
                    cb.Checked += Cb_Checked;
                    cb.Unchecked += Cb_Checked;
                    Resource_Item_01.Children.Add(cb);
                }
            }
            
        }

        /// <summary>
        /// Handles both Checked and Unchecked. The key checks make repeated events harmless, and
        /// Tag is always set by Init for the checkboxes it creates.
        /// </summary>
        private void Cb_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            if (cb == null) return;
            //更新状态
            if ((bool)cb.IsChecked)
            {
                if (!this.bookSelected.ContainsKey(cb.Tag.ToString()))
                {
                    this.bookSelected.Add(cb.Tag.ToString(), cb.DataContext);
                }
            }
            else
            {
                if (this.bookSelected.ContainsKey(cb.Tag.ToString()))
                {
                    this.bookSelected.Remove(cb.Tag.ToString());
                }
            }
        }
        #endregion

        #region 移动
        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Clicks that start on a button are left to the button, and a press anywhere else
            // drags the window.
            if (e.Source is Button) return;
            this.DragMove();
        }
        #endregion



        /// <summary>
        /// Flashes the drop-shadow color of MainBody from grey to white, 200 ms per pass repeated 3
        /// times, and holds white at the end. MainBody's Effect must be a DropShadowEffect, or the
        /// property path cannot be resolved.
        /// </summary>
        public void Shake()
        {
            Storyboard storyboard = new Storyboard();
            ColorAnimation animation = new ColorAnimation();
            animation.To = Color.FromRgb(255, 255, 255);
            animation.From = Color.FromRgb(133, 132, 132);
            animation.FillBehavior = FillBehavior.HoldEnd;
            //动画时间
            animation.Duration = TimeSpan.FromMilliseconds(200);
            //往返循环3次
            animation.RepeatBehavior = new RepeatBehavior(3);
            //设置故事板的动画对象
            Storyboard.SetTarget(animation, MainBody);
            //设置故事板的动画控制属性
            Storyboard.SetTargetProperty(animation, new PropertyPath("(UIElement.Effect).(DropShadowEffect.Color)"));

            //把动画加入故事板
            storyboard.Children.Add(animation);
            //开始故事板     
            storyboard.Begin();
        }

        /// <summary>
        /// These forward to Window.ShowDialog and Window.Close, so DialogHandler can drive this
        /// Window like its UserControl dialogs. It is shown modally, as clearing sets DialogResult.
        /// </summary>
        void DialogControl.Show() => this.ShowDialog();
        void DialogControl.Close() => this.Close();
    }
}
