/*
 * Holds one resource item for a WPF list: its ids, display texts, icon and size label, with change
 * notices so bound views refresh. Reading Logo first raises LoadedEvent and then picks an icon
 * from strType. Setting strTitle also notifies strSize and Logo, so views re-read those computed
 * values. Clicks come in through ClickCmd, which passes them on to ClickEvent at most once per
 * half second; a dispatcher timer opens the gate again.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using BookCore.Entity;
using DigiBook.Entity.Book;
using BookReader.WPF.Controls;

namespace BookReader
{
    public class ucResourceItemModel : INotifyPropertyChanged
    {
        public AnnotInfo annotInfo { get; set; } = new AnnotInfo();
        public delegate void ClickDelegate(ucResourceItemModel model);
        public event ClickDelegate ClickEvent;

        public string onlineResID { get; set; }
        public string onlineUri { get; set; }
        public string onlineResType = "Other";
        public string Uri { get; set; }
        public string ChapterId { get; set; }
        public string BookId { get; set; }
        public int? RowNo{get;set;}
        public string fileId { get; set; }
        public List<filePathModel> filePathList { get; set; }
        public string Id { get; set; }
        /// <summary>
        /// Every read builds a new BitmapImage from a pack-relative URI chosen by strType. A null
        /// or unlisted type falls to the default branch, which gives the same icon as "其他".
        /// </summary>
        public BitmapImage Logo
        {
            get
            {
                // LoadedEvent fires before the icon is chosen and on every read of Logo, so
                // subscribers run each time a binding fetches the icon.
                LoadedEvent?.Invoke(this);
                switch (strType)
                {
                    case "文档":
                        return new BitmapImage(new System.Uri("/melnetor.bookReader;component/Resources/ResourceCenter/Group 28.png", UriKind.RelativeOrAbsolute));
                    case "演示文档":
                        return new BitmapImage(new System.Uri("/melnetor.bookReader;component/Resources/ResourceCenter/Group 29.png", UriKind.RelativeOrAbsolute));
                    case "演示文稿":
                        return new BitmapImage(new System.Uri("/melnetor.bookReader;component/Resources/ResourceCenter/Group 29.png", UriKind.RelativeOrAbsolute));
                    case "图片":
                        return new BitmapImage(new System.Uri("/melnetor.bookReader;component/Resources/ResourceCenter/Group 12.png", UriKind.RelativeOrAbsolute));
                    case "视频":
                        return new BitmapImage(new System.Uri("/melnetor.bookReader;component/Resources/ResourceCenter/Group 10.png", UriKind.RelativeOrAbsolute));
                    case "音频":
                        return new BitmapImage(new System.Uri("/melnetor.bookReader;component/Resources/ResourceCenter/Group 9.png", UriKind.RelativeOrAbsolute));
                    case "表格":
                        return new BitmapImage(new System.Uri("/melnetor.bookReader;component/Resources/ResourceCenter/Group 30.png", UriKind.RelativeOrAbsolute));
                    case "PDF":
                        return new BitmapImage(new System.Uri("/melnetor.bookReader;component/Resources/ResourceCenter/Group 13.png", UriKind.RelativeOrAbsolute));
                    // The switch compares text case by case, so "h5" and "H5" are both listed and
                    // map to one icon.
                    case "h5":
                        return new BitmapImage(new System.Uri("/melnetor.bookReader;component/Resources/ResourceCenter/Group 60.png", UriKind.RelativeOrAbsolute));
                    case "H5":
                        return new BitmapImage(new System.Uri("/melnetor.bookReader;component/Resources/ResourceCenter/Group 60.png", UriKind.RelativeOrAbsolute));
                    case "画廊":
                        return new BitmapImage(new System.Uri("/melnetor.bookReader;component/Resources/ResourceCenter/Group 59.png", UriKind.RelativeOrAbsolute));
                    case "互动工具":
                        return new BitmapImage(new System.Uri("/melnetor.bookReader;component/Resources/ResourceCenter/mediatool.png", UriKind.RelativeOrAbsolute));
                    case "互动":
                        return new BitmapImage(new System.Uri("/melnetor.bookReader;component/Resources/ResourceCenter/mediatool.png", UriKind.RelativeOrAbsolute));
                    case "思维导图":
                        return new BitmapImage(new System.Uri("/melnetor.bookReader;component/Resources/ResourceCenter/mind.png", UriKind.RelativeOrAbsolute));

                    case "其他":
                        return new BitmapImage(new System.Uri("/melnetor.bookReader;component/Resources/ResourceCenter/Group 15.png", UriKind.RelativeOrAbsolute));
                    case "文件夹":
                        return new BitmapImage(new System.Uri("/melnetor.bookReader;component/Resources/ResourceCenter/cloudplan@2x.png", UriKind.RelativeOrAbsolute));
                    default:
                        return new BitmapImage(new System.Uri("/melnetor.bookReader;component/Resources/ResourceCenter/Group 15.png", UriKind.RelativeOrAbsolute));

                }

            }
        }

        string _strTitle;
        public string strTitle
        {
            get { return _strTitle; }
            // strSize and Logo are computed and have no setters, so a bound view re-reads them
            // only when a notice names them. A title change is the only place in this class that
            // raises those notices.
            set
            {
                _strTitle = value;
                OnPropertyChanged("strTitle");
                OnPropertyChanged("strSize");
                OnPropertyChanged("Logo");
            }
        }
        public string strType { get; set; }
        public string strTypeDisplay
        {
            get
            {
                // Only lowercase "h5" is rewritten for display. Any other value is shown as
                // stored, including null.
                if (strType == "h5") return "H5";
                else
                    return strType;
            }
        }
        public int TypeId { get; set; }

        public string strSize
        {
            get
            {
                try
                {
                    // A zero size shows as an empty label rather than "0B". If formatting throws,
                    // the catch also yields an empty string.
                    if (Size == 0) return "";
                    return ToGB(Size, 1024);
                }
                catch (System.Exception)
                {

                    return "";
                }
            }
        }

        /// <summary>
        /// Divides by mod until the value drops below mod, and counts the divisions to pick a unit.
        /// With mod 1024, 1536000 becomes 1500 and then about 1.46, so index 2 and "1MB". 1536
        /// becomes 1.5, which Math.Round's default to-even rounding turns into "2KB". An index past
        /// PB would throw, and strSize catches that.
        /// </summary>
        public string ToGB(double size, double mod)
        {
            string[] unit = new string[] { "B", "KB", "MB", "GB", "TB", "PB" };
            int index = 0;
            while (size >= mod)
            {
                size = size / mod;
                index++;
            }
            return Math.Round(size) + unit[index];
        }
        int _Size;
        public int Size
        {
            get { return _Size; }
            set { _Size = value; OnPropertyChanged("Size"); }
        }
        string _strTime;
        public string strTime
        {
            get { return _strTime; }
            set { _strTime = value; OnPropertyChanged("strTime"); }
        }

        public bool _IsAddable = true;

        public bool IsAddable
        {
            get { return _IsAddable; }
            set { _IsAddable = value; OnPropertyChanged("IsAddable"); }
        }



        /// <summary>
        /// The getter returns Hidden for the folder type whatever is stored, yet the setter still
        /// stores and notifies. Hidden keeps the element's layout space, unlike Collapsed.
        /// </summary>
        public Visibility _IsBookResource = Visibility.Visible;
        public Visibility IsBookResource
        {
            get
            {
                if (strType == "文件夹")
                {
                    return Visibility.Hidden;
                }
                else
                    return _IsBookResource;
            }
            set { _IsBookResource = value; OnPropertyChanged("IsBookResource"); }
        }


        /// <summary>
        /// canClick and clickTimer together throttle clicks. canClick is cleared on an accepted
        /// click and set again by the timer's tick.
        /// </summary>
        private bool canClick = true;
        private readonly DispatcherTimer clickTimer = new DispatcherTimer();

        public ucResourceItemModel()
        {
            // The half-second interval is the window in which further clicks are dropped.
            clickTimer.Interval = TimeSpan.FromSeconds(0.5);
            clickTimer.Tick += ClickTimer_Tick;
        }

        /// <summary>
        /// Stopping here makes the timer fire once per accepted click instead of repeating.
        /// </summary>
        private void ClickTimer_Tick(object sender, EventArgs e)
        {
            canClick = true;
            clickTimer.Stop();
        }

        public ICommand ClickCmd
        {
            get
            {
                // Each read of ClickCmd makes a new RelayCommand. The throttle state lives in this
                // model's fields, so every command instance shares it. Clicks in the window are
                // dropped, not queued: with clicks at 0 s, 0.2 s and 0.6 s, only the first and
                // third reach ClickEvent.
                return new RelayCommand(() =>
                {
                    if (canClick)
                    {
                        canClick = false;
                        clickTimer.Start();
                        ClickEvent?.Invoke(this);
                    }
                }
                );
            }
        }

        public delegate void LoadedDelegate(ucResourceItemModel model);
        public event LoadedDelegate LoadedEvent;


        /// <summary>
        /// The empty starting handler means PropertyChanged is never null, so OnPropertyChanged can
        /// invoke it without a check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = (sender, e) => { };
        public void OnPropertyChanged(string name)
        {
            this.PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
}
