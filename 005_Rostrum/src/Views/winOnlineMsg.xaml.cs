/*
 * Shows a window that pages through the online messages in GlobalData.OnlineMsg.OnlineMsgList, one
 * picture at a time. The index field selects the current message: the previous and next commands
 * wrap it around the list, load that message's picture into ImgSrc and fade it in, and the jump
 * and close commands read the same index. Closing marks the current message as read on a
 * background task, and jumping closes first and then navigates to the message's module and URL.
 */
namespace Rostrum.Views
{
    using Rostrum.Controls;
    using Rostrum.Entity;
    using Rostrum.Util;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Imaging;

    public partial class winOnlineMsg : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Current position in OnlineMsgList; it starts at 0, so the constructor shows the first
        /// message and needs a non-empty list.
        /// </summary>
        private int index;
        private string errMsg;
        /// <summary>
        /// A local cached image is the initial value; the constructor replaces it with the first
        /// message's picture.
        /// </summary>
        private BitmapImage imgSrc = new BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + @"Cache\Images\秋季教材更新人教（1280x500）.jpg"));

        /// <summary>
        /// The empty delegate lets OnPropertyChanged raise the event without a null check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public winOnlineMsg()
        {
            this.InitializeComponent();
            this.ImgSrc = new BitmapImage(new Uri(GlobalData.OnlineMsg.OnlineMsgList[this.index].PicUrl));
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // 0x780 is 1920, so the XAML width and height are scaled from a 1920-wide design.
            Size size = SizeCalculator.SetSizeByScreen(base.Width, base.Height, 0x780);
            base.Width = size.Width;
            base.Height = size.Height;
        }

        public void BeginAnimation()
        {
            DoubleAnimation animation = new DoubleAnimation
            {
                From = 0.0,
                To = 1.0,
                Duration = new Duration(TimeSpan.FromMilliseconds(500.0))
            };
            // Fades the image in from transparent over 500 ms each time a command changes the
            // picture.
            this.imgBox.BeginAnimation(UIElement.OpacityProperty, animation);
        }

        public void OnPropertyChanged(string name)
        {
            this.PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        public BitmapImage ImgSrc
        {
            get => 
                this.imgSrc;
            set
            {
                this.imgSrc = value;
                this.OnPropertyChanged("ImgSrc");
            }
        }

        public Visibility SwitchVisibility
        {
            get
            {
                // Paging buttons are hidden when there is at most one message.
                if (GlobalData.OnlineMsg.OnlineMsgList.Count <= 1)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        public ICommand LastAdCmd =>
            new RelayCommandAction(delegate {
                // Going back from the first message wraps to the last: with 3 messages, index 0
                // becomes 2.
                this.index--;
                if (this.index < 0)
                {
                    this.index = GlobalData.OnlineMsg.OnlineMsgList.Count - 1;
                }
                this.ImgSrc = new BitmapImage(new Uri(GlobalData.OnlineMsg.OnlineMsgList[this.index].PicUrl));
                this.BeginAnimation();
            });

        public ICommand NextAdCmd =>
            new RelayCommandAction(delegate {
                this.index++;
                // Going past the last message wraps back to index 0.
                if (this.index > (GlobalData.OnlineMsg.OnlineMsgList.Count - 1))
                {
                    this.index = 0;
                }
                this.ImgSrc = new BitmapImage(new Uri(GlobalData.OnlineMsg.OnlineMsgList[this.index].PicUrl));
                this.BeginAnimation();
            });

        public ICommand JumpCmd =>
            new RelayCommandAction(delegate {
                // The window closes first; the current message's module and URL are read after
                // that.
                this.CloseAdCmd.Execute(null);
                string module = GlobalData.OnlineMsg.OnlineMsgList[this.index].Module;
                string url = GlobalData.OnlineMsg.OnlineMsgList[this.index].Url;
                ApplicationViewModel.OnlineMsgNav(module, url);
            });

        public ICommand CloseAdCmd =>
            new RelayCommandAction(delegate {
                base.Close();
                // The id is read before the task starts; LabelReadedMsg fills errMsg by ref, and
                // nothing in this class reads it.
                string id = GlobalData.OnlineMsg.OnlineMsgList[this.index].MsgId;
                Task.Run(delegate {
                    OnlineMsgApi.LabelReadedMsg(id, ref this.errMsg);
                });
            });
    }
}
