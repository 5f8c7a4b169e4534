/*
 * Acts as the main window's view model. It builds a top menu and a "my center" side menu as
 * MenuItem lists whose command parameters are strings. Top-menu clicks go through SwitchMenu and
 * side-menu clicks through MyCenterMenuOpenCmd; both set CurrentPage, CurrentMyCenterPage, the
 * title, the button flags and the IsChecked state of the items. The homework, task, class and
 * report pages are gated by IsAudited, which CheckOnClass sets from a class API call; CheckOnClass
 * also refreshes the on-class state and whether the homework item is shown. A non-null
 * CurrentUcMsg works as a lock that makes side-menu clicks, and top-menu clicks made while on the
 * personal info page, return without switching. Other code can open a shelf through the
 * "SwitchBookShelf" message, and the exit and restart commands end or restart the application.
 */
using DigiBook;
using DigiBook.SDK.Context;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Student.Entity;
using Student.MessageHub;
using Student.Util;
using RelayParameterizedCommand = BookReader.WPF.Controls.RelayParameterizedCommand;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Xilium.CefGlue;

namespace Student
{
    public class MainViewModel : ViewModelBase
    {
        /// <summary>
        /// Source of the three menu lists; it is only read in the constructor.
        /// </summary>
        private readonly IDataService _dataService;
        public MainViewModel(IDataService dataService)
        {
            _dataService = dataService;
            // Each request takes a (list, error) callback; when error is non-null the callback
            // returns and the property keeps its previous value.
            _dataService.GetMenuData(
            (list, error) =>
            {
                if (error != null)
                {
                    return;
                }
                MenuList = list;
            });
            _dataService.GetMyCenterMenuListData(
            (list, error) =>
            {
                if (error != null)
                {
                    return;
                }
                MyCenterMenuList = list;
            });
            _dataService.GetMyCenterBottomMenuListData(
            (list, error) =>
            {
                if (error != null)
                {
                    return;
                }
                MyCenterBottomMenuList = list;
            });
            // GetMenu runs after the three requests and assigns MenuList and MyCenterMenuList
            // itself, so it replaces any lists the callbacks stored before this point.
            // MyCenterBottomMenuList is set only by its callback.
            GetMenu();

            // Handlers receive an argument array and only the first element is read, cast to
            // BookShelfType. Its enum name then goes through SwitchMenu's string matching. For
            // example, BookShelfType.LantevanStore becomes "LantevanStore", which opens the ShopLantevanStore
            // shelf. The handler always reports true.
            MessageHub.MessageHub.Register("SwitchBookShelf", (type) =>
            {
                this.CurrentPage = ApplicationPage.BookShelf; SwitchMenu((BookShelfType)type[0]); return true;
            });
        }
        /// <summary>
        /// Each item's CmdPar is the string that SwitchMenu or MyCenterMenuOpenCmd matches on.
        /// Reading MenuOpenCmd or MyCenterMenuOpenCmd here yields a new command object for every
        /// item. The order of MyCenterMenuList matters, because SwitchMenu takes index 0 as the
        /// report page and index 1 as the personal info page.
        /// </summary>
        public void GetMenu()
        {
            MenuList = new List<MenuItem>
            {
                new MenuItem {
                    // "Main" is the home item and starts checked; SwitchMenu maps it to
                    // ApplicationPage.Menu.
                    MenuName = "首页", Cmd = this.MenuOpenCmd, CmdPar = "Main", IsChecked = true,
                    Logo = "/Resources/Images/Menu/icon_home_nor@2x.png",
                    CheckedLogo = "/Resources/Images/Menu/icon_home_nor@2x.png",
                    MouseOverLogo="/Resources/Images/Menu/icon_home_nor@2x.png",
                },
                new MenuItem {
                    MenuName = "教材", Cmd = this.MenuOpenCmd, CmdPar = "Lantevan" ,
                     Logo = "/Resources/Images/Menu/icon_book_nor@2x.png",
                    CheckedLogo = "/Resources/Images/Menu/icon_book_nor@2x.png",
                    MouseOverLogo="/Resources/Images/Menu/icon_book_nor@2x.png",
                },
                new MenuItem {
                    MenuName = "上课", Cmd = this.MenuOpenCmd, CmdPar = "Class",
                     Logo = "/Resources/Images/Menu/icon_class_nor@2x.png",
                    CheckedLogo = "/Resources/Images/Menu/icon_class_nor@2x.png",
                    MouseOverLogo="/Resources/Images/Menu/icon_class_nor@2x.png",
                },
                new MenuItem
                {
                    MenuName = "任务", Cmd = this.MenuOpenCmd, CmdPar = "Task" ,
                     Logo = "/Resources/Images/Menu/icon_renwu_nor@2x.png",
                    CheckedLogo = "/Resources/Images/Menu/icon_renwu_nor@2x.png",
                    MouseOverLogo="/Resources/Images/Menu/icon_renwu_nor@2x.png",
                },
                new MenuItem
                {
                    MenuName = "作业", Cmd = this.MenuOpenCmd, CmdPar = "HomeWork" ,
                     Logo = "/Resources/Images/Menu/icon_zuoye_nor@2x.png",
                    CheckedLogo = "/Resources/Images/Menu/icon_zuoye_nor@2x.png",
                    MouseOverLogo="/Resources/Images/Menu/icon_zuoye_nor@2x.png",
                },
                new MenuItem
                {
                    MenuName = "我的", Cmd = this.MenuOpenCmd, CmdPar = "MyCenter",
                    Logo="/Resources/Images/Menu/icon_me_nor@2x.png",
                    CheckedLogo="/Resources/Images/Menu/icon_me_nor@2x.png",
                    MouseOverLogo="/Resources/Images/Menu/icon_me_nor@2x.png"
                }
            };
            // These items run MyCenterMenuOpenCmd, which parses CmdPar with Enum.Parse, so each
            // CmdPar here must be a MyCenterPage member name. Unlike the top items, each one has a
            // separate checked and hover image.
            MyCenterMenuList = new List<MenuItem>()
            {
                new MenuItem
                {
                    MenuName = "报告", Cmd = this.MyCenterMenuOpenCmd, CmdPar = "MyReport",
                    IsChecked = true,Logo="/Resources/Images/Menu/icon_baogao_nor@2x.png",
                     CheckedLogo="/Resources/Images/Menu/icon_baogao_ch@2x.png",
                    MouseOverLogo="/Resources/Images/Menu/icon_baogao_ch@2x.png"
                },
                new MenuItem
                {
                    MenuName = "个人信息", Cmd = this.MyCenterMenuOpenCmd, CmdPar = "MyInfo",
                    IsChecked = false,Logo="/Resources/Images/Menu/icon_gerenxinxi_nor@2x.png",
                     CheckedLogo="/Resources/Images/Menu/icon_gerenxinxi_ch@2x.png",
                    MouseOverLogo="/Resources/Images/Menu/icon_gerenxinxi_ch@2x.png"
                },
                new MenuItem
                {
                    MenuName = "联系客服", Cmd = this.MyCenterMenuOpenCmd, CmdPar = "ContactUs",
                    IsChecked = false,Logo="/Resources/Images/Menu/icon_kefu_nor@2x.png",
                     CheckedLogo="/Resources/Images/Menu/icon_kefu_ch@2x.png",
                    MouseOverLogo="/Resources/Images/Menu/icon_kefu_ch@2x.png"
                },
                new MenuItem
                {
                    MenuName = "帮助与反馈", Cmd = this.MyCenterMenuOpenCmd, CmdPar = "Help",
                    IsChecked = false,Logo="/Resources/Images/Menu/icon_bangzhu_nor@2x.png",
                     CheckedLogo="/Resources/Images/Menu/icon_bangzhu_ch@2x.png",
                    MouseOverLogo="/Resources/Images/Menu/icon_bangzhu_ch@2x.png"
                },
                new MenuItem
                {
                    MenuName = "关于", Cmd = this.MyCenterMenuOpenCmd, CmdPar = "About",
                    IsChecked = false,Logo="/Resources/Images/Menu/icon_guangyu_nor@2x.png",
                     CheckedLogo="/Resources/Images/Menu/icon_guangyu_ch@2x.png",
                    MouseOverLogo="/Resources/Images/Menu/icon_guangyu_ch@2x.png"
                },
            };
        }
        #region 变量

