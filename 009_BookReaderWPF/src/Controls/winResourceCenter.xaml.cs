/*
 * Window that docks the resource center list against the right edge of its owner, full height. A
 * single click inserts the item into the open book as a user annotation, with a file type worked
 * out from the URL's extension or its query string. A double click does one of three things: it
 * opens a folder by re-querying the tray, passes an interactive tool to the static preview event,
 * or closes any open resource window and opens the item through ResOpenHelper. A
 * bool-to-Visibility converter with optional inverted modes is defined alongside.
 */
using BookCore.Entity;
using BookReader.WPF.Utils;
using BookUI.WPF.Helper;
using lantevan.sdk.reader.View.Textbook;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Shapes;
using Util;

namespace BookReader.WPF.Controls
{
    /// <summary>
    /// winResourceCenter.xaml 的交互逻辑
    /// </summary>
    public partial class winResourceCenter : Window
    {
        /// <summary>
        /// Built in the constructor from ucResourceCenter.CurrentBookOpenInfo; used only for
        /// double-click opening.
        /// </summary>
        public ResOpenHelper resOpenHelper;

        /// <summary>
        /// 备用转换策略 仅避免异常
        /// </summary>
        private Dictionary<string, string> lantevanTypePairing = new Dictionary<string, string>()
        {
            { ".h5",".html"},
            { ".gallery",".jpg"},
        };

        /// <summary>
        /// 备用转换策略 仅避免异常
        /// </summary>
        private Dictionary<string, string> melnetorTypePairing = new Dictionary<string, string>()
        {
            { ".zip",".html"},
            { ".pzip",".jpg"},
        };
        public delegate void PreViewInteractionHandler(string url);
        /// <summary>
        /// Static, so a subscriber receives previews from every instance of this window.
        /// </summary>
        public static event PreViewInteractionHandler PreViewInteractionEvent;
        /// <summary>
        /// 弹窗资源中心
        /// </summary>
        /// <param name="owner"></param>
        public winResourceCenter(Window owner)
        {
            InitializeComponent();
            Owner = owner;
            // ucResourceCenter.CurrentBookOpenInfo must already be set when the window is created.
            resOpenHelper = new ResOpenHelper(ucResourceCenter.CurrentBookOpenInfo);

            this.ResourceCenter.OnResourceItemClick += ResourceCenter_OnResourceItemClick;
            this.ResourceCenter.OnResourceItemDoubleClick += ResourceCenter_OnResourceItemDoubleClick;
        }

        /// <summary>
        /// 资源库页加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.Width = content.ActualWidth;
            this.Height = Owner.ActualHeight;
            //隐藏教材页和相关字样
            ResourceCenter.btnBook.Visibility = Visibility.Hidden;
            ResourceCenter.btnInnerRes.Visibility = Visibility.Hidden;
            ResourceCenter.btnRecommendRes.Visibility = Visibility.Hidden;
            Top = 0;
            // Docks to the owner's right edge: Left = Owner.Width - Width, with Top 0 and the
            // owner's height.
            Left = Owner.Width - this.Width;
            // Loads the tray and its file-type filters; GetTrayData repeats the same three calls
            // to refresh them later.
            ResourceCenter.InitialMyTray();
            ResourceCenter.GetResourceFileTypeMyTray();
            ResourceCenter.GetResourceFileTypeRecommand();

        }

        public void GetTrayData()
        {
            ResourceCenter.InitialMyTray();
            ResourceCenter.GetResourceFileTypeMyTray();
            ResourceCenter.GetResourceFileTypeRecommand();
        }

