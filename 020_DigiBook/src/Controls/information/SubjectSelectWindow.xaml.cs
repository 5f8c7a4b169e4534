/*
 * A modal picker for grade, class and subject within one school, made of three list boxes that
 * snap to 30-pixel rows. On load it fetches the school's grades and builds fixed classes 1 to 60.
 * It then loads subjects for the chosen grade and preselects values from an optional TeachInfo;
 * selecting a grade reloads the subjects. Scroll, touch and click handlers turn a vertical offset
 * into a row index (offset / 30), so the row at the top of a list is the selected one. Confirm
 * stores the choice in a static field read through GetResultData, shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DigiBook.Controls.information
{
    /// <summary>
    /// subjectSelectWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SubjectSelectWindow : Window
    {
        public delegate void OnConfirmEventHandler(Entity.TeachInfo info);
        /// <summary>
        /// Values to preselect; stays null when the one-argument constructor is used.
        /// </summary>
        DigiBook.Entity.TeachInfo defInfo = null;
        private string SchoolId = "";
        /// <summary>
        /// Static, so it keeps the last confirmed choice across windows; closing without confirming
        /// leaves the previous value.
        /// </summary>
        private static Entity.TeachInfo ResultInfo;
        public SubjectSelectWindow(string SchoolId, DigiBook.Entity.TeachInfo teachInfo)
        {
            defInfo = teachInfo;
            this.SchoolId = SchoolId;
            InitializeComponent();
        }
        public SubjectSelectWindow(string SchoolId)
        {
            this.SchoolId = SchoolId;
            InitializeComponent();
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            InitData();
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            // An empty school id closes the window at once without loading anything.
            if (SchoolId == "")
            {
                Shut();
                return;
            }
            this.grades_lb.Items.Clear();
            object gradeItem = null;
            List<int> grades = DigiBook.Utils.HttpUtils.GetGradeList(SchoolId);
            string gradeBy = "";
            int GradeIndex = 0;
            // Grades are sorted ascending and the default is the second one when there are more
            // than two; for example [9, 7, 8] becomes [7, 8, 9] and "8" is chosen. A grade
            // matching defInfo overrides this.
            if (grades.Count > 0)
            {
                grades.Sort();
                if (grades.Count > 2)
                {
                    GradeIndex = 1;
                }
                gradeBy = grades[GradeIndex].ToString();
                for (int idx = 0; idx < grades.Count; idx++)
                {
                    int grade = grades[idx];
                    ListBoxItem item = new ListBoxItem
                    {
                        Content = Entity.TeachInfo.CaseGrade(grade),
                        Tag = grade
                    };
                    item.Selected += Grade_Selected;
                    this.grades_lb.Items.Add(item);
                    if (defInfo != null && defInfo.GradeBy == grade)
                    {
                        gradeItem = item;
                        GradeIndex = idx;
                        gradeBy = grade.ToString();
                    }
                }
            }
            else
            {
                // With no grades a blank row is shown and gradeBy stays empty, so LoadSubject
                // returns with an empty subject list.
                ListBoxItem item = new ListBoxItem();
                this.grades_lb.Items.Add(item);
            }
            // Forces the template to build so SetSelect can find the list's ScrollViewer as its
            // first visual child.
            this.grades_lb.UpdateLayout();
            if (gradeItem != null)
            {
                SetSelect(grades_lb, GradeIndex);
            }
            else
            {
                SetSelect(grades_lb, GradeIndex);
            }
            this.classes_lb.Items.Clear();
            ListBoxItem classItem = null;
            // Classes 1 to 60 are fixed; the matching default class is selected, otherwise row
            // index 1.
            for (int i = 1; i <= 60; i++)
            {
                ListBoxItem item = new ListBoxItem();
                item.Content = i.ToString("（0）班");
                this.classes_lb.Items.Add(item);
                // Matches on the displayed text, so defInfo.ClassBy must look like "（5）班", the
                // output of the "（0）班" format for 5.
                if (defInfo != null && defInfo.ClassBy == item.Content?.ToString())
                {
                    classItem = item;
                }
            }
            this.classes_lb.UpdateLayout();
            if (classItem != null)
            {
                SetSelect(this.classes_lb, this.classes_lb.Items.IndexOf(classItem));
            }
            else
            {
                SetSelect(this.classes_lb, 1);
            }
            // Selecting the grade above has already raised Grade_Selected, which loaded subjects
            // without a default. This call reloads them so the default subject can be preselected.
            LoadSubject(gradeBy, defInfo == null ? null : defInfo.SubjectId);
        }

        /// <summary>
        /// 年级 控件选中事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grade_Selected(object sender, RoutedEventArgs e)
        {
            var lbi = sender as ListBoxItem;
            if (lbi != null)
            {
                // Tag holds the grade number, so the subject query receives it as a string such as
                // "8".
                LoadSubject(lbi.Tag?.ToString());
            }
        }

        /// <summary>
        /// 加载学科数据
        /// </summary>
        /// <param name="grade"></param>
        public void LoadSubject(string grade, string defValue = null)
        {
            // The list is cleared before the blank-grade check, so a blank grade leaves it empty.
            this.subjects_lb.Items.Clear();
            object subjectItem = null;
            if (string.IsNullOrWhiteSpace(grade)) return;
            // Keys are display names and values are subject ids; rows follow the dictionary's
            // enumeration order.
            Dictionary<string, string> subjects = DigiBook.Utils.HttpUtils.GetSubjectByGrade(grade);
            int SubjectIndex = 0;
            if (subjects != null && subjects.Count > 0)
            {
                if (subjects.Count > 2)
                {
                     SubjectIndex = 1;
                }
                foreach (var subject in subjects)
                {
                    ListBoxItem item = new ListBoxItem
                    {
                        Content = subject.Key,
                        Tag = subject.Value
                    };
                    this.subjects_lb.Items.Add(item);
                    // A matching default subject is selected; otherwise SubjectIndex,
                    // row 1 when there are more than two subjects.
                    if (defValue != null && defValue == subject.Value)
                    {
                        subjectItem = item;
                    }
                }
            } else
            {
                // A blank row keeps the list from being empty when no subjects come back.
                ListBoxItem item = new ListBoxItem();
                this.subjects_lb.Items.Add(item);
            }
            this.subjects_lb.UpdateLayout();
            if (subjectItem != null)
            {
                SetSelect(this.subjects_lb, this.subjects_lb.Items.IndexOf(subjectItem));
            }
            else
            {
                SetSelect(this.subjects_lb, SubjectIndex);
            }
        }

        public void Shut()
        {
            this.Close();
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            var subjectItem = subjects_lb.SelectedItem as ListBoxItem;
            var classItem = classes_lb.SelectedItem as ListBoxItem;
            var gradeItem = grades_lb.SelectedItem as ListBoxItem;
            // GradeBy reads the boxed int from the grade row's Tag and falls back to 0 when the
            // tag is not an int, as on the blank placeholder row.
            ResultInfo = new Entity.TeachInfo
            {
                Subject = subjectItem.Content?.ToString(),
                SubjectId = subjectItem.Tag?.ToString(),
                ClassBy = classItem.Content?.ToString(),
                GradeBy = (gradeItem.Tag as int?) ?? 0,
                SchoolId = SchoolId
            };
            Shut();
        }

        private void Close_btnClick(object sender, RoutedEventArgs e)
        {
            Shut();
        }
        #region 选择框滚动挑转
        private void List_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // The viewer's Tag remembers the last snapped offset; the first event seeds it from
            // the current offset.
            e.Handled = true;
            ScrollViewer viewer = sender as ScrollViewer;
            double sizeByScroll = 0;
            if (viewer.Tag == null)
            {
                sizeByScroll = viewer.VerticalOffset;
                viewer.Tag = sizeByScroll;
            }
            else
            {
                sizeByScroll = (double)viewer.Tag;
            }
            var sizeByLast = viewer.VerticalOffset;
            // Changes under one pixel are ignored, including the event raised by this handler's
            // own ScrollToVerticalOffset to the snapped value.
            if (Math.Abs(sizeByLast - sizeByScroll) < 1) return;
            // Each scroll event moves exactly one 30-pixel row whatever the distance: from Tag 60,
            // scrolling down gives 90 and row 3 is selected, and scrolling up from 0 stays at 0.
            if (sizeByLast == 0)
            {
                //滚动到顶部
                sizeByScroll = 0;
            }
            else if (e.VerticalChange > 0)
            {
                //行高为30
                sizeByScroll += 30;
            }
            else
            {
                if (sizeByScroll > 0)
                {
                    sizeByScroll -= 30;
                }
            }
            viewer.Tag = sizeByScroll;
            viewer.ScrollToVerticalOffset(sizeByScroll);
            SetSelect(viewer, sizeByScroll);
        }
        /// <summary>
        /// 触屏判断滚动方向
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScrollViewer_TouchUp(object sender, System.Windows.Input.TouchEventArgs e)
        {
            var viewer = sender as ScrollViewer;
            var sizeByLast = viewer.VerticalOffset;
            // A move under one pixel since touch-down counts as a tap. Otherwise the offset snaps
            // down to a whole row, so 95 becomes 90 and row 3 is selected.
            if (Math.Abs(sizeByLast - touchOffsetY) < 1) return;
            if (sizeByLast == 0)
            {
                //滚动到顶部
                touchOffsetY = 0;
            }
            else if (sizeByLast > 0)
            {
                //偏移数只能是30的倍数
                touchOffsetY = (int)(sizeByLast / 30) * 30;
            }
            viewer.ScrollToVerticalOffset(touchOffsetY);
            SetSelect(viewer, touchOffsetY);
        }
        /// <summary>
        /// One field shared by all three lists; each TouchDown overwrites it with that list's
        /// current offset.
        /// </summary>
        private double touchOffsetY = 0;
        private void ScrollViewer_TouchDown(object sender, System.Windows.Input.TouchEventArgs e)
        {
            var viewer = sender as ScrollViewer;
            touchOffsetY = viewer.VerticalOffset;
        }
        /// <summary>
        /// 设置控件行选中
        /// </summary>
        /// <param name="viewer"></param>
        /// <param name="offset"></param>
        private void SetSelect(ScrollViewer viewer, double offset)
        {
            // Relies on the ScrollViewer being a direct visual child of its ListBox; an offset
            // past the last row selects nothing.
            var child = VisualTreeHelper.GetParent(viewer) as ListBox;
            int index = (int)(offset / 30);
            if (index >= child.Items.Count) return;
            var itemBox = child.Items.GetItemAt(index) as ListBoxItem;
            if (itemBox == null) return;
            itemBox.IsSelected = true;
        }
        /// <summary>
        /// 设置控件行选中
        /// </summary>
        /// <param name="list"></param>
        /// <param name="index"></param>
        private void SetSelect(ListBox list, int index)
        {
            // An index past the end is clamped to the last row, so asking for row 1 in a one-row
            // list selects row 0. The list then scrolls that row to the top.
            if (list.Items.Count <= 0) return;
            if (index >= list.Items.Count)
                index = list.Items.Count - 1;
            var itemBox = list.Items.GetItemAt(index) as ListBoxItem;
            if (itemBox == null) return;
            itemBox.IsSelected = true;
            var viewer = VisualTreeHelper.GetChild(list, 0) as ScrollViewer;
            viewer.ScrollToVerticalOffset(index * 30);
        }
        /// <summary>
        /// 选中当前对象
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListBoxItem_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var item = sender as ListBoxItem;
            var list = item.Parent as ListBox;
            var viewer = VisualTreeHelper.GetChild(list, 0) as ScrollViewer;
            // Storing the row offset in the viewer's Tag makes the next scroll event start from
            // this row.
            int index = list.Items.IndexOf(sender);
            // Clicking a row records its offset, selects it and scrolls it to the top.
            viewer.Tag = index * 30.0;
            SetSelect(list, index);
        }
        #endregion

        /// <summary>
        /// 获取操作结果
        /// </summary>
        /// <returns></returns>
        public static Entity.TeachInfo GetResultData()
        {
            // Returns the last confirmed selection, or null if nothing has been confirmed yet.
            return ResultInfo;
        }
    }
}