        private string _appTitle = "数字教材应用平台";
        #endregion

        #region 属性

        /// <summary>
        /// Set from the MvvmLight base class raises PropertyChanged only when the new title differs
        /// from the stored one.
        /// </summary>
        public string AppTitle
        {
            get { return _appTitle; }
            set
            {
                Set(ref _appTitle, value);
            }

        }

        /// <summary>
        /// Starts on Menu, the page that the "Main" target also leads to.
        /// </summary>
        private ApplicationPage _CurrentPage = ApplicationPage.Menu;

        public ApplicationPage CurrentPage
        {
            get { return _CurrentPage; }
            set
            {
                // The equality guard skips notification for repeated assignments, for example when
                // "Main" is clicked while Menu is already shown.
                if (_CurrentPage == value)
                    return;
                _CurrentPage = value;
                RaisePropertyChanged(() => CurrentPage);
            }
        }
        /// <summary>
        /// Holds the enum's default value until a sub-page is chosen.
        /// </summary>
        private MyCenterPage _CurrentMyCenterPage;

        public MyCenterPage CurrentMyCenterPage
        {
            get { return _CurrentMyCenterPage; }
            set
            {
                if (_CurrentMyCenterPage == value)
                    return;
                _CurrentMyCenterPage = value;
                RaisePropertyChanged(() => CurrentMyCenterPage);
            }
        }