        private void ResourceCenter_OnResourceItemClick(ucResourceItemModel model)
        {
            try
            {
                if (BaseBookReader.Instance.BookIsOpen())
                {
                    string resname;
                    // The id is a 16-digit timestamp down to hundredths of a second, then "_" and
                    // the item Id. Two inserts of the same item in different hundredths therefore
                    // get different ids.
                    string resid = DateTime.Now.ToString("yyyyMMddHHmmssff") + "_" + model.Id;
                    string resType = System.IO.Path.GetExtension(model.onlineUri);

                    //如果未识别到扩展名
                    if (string.IsNullOrEmpty(resType))
                    {
                        // With no extension in the URL, the zcxxFormat query value is lower-cased
                        // and prefixed with a dot. For example, "H5" becomes ".h5", which the
                        // first table maps to ".html". Without that value, ".html" is used. A URL
                        // that Uri cannot parse throws here and is shown by the outer catch.
                        NameValueCollection query = HttpUtility.ParseQueryString(new Uri(model.onlineUri).Query);
                        if (query.Get("zcxxFormat") != null)
                        {
                            resType = "." + query.Get("zcxxFormat").ToLower();

                            if (lantevanTypePairing.ContainsKey(resType))
                                resType = lantevanTypePairing[resType];

                        }
                        else
                            resType = ".html";

                    }

                    //如果仍旧未识别到扩展名
                    if (string.IsNullOrEmpty(resType))
                        resType = ".others";


                    // A second lower-cased lookup. For example, ".zip" becomes ".html" and ".PZIP"
                    // becomes ".jpg"; other types pass through unchanged.
                    if (melnetorTypePairing.ContainsKey(resType.ToLower()))
                        resType = melnetorTypePairing[resType.ToLower()];


                    try
                    {
                        // The annotation name is the title with any extension removed; if the
                        // title is rejected by Path, the raw title is used.
                        resname = System.IO.Path.GetFileNameWithoutExtension(model.strTitle);
                    }
                    catch (ArgumentException)
                    {
                        resname = model.strTitle;
                    }

                    BaseBookReader.Instance.AddUserResAnnotDefault(resid, resType, resname);
                }
                else
                {
                    // Nothing is inserted unless a book is open; the user gets a message instead.
                    CommonHelper.CreateMessage("检测到书籍未打开");
                }
            }
            catch (Exception ex)
            {
                // Any failure above, including URL parsing, is reported as a message instead of
                // escaping the click handler.
                CommonHelper.CreateMessage(ex.Message);
            }



        }

        private void ResourceCenter_OnResourceItemDoubleClick(ucResourceItemModel model)
        {
            // Folder entries are not opened. The tray is re-queried with the folder's fileId and
            // the current filter code converted to int, or null when there is no filter.
            if (model.strType == "文件夹")
            {
                ResourceCenter.filePathList = model.filePathList;
                int? code = null;
                if (ResourceCenter.FilterCodeMyTray != null)
                    code = System.Convert.ToInt32(ResourceCenter.FilterCodeMyTray);

                ResourceCenter.SearchMyTray(1, code, model.fileId, false, 10);
            }
            else
            {
                // Describes the item as an annotation to play directly online; its Type is then
                // mapped from the resource center's TypeId.
                AnnotInfo annotInfo = new AnnotInfo
                {
                    Id = model.fileId,
                    BookId = ucResourceCenter.CurrentBookOpenInfo.FullName,
                    OnlineResId = model.onlineResID,
                    OnlineDirectPlay = true,
                    Name = model.strTitle,
                    Url = model.onlineUri
                };

                annotInfo.Type = ConstantType.ResCenterTypeToAnnoType(model.TypeId);


                //提示打开，并预览

                if (model.strType == "互动工具")
                {
                    // Interactive tools are handed to preview subscribers by URL and never reach
                    // the opening code below.
                    PreViewInteractionEvent?.Invoke(model.onlineUri);
                    return;
                }


                // Closes any existing resource window before the new one opens over the owner.
                BaseBookReader.Instance.mBookResHelper?.CloseResWindow(true);
                resOpenHelper.Open(annotInfo, Owner, false);

            }
        }


    }



    /// <summary>
    /// 当选中项为true时变为Visibility.Visible 否则变为Collapsed
    /// </summary>
    [ValueConversion(typeof(bool), typeof(Visibility))]
    public class Bool2VisibilityConverter : IValueConverter
    {
        /// <summary>
        /// With no parameter, true gives Visible and false gives Collapsed. "revert" inverts this,
        /// and "revert2" inverts it using Hidden so layout space is kept. A non-bool value or any
        /// other parameter falls through to Visible.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (parameter == null)
            {
                //当选中时 显示元素 当未选中时 隐藏元素
                if (value is bool && (bool)value)
                    return Visibility.Visible;
                if (value is bool && !(bool)value)
                    return Visibility.Collapsed;
            }
            else if (parameter.ToString() == "revert")
            {
                //当选中时 隐藏元素 当未选中时 显示元素
                if (value is bool && (bool)value)
                    return Visibility.Collapsed;
                if (value is bool && !(bool)value)
                    return Visibility.Visible;
            }
            else if (parameter.ToString() == "revert2")
            {
                //当选中时 隐藏元素 当未选中时 显示元素
                if (value is bool && (bool)value)
                    return Visibility.Hidden;
                if (value is bool && !(bool)value)
                    return Visibility.Visible;
            }
            return Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The conversion is one-way; bindings that write back will throw.
            throw new NotSupportedException();
        }
    }
}
