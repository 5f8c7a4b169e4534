/*
 * Provides a single About window that shows the running executable's product version and lets the
 * user check for and start an update. ShowWindow creates or reuses the static Instance, and the
 * Closed handler clears it so the next call builds a fresh window. The button handler first runs
 * CheckUpdateExNew, which fills NewVersionDownloadLink from the version API, then sets
 * IsHasVersion, whose setter rewrites BtnContent and UpdateInfo and so raises PropertyChanged for
 * the bindings. A later click while an update is known hands the window to the message hub's
 * CheckUpdate handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using Rostrum.MessageHub;
using System.Diagnostics;
using Rostrum.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;

namespace Rostrum.Controls
{
    /// <summary>
    /// AboutWin.xaml 的交互逻辑
    /// </summary>
    public partial class AboutWin : Window, INotifyPropertyChanged
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Holds the open window; it is null when none has been shown or after the shown one has
        /// closed.
        /// </summary>
        public static AboutWin Instance;
        public AboutWin()
        {
            InitializeComponent();
            // The XAML binds straight to this window's own properties such as VersionNo,
            // BtnContent and UpdateInfo.
            this.DataContext = this;
        }
        /// <summary>
        /// Starts with an empty delegate so OnPropertyChanged can invoke it without a null check
        /// even when nothing is bound.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public static void ShowWindow()
        {
            if (Instance == null)
            {
                Instance = new AboutWin();
                Instance.Closed += ((s, e) =>
                {
                    Instance = null;
                });
            }
            else
            {
                // A window that is already open is restored from minimized instead of being
                // created again.
                Instance.WindowState = WindowState.Normal;
            }
            Instance.Focus();
            Instance.Show();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        public string VersionNo
        {
            get
            {
                // Read from the executable's version resource on every get; no change notification
                // is ever raised for it.
                return FileVersionInfo.GetVersionInfo(System.Windows.Forms.Application.ExecutablePath).ProductVersion;
            }
        }

        public string _BtnContent = "检查更新";
        public string BtnContent
        {
            get
            {
                return _BtnContent;
            }
            set
            {
                _BtnContent = value;
                OnPropertyChanged("BtnContent");
            }
        }

        public string _UpdateInfo;
        public string UpdateInfo
        {
            get
            {
                return _UpdateInfo;
            }
            set
            {
                _UpdateInfo = value;
                OnPropertyChanged("UpdateInfo");
            }
        }

        public bool? _IsHasVersion;
        public bool? IsHasVersion
        {
            get
            {
                return _IsHasVersion;
            }
            set
            {
                _IsHasVersion = value;
                // Both null and false take the else branch, so the caption returns to the
                // check-for-updates text whenever no link was found.
                if (value.HasValue && value.Value)
                {
                    BtnContent = "更新";
                    UpdateInfo = $"存在新版本，请点击更新";
                }
                else
                {
                    BtnContent = "检查更新";
                    UpdateInfo = "当前程序已是最新版本";
                }
            }
        }

        public string NewVersionDownloadLink { get; set; }

        /// <summary>
        /// One button does two jobs: while no update is known, a click checks for one; once
        /// IsHasVersion is true, the next click starts the update.
        /// </summary>
        private void DownLoad_Click(object sender, RoutedEventArgs e)
        {
            if (IsHasVersion.HasValue && IsHasVersion.Value)
            {
                Rostrum.MessageHub.MessageHub.Execute("CheckUpdate", this);
            }
            else
            {
                CheckUpdateExNew();
                if (NewVersionDownloadLink != null)
                {
                    IsHasVersion = true;
                }
                else
                {
                    IsHasVersion = false;
                }
            }
        }

        public void CheckUpdateExNew()
        {
            // Cleared first so that a failed call, a false API result, an exception or an empty
            // downloadMes array all leave it null, which DownLoad_Click reads as no new version.
            NewVersionDownloadLink = null;
            string apiResult = string.Empty;
            try
            {
                if (HttpEngine.loginApi.GetVersionInfoNew(ref apiResult))
                {
                    {
                        JObject jobj = (JObject)JsonConvert.DeserializeObject(apiResult);
                        // Only the first entry's downloadLink is kept because the loop breaks
                        // after it; a missing data or downloadMes key throws and lands in the
                        // catch below.
                        foreach (var item in JArray.Parse(jobj["data"]["downloadMes"].ToString()))
                        {
                            NewVersionDownloadLink = ((JObject)item)["downloadLink"].ToString();
                            break;
                        }
                    }
                }
                else
                {
                    logger.Log(LogLevel.Info, $"获取更新信息失败");
                }
            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Info, $"获取更新信息失败:{ex}");
            }
        }

        public void OnPropertyChanged(string name)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
}