        /// <summary>
        /// SwitchMenu calls this only after it sets CurrentPage to BookShelf, passing the shelf
        /// that matches the clicked target.
        /// </summary>
        private void SwitchTheBookShelf(BookShelfType i)
        {
            DigiSDKContext.SwitchBookShelf(i);
        }




        /// <summary>
        /// Sub-panel shown over the "my center" pages. While it is non-null, MyCenterMenuOpenCmd
        /// ignores every click, and SwitchMenu ignores clicks made while CurrentMyCenterPage is
        /// MyInfo.
        /// </summary>
        private UserControl _CurrentUcMsg;


        public UserControl CurrentUcMsg
        {
            get { return _CurrentUcMsg; }
            set
            {
                if (_CurrentUcMsg == value)
                    return;
                _CurrentUcMsg = value;
                RaisePropertyChanged(() => CurrentUcMsg);
            }
        }

        public Thickness _MainBorderThickness;

        /// <summary>
        /// SwitchMenu gives every target except "Main" a 20-unit right margin, and "Main" none.
        /// This and the setters below raise PropertyChanged on every assignment, even when the
        /// value is unchanged.
        /// </summary>
        public Thickness MainBorderThickness
        {
            get { return _MainBorderThickness; }
            set
            {
                _MainBorderThickness = value;
                RaisePropertyChanged(() => MainBorderThickness);
            }
        }

        public bool _IsBusy;

