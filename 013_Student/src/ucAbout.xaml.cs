/*
 * About panel that shows the running executable's product version and an update button whose
 * caption and status text follow IsHasVersion. The control serves as its own DataContext and
 * raises PropertyChanged for BtnContent and UpdateInfo. A click forwards a "CheckUpdate" message
 * when a newer version is already known. Otherwise it queries the version service through
 * CheckUpdateExNew and sets IsHasVersion from whether a download link came back.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Student
{
    /// <summary>
    /// ucAbout.xaml 的交互逻辑
    /// </summary>
    public partial class ucAbout : UserControl, INotifyPropertyChanged
    {
        #region Props
        public string VersionNo
        {
            get
            {
              // The version is read from the executable's file version info on every access, and
              // no change notification is raised for it.
              return  System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Windows.Forms.Application.ExecutablePath).ProductVersion;
            }
        }

        public string _BtnContent = "手动检查更新";
        public string BtnContent
        {
            get { return this._BtnContent; }
            set { this._BtnContent = value; this.OnPropertyChanged("BtnContent"); }
        }

        public string _UpdateInfo;
        public string UpdateInfo
        {
            get { return this._UpdateInfo; }
            set { this._UpdateInfo = value; this.OnPropertyChanged("UpdateInfo"); }
        }

        public bool? _IsHasVersion;
        public bool? IsHasVersion
        {
            get { return _IsHasVersion; }
            set {
                _IsHasVersion = value;
                // Only true selects the update texts; null and false both select the up-to-date
                // texts.
                if (value.HasValue&& value.Value)
                {
                    this.BtnContent = "更新";
                    this.UpdateInfo = "存在新版本，请点击更新";
                }
                else
                {
                    this.BtnContent = "手动检查更新";
                    this.UpdateInfo = "当前程序已是最新版本";
                }
            }
        }

        public string NewVersionDownloadLink { get; set; }

        #endregion

        public ucAbout()
        {
            InitializeComponent();
            this.DataContext = this;
        }

        /// <summary>
        /// Seeded with an empty handler so OnPropertyChanged can invoke it without a null check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = new PropertyChangedEventHandler((sender, e) => { });

        private void DownLoad_Click(object sender, RoutedEventArgs e)
        {
            if (IsHasVersion.HasValue && IsHasVersion.Value)
            {
                MessageHub.MessageHub.Execute("CheckUpdate",System.Windows.Application.Current.MainWindow);
            }
            else
            {
                // The request runs synchronously on the click's thread, and the resulting link
                // then decides the new state.
                CheckUpdateExNew();
                if (this.NewVersionDownloadLink != null)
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
            // The link is reset first, so a failed request, an exception or an empty array all
            // leave it null, which DownLoad_Click reads as no update.
            NewVersionDownloadLink = null;
            string retString = string.Empty;
            try
            {
                if (Util.HttpEngine.loginApi.GetVersionInfoNew(ref retString))
                {
                    var retObj = Newtonsoft.Json.Linq.JObject.Parse(retString);
                    var temp = retObj["data"]["downloadMes"];
                    // Expects data shaped like {"data":{"downloadMes":[{"downloadLink":"a"},…]}}.
                    // Only the first element's downloadLink is kept, so this example gives "a".
                    var data = Newtonsoft.Json.Linq.JArray.Parse(temp.ToString());
                    foreach (var item in data)
                    {
                        NewVersionDownloadLink = ((Newtonsoft.Json.Linq.JObject)item)["downloadLink"].ToString();
                        break;
                    }
                }
                else
                {
                    logger.Log(NLog.LogLevel.Info, "获取更新信息失败");
                }
            }
            catch (Exception ex)
            {
                // Missing keys or malformed JSON end up here and are logged at Info level, the
                // same as a plain failure.
                logger.Log(NLog.LogLevel.Info, string.Format("获取更新信息失败:{0}", ex));
            }
        }

        public void OnPropertyChanged(string name)
        {
            this.PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
    }
}
