/*
 * Builds and tracks a three-row filter bar of buttons over a book list: versions in wpFuzzy,
 * grades in wpGrade and subjects in wpSubject. The rows are built from one of two sources.
 * resetData4Bookshelf uses the books on the user's shelf. resetData4Bookstore uses JSON filter
 * data that initcachedata cached, copied in by resettocache and laid out by Init. InitWrapPanel
 * rebuilds each row with an all button first and highlights the value already held in
 * bookOptionInfo. A click stores its value in bookOptionInfo, and doOption hands that object to
 * OnBookOption subscribers; which button is selected is known only by comparing each button's
 * Style with the form's resource styles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Collections.ObjectModel;
using Util.DB.Entity;
using WeldeRo;
using Rostrum.BusinessContext;
using Newtonsoft.Json;
using System.Windows.Threading;

namespace DigiBook
{
    // BookOptionForm.xaml 的交互逻辑
    public partial class BookOptionForm : UserControl
    {
        /// <summary>
        /// Books last passed to resetData4Bookshelf; the collection reference is kept, not copied.
        /// </summary>
        ObservableCollection<Book> MyBookList;
        /// <summary>
        /// 书库版本筛选数据 模糊筛选  只能获取一次
        /// </summary>
        public List<string> cachefuzzy;


        internal delegate void BookOptionDelegate(BookOptionInfo bookOptionInfo);

        /// <summary>
        /// Subscribers receive the form's live bookOptionInfo object itself, so later clicks change
        /// what they were given.
        /// </summary>
        internal event  BookOptionDelegate OnBookOption = null;

        /// <summary>
        /// Current filter state; every field starts as 全部, click handlers write into it before
        /// raising OnBookOption, and SwitchMode may replace the reference.
        /// </summary>
        public BookOptionInfo bookOptionInfo = new BookOptionInfo();

        private BookOptionInfo bookOptionInfo4Shelf = new BookOptionInfo();

        /// <summary>
        /// Store-mode filter state, saved by SwitchMode when moving to shelf mode and handed back
        /// when leaving it.
        /// </summary>
        private BookOptionInfo bookOptionInfo4Store = new BookOptionInfo();

        /// <summary>
        /// 当前目标模式
        /// </summary>
        private OpitonMode CurrentTargetMode;

        /// <summary>
        /// Working list of version names shown in wpFuzzy; filled from publisher text on the shelf
        /// or copied from cachefuzzy for the store.
        /// </summary>
        List<string> fuzzyArr = new List<string>();
        
        /// <summary>
        /// Working copy of the store's association entries that InitGrades and InitSubjects read;
        /// resettocache refills it from cachesectionGradesDic.
        /// </summary>
        List<AssociationsItem> sectionGradesDic =new List<AssociationsItem>();

        /// <summary>
        /// 是否选择书架
        /// </summary>
        bool IsSelectedBookshelf = true;


        /// <summary>
        /// 书库切换筛选项
        /// </summary>
        List<AssociationsItem> cachesectionGradesDic = new List<AssociationsItem>();

        /// <summary>
        /// 切换方法到书架
        /// </summary>
        /// <param name="myBookList"></param>
        public void resetData4Bookshelf(ObservableCollection<Book> myBookList)
        {
            MyBookList = myBookList;
            IsSelectedBookshelf = true;
            // Both working lists are emptied first so a rebuild never keeps entries from a
            // previous shelf or from the store.
            if (fuzzyArr != null)
            {
                fuzzyArr.Clear();
            }
            if (sectionGradesDic != null)
            {
                sectionGradesDic.Clear();
            }
            
            List<string> listPeriod = new List<string>();
            List<string> listsubject = new List<string>();
            List<string> listGrade = new List<string>();
            // With no books, the grade, subject and version lists stay empty and each panel ends
            // up holding only its all button.
            if (myBookList.Count != 0)
            {
                var listPublisher = myBookList.Select(d => d.Publisher).Distinct();

                listPeriod = myBookList.Select(d => d.Period).Distinct().ToList();
                listsubject = myBookList.Select(d => d.Subject).Distinct().ToList();
                listGrade = myBookList.Select(d => d.Grade).Distinct().ToList();

                for (int i = 0; i < listPeriod.Count; i++)
                {
                    if (listPeriod[i] == "小学")
                        listPeriod[i] = "1" + "小学";
                    else if (listPeriod[i] == "初中")
                        listPeriod[i] = "2" + "初中";
                    else if (listPeriod[i] == "普通初中")
                        listPeriod[i] = "2" + "初中";
                    else
                        listPeriod[i] = "3" + listPeriod[i];
                }
                var listPeriodNew = listPeriod.OrderBy(p => p).ToList();
                listPeriod = new List<string>();
                for (int i = 0; i < listPeriodNew.Count(); i++)
                {
                    if (!listPeriod.Contains(listPeriodNew[i].Substring(1, listPeriodNew[i].Length - 1)))
                        listPeriod.Add(listPeriodNew[i].Substring(1, listPeriodNew[i].Length - 1));
                }

                // Prefixes known grade names with their order digit so OrderBy sorts them 1 to 9,
                // with "其他" first as "0". Any grade not in this list gets "A" and sorts after them.
                for (int i = 0; i < listGrade.Count; i++)
                {
                    if (listGrade[i] == "一年级")
                        listGrade[i] = "1" + listGrade[i];
                    else if (listGrade[i] == "二年级")
                        listGrade[i] = "2" + listGrade[i];
                    else if (listGrade[i] == "三年级")
                        listGrade[i] = "3" + listGrade[i];
                    else if (listGrade[i] == "四年级")
                        listGrade[i] = "4" + listGrade[i];
                    else if (listGrade[i] == "五年级")
                        listGrade[i] = "5" + listGrade[i];
                    else if (listGrade[i] == "六年级")
                        listGrade[i] = "6" + listGrade[i];
                    else if (listGrade[i] == "七年级")
                        listGrade[i] = "7" + listGrade[i];
                    else if (listGrade[i] == "八年级")
                        listGrade[i] = "8" + listGrade[i];
                    else if (listGrade[i] == "九年级")
                        listGrade[i] = "9" + listGrade[i];
                    else if (listGrade[i] == "其他")
                        listGrade[i] = "0" + listGrade[i];
                    else
                        listGrade[i] = "A" + listGrade[i];
                }
                var listGradeNew = listGrade.OrderBy(p => p).ToList();
                listGrade = new List<string>();
                for (int i = 0; i < listGradeNew.Count(); i++)
                {
                    // Removes the one-character sort prefix that every grade received above.
                    listGrade.Add(listGradeNew[i].Substring(1, listGradeNew[i].Length - 1));
                }

                sectionGradesDic.AddRange(cachesectionGradesDic);

                foreach (var item in listPublisher)
                {
                    // A Publisher value can hold several versions separated by CRLF; each becomes
                    // its own button, in first-seen order and without repeats. For example,
                    // publishers "A\r\nB" and "B" give the list A, B.
                    var listArr = item.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var item2 in listArr)
                    {
                        if (!fuzzyArr.Contains(item2))
                        {
                            fuzzyArr.Add(item2);
                        }
                    }
                }
            }

            // Passing the stored value as lastVal makes the rebuilt row highlight the button the
            // user had chosen before.
            InitWrapPanel(wpGrade, listGrade, 80, new RoutedEventHandler(btnGrade0_Click), bookOptionInfo.Grade);
            InitWrapPanel(wpSubject, listsubject, 80, new RoutedEventHandler(btnSubject0_Click), bookOptionInfo.Subject);

            InitWrapPanel(wpFuzzy, fuzzyArr, 120, new RoutedEventHandler(btnFuzzy0_Click), bookOptionInfo.Fuzzy, true);


        }

        /// <summary>
        /// 书库
        /// </summary>
        public void resetData4Bookstore()
        {
            // Store mode: working lists are refilled from the caches before the panels are rebuilt
            // from them.
            IsSelectedBookshelf= false;
            resettocache();
            Init();
            // For the student and machine-test roles, compared case-insensitively, and for the
            // user named 游客, the current filter is raised at once without waiting for a click; a
            // null role simply fails the role checks.
            if (BusinessContext.CurrentUser.UserRole?.ToLower() == "student" || BusinessContext.CurrentUser.UserRole?.ToLower() == "machine-test" || BusinessContext.CurrentUser.UserName == "游客")
                doOption();
        }

        /// <summary>
        /// 初始化默认数据
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool initcachedata(string entity,string entityPress)
        {
            try
            {
                // entity holds the association JSON and entityPress the press JSON; an empty
                // entity returns false and leaves both caches untouched.
                if (string.IsNullOrEmpty(entity))
                {
                    return false;
                }

                BookPagesAssociations jsonObj = JsonConvert.DeserializeObject<BookPagesAssociations>(entity);
                BookPagesPresses BookPagesPress = JsonConvert.DeserializeObject<BookPagesPresses>(entityPress);

                FiltrateData filtrateData = new FiltrateData();
                filtrateData.Associations = jsonObj.Associations;
                filtrateData.Presses = BookPagesPress.Presses;
                // The old cachefuzzy list is emptied and then replaced by the deserialized Presses
                // list; fuzzyArr only ever receives copies of the elements, so its contents are
                // not affected.
                if (cachefuzzy!=null)
                {
                    cachefuzzy.Clear();
                }
                cachefuzzy = filtrateData.Presses;

                // cachesectionGradesDic is never reassigned, so it is cleared and refilled in
                // place.
                if (cachesectionGradesDic != null)
                {
                    cachesectionGradesDic.Clear();
                }
                // A missing data array makes AddRange throw; like malformed JSON, that lands in
                // the catch below and the call returns false.
                cachesectionGradesDic.AddRange(filtrateData.Associations);
                return true;
            }
            catch (Exception)
            {
                // Any exception is swallowed and reported only as false.
                return false;
            }
        }


        /// <summary>
        /// 重置数据到默认
        /// </summary>
        internal void resettocache()
        {
            if (fuzzyArr != null)
                {
                    fuzzyArr.Clear();
                }
                if (sectionGradesDic != null)
                {
                    sectionGradesDic.Clear();
                }

            // cachefuzzy is null until initcachedata assigns it, and in that case the version row
            // gets only its all button.
            if (cachefuzzy != null)
            {                
                // AddRange copies the elements, so later Clear calls on the working lists never
                // empty the caches.
                fuzzyArr.AddRange(cachefuzzy);
            }
            if (cachesectionGradesDic.Count!=0)
            {
                sectionGradesDic.AddRange(cachesectionGradesDic);
            }

        }

        /// <summary>
        /// 切换模式
        /// </summary>
        /// <param name="targetMode"></param>
        public void SwitchMode(OpitonMode targetMode)
        {
            // Repeating the current mode is ignored, so a second switch cannot overwrite the saved
            // store state.
            if (targetMode == CurrentTargetMode)
                return;

            if (targetMode == OpitonMode.ShelfMode)
            {
                // 书库模式的条件已经被添加到选项栏到，此时应该清除这些选项
                bookOptionInfo4Store = bookOptionInfo.Clone();
                // Shelf mode starts from a fresh object with every field at 全部.
                bookOptionInfo = new BookOptionInfo();
            }
            else
            {
                // The saved store object is reused by reference, so changes made now also change
                // bookOptionInfo4Store until the next switch to shelf mode clones it again.
                bookOptionInfo = bookOptionInfo4Store;
            }

            CurrentTargetMode = targetMode;
        }

        public BookOptionForm()
        {
            InitializeComponent();
        }

        private void Init()
        {
            InitFuzzies();

            InitGrades();

            InitSubjects();
        }

        private void InitFuzzies()
        {
            
            InitWrapPanel(wpFuzzy, fuzzyArr, 120, new RoutedEventHandler(btnFuzzy0_Click), bookOptionInfo.Fuzzy, true);
        }

        private void InitGrades()
        {
            // Grade buttons are the ClassName values of every class under the association entries
            // whose Grade is 全部; with no such entry only the all button shows.
            var a = sectionGradesDic?.Where(f => f.Grade == "全部").SelectMany(d => d.Classes).Select(e => e.ClassName).ToList();
            InitWrapPanel(wpGrade, a, 80, new RoutedEventHandler(btnGrade0_Click), bookOptionInfo.Grade);
        }

        private void InitSubjects()
        {
            // Subjects come from the first class of the first entry only; if there are no classes
            // the list is null and InitWrapPanel falls back to the all button alone.
            var a = sectionGradesDic?.SelectMany(d => d.Classes).Select(e => e.Subjects).FirstOrDefault()?.ToList();
            InitWrapPanel(wpSubject,a, 80, new RoutedEventHandler(btnSubject0_Click), bookOptionInfo.Subject);
        }

        private void InitWrapPanel(WrapPanel wp, List<string> contents , int width, RoutedEventHandler routedEventHandler
            ,string lastVal = "",bool isFuzzy=false)
        {
            // The all button starts in its selected style and keeps it unless an item matches
            // lastVal.
            Button quanbuBtn = new Button()
            {
                VerticalAlignment =VerticalAlignment.Top,
                 
            };

            // Version rows use the wider styles and the label 全部版本; the other rows use the short
            // styles and 全部.
            if (isFuzzy)
            {
                quanbuBtn.Style = this.Resources["menu_btnStyle_First"] as Style;
                quanbuBtn.Content = "全部版本";
            }
            else
            {
                quanbuBtn.Style = this.Resources["menu_btnStyle_short"] as Style;
                quanbuBtn.Content = "全部";
            }
            quanbuBtn.Click += routedEventHandler;
            wp.Children?.Clear();

            // A null list fails the second test, so null and empty both go to the else branch.
            if (contents?.Count != 0 && contents != null)
            {
                foreach (var item in contents)
                {
                    // Literal all labels in the data are skipped so the row never gets a second
                    // all button.
                    if (item == "全部版本" || item == "全部")
                    {
                        continue;
                    }

                    Button btn = new Button()
                    {
                        Content = item,
                        VerticalAlignment = VerticalAlignment.Top,
                        DataContext = item
                    };
                    btn.Click += routedEventHandler;

                    // The item equal to lastVal gets the selected style and the all button
                    // switches to its unselected style. Example: with lastVal 三年级 in a grade row,
                    // 三年级 becomes menu_btnStyle_short and 全部 becomes normal_btnStyle_short.
                    if (lastVal == item)
                    {
                        if (isFuzzy)
                        {//主版本
                            btn.Style = this.Resources["menu_btnStyle"] as Style;
                            quanbuBtn.Style = this.Resources["menu_btnStyle_short_All"] as Style;
                        }
                        else
                        {
                            btn.Style = this.Resources["menu_btnStyle_short"] as Style;
                            quanbuBtn.Style = this.Resources["normal_btnStyle_short"] as Style;
                        }
                        
                    }
                    else
                    {
                        if (isFuzzy)
                        {//副本
                            btn.Style = this.Resources["normal_btnStyle"] as Style;
                        }
                        else
                            btn.Style = this.Resources["normal_btnStyle_short"] as Style;
                    }
                    wp.Children.Add(btn);
                }

                // Inserting after the loop keeps the all button at index 0, which Reset relies on.
                wp.Children.Insert(0, quanbuBtn);
            }
            else
            {
                wp.Children.Add(quanbuBtn);
            }
        }

        private void btnFuzzy0_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            if (null == btn)
                return;

            // The all-versions button yields 全部版本 here, since getOptionItemValue only maps 全部 to
            // empty.
            var edtion1 = getOptionItemValue(btn.Content.ToString().Trim());

            // Repeat clicks on the same version are ignored; for the all-versions button the
            // stored value is 全部, not 全部版本, so this check never matches it.
            if (edtion1 == bookOptionInfo.Fuzzy)
                return;

            SetFuzzy(btn, edtion1);
            doOption();
        }

        public void Reset()
        {
            // An exception in any row, such as an empty panel with no Children[0], skips the
            // remaining rows and is swallowed.
            try
            {
               

                // Children[0] is each row's all button; raising Click runs the normal handler, so
                // each row whose value changes raises OnBookOption, up to three times.
                var btn = wpFuzzy.Children[0] as Button;
                btn.RaiseEvent(new RoutedEventArgs(Button.ClickEvent, btn));

                

                var btn2 = wpGrade.Children[0] as Button;
                btn2.RaiseEvent(new RoutedEventArgs(Button.ClickEvent, btn2));

                var btn3 = wpSubject.Children[0] as Button;
                btn3.RaiseEvent(new RoutedEventArgs(Button.ClickEvent, btn3));

            }
            catch (Exception)
            { 
            }
        }

        /// <summary>
        /// Moves the selection mark in wpFuzzy to btn and stores the version. The loop gives an all
        /// button showing menu_btnStyle_First the unselected all style, then stops after demoting
        /// the first menu_btnStyle button.
        /// </summary>
        public void SetFuzzy(Button btn, string edtion1)
        {

            //重置为之前
            foreach (var item in wpFuzzy.Children)
            {
                //独立按钮
                if (item is Button && (item as Button).Style == (this.Resources["menu_btnStyle_First"] as Style))
                {
                    (item as Button).Style = this.Resources["menu_btnStyle_short_All"] as Style;
                }

                //重置为加载副本
                if (item is Button && (item as Button).Style == (this.Resources["menu_btnStyle"] as Style))
                {
                    (item as Button).Style = this.Resources["normal_btnStyle"] as Style;
                    // Only one version button is expected to carry menu_btnStyle, so the search
                    // stops at the first one found.
                    break;
                }
            }

            // Choosing all versions stores 全部, which QueryFuzzy turns into an empty query value.
            if (edtion1 == "全部版本")
            {
                btn.Style = this.Resources["menu_btnStyle_First"] as Style;
                bookOptionInfo.Fuzzy = "全部";
            }
            else
            {
                bookOptionInfo.Fuzzy = edtion1;
            }
            //设置为加载主版本
            btn.Style = this.Resources["menu_btnStyle"] as Style;

        }

        private void ResetGradeArr(string section)
        {
            List<string> gradeArr = null;

            if (string.IsNullOrEmpty(section) || section.Trim() == "全部")
                gradeArr = sectionGradesDic?.SelectMany(d => d.Classes).Select(e => e.ClassName).ToList();
            else
                gradeArr = sectionGradesDic?.Where(d => d.Grade == section).SelectMany(d => d.Classes).Select(e => e.ClassName).ToList();

            foreach (var item in wpGrade.Children)
            {
                Button btnItem = item as Button;
                if (gradeArr.Exists(o => o == (string)btnItem.Content))
                {
                    btnItem.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// 年级分类点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGrade0_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            if (null == btn)
                return;

            // The all button's 全部 becomes an empty string; Grade starts as 全部, so the first click
            // on it goes through and later ones are ignored.
            var grade1 = getOptionItemValue(btn.Content.ToString().Trim());

            if (grade1 == bookOptionInfo.Grade)
                return;

            // SetGrade alone notifies no one; doOption then publishes the new value.
            SetGrade(btn, grade1);
            doOption();
           
        }
        public void SetGrade(Button btn, string grade1)
        {
            foreach (var item in wpGrade.Children)
            {
                // The first button with the selected short style is demoted; InitWrapPanel leaves
                // one such button per row when the items have no repeats.
                if (item is Button && (item as Button).Style == (this.Resources["menu_btnStyle_short"] as Style))
                {
                    (item as Button).Style = this.Resources["normal_btnStyle_short"] as Style;
                    break;
                }
            }
            btn.Style = this.Resources["menu_btnStyle_short"] as Style;

            bookOptionInfo.Grade = grade1;
        }

        private void btnSubject0_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            if (null == btn)
                return;

            var subject1 = getOptionItemValue(btn.Content.ToString().Trim());

            if (subject1 == bookOptionInfo.Subject)
                return;

            // Same selection swap as SetGrade, done inline for the subject row.
            foreach (var item in wpSubject.Children)
            {
                if (item is Button && (item as Button).Style == (this.Resources["menu_btnStyle_short"] as Style))
                {
                    (item as Button).Style = this.Resources["normal_btnStyle_short"] as Style;
                    break;
                }
            }

            

            btn.Style = this.Resources["menu_btnStyle_short"] as Style;

            // The all button stores an empty Subject, which QuerySubject, like the value 全部, reads
            // as no filter.
            bookOptionInfo.Subject = subject1;

            doOption();
        }

        private void doOption()
        {
            // Nothing happens when no handler is attached.
            if (null != OnBookOption)
            { 
                OnBookOption(bookOptionInfo);
            }
        }

        private string getOptionItemValue(string val)
        {
            // Trims and maps the label 全部 to an empty string; for example " 全部 " gives "" and "
            // 三年级 " gives "三年级".
            return val.Trim() == "全部" ? "" : val.Trim();
        }

        public void ResetMyBooksFilter(List<Book> myBookList)
        {
            // Hides grade and subject buttons whose text matches no book's Grade or Subject
            // exactly, while 全部 always stays visible; buttons are only shown or hidden, never
            // removed, so a later call can bring them back.
            foreach (var item in wpGrade.Children)
            {
                Button btnItem = item as Button;
                Book book = myBookList.FirstOrDefault(p => p.Grade == btnItem.Content.ToString());
                if (book!=null || btnItem.Content.ToString()== "全部")
                    btnItem.Visibility = Visibility.Visible;
                else
                    btnItem.Visibility = Visibility.Collapsed;
            }
            foreach (var item in wpSubject.Children)
            {
                Button btnItem = item as Button;
                Book book = myBookList.FirstOrDefault(p => p.Subject == btnItem.Content.ToString());
                if (book != null || btnItem.Content.ToString() == "全部")
                    btnItem.Visibility = Visibility.Visible;
                else
                    btnItem.Visibility = Visibility.Collapsed;
            }
        }

    }

    /// <summary>
    /// 图书选项信息类
    /// </summary>
    public class BookOptionInfo
    {
        /// <summary>
        /// The plain getters turn null or empty into an empty string, while the Query getters also
        /// turn 全部 into empty, so for a query 全部 and empty both mean no filter.
        /// </summary>
        private string fuzzy = "全部";
        private string section = "全部";
        private string grade = "全部";
        private string subject = "全部";

        public string Fuzzy
        {
            get
            {
                if (string.IsNullOrEmpty(fuzzy))
                    return "";

                return fuzzy;
            }
            set
            {
                fuzzy = value;
            }
        }

        /// <summary>
        /// Example: with fuzzy set to 全部, Fuzzy gives 全部 and QueryFuzzy gives empty; with fuzzy
        /// null, both give empty.
        /// </summary>
        public string QueryFuzzy
        {
            get
            {
                if (string.IsNullOrEmpty(fuzzy)|| fuzzy =="全部")
                    return "";

                return fuzzy;
            }
        }

        public string Section
        {
            get
            {
                if (string.IsNullOrEmpty(section))
                    return "";

                return section;
            }
            set
            {
                section = value;
            }
        }

        public string QuerySection
        {
            get
            {
                if (string.IsNullOrEmpty(section) || section == "全部")
                    return "";

                return section;
            }
        }
        public string Grade
        {
            get
            {
                if (string.IsNullOrEmpty(grade))
                    return "";

                return grade;
            }
            set
            {
                grade = value;
            }
        }

        public string QueryGrade
        {
            get
            {
                if (string.IsNullOrEmpty(grade) || grade == "全部")
                    return "";

                return grade;
            }
        }

        public string Subject
        {
            get
            {
                if (string.IsNullOrEmpty(subject))
                    return "";

                return subject;
            }
            set
            {
                subject = value;
            }
        }
        public string QuerySubject
        {
            get
            {
                if (string.IsNullOrEmpty(subject) || subject == "全部")
                    return "";

                return subject;
            }
        }

        /// <summary>
        /// Copies through the getters, so a null field becomes an empty string in the clone.
        /// </summary>
        public BookOptionInfo Clone()
        {
            BookOptionInfo bookOption = new BookOptionInfo();
            bookOption.Fuzzy = Fuzzy;
            bookOption.Section = Section;
            bookOption.Grade = Grade;
            bookOption.Subject = Subject;

            return bookOption;
        }

        /// <summary>
        /// A null source leaves this object unchanged.
        /// </summary>
        public void Copy(BookOptionInfo src)
        {
            if (null != src)
            {
                Fuzzy = src.Fuzzy;
                Section = src.Section;
                Grade = src.Grade;
                Subject = src.Subject;
            }
        }

        /// <summary>
        /// Resets to no filter: Fuzzy goes back to 全部 and the others to empty, which the Query
        /// getters treat the same way.
        /// </summary>
        public void Empty()
        {
            Fuzzy = "全部";
            Section = "";
            Grade = "";
            Subject = "";
        }
    }
    /// <summary>
    /// 上下架数据模糊筛选 暂时不用
    /// </summary>
    class BookPagesPress
    {
        /// <summary>
        /// Response envelope whose data member is a single object holding uuid and filtrate.
        /// </summary>
        [JsonProperty("code")]
        public long Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public BookPagesPressData Data { get; set; }
    }

    /// <summary>
    /// 学段数据请求
    /// </summary>
    class BookPagesAssociations
    {
        /// <summary>
        /// Envelope initcachedata reads from the association JSON; data is an array of
        /// AssociationsItem entries.
        /// </summary>
        [JsonProperty("code")]
        public long Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public AssociationsItem[] Associations { get; set; }
    }

    /// <summary>
    /// 非学段数据请求
    /// </summary>
    class BookPagesPresses
    {
        [JsonProperty("code")]
        public long Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        /// <summary>
        /// data must be a JSON array of strings; its entries become the cached version names.
        /// </summary>
        [JsonProperty("data")]
        public List<string> Presses { get; set; }
    }
    public class BookPagesPressData
    {
        /// <summary>
        /// Holds uuid and filtrate from the data object of BookPagesPress.
        /// </summary>
        [JsonProperty("uuid")]
        public int Uuid { get; set; }

        [JsonProperty("filtrate")]
        public string Filtrate { get; set; }
    }
}