        /// <summary>
        /// Shown while work is in progress, together with LoadingMsg.
        /// </summary>
        public bool IsBusy
        {
            get { return _IsBusy; }
            set
            {
                _IsBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        private string _LoadingMsg;

        public string LoadingMsg
        {
            get { return _LoadingMsg; }
            set
            {
                _LoadingMsg = value;
                RaisePropertyChanged(() => LoadingMsg);
            }
        }

        public bool _IsOpenPopup;

        /// <summary>
        /// PrivateInfoCmd flips this flag and SettingInfoCmd flips IsOpenSettingPopup.
        /// </summary>
        public bool IsOpenPopup
        {
            get { return _IsOpenPopup; }
            set
            {
                _IsOpenPopup = value;
                RaisePropertyChanged(() => IsOpenPopup);
            }
        }

        public bool _IsOpenSettingPopup;

        public bool IsOpenSettingPopup
        {
            get { return _IsOpenSettingPopup; }
            set
            {
                _IsOpenSettingPopup = value;
                RaisePropertyChanged(() => IsOpenSettingPopup);
            }
        }

        public bool _IsShowMainViewBtn;

        /// <summary>
        /// SwitchMenu sets this true for every target that gets past its gates, and the "Main" case
        /// sets it back to false.
        /// </summary>
        public bool IsShowMainViewBtn
        {
            get { return _IsShowMainViewBtn; }
            set
            {
                _IsShowMainViewBtn = value;
                RaisePropertyChanged(() => IsShowMainViewBtn);
            }
        }

        public bool _IsShowSubMenu;

        /// <summary>
        /// True only on the "my center" targets; SwitchMenu clears it for every other target.
        /// </summary>
        public bool IsShowSubMenu
        {
            get { return _IsShowSubMenu; }
            set
            {
                _IsShowSubMenu = value;
                RaisePropertyChanged(() => IsShowSubMenu);
            }
        }

        public bool _IsShowReturnBtn;

        public bool IsShowReturnBtn
        {
            get { return _IsShowReturnBtn; }
            set
            {
                _IsShowReturnBtn = value;
                RaisePropertyChanged(() => IsShowReturnBtn);
            }
        }

        public bool _HomeWorkVisible = true;

        /// <summary>
        /// CheckOnClass sets this together with the homework item's IsShow, based on the homework
        /// authorization status.
        /// </summary>
        public bool HomeWorkVisible
        {
            get { return _HomeWorkVisible; }
            set
            {
                _HomeWorkVisible = value;
                RaisePropertyChanged(() => HomeWorkVisible);
            }
        }

        public bool _IsOnClass;

        /// <summary>
        /// Also raises OnClassTeacher and OnClassTips, because both getters compute their text from
        /// this flag and have no backing field of their own.
        /// </summary>
        public bool IsOnClass
        {
            get { return _IsOnClass; }
            set
            {
                _IsOnClass = value;
                RaisePropertyChanged(() => IsOnClass);
                RaisePropertyChanged(() => OnClassTeacher);
                RaisePropertyChanged(() => OnClassTips);
            }
        }

        public string _teacherName;
        /// <summary>
        /// 上课老师的名字
        /// </summary>
        public string teacherName
        {
            get { return _teacherName; }
            set
            {
                _teacherName = value;
                RaisePropertyChanged(() => teacherName);
            }
        }


        public string _MyCenterTitle;

        ///作业中心等几个页面的标题
        public string MyCenterTitle
        {
            get { return _MyCenterTitle; }
            set
            {
                _MyCenterTitle = value;
                RaisePropertyChanged(() => MyCenterTitle);
            }
        }

        /// <summary>
        /// Rebuilt on every read from GlobalData.User.AvatarUrl and raises no change notification.
        /// A null URL falls back to the default avatar packed in the Student assembly's resources.
        /// </summary>
        public ImageSource HeaderImg
        {
            get
            {
                if (GlobalData.User.AvatarUrl is null)
                {
                    return new System.Windows.Media.Imaging.BitmapImage(new Uri(@"pack://application:,,,/Student;component/Resources/Images/Logos/img_touxiang.png", UriKind.RelativeOrAbsolute));

                }
                else
                {
                    return new System.Windows.Media.Imaging.BitmapImage(new Uri(GlobalData.User.AvatarUrl, UriKind.RelativeOrAbsolute));

                }
            }
        }
        /// <summary>
        /// 老师是否正在上课中
        /// </summary>
        public string OnClassTeacher
        {
            get
            {
                if (IsOnClass)
                {
                    return "老师正在上课";
                }
                else
                {
                    return "当前没有老师在上课";
                }

            }
        }
        /// <summary>
        /// ExitCmd sets this from its parameter, and Exit closes it.
        /// </summary>
        private Window MainWindow;
        /// <summary>
        /// 老师正在上课中时按钮的显示文字
        /// </summary>
        public string OnClassTips
        {
            get
            {
                if (IsOnClass)
                {
                    return "点击“去上课”,查看进行中的任务";
                }
                else
                {
                    return "当按钮变蓝，可点击进入课堂任务";
                }
            }
        }

        /// <summary>
        /// Auto-properties raise no change notification when a list is replaced; SwitchMenu and
        /// CheckOnClass change IsChecked and IsShow on the existing items in place.
        /// </summary>
        public List<MenuItem> MenuList { get; set; }
        /// <summary>
        /// Gates the homework, task, class and report targets. It is false by default, and
        /// CheckOnClass sets it from the audit code.
        /// </summary>
        public bool IsAudited = false;
        public List<MenuItem> MyCenterMenuList { get; set; }
        public List<MenuItem> MyCenterBottomMenuList { get; set; }
        #endregion
        #region 命令

        /// <summary>
        /// Each read returns a new command, and the command parameter is expected to be the window.
        /// </summary>
        public ICommand MinimizeCommand
        {
            get
            {
                return new RelayParameterizedCommand(par =>
                {
                    (par as Window).WindowState = WindowState.Minimized;
                });
            }
        }

        public ICommand MaximizeCommand
        {
            get
            {
                // XOR with Maximized flips between the two states: Normal (0) ^ Maximized gives
                // Maximized, and Maximized ^ Maximized gives Normal.
                return new RelayParameterizedCommand(par =>
                {
                    (par as Window).WindowState ^= WindowState.Maximized;
                });
            }
        }

        public ICommand ExitCmd
        {
            get
            {
                return new RelayParameterizedCommand(par =>
                {
                    // A LoginWindow parameter ends the whole process through Exit; any other
                    // parameter closes AppViewModel.mainWindow instead.
                    MainWindow = par as Window;
                    if (MainWindow is LoginWindow)
                    {
                        Exit();
                    }
                    else
                    {
                        AppViewModel.mainWindow.Close();
                    }
                });
            }
        }

        /// <summary>
        /// Disposes the SDK context before the window closes, then Environment.Exit(0) ends the
        /// process with exit code 0 whatever other windows or threads remain.
        /// </summary>
        private void Exit()
        {
            //退出程序
            DigiSDKContext.Dispose();
            MainWindow?.Close();
            Environment.Exit(0);
        }

        public ICommand MenuOpenCmd
        {
            get
            {
                return new RelayParameterizedCommand(par =>
                {
                    SwitchMenu(par);

                });
            }
        }

        /// <summary>
        /// 切换顶部菜单业务
        /// </summary>
        /// <param name="par"></param>
        public void SwitchMenu(object par)
        {
            // Runs in stages. The gates for HomeWork and for Task/Class/MyReport can return early
            // after restoring the checked item. Next, the border, the MyInfo lock, the top-menu
            // selection and the side-menu reset apply to every target. Last, the switch sets the
            // page for the target. A string that matches no case still passes through the shared
            // stages, so for example its side-menu checks are cleared while the page stays the
            // same.
            if (par.ToString() == "HomeWork")//跳转到作业界面
            {

                // HomeWork requires IsAudited. An audited user for whom GlobalData.NotAuthorize is
                // still false first sees the modal WinucAuthorize dialog.
                if (this.IsAudited)//身份为加入班级之后
                {

                    if (!GlobalData.NotAuthorize)
                    {
                        WinucAuthorize win = new WinucAuthorize() { Owner = AppViewModel.mainWindow };
                        win.ShowDialog();
                        if (win.result)
                        {
                            // When the dialog is accepted, the authorization call is made and
                            // NotAuthorize is set to true so later clicks skip the dialog; the out
                            // string is not read.
                            ClassApi.HomeworkAuthorize(out string str);
                            GlobalData.NotAuthorize = true;
                        }
                        else
                        {
                            // When the dialog is refused, the selection goes back to the item
                            // whose CmdPar equals CurrentPage's name. This finds an item only
                            // where the names match, such as ApplicationPage.MyCenter and
                            // "MyCenter"; with CurrentPage at Menu, nothing equals "Main" and no
                            // item is re-checked.
                            MenuList.ForEach(p => p.IsChecked = false);
                            var item1 = MenuList.FirstOrDefault(p => p.CmdPar.ToString() == CurrentPage.ToString());//当前菜单
                            if (item1 != null)
                                item1.IsChecked = true;
                            return;
                        }
                    }
                }
                else//否则不能进入作业界面
                {
                    // A user who is not audited gets the modal join-class message, then the
                    // current page's item is re-checked and the method stops.
                    MsgBoxWinN msg = new MsgBoxWinN();
                    msg.ShowInformation("您当前尚未加入班级，请前去“我的→个人信息”进行设置，然后再试一次");
                    msg.Owner = System.Windows.Application.Current.MainWindow;
                    msg.ShowDialog();

                    //顶部菜单变化
                    var item1 = MenuList.FirstOrDefault(p => p.CmdPar.ToString() == CurrentPage.ToString());//当前菜单
                    if (item1 != null)
                        item1.IsChecked = true;
                    return;
                }


            }
            // Task, Class and MyReport share the audit gate. Because MyReport is also a side-menu
            // target, a refusal re-checks both the top item for CurrentPage and the side item for
            // CurrentMyCenterPage.
            if (par.ToString() == "Task" || par.ToString() == "Class" || par.ToString() == "MyReport")//跳转到任务、上课、我的报告界面
            {
                //是审核身份并且也加入班级了的话才能进入任务界面
                if (!this.IsAudited)
                {

                    MsgBoxWinN msg = new MsgBoxWinN();
                    msg.ShowInformation("您当前尚未加入班级，请前去“我的→个人信息”进行设置，然后再试一次");
                    msg.Owner = System.Windows.Application.Current.MainWindow;
                    msg.ShowDialog();

                    MenuList.ForEach(p => p.IsChecked = false);
                    //顶部菜单变化
                    var item1 = MenuList.FirstOrDefault(p => p.CmdPar.ToString() == CurrentPage.ToString());//当前菜单
                    if (item1 != null)
                        item1.IsChecked = true;
                    var item2 = MyCenterMenuList.FirstOrDefault(p => p.CmdPar == CurrentMyCenterPage.ToString());//当前菜单
                    if (item2 != null)
                        item2.IsChecked = true;
                    return;
                }
            }

            #region 界面切换
            // The border changes before the MyInfo lock below, so it applies even when that lock
            // returns.
            if (par.ToString() == "Main")
            {
                MainBorderThickness = new Thickness(0, 0, 0, 0);
            }
            else
            {
                MainBorderThickness = new Thickness(0, 0, 20, 0);
            }


            //修改信息并保存后屏蔽主界面菜单的切换
            if (CurrentMyCenterPage == MyCenterPage.MyInfo)
            {
                // On MyInfo, a shown CurrentUcMsg blocks the switch. With none, the view first
                // resets to the home page with the report sub-page checked and then continues to
                // the requested target, so leaving MyInfo leaves CurrentMyCenterPage at MyReport
                // unless the target sets another sub-page.
                if (CurrentUcMsg != null)
                {
                    return;
                }
                else//符合修改信息不进行保存的情况下进入报告界面
                {
                    CurrentPage = ApplicationPage.Menu;
                    IsShowReturnBtn = false;
                    IsShowMainViewBtn = false;
                    CurrentMyCenterPage = MyCenterPage.MyReport;
                    var currentitem = MyCenterMenuList.FirstOrDefault(p => p.CmdPar == "MyReport");
                    currentitem.IsChecked = true;
                }
            }
            // Both button flags are set to true here for every target. The "Main" case later sets
            // them to false, and that later assignment wins.
            IsShowMainViewBtn = true;
            MenuList.ForEach(p => p.IsChecked = false);
            // par is matched exactly against the top-menu CmdPar. The shelf targets "Gep",
            // "LantevanStore" and "GepStore" have no top item of their own, so the "Lantevan" item
            // is checked for them instead.
            var itemM = MenuList.FirstOrDefault(p => p.CmdPar.ToString() == par.ToString());//当前菜单
            if (itemM != null)
                itemM.IsChecked = true;
            else//从作业查看详情的时候，选中教材
            {
                if (par.ToString() == "Gep" || par.ToString() == "LantevanStore" || par.ToString() == "GepStore")
                {
                    itemM = MenuList.FirstOrDefault(p => p.CmdPar.ToString() == "Lantevan");
                    itemM.IsChecked = true;
                }
            }
            // The side-menu cases in the switch below set IsShowSubMenu back to true themselves.
            IsShowReturnBtn = true;
            //右侧菜单变化
            if (par.ToString() != "MyCenter")
                IsShowSubMenu = false;
            // Every target clears all side-menu checks here, so each side-menu case below
            // re-checks its own item.
            MyCenterMenuList.ForEach(p => p.IsChecked = false);

            switch (par.ToString())
            {
                case "Main":
                    // Leaving Help for home sends "ClearucHelpInfo" through the hub. CheckOnClass
                    // is async void and is started without being awaited, so audit, on-class and
                    // homework state refresh after this method returns.
                    if (CurrentMyCenterPage == MyCenterPage.Help)
                        MessageHub.MessageHub.Execute("ClearucHelpInfo");//清除帮助中心信息
                    CurrentPage = ApplicationPage.Menu;
                    IsShowReturnBtn = false;
                    IsShowMainViewBtn = false;
                    CheckOnClass();
                    break;
                case "Class":
                    MyCenterTitle = "上课";
                    CurrentPage = ApplicationPage.OnClass;
                    // Class, Task and HomeWork check their own top item again after the general
                    // selection step.
                    MenuList.ForEach(p => p.IsChecked = false);
                    MenuList.FirstOrDefault(p => p.CmdPar == "Class").IsChecked = true;
                    break;
                case "Lantevan":
                    // The "Lantevan" target opens LantevanStore, while the "LantevanStore" target
                    // opens ShopLantevanStore; in the same way "Gep" opens GepStore and "GepStore"
                    // opens ShopGepStore.
                    CurrentPage = ApplicationPage.BookShelf;
                    SwitchTheBookShelf(BookShelfType.LantevanStore);
                    break;
                case "Gep":
                    CurrentPage = ApplicationPage.BookShelf;
                    SwitchTheBookShelf(BookShelfType.GepStore);
                    break;
                case "LantevanStore":
                    CurrentPage = ApplicationPage.BookShelf;
                    SwitchTheBookShelf(BookShelfType.ShopLantevanStore);
                    break;
                case "GepStore":
                    CurrentPage = ApplicationPage.BookShelf;
                    SwitchTheBookShelf(BookShelfType.ShopGepStore);
                    break;
                case "Task":
                    MyCenterTitle = "任务中心";
                    CurrentPage = ApplicationPage.Mission;
                    MenuList.ForEach(p => p.IsChecked = false);
                    MenuList.FirstOrDefault(p => p.CmdPar == "Task").IsChecked = true;
                    break;
                case "HomeWork":
                    MyCenterTitle = "作业中心";
                    CurrentPage = ApplicationPage.Homework;
                    MenuList.ForEach(p => p.IsChecked = false);
                    MenuList.FirstOrDefault(p => p.CmdPar == "HomeWork").IsChecked = true;
                    break;
                case "MyCenter":
                    CurrentPage = ApplicationPage.MyCenter;
                    // When no side item is checked, the default sub-page depends on IsAudited:
                    // index 0 (report) when audited, otherwise index 1 (personal info) followed by
                    // the join-class message.
                    IsShowSubMenu = true;
                    //检查是否有已经选择的“我的”界面
                    MenuItem item3 = MyCenterMenuList.FirstOrDefault(p => p.IsChecked == true);
                    if (item3 != null)
                    {
                        //当前右侧菜单
                    }
                    else//没有选择的话，默认是选择‘报告’界面
                    {
                        if (this.IsAudited == true)
                        {
                            item3 = MyCenterMenuList[0];
                            MyCenterMenuList[0].IsChecked = true;
                            MyCenterTitle = "报告";
                            CurrentMyCenterPage = MyCenterPage.MyReport;
                        }
                        else
                        {
                            item3 = MyCenterMenuList[1];
                            item3.IsChecked = true;
                            MyCenterTitle = "个人信息";
                            CurrentMyCenterPage = MyCenterPage.MyInfo;
                            MsgBoxWinN msg = new MsgBoxWinN();
                            msg.ShowInformation("您当前尚未加入班级，请前去“我的→个人信息”进行设置，然后再试一次");
                            msg.Owner = System.Windows.Application.Current.MainWindow;
                            msg.ShowDialog();
                        }

                    }
                    break;
                case "ContactUs":
                    // Each side-menu target sets the page, sub-page, title and sub-menu flag, then
                    // re-checks its side item by CmdPar. It also re-checks the top "MyCenter"
                    // item, because the general step cleared every top check and found no top item
                    // for this par.
                    CurrentPage = ApplicationPage.MyCenter;
                    CurrentMyCenterPage = MyCenterPage.ContactUs;
                    MyCenterTitle = "联系客服";
                    IsShowSubMenu = true;
                    var item5 = MyCenterMenuList.FirstOrDefault(p => p.CmdPar == par.ToString());
                    if (item5 != null)
                        item5.IsChecked = true;
                    //顶部菜单变化
                    MenuList.FirstOrDefault(p => p.CmdPar == "MyCenter").IsChecked = true;
                    break;
                case "MyReport":
                    CurrentPage = ApplicationPage.MyCenter;
                    CurrentMyCenterPage = MyCenterPage.MyReport;
                    MyCenterTitle = "报告";
                    IsShowSubMenu = true;
                    var item6 = MyCenterMenuList.FirstOrDefault(p => p.CmdPar == par.ToString());
                    if (item6 != null)
                        item6.IsChecked = true;
                    //顶部菜单变化
                    MenuList.FirstOrDefault(p => p.CmdPar == "MyCenter").IsChecked = true;
                    break;
                //个人信息
                case "MyInfo":
                    CurrentPage = ApplicationPage.MyCenter;
                    CurrentMyCenterPage = MyCenterPage.MyInfo;
                    MyCenterTitle = "个人信息";
                    IsShowSubMenu = true;
                    var item7 = MyCenterMenuList.FirstOrDefault(p => p.CmdPar == par.ToString());
                    if (item7 != null)
                        item7.IsChecked = true;
                    //顶部菜单变化
                    MenuList.FirstOrDefault(p => p.CmdPar == "MyCenter").IsChecked = true;
                    break;
                //帮助中心
                case "Help":
                    CurrentPage = ApplicationPage.MyCenter;
                    CurrentMyCenterPage = MyCenterPage.Help;
                    MyCenterTitle = "帮助与反馈";
                    IsShowSubMenu = true;
                    // Help also clears the earlier help-panel content each time it is entered.
                    MessageHub.MessageHub.Execute("ClearucHelpInfo");
                    var item8 = MyCenterMenuList.FirstOrDefault(p => p.CmdPar == par.ToString());
                    if (item8 != null)
                        item8.IsChecked = true;
                    //顶部菜单变化
                    MenuList.FirstOrDefault(p => p.CmdPar == "MyCenter").IsChecked = true;
                    break;
                //关于
                case "About":
                    CurrentPage = ApplicationPage.MyCenter;
                    CurrentMyCenterPage = MyCenterPage.About;
                    MyCenterTitle = "关于";
                    IsShowSubMenu = true;
                    var item9 = MyCenterMenuList.FirstOrDefault(p => p.CmdPar == par.ToString());
                    if (item9 != null)
                        item9.IsChecked = true;
                    //顶部菜单变化
                    MenuList.FirstOrDefault(p => p.CmdPar == "MyCenter").IsChecked = true;
                    break;

            }
            #endregion
        }
        /// <summary>
        /// 检查是否正在上课中
        /// </summary>
        public async void CheckOnClass()
        {
            // CheckOnClass first runs the status call on a thread-pool thread via Task.Run.
            // userAuth is captured by the lambda, filled through the out parameter there, and read
            // after the await.
            UserAuth userAuth = null;

            var b = await Task.Run(() =>
            {
                //检查审核状态
                String respStr;
                return ClassApi.CheckOnclassInformation(out userAuth, out respStr);
            });

            // When the first call returns false, IsAudited and the on-class state keep their
            // previous values.
            if (b)
            {
                //audit_code -->0未审核，大于0已审核
                if (userAuth.auditCode == 0)
                {
                    // Only an auditCode of exactly 0 takes the "not audited" branch; any other
                    // value counts as audited.
                    IsAudited = false;
                    AppViewModel.Main.IsOnClass = false;
                }
                else
                {
                    IsAudited = true;
                    // This second call runs synchronously after the await. The on-class state,
                    // held on AppViewModel.Main, changes only when the call returns true with an
                    // empty message; otherwise IsOnClass keeps its old value.
                    if (ClassApi.CheckIsBeginClass(out userAuth, out var s) && string.IsNullOrEmpty(s))
                    {
                        if (userAuth.isBeginClass == true)
                        {
                            AppViewModel.Main.IsOnClass = true;//上课中
                            AppViewModel.Main.teacherName = userAuth.teacherName;
                        }
                        else
                        {
                            AppViewModel.Main.IsOnClass = false;//不在上课中
                        }
                    }
                }
            }


            // Runs whether or not the first call succeeded. Status 201 sets NotAuthorize to true,
            // so SwitchMenu skips the authorize dialog, and shows the homework item. Status 200
            // stores s2 in GlobalData.AuthorizeData and shows the item. Status 400 and any other
            // code hide it. When the call returns false, the item's visibility stays as it was.
            if (ClassApi.CheckHomeworkAuthorize(out int s1, out string s2, out String Byte))
            {
                if (s1 == 201)
                {
                    GlobalData.NotAuthorize = true;
                    MenuList.FirstOrDefault(p => p.CmdPar == "HomeWork").IsShow = true;
                    HomeWorkVisible = true;
                }
                else if (s1 == 400)
                {
                    MenuList.FirstOrDefault(p => p.CmdPar == "HomeWork").IsShow = false;
                    HomeWorkVisible = false;
                }
                else if (s1 == 200)
                {
                    GlobalData.AuthorizeData = s2;
                    MenuList.FirstOrDefault(p => p.CmdPar == "HomeWork").IsShow = true;
                    HomeWorkVisible = true;
                }
                else
                {
                    MenuList.FirstOrDefault(p => p.CmdPar == "HomeWork").IsShow = false;
                    HomeWorkVisible = false;
                }
            }


        }
        //右侧菜单切换
        public ICommand MyCenterMenuOpenCmd
        {
            get
            {
                // Every read returns a new command, and the parameter is the clicked item's
                // CmdPar.
                return new RelayParameterizedCommand(par =>
                {
                    //打开帮助反馈二级面板后屏蔽主界面菜单的切换
                    if (CurrentUcMsg != null)
                    {
                        return;
                    }
                    // MyReport requires IsAudited. On refusal only the item for the current
                    // sub-page is re-checked; the page and title stay the same.
                    if (par.ToString() == "MyReport" && !this.IsAudited)
                    {
                        MsgBoxWinN msg = new MsgBoxWinN();
                        msg.ShowInformation("您当前尚未加入班级，请前去“我的→个人信息”进行设置，然后再试一次");
                        msg.Owner = System.Windows.Application.Current.MainWindow;
                        msg.ShowDialog();
                        var item5 = MyCenterMenuList.FirstOrDefault(p => p.CmdPar == CurrentMyCenterPage.ToString());
                        if (item5 != null)
                            item5.IsChecked = true;
                        return;
                    }

                    //修改信息并保存后屏蔽主界面菜单的切换
                    if (CurrentMyCenterPage == MyCenterPage.MyInfo)
                    {
                        if (CurrentUcMsg != null)
                        {
                            return;
                        }
                    }

                    // "Restart" clears the checks on AppViewModel.Main's bottom menu list and then
                    // restarts through AppViewModel.restart.
                    if (par.ToString() == "Restart")
                    {
                        AppViewModel.Main.MyCenterBottomMenuList.ForEach(p => p.IsChecked = false);
                        AppViewModel.restart();
                    }
                    else
                    {
                        // Any other parameter must be a MyCenterPage member name, because
                        // Enum.Parse throws ArgumentException otherwise. This path changes only
                        // the sub-page, the top "MyCenter" check and the title; CurrentPage is not
                        // set here.
                        this.CurrentMyCenterPage = (MyCenterPage)Enum.Parse(typeof(MyCenterPage), par.ToString());//切换我的子界面
                        //顶部菜单变化
                        MenuList.FirstOrDefault(p => p.CmdPar == "MyCenter").IsChecked = true;
                        // None and any unlisted value leave MyCenterTitle as it was.
                        switch (this.CurrentMyCenterPage)
                        {
                            case MyCenterPage.MyReport:
                                MyCenterTitle = "报告";
                                break;
                            case MyCenterPage.MyInfo:
                                MyCenterTitle = "个人信息";
                                break;
                            case MyCenterPage.ContactUs:
                                MyCenterTitle = "联系客服";
                                break;
                            case MyCenterPage.Help:
                                MyCenterTitle = "帮助与反馈";
                                break;
                            case MyCenterPage.About:
                                MyCenterTitle = "关于";
                                break;
                            case MyCenterPage.None:
                            default:
                                break;
                        }
                    }
                });
            }
        }

        public ICommand PrivateInfoCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    // Each invocation flips the popup flag, so the same command both opens and
                    // closes the popup.
                    IsOpenPopup = !IsOpenPopup;
                });
            }
        }

        public ICommand SettingInfoCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    // Works like PrivateInfoCmd, but for the settings popup.
                    IsOpenSettingPopup = !IsOpenSettingPopup;
                });
            }
        }

        public ICommand ReStartCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    // Same restart as the side-menu "Restart" path, but it does not clear the
                    // bottom menu checks first.
                    AppViewModel.restart();
                });
            }
        }
        #endregion
    }
}
