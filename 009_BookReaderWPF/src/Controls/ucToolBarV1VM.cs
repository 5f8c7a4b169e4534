/*
 * View model for a floating annotation toolbar and its four pop-up panels (pen, eraser, hide and
 * more). Every property setter raises PropertyChanged so the XAML stays in step. Opening one panel
 * closes the other three, and collapsing or expanding, moving or some button codes close them all.
 * btnCmd passes each button code out through btnClickEvent and then places the matching panel
 * beside the toolbar, using top, left, HeighDouble and WidthDouble, the user's role and the
 * screen's aspect ratio. The hide flags also switch the insert and remark buttons and the tray
 * items in ucResourceCenter.VM.
 */
using System;
using System.ComponentModel;
using BookCore.Entity;
using BookReader.WPF.Utils;
using Rostrum.BusinessContext;
using lantevan.sdk.reader.View.Textbook;
using lantevan.sdk.reader;
using System.Windows.Input;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Util;

namespace BookReader.WPF.Controls
{
    public class ucToolBarV1VM : INotifyPropertyChanged
    {
        /// <summary>
        /// The toolbar control itself; the IsExpand setter moves it on its Canvas, so this must be
        /// set before IsExpand can become true near the bottom of the screen.
        /// </summary>
        public ucToolBarV1 uControlToolBarV1;

        #region 左侧显示按钮

        /// <summary>
        /// Starts true; the IsHideMyRes setter turns it off while my resources are hidden and back
        /// on when they are shown again.
        /// </summary>
        bool _IsInsertEnble = true;/*登录情况下 有素材 可插入则能用*/

        /// <summary>
        /// Starts true; the IsHideRemarkRes setter turns it off while remark resources are hidden.
        /// </summary>
        bool _IsRemarkEnble = true;/*登录情况下 无素材 可插入则能用*/

        /// <summary>
        /// 插入按钮是否可用
        /// </summary>
        public bool IsInsertEnble
        {
            get { return _IsInsertEnble; }
            set
            {
                _IsInsertEnble = value;
                OnPropertyChanged("IsInsertEnble");
            }
        }
        /// <summary>
        /// 批注按钮是否可用
        /// </summary>
        public bool IsRemarkEnble
        {
            get { return _IsRemarkEnble; }
            set
            {
                _IsRemarkEnble = value;
                OnPropertyChanged("IsRemarkEnble");
            }
        }

        /// <summary>
        /// Flipped by the "901" button code in btnCmd.
        /// </summary>
        bool _IsSinglePage;


        /// <summary>
        /// 设置按钮状态
        /// </summary>
        public bool IsSinglePage
        {
            get { return _IsSinglePage; }
            set
            {
                _IsSinglePage = value;
                OnPropertyChanged("IsSinglePage");
            }
        }

        #endregion

