/*
 * Runs the feedback window where a user picks a feedback type, enters text, phone and email, and
 * submits them. Confirm_btnClick validates the fields and builds a request dictionary, then passes
 * it to UploadFeedbackLogsStart. That method has BuryDataApi package the log files into a zip,
 * uploads the zip to object storage and, only after the upload succeeds, submits the feedback
 * record with the zip name attached. IsBusy and LoadingMsg drive the busy overlay through
 * bindings. ShowWindow keeps at most one window open through the static Instance field.
 */
using Newtonsoft.Json;
using NLog;
using Rostrum.Entity;
using Rostrum.Util;
using Util.Download;
using Util.Download.Entity;
using DigiContants = Util.Download.ObsConstant;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace Rostrum.Controls
{
    /// <summary>
    /// AdviceWin.xaml 的交互逻辑
    /// </summary>
    public partial class AdviceWin : Window, INotifyPropertyChanged
    {

        private static Logger logger = LogManager.GetLogger(typeof(AdviceWin).FullName);

        /// <summary>
        /// Starts with an empty handler so OnPropertyChanged can raise the event without a null
        /// check, even when no binding has subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = (sender, e) => {};
        /// <summary>
        /// Holds the open window; ShowWindow sets it and the Closed handler resets it to null.
        /// </summary>
        public static AdviceWin Instance;

        /// <summary>
        /// Reuses the open window, restoring it if minimized, or creates one; in both cases the
        /// window is focused and shown.
        /// </summary>
        public static  void ShowWindow()
        {
            if (Instance == null)
            {
                Instance = new AdviceWin();

                // Clearing the field on close makes the next ShowWindow build a new window, since
                // WPF cannot show a window again once it is closed.
                Instance.Closed += (s, e) =>
                {
                    Instance = null;
                };
            }
            else
            {
                Instance.WindowState = WindowState.Normal;
            }
            Instance.Focus();
            Instance.Show();
        }

        public AdviceWin()
        {
            InitializeComponent();
            // Binding to itself lets XAML bindings to IsBusy and LoadingMsg resolve against this
            // window.
            this.DataContext  = this;
            txtFeedback.TipText = "请填写您的意见(并在右下角点击复制ID，通过官方公众号提交给客服，以协助排查)(选填)";
            txtEmail.TipText    = "请填写您的邮箱(选填)";
            txtPhone.TipText    = "请填写您的电话(选填)";
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private bool _IsBusy = false;
        public bool IsBusy
        {
            get
            {
                return _IsBusy;
            }
            set
            {
                _IsBusy = value;
                OnPropertyChanged("IsBusy");
            }
        }

        private string _LoadingMsg = null;
        public string LoadingMsg
        {
            get
            {
                return _LoadingMsg;
            }
            set
            {
                _LoadingMsg = value;
                OnPropertyChanged("LoadingMsg");
            }
        }
        /// <summary>
        /// Tag "1" marks all three fields optional and enables OK at once; any other tag marks them
        /// required and calls txtFeedback_TextChanged with nulls so the OK state is recomputed
        /// immediately.
        /// </summary>
        private void OnFeedBackTypeSelected(object sender,RoutedEventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb != null)
            {
                if (rb.Tag?.ToString() == "1")
                {
                    txtFeedback.TipText = "请填写您的意见(并在右下角点击复制ID，通过官方公众号提交给客服，以协助排查)(选填)";
                    txtEmail.TipText = "请填写您的邮箱(选填)";
                    txtPhone.TipText = "请填写您的电话(选填)";
                    btn_OK.IsEnabled = true;
                }
                else
                {
                    txtFeedback.TipText = "请填写您的意见(并在右下角点击复制ID，通过官方公众号提交给客服，以协助排查)";
                    txtEmail.TipText = "请填写您的邮箱";
                    txtPhone.TipText = "请填写您的电话";
                    txtFeedback_TextChanged(null, null);
                }
            }
        }
        /// <summary>
        /// Follows one of two paths: with rbt_ProgramError checked, every field is optional and
        /// empty ones get fixed defaults; otherwise all three fields are required. Each failed
        /// check writes ErrTips and returns before anything is sent.
        /// </summary>
        private void Confirm_btnClick(object sender, RoutedEventArgs e)
        {
            ErrTips.Text="";
            string content = "";
            string email = "";
            string phone = "";
            if (rbt_ProgramError.IsChecked==true)
            {
                if (string.IsNullOrEmpty(txtFeedback.Text))
                {
                    content = "程序错误";
                }
                else
                {
                    content = txtFeedback.Text.Trim();
                }
                // Here an empty phone or email is replaced by a fixed default, while a non-empty
                // one must still match its pattern.
                if (string.IsNullOrEmpty(txtPhone.Text))
                {
                    phone = "13800000000";
                }
                else
                {
                    // Needs exactly 11 digits: a three-digit prefix from the listed ranges
                    // followed by 8 digits. For example "13912345678" matches, but the 10-digit
                    // "1391234567" fails.
                    Regex regex = new Regex("^((13[0-9])|(15[^4])|(166)|(17[0-8])|(18[0-9])|(19[8-9])|(147)|(145))\\d{8}$");
                    if (!regex.IsMatch(txtPhone.Text.Trim()))
                    {
                        ErrTips.Text += "联系电话格式有误";
                        return;
                    }
                    phone = txtPhone.Text.Trim();
                }

                if (string.IsNullOrEmpty(txtEmail.Text))
                {
                    email = "feedback@support.example";
                }
                else
                {
                    Regex regex = new Regex("^[a-zA-Z0-9_-]+@[A-Za-z0-9\u4e00-\u9fa5]+(\\.[a-zA-Z0-9_-]+)+$");
                    if (!regex.IsMatch(txtEmail.Text.Trim()))
                    {
                        ErrTips.Text = "邮箱格式有误";
                        return;
                    }
                    email = txtEmail.Text.Trim();
                }
            }
            else
            {
                // IsNullOrWhiteSpace rejects whitespace-only input here, while the optional path
                // uses IsNullOrEmpty.
                if (string.IsNullOrWhiteSpace(txtFeedback.Text))
                {
                    ErrTips.Text = "请填写内容";
                    return;
                }

                if (string.IsNullOrWhiteSpace(txtPhone.Text))
                {
                    ErrTips.Text = "请填写联系电话";
                    return;
                }

                if (string.IsNullOrWhiteSpace(txtEmail.Text))
                {
                    ErrTips.Text = "请填写邮箱";
                    return;
                }

                Regex regex = new Regex("^((13[0-9])|(15[^4])|(166)|(17[0-8])|(18[0-9])|(19[8-9])|(147)|(145))\\d{8}$");
                if (!regex.IsMatch(txtPhone.Text.Trim()))
                {
                    ErrTips.Text += "联系电话格式有误";
                    return;
                }

                Regex regex2 = new Regex("^[a-zA-Z0-9_-]+@[A-Za-z0-9\u4e00-\u9fa5]+(\\.[a-zA-Z0-9_-]+)+$");
                if (!regex2.IsMatch(txtEmail.Text.Trim()))
                {
                    ErrTips.Text = "邮箱格式有误";
                    return;
                }

                content = txtFeedback.Text.Trim();
                email = txtEmail.Text.Trim();
                phone = txtPhone.Text.Trim();
            }
            // IsBusy is set to false again only inside the upload completion handler, right before
            // the window closes.
            IsBusy = true;
            // getSelType supplies the type, so it matches the radio button checked at submit time.
            UploadFeedbackLogsStart(new Dictionary<string, dynamic>() { { "content", content }, { "email", email }, { "telephone", phone },{ "type",getSelType()},{"clientType","pc教师端" } });
        }

        /// <summary>
        /// 上传日志文件，成功后提交反馈数据
        /// </summary>
        private void UploadFeedbackLogsStart(Dictionary<string,dynamic> content)
        {
            LoadingMsg = "日志上传中...";
            
            if (content == null)
            {
                throw new Exception("error args.data");
            }

            // The current user id is added only when the caller has not already supplied one.
            if (!content.ContainsKey("userId"))
            {
                content.Add("userId", GlobalData.User.Uuid);
            }
            // The serialized request goes to UploadLogFiles together with a callback that receives
            // the log folder and zip name. The callback returns whether it started an upload.
            BuryDataApi.UploadLogFiles(JsonConvert.SerializeObject(content), (folder, zipname) => {
                var zipPath = folder + '\\' + zipname;
                // If the zip is missing, the callback logs it and returns false, so no upload
                // starts and no feedback record is submitted.
                if (!File.Exists(zipPath))
                {
                    logger.Error(zipPath+" doesnot exits");
                    return false;
                }

                var objectInfoList = new List<BookObject>();

                var objectInfo = new BookObject();
                objectInfo.UserData = GlobalData.User.Uuid;

                objectInfo.ObsInfo = new ObsInfo();
                objectInfo.ObsInfo.BucketName = DigiContants.ApplicationBucketName;
                // The key places the zip under LogFilesBucketName, then the user id, then "PC",
                // then the zip name.
                objectInfo.ObsInfo.ObjectKey = DigiContants.LogFilesBucketName + "/" + GlobalData.User.Uuid + "/PC/" + zipname;
                objectInfo.ObsInfo.DownloadUploadFile = zipPath;

                objectInfoList.Add(objectInfo);
                var objectDu = BookDownloadEngine.CreateBookObjectUploadWithoutProgressReport("logfile", objectInfoList);
                // On success this adds the zip name as fileName, submits the record through
                // FeedbackAdd, shows the result for 3 seconds and closes the window. On failure it
                // shows the failure message briefly and closes.
                objectDu.DownloadUploadCompleted += async (s, y) =>
                {
                    try
                    {
                        if (y.State == DownloadUploadCompleteState.Success)
                        { 
                            logger.Info("---上传obs日志成功开始上传数据---");
                            // The guard stops Add from throwing if the dictionary already holds a
                            // fileName key.
                            if (!content.ContainsKey("fileName"))
                            {
                                content.Add("fileName", zipname);
                            }
                            object entity = null;
                            string entityMsg = null;
                            if (BuryDataApi.FeedbackAdd(content, ref entity, ref entityMsg))
                            {
                                LoadingMsg = "感谢您的反馈，我们将尽快处理！";
                                logger.Info("---上传反馈数据成功---");
                            }
                            else
                            {
                                LoadingMsg = "提交反馈失败！";
                                logger.Info("---上传反馈数据失败=>" + entityMsg + "---");
                            }

                            await Task.Delay(3000);
                            // IsBusy and Close run through the window's Dispatcher so they execute
                            // on its UI thread after the await.
                            Dispatcher.Invoke(() =>
                            {
                                IsBusy = false;
                                Close();
                            });
                        }
                        else if (y.State == DownloadUploadCompleteState.Fail)
                        {
                            LoadingMsg = "提交反馈失败！";
                            await Task.Delay(200);
                            Dispatcher.Invoke(() => 
                            {
                                IsBusy = false;
                                Close();
                            });
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions inside this async handler are caught and logged here.
                        logger.Error($"---上传反馈数据失败=>{ex}---");
                    }
                };

                // The upload is started only after the completion handler is attached.
                objectDu.Start();

                return true;
            });
        }

        /// <summary>
        /// Returns the Tag of the first checked RadioButton in feedbackType, or "2" when none is
        /// checked.
        /// </summary>
        private string getSelType()
        {
            foreach (var item in feedbackType.Children)
            {
                RadioButton rb = item as RadioButton;
                if (rb!=null)
                {
                    if (rb.IsChecked==true)
                    {
                        return rb.Tag?.ToString() ;
                    }
                }
            }
            return "2";
        }
        public void OnPropertyChanged(string name)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// This applies only when rbt_ProgramError is explicitly unchecked: OK is enabled when
        /// feedback, email and phone are all non-empty, and disabled otherwise.
        /// </summary>
        private void txtFeedback_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (rbt_ProgramError.IsChecked == false)
            {
                if (!string.IsNullOrEmpty(txtEmail.Text) && !string.IsNullOrEmpty(txtFeedback.Text) && !string.IsNullOrEmpty(txtPhone.Text))
                {
                    btn_OK.IsEnabled = true;
                }
                else
                {
                    btn_OK.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Passing true to SetDataObject keeps the copied user id on the clipboard after the
        /// application exits. Any clipboard exception is swallowed, and no message is shown then.
        /// </summary>
        private void BtCopyID_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Clipboard.SetDataObject(GlobalData.User.Uuid, true);
                Util.CommonHelper.CreateMessageT("复制成功!");
            }
            catch (Exception)
            {
            }
        }
    }
}
