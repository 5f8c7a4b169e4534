/*
 * Bindable state for a resource center: item lists, four search strings, totals, visibility and
 * busy flags. Each setter stores its value and then raises PropertyChanged through
 * OnPropertyChanged with the property name as a string. The ObservableCollection properties also
 * report their own adds and removes. BookList and InnerList are plain lists that notify only when
 * the whole list is replaced. Those two lists derive their totals, but the tray and recommend
 * totals are stored values that callers must set.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;

namespace BookReader.WPF.Controls
{
    public class ucResourceCenterVM : INotifyPropertyChanged
    {
        ObservableCollection<ucResourceItemModel> _OriBookList = new ObservableCollection<ucResourceItemModel>();
        public ObservableCollection<ucResourceItemModel> OriBookList
        {
            get { return _OriBookList; }
            // Replacing the collection notifies bindings of the new instance; handlers attached to
            // the old instance's CollectionChanged stay on the old one.
            set { _OriBookList = value; OnPropertyChanged("OriBookList"); }
        }

        List<ucResourceItemModel> _BookList = new List<ucResourceItemModel>();
        /// <summary>
        /// A plain List raises nothing on Add or Remove, so bindings refresh only when a new list
        /// is assigned here.
        /// </summary>
        public List<ucResourceItemModel> BookList
        {
            get { return _BookList; }
            set
            {
                _BookList = value;
                OnPropertyChanged("BookList");
                // BookListTotalCount has no setter of its own, so this is the only place its
                // change is announced.
                OnPropertyChanged("BookListTotalCount");
            }
        }

        public int BookListTotalCount
        {
            // The setter accepts null, so the count falls back to 0 instead of throwing.
            get { if (BookList== null) return 0; else return BookList.Count; }
        }


        private string _SearchMyTrayText;

        public string SearchMyTrayText
        {
            get { return _SearchMyTrayText; }
            set
            {
                _SearchMyTrayText = value;
                OnPropertyChanged("SearchMyTrayText");
            }
        }
        private string _SearchInnerText;

        public string SearchInnerText
        {
            get { return _SearchInnerText; }
            set
            {
                _SearchInnerText = value;
                OnPropertyChanged("SearchInnerText");
            }
        }
        private string _SearchMyBookText;

        public string SearchMyBookText
        {
            get { return _SearchMyBookText; }
            set
            {
                _SearchMyBookText = value;
                OnPropertyChanged("SearchMyBookText");
            }
        }
        private string _SearchRecommandText;

        public string SearchRecommandText
        {
            get { return _SearchRecommandText; }
            set
            {
                _SearchRecommandText = value;
                OnPropertyChanged("SearchRecommandText");
            }
        }

        ObservableCollection<ucResourceItemModel> _TrayList = new ObservableCollection<ucResourceItemModel>();
        public ObservableCollection<ucResourceItemModel> TrayList
        {
            get { return _TrayList; }
            set { _TrayList = value; OnPropertyChanged("TrayList"); }
        }

        /// <summary>
        /// This is a stored count, not computed from TrayList, so code that changes TrayList must
        /// also set it to keep the two in agreement.
        /// </summary>
        int _TrayListTotalCount = 0;
        public int TrayListTotalCount
        {
            get { return _TrayListTotalCount; }
            set { _TrayListTotalCount = value; OnPropertyChanged("TrayListTotalCount"); }
        }

        /// <summary>
        /// Like TrayListTotalCount, this is independent of RecommandList's actual Count.
        /// </summary>
        private int _RecommandListTotalCount = 0;
        public int RecommandListTotalCount
        {
            get { return _RecommandListTotalCount; }
            set { _RecommandListTotalCount = value; OnPropertyChanged("RecommandListTotalCount"); }
        }

        /// <summary>
        /// Unassigned, this holds Visibility's default enum value (0), which is Visibility.Visible.
        /// </summary>
        Visibility _IsShow;
        public Visibility IsShow
        {
            get { return _IsShow; }
            set { _IsShow = value; OnPropertyChanged("IsShow"); }
        }

        bool _IsBusy;
        public bool IsBusy
        {
            get { return _IsBusy; }
            set { _IsBusy = value; OnPropertyChanged("IsBusy"); }
        }

        bool _IsRecommandBusy;
        public bool IsRecommandBusy
        {
            get { return _IsRecommandBusy; }
            set { _IsRecommandBusy = value; OnPropertyChanged("IsRecommandBusy"); }
        }
        ObservableCollection<ucResourceItemModel> _OriInnerList = new ObservableCollection<ucResourceItemModel>();
        public ObservableCollection<ucResourceItemModel> OriInnerList
        {
            get { return _OriInnerList; }
            set { _OriInnerList = value; OnPropertyChanged("OriInnerList"); }
        }

        List<ucResourceItemModel> _InnerList = new List<ucResourceItemModel>();
        /// <summary>
        /// Same rule as BookList: mutate a copy and assign it, or bindings and InnerListTotalCount
        /// go stale.
        /// </summary>
        public List<ucResourceItemModel> InnerList
        {
            get { return _InnerList; }
            set
            {
                _InnerList = value;
                OnPropertyChanged("InnerList");
                OnPropertyChanged("InnerListTotalCount");
            }
        }
        public int InnerListTotalCount
        {
            // A null list reports 0, e.g. after InnerList = null.
            get { if (InnerList == null) return 0; else return InnerList.Count; }
        }

        ObservableCollection<ucResourceItemModel> _RecommandList = new ObservableCollection<ucResourceItemModel>();
        public ObservableCollection<ucResourceItemModel> RecommandList
        {
            get { return _RecommandList; }
            set { _RecommandList = value; OnPropertyChanged("RecommandList"); }
        }

        /// <summary>
        /// Starting with a no-op handler means the event is never null, so OnPropertyChanged can
        /// invoke it without a null check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = new PropertyChangedEventHandler((sender, e) => { });
        /// <summary>
        /// The name must match the property exactly; a misspelled string raises the event but
        /// bindings silently ignore it.
        /// </summary>
        public void OnPropertyChanged(string name)
        {
            PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
    }
}