        /// <summary>
        /// 按钮点击事件
        /// </summary>
        public event btnClickDelegate btnClickEvent;
        /// <summary>
        /// 是否展开
        /// </summary>
        public bool IsExpand
        {
            get { return _IsExpand; }
            set
            {
                // Both collapsing and expanding close every panel first. The panel setters only
                // cascade on true, so these false assignments trigger no further changes.
                _IsExpand = value; IsOpenMorePanel = false;
                IsOpenPenPanel = false;
                IsOpenEraserPanel = false;
                IsOpenHidePanel = false;
                OnPropertyChanged("IsExpand");
                if (value)
                {
                    // When expanding, the toolbar moves up by its own height if its bottom would
                    // pass the primary screen. For example, with a screen height of 1080, top 900
                    // and HeighDouble 300, the bottom is 1200, so top becomes 600. Both the Canvas
                    // position and the bound top are updated so the two agree.
                    if (top + HeighDouble > SystemParameters.PrimaryScreenHeight)
                    {
                        Canvas.SetTop(uControlToolBarV1, top - HeighDouble);
                        top = top - HeighDouble;

                        // If moving up pushed the toolbar above the screen, it is pinned at 2. For
                        // example, top 200 and height 1000 gives -800, which becomes 2.
                        if (top < 0)
                        {
                            Canvas.SetTop(uControlToolBarV1, 2d);
                            top = 2d;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The toolbar starts expanded.
        /// </summary>
        bool _IsExpand = true;

        string _IsResCenterCheck;

        /// <summary>
        /// 资源库
        /// </summary>
        public string IsResCenterCheck
        {
            get { return _IsResCenterCheck; }
            set
            {
                _IsResCenterCheck = value;
                OnPropertyChanged("IsResCenterCheck");
            }
        }
        /// <summary>
        /// Holds the text "true" or "false" rather than a bool; btnCmd sets it to "true" for "09"
        /// codes and clears it for eraser and several other codes.
        /// </summary>
        string _IsOpenPenPanelCheck;

        /// <summary>
        /// 批注
        /// </summary>
        public string IsOpenPenPanelCheck
        {
            get { return _IsOpenPenPanelCheck; }
            set
            {
                _IsOpenPenPanelCheck = value;
                OnPropertyChanged("IsOpenPenPanelCheck");
            }
        }
        /// <summary>
        /// Text flag set to "true" by "10" codes and to "false" by pen and several other codes in
        /// btnCmd.
        /// </summary>
        string _IsOpenEraserPanelCheck;

        /// <summary>
        /// 指针
        /// </summary>
        public string IsOpenEraserPanelCheck
        {
            get { return _IsOpenEraserPanelCheck; }
            set
            {
                _IsOpenEraserPanelCheck = value;
                OnPropertyChanged("IsOpenEraserPanelCheck");
            }
        }
        /// <summary>
        /// Text flag that is "true" while any of the three hide flags is on and "false" once all
        /// three are off.
        /// </summary>
        string _IsHideCheck;

        /// <summary>
        /// 隐藏
        /// </summary>
        public string IsHideCheck
        {
            get { return _IsHideCheck; }
            set
            {

                _IsHideCheck = value;
                OnPropertyChanged("IsHideCheck");
            }
        }
        bool _IsHideBookRes;

        /// <summary>
        /// Raises no change notification for itself; only the IsHideCheck setter notifies. The
        /// backing field is written first, so the all-off check below already sees the new value.
        /// </summary>
        public bool IsHideBookRes
        {
            get { return _IsHideBookRes; }
            set
            {
                _IsHideBookRes = value;
                if (value)
                {
                    IsHideCheck = "true";
                }
                if (!IsHideBookRes && !IsHideRemarkRes && !IsHideMyRes)
                    IsHideCheck = "false";
            }
        }
        /// <summary>
        /// 隐藏批注资源
        /// </summary>
        bool _IsHideRemarkRes;

        /// <summary>
        /// Hiding remark resources also disables the remark button, and showing them re-enables it.
        /// </summary>
        public bool IsHideRemarkRes
        {
            get { return _IsHideRemarkRes; }
            set
            {
                _IsHideRemarkRes = value;
                if (value)
                {
                    IsHideCheck = "true"; IsRemarkEnble = false;
                }
                else
                {
                    IsRemarkEnble = true;
                }
                if (!IsHideBookRes && !IsHideRemarkRes && !IsHideMyRes)
                    IsHideCheck = "false";
                OnPropertyChanged("IsHideCheck");
            }
        }
        /// <summary>
        /// Hiding my resources disables insertion and marks every item in the static
        /// ucResourceCenter.VM.TrayList as not addable; showing them reverses both.
        /// ucResourceCenter.VM must exist before this is set.
        /// </summary>
        public bool IsHideMyRes
        {
            get { return _IsHideMyRes; }
            set
            {
                _IsHideMyRes = value;
                if (value)
                {
                    IsHideCheck = "true"; IsInsertEnble = false;
                    foreach (var item in ucResourceCenter.VM.TrayList)
                    {
                        item.IsAddable = false;
                    }
                }
                else
                {
                    foreach (var item in ucResourceCenter.VM.TrayList)
                    {
                        item.IsAddable = true;
                    }
                    IsInsertEnble = true;
                }
                if (!IsHideBookRes && !IsHideRemarkRes && !IsHideMyRes)
                    IsHideCheck = "false";
                OnPropertyChanged("IsHideCheck");
            }
        }


        /// <summary>
        /// 隐藏我的资源
        /// </summary>
        bool _IsHideMyRes;
        /// <summary>
        /// Mutual exclusion: setting true closes the other three panels. Those setters receive
        /// false, so the chain stops after one level.
        /// </summary>
        bool _IsOpenPenPanel;

        /// <summary>
        /// 打开批注颜色和粗细 面板
        /// </summary>
        public bool IsOpenPenPanel
        {
            get { return _IsOpenPenPanel; }
            set
            {
                _IsOpenPenPanel = value;
                if (value)
                {
                    IsOpenMorePanel = false;
                    IsOpenEraserPanel = false;
                    IsOpenHidePanel = false;
                }
                OnPropertyChanged("IsOpenPenPanel");
            }
        }
        /// <summary>
        /// Same exclusion rule as the pen panel, applied to the eraser panel.
        /// </summary>
        bool _IsOpenEraserPanel;

        /// <summary>
        /// 打开橡皮类型 面板
        /// </summary>
        public bool IsOpenEraserPanel
        {
            get { return _IsOpenEraserPanel; }
            set
            {
                _IsOpenEraserPanel = value;
                if (value)
                {
                    IsOpenMorePanel = false;
                    IsOpenPenPanel = false;
                    IsOpenHidePanel = false;
                }
                OnPropertyChanged("IsOpenEraserPanel");
            }
        }
        /// <summary>
        /// Same exclusion rule, applied to the hide panel.
        /// </summary>
        bool _IsOpenHidePanel;

        /// <summary>
        /// 隐藏面板
        /// </summary>
        public bool IsOpenHidePanel
        {
            get { return _IsOpenHidePanel; }
            set
            {
                _IsOpenHidePanel = value;
                if (value)
                {
                    IsOpenMorePanel = false;
                    IsOpenPenPanel = false;
                    IsOpenEraserPanel = false;
                }
                OnPropertyChanged("IsOpenHidePanel");
            }
        }
        /// <summary>
        /// Same exclusion rule, applied to the more panel.
        /// </summary>
        bool _IsOpenMorePanel;

        /// <summary>
        /// 更多默认弹窗
        /// </summary>
        public bool IsOpenMorePanel
        {
            get { return _IsOpenMorePanel; }
            set
            {
                _IsOpenMorePanel = value;
                if (value)
                {
                    IsOpenPenPanel = false;
                    IsOpenEraserPanel = false;
                    IsOpenHidePanel = false;
                }
                OnPropertyChanged("IsOpenMorePanel");
            }
        }
        /// <summary>
        /// 高
        /// </summary>
        public double HeighDouble { get; set; }
        /// <summary>
        /// 宽
        /// </summary>
        public double WidthDouble { get; set; }
        /// <summary>
        /// 颜色高
        /// </summary>
        public double HeighDoubleColor { get; set; }
        /// <summary>
        /// 颜色宽
        /// </summary>
        public double WidthDoubleColor { get; set; }
        /// <summary>
        /// 橡皮擦高
        /// </summary>
        public double HeighDoubleEraser { get; set; }
        /// <summary>
        /// 橡皮擦宽
        /// </summary>
        public double WidthDoubleEraser { get; set; }
        /// <summary>
        /// 隐藏高
        /// </summary>
        public double HeighDoubleHide { get; set; }
        /// <summary>
        /// 隐藏宽
        /// </summary>
        public double WidthDoubleHide { get; set; }
        /// <summary>
        /// 更多高
        /// </summary>
        public double HeighDoubleMore { get; set; }
        /// <summary>
        /// 更多宽
        /// </summary>
        public double WidthDoubleMore { get; set; }

        /// <summary>
        /// 顶部位置
        /// </summary>
        public double _top;
        /// <summary>
        /// Toolbar's top edge on the canvas. btnCmd uses it as the base for every panel's top.
        /// Writing the public _top field directly skips the notification.
        /// </summary>
        public double top
        {
            get { return _top; }
            set
            {
                _top = value;
                OnPropertyChanged("top");
            }
        }

        /// <summary>
        /// Toolbar's left edge. btnCmd compares it with half the screen width to decide which side
        /// a panel opens on.
        /// </summary>
        public double _left;

        /// <summary>
        /// 左侧位置
        /// </summary>
        public double left
        {
            get { return _left; }
            set
            {
                _left = value;
                OnPropertyChanged("left");
            }
        }

        /// <summary>
        /// Computed by btnCmd for the pen (colour) panel. The value is a canvas top position, not a
        /// height.
        /// </summary>
        public double _topColor;
        /// <summary>
        /// 颜色面板高
        /// </summary>
        public double topColor
        {
            get { return _topColor; }
            set
            {
                _topColor = value;
                OnPropertyChanged("topColor");
            }
        }

        /// <summary>
        /// Left position of the pen panel, computed by btnCmd.
        /// </summary>
        public double _leftColor;

        /// <summary>
        /// 颜色面板宽
        /// </summary>
        public double leftColor
        {
            get { return _leftColor; }
            set
            {
                _leftColor = value;
                OnPropertyChanged("leftColor");
            }
        }

        /// <summary>
        /// Top position of the eraser panel, computed by btnCmd.
        /// </summary>
        public double _topEraser;

        /// <summary>
        /// 橡皮擦面板高
        /// </summary>
        public double topEraser
        {
            get { return _topEraser; }
            set
            {
                _topEraser = value;
                OnPropertyChanged("topEraser");
            }
        }

        /// <summary>
        /// Left position of the eraser panel, computed by btnCmd.
        /// </summary>
        public double _leftEraser;

        /// <summary>
        /// 橡皮擦面板宽
        /// </summary>
        public double leftEraser
        {
            get { return _leftEraser; }
            set
            {
                _leftEraser = value;
                OnPropertyChanged("leftEraser");
            }
        }

        /// <summary>
        /// Top position of the more panel, computed by btnCmd.
        /// </summary>
        public double _topMore;

        /// <summary>
        /// 更多默认面板高
        /// </summary>
        public double topMore
        {
            get { return _topMore; }
            set
            {
                _topMore = value;
                OnPropertyChanged("topMore");
            }
        }

        /// <summary>
        /// Left position of the more panel, computed by btnCmd.
        /// </summary>
        public double _leftMore;

        /// <summary>
        /// 更多默认面板宽
        /// </summary>
        public double leftMore
        {
            get { return _leftMore; }
            set
            {
                _leftMore = value;
                OnPropertyChanged("leftMore");
            }
        }

        /// <summary>
        /// Top position of the hide panel, computed by btnCmd.
        /// </summary>
        public double _topHide;

        /// <summary>
        /// 隐藏面板高
        /// </summary>
        public double topHide
        {
            get { return _topHide; }
            set
            {
                _topHide = value;
                OnPropertyChanged("topHide");
            }
        }

        /// <summary>
        /// Left position of the hide panel, computed by btnCmd.
        /// </summary>
        public double _leftHide;

        /// <summary>
        /// 隐藏面板宽
        /// </summary>
        public double leftHide
        {
            get { return _leftHide; }
            set
            {
                _leftHide = value;
                OnPropertyChanged("leftHide");
            }
        }

        /// <summary>
        /// Starting a move (true) closes all four panels; ending one changes nothing else.
        /// </summary>
        public bool _IsMove;
        /// <summary>
        /// 是否移动
        /// </summary>
        public bool IsMove
        {
            get { return _IsMove; }
            set
            {
                _IsMove = value;
                if (value)
                {
                    IsOpenPenPanel = false;
                    IsOpenEraserPanel = false;
                    IsOpenHidePanel = false;
                    IsOpenMorePanel = false;
                }
                OnPropertyChanged("IsMove");
            }
        }

        /// <summary>
        /// 缩放比
        /// </summary>
        public int ZoomINRate
        {
            get;
            set;
        }

        #region 颜色选中

        public bool _RedIsChecked = true;
        public bool RedIsChecked
        {
            get { return _RedIsChecked; }
            set
            {
                _RedIsChecked = value;
                OnPropertyChanged("RedIsChecked");
            }
        }

        public bool _ThinIsChecked = true;
        public bool ThinIsChecked
        {
            get { return _ThinIsChecked; }
            set
            {
                _ThinIsChecked = value;
                OnPropertyChanged("ThinIsChecked");
            }
        }

        public bool _EraserIsChecked = true;
        public bool EraserIsChecked
        {
            get { return _EraserIsChecked; }
            set
            {
                _EraserIsChecked = value;
                OnPropertyChanged("EraserIsChecked");
            }
        }

        #endregion

        /// <summary>
        /// 选中颜色
        /// </summary>
        public string SelectedColor { get; set; }

        /// <summary>
        /// 选中橡皮类型
        /// </summary>
        public string SelectedEraser { get; set; }

        /// <summary>
        /// 选中画笔粗细
        /// </summary>
        public string SelectedThin { get; set; }



        /// <summary>
        /// 工具条按钮命令
        /// </summary>
        public ICommand btnCmd
        {
            // Each read builds a new command object. A handler must already be attached to
            // btnClickEvent, because the command invokes it without a null check.
            get
            {
                return new RelayParameterizedCommand((par) =>
                {
                    // This is the width-to-height ratio, rounded to 4 places. For example,
                    // 1024x768 gives 1.3333, which selects the 4:3 factors below, while 1920x1080
                    // gives 1.7778.
                    double screenWidth = SystemParameters.PrimaryScreenWidth / SystemParameters.PrimaryScreenHeight;
                    decimal screenWidthBefore = Math.Round(decimal.Parse(screenWidth.ToString()), 4);

                    #region 去掉元素

                    // These codes clear both the pen and eraser check flags before the event is
                    // raised.
                    if (par.ToString() == "06" || par.ToString() == "03" || par.ToString() == "import" || par.ToString() == "05" || par.ToString() == "10" || par.ToString() == "11_01" || par.ToString() == "11_02" || par.ToString() == "11_03")
                    {
                        IsOpenEraserPanelCheck = "false"; IsOpenPenPanelCheck = "false";
                    }
                    // These codes close every open panel before the click is passed on.
                    if (par.ToString() == "ResourceCenter" || par.ToString() == "901" || par.ToString() == "06" || par.ToString() == "03")
                    {
                        CloseAllPopup();
                    }
                    #endregion
                    // 传出事件 

                    btnClickEvent(par.ToString());
                    #region 公共处理
                    // Follow-up handling after the code has been raised, based on which code it
                    // was.
                    if (par.ToString() == "901")
                    {
                        IsSinglePage = !IsSinglePage;
                    }
                    else if (par.ToString().StartsWith("09"))//颜色面板 红蓝黄和细粗
                    {
                        // Any code starting with "09" marks the pen panel as checked, places it,
                        // and re-raises the current colour and thickness.
                        IsOpenPenPanelCheck = "true";
                        IsOpenEraserPanelCheck = "false";
                        //游客或学生登录即时问答不显示资源库
                        if (BusinessContext.CurrentUser.UserRole?.ToLower() == "student" ||
                            BusinessContext.CurrentUser.UserRole?.ToLower() == "machine-test" ||
                            BusinessContext.CurrentUser.UserName == "游客")
                        {
                            // Students, machine-test users and the guest name get a smaller offset
                            // factor. For example, top 100 and HeighDouble 600 give 100 +
                            // 600*0.342 = 305.2, or 295 on a 4:3 screen.
                            topColor = top + (HeighDouble * 0.342);
                            if (screenWidthBefore.ToString() == "1.3333")
                            {
                                topColor = top + (HeighDouble * 0.325);
                            }
                        }
                        else
                        {
                            // Factor for other users. For example, top 100 and HeighDouble 600
                            // give about 327, or 334 on a 4:3 screen.
                            topColor = top + (HeighDouble * 0.37833);
                            if (screenWidthBefore.ToString() == "1.3333")
                            {
                                topColor = top + (HeighDouble * 0.390);
                            }
                        }
                        // The panel opens on the side with more room. For example, on a 1920-wide
                        // screen with left 1500 (past 960), it sits at 1500 - WidthDoubleColor;
                        // otherwise it sits just right of the toolbar.
                        if (left > SystemParameters.PrimaryScreenWidth / 2)
                            leftColor = left - WidthDoubleColor;
                        else
                            leftColor = left + WidthDouble;

                        // The first use defaults the colour to "09_01" and raises it. After that,
                        // a sub-code becomes the new selection, and a plain "09" re-raises the
                        // stored one.
                        if (string.IsNullOrEmpty(SelectedColor))
                        {
                            SelectedColor = "09_01";
                            btnClickEvent(SelectedColor);
                        }
                        else
                        {
                            if (par.ToString() != "09")
                            {
                                SelectedColor = par.ToString();
                                btnClickEvent(SelectedColor);
                            }
                            else
                            {
                                btnClickEvent(SelectedColor);
                            }
                        }
                        // Thickness follows the same rule with the default "09_05". The same
                        // sub-code is stored here as well. For example, a later "09_02" sets both
                        // SelectedColor and SelectedThin to "09_02" and raises "09_02" twice,
                        // after the initial raise.
                        if (string.IsNullOrEmpty(SelectedThin))
                        {
                            SelectedThin = "09_05";
                            btnClickEvent(SelectedThin);
                        }
                        else
                        {
                            if (par.ToString() != "09")
                            {
                                SelectedThin = par.ToString();
                                btnClickEvent(SelectedThin);
                            }
                            else
                            {
                                btnClickEvent(SelectedThin);
                            }
                        }
                    }
                    else if (par.ToString().StartsWith("10"))//橡皮 不设橡皮
                    {
                        // Codes starting with "10" mark the eraser panel as checked and place it
                        // the same way as the pen panel, with their own factors.
                        IsOpenEraserPanelCheck = "true";
                        IsOpenPenPanelCheck = "false";
                        //游客或学生登录即时问答不显示资源库
                        if (BusinessContext.CurrentUser.UserRole?.ToLower() == "student" ||
                            BusinessContext.CurrentUser.UserRole?.ToLower() == "machine-test" ||
                            BusinessContext.CurrentUser.UserName == "游客")
                        {
                            // Factors for students, machine-test users and the guest name; 0.4798
                            // is used on 4:3 screens.
                            topEraser = top + (HeighDouble * 0.48);
                            if (screenWidthBefore.ToString() == "1.3333")
                            {
                                topEraser = top + (HeighDouble * 0.4798);
                            }
                        }
                        else
                        {
                            // Factors for other users; 0.510 is used on 4:3 screens.
                            topEraser = top + (HeighDouble * 0.4929);
                            if (screenWidthBefore.ToString() == "1.3333")
                            {
                                topEraser = top + (HeighDouble * 0.510);
                            }
                        }
                        // Same side rule as the pen panel, using the eraser panel's width.
                        if (left > SystemParameters.PrimaryScreenWidth / 2)
                            leftEraser = left - WidthDoubleEraser;
                        else
                            leftEraser = left + WidthDouble;
                        if (par.ToString().StartsWith("10"))
                        {
                            // "10_01" is raised directly and never stored as the selected eraser.
                            if (par.ToString() == "10_01")
                            {
                                btnClickEvent("10_01");
                            }
                            else if (string.IsNullOrEmpty(SelectedEraser))
                            {
                                // The first use defaults the eraser to "10_03" and raises it.
                                SelectedEraser = "10_03";
                                btnClickEvent(SelectedEraser);
                            }
                            else
                            {
                                // A sub-code replaces and raises the selection. A plain "10"
                                // re-raises the stored eraser, unless that is "10_01".
                                if (par.ToString() != "10" && SelectedEraser != "10_01")
                                {
                                    SelectedEraser = par.ToString();
                                    btnClickEvent(SelectedEraser);
                                }
                                else
                                {
                                    if (SelectedEraser != "10_01")
                                        btnClickEvent(SelectedEraser);
                                }
                            }
                        }

                    }
                    else if (par.ToString() == "11")//隐藏面板
                    {
                        //游客或学生登录即时问答不显示资源库
                        if (BusinessContext.CurrentUser.UserRole?.ToLower() == "student" ||
                            BusinessContext.CurrentUser.UserRole?.ToLower() == "machine-test" ||
                            BusinessContext.CurrentUser.UserName == "游客")
                        {
                            // Hide panel offsets for students, machine-test users and the guest
                            // name; 0.635 is used on 4:3 screens.
                            topHide = top + (HeighDouble * 0.63); if (screenWidthBefore.ToString() == "1.3333")
                            {
                                topHide = top + (HeighDouble * 0.635);
                            }
                        }
                        else
                        {
                            // Hide panel offsets for other users; 0.62 is used on 4:3 screens.
                            topHide = top + (HeighDouble * 0.6075); if (screenWidthBefore.ToString() == "1.3333")
                            {
                                topHide = top + (HeighDouble * 0.62);
                            }
                        }
                        // Same side rule, using the hide panel's width.
                        if (left > SystemParameters.PrimaryScreenWidth / 2)
                            leftHide = left - WidthDoubleHide;
                        else
                            leftHide = left + WidthDouble;
                    }
                    else if (par.ToString() == "More")//更多 面板
                    {
                        //游客或学生登录即时问答不显示资源库
                        if (BusinessContext.CurrentUser.UserRole?.ToLower() == "student" ||
                            BusinessContext.CurrentUser.UserRole?.ToLower() == "machine-test" ||
                            BusinessContext.CurrentUser.UserName == "游客")
                        {
                            // More panel offsets for students, machine-test users and the guest
                            // name; 0.779 is used on 4:3 screens.
                            topMore = top + (HeighDouble * 0.78); if (screenWidthBefore.ToString() == "1.3333")
                            {
                                topMore = top + (HeighDouble * 0.779);
                            }
                        }
                        else
                        {
                            // More panel offsets for other users; 0.85 is used on 4:3 screens.
                            topMore = top + (HeighDouble * 0.8367); if (screenWidthBefore.ToString() == "1.3333")
                            {
                                topMore = top + (HeighDouble * 0.85);
                            }
                        }
                        // Same side rule, using the more panel's width.
                        if (left > SystemParameters.PrimaryScreenWidth / 2)
                            leftMore = left - WidthDoubleMore;
                        else
                        {
                            leftMore = left + WidthDouble;
                        }
                    }
                    #endregion
                });
            }
        }

        /// <summary>
        /// Closes all four panels; each setter receives false, so no cascade follows.
        /// </summary>
        private void CloseAllPopup()
        {
            IsOpenEraserPanel = false;
            IsOpenHidePanel = false;
            IsOpenMorePanel = false;
            IsOpenPenPanel = false;
        }

        #region INotifyPropertyChanged

        /// <summary>
        /// Starts with an empty handler, so OnPropertyChanged can invoke it with no subscribers.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        public void OnPropertyChanged(string name)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        #endregion

        /// <summary>
        /// Receives the raw button code, such as "901", "09_01" or "More".
        /// </summary>
        public delegate void btnClickDelegate(string par);
    }
}
