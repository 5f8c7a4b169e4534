/*
 * Backs the help-and-feedback form, with commands to pick a feedback type, copy the user id and
 * submit. Submitting marks the main view busy and builds a payload from the form, where type '0'
 * fills empty fields with fixed defaults. It then asks BuryDataApi to pack the log files, and its
 * callback uploads the resulting zip to object storage. Once that upload succeeds, it posts the
 * feedback with the zip name, shows the result for three seconds and resets the form. The form is
 * also reset when the 'ClearucHelpInfo' message is published on MessageHub, and timeCycle ends a
 * submission that is still busy as a failure.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using DigiBook.Bussiness;
using Newtonsoft.Json;
using NLog;
using Student.Entity;
using Student.MessageHub;
using Student.Util;
using RelayParameterizedCommand = BookReader.WPF.Controls.RelayParameterizedCommand;
using Util.Download;
using Util.Download.Entity;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace Student
{
    public class ucHelpViewModel : ViewModelBase
    {
        private static Logger logger = LogManager.GetLogger(typeof(ucHelpViewModel).FullName);

        /// <summary>
        /// Bound form state; the code here resets its fields in place rather than replacing the
        /// object.
        /// </summary>
        public ucHelpInfo HelpInfo { get; set; } = new ucHelpInfo();

        public ucHelpViewModel()
        {
            // Subscribes the reset handler so other views can clear the form by message name.
            MessageHub.MessageHub.Register("ClearucHelpInfo", ClearucHelpInfo);
        }

        /// <summary>
        /// The parameter's string form is the feedback type; '0' shows hints marking every field
        /// optional, any other value shows the same hints without that mark.
        /// </summary>
        public ICommand FeedbackTypeCmd
        {
            get
            {
                return new RelayParameterizedCommand((par) =>
                {
                    HelpInfo.FeedbackType = par.ToString();
                    if (HelpInfo.FeedbackType.Equals("0"))
                    {
                        HelpInfo.TipFeedbackContent = "请填写您的意见(并在左下角点击复制ID，通过粤教翔云数字教材公众号提交给客服，以协助排查)(选填)";
                        HelpInfo.TipPhoneNumber = "请填写您的电话(选填)";
                        HelpInfo.TipEmailAddress = "请填写您的邮箱(选填)";
                    }
                    else
                    {
                        HelpInfo.TipFeedbackContent = "请填写您的意见(并在左下角点击复制ID，通过粤教翔云数字教材公众号提交给客服，以协助排查)";
                        HelpInfo.TipPhoneNumber = "请填写您的电话";
                        HelpInfo.TipEmailAddress = "请填写您的邮箱";
                    }
                });
            }
        }

        
        /// <summary>
        /// Has an event-handler signature; if the main view is still busy when it fires, the
        /// pending upload is treated as failed and the overlay is cleared.
        /// </summary>
        public void timeCycle(object sender, EventArgs e)
        {
            if (AppViewModel.Main.IsBusy)
            {
                AppViewModel.Main.IsBusy = false;
                AppViewModel.Main.LoadingMsg = "";
                AppViewModel.ShowInformation("反馈上传失败");
            }
        }
        public ICommand CommitCmd
        {
            get
            {
                // Only raises the overlay and starts the upload; the completion handler, timeCycle
                // or the error paths clear IsBusy again.
                return new RelayCommand(async () =>
                {
                    AppViewModel.Main.IsBusy = true;
                    AppViewModel.Main.LoadingMsg = "日志上传中...";
                    UpLoadLog();
                });
            }
        }

        private void UpLoadLog()
        {
            string FeedbackContentPar = "";
            string FeedbackEmailAddressPar = "";
            string FeedbackMobilephoneNoPar = "";
            // For type '0' each empty field falls back to a fixed default, e.g. empty content
            // becomes the 'program error' text; other types send the fields as entered.
            if (HelpInfo.FeedbackType.Equals("0"))
            {
                if (string.IsNullOrEmpty(HelpInfo.FeedbackContent))
                {
                    FeedbackContentPar = "程序错误";
                }
                else
                {
                    FeedbackContentPar = HelpInfo.FeedbackContent;
                }
                if (string.IsNullOrEmpty(HelpInfo.EmailAddress))
                {
                    FeedbackEmailAddressPar = "feedback@mail.example";
                }
                else
                {
                    FeedbackEmailAddressPar = HelpInfo.EmailAddress;
                }
                if (string.IsNullOrEmpty(HelpInfo.PhoneNumber))
                {
                    FeedbackMobilephoneNoPar = "13000000000";
                }
                else
                {
                    FeedbackMobilephoneNoPar = HelpInfo.PhoneNumber;
                }
            }
            else
            {
                FeedbackContentPar = HelpInfo.FeedbackContent;
                FeedbackEmailAddressPar = HelpInfo.EmailAddress;
                FeedbackMobilephoneNoPar = HelpInfo.PhoneNumber;
            }
            // Values are trimmed before sending, so a null field for a non-zero type throws here.
            UploadFeedbackLogsStart(new Dictionary<string, Object>
            {
                {"content",FeedbackContentPar.Trim() },
                {"email",FeedbackEmailAddressPar.Trim() },
                {"telephone",FeedbackMobilephoneNoPar.Trim() },
                {"type", HelpInfo.FeedbackType }
            }
            );
           
        }

        /// <summary>
        /// 复制id
        /// </summary>
        public ICommand CopyIDCmd
        {
            get
            {
                // The success notice is shown before copying; SetDataObject with true keeps the id
                // on the clipboard after the app exits, and clipboard errors are ignored.
                return new RelayCommand(async () =>
                {
                    try
                    {
                        AppViewModel.ShowInformation("复制成功！");
                        Clipboard.SetDataObject(GlobalData.User.Uuid, true);

                    }
                    catch (Exception ex1)
                    { }
                });
            }
        }

        private bool _IsBusy;
        /// <summary>
        /// Raises a change for bindings; the upload exception path clears it, but the overlay shown
        /// to the user follows AppViewModel.Main.IsBusy.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return _IsBusy;
            }
            set
            {
                _IsBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        /// <summary>
        /// Adds userId only if absent, so a caller-supplied value is kept; the same dictionary
        /// later gains fileName and is posted as the feedback body.
        /// </summary>
        private void UploadFeedbackLogsStart(Dictionary<string, Object> content)
        {
            if (content == null)
                throw new Exception("error args.data");
            if (!content.ContainsKey("userId"))
            {
                content.Add("userId", GlobalData.User.Uuid);
            }
            // The callback gets the folder and zip name of the packed logs; returning false when
            // the zip is missing reports failure without starting an upload.
            BuryDataApi.UploadLogFiles (JsonConvert.SerializeObject(content), (folder,zipname)=>
            {
                if (!File.Exists(folder + "\\" +zipname))
                {
                    logger.Error(folder + "\\" + zipname + " doesnot exits");
                    return false;
                }
                List<BookObject> _DownloadUploadBookList = new List<BookObject>();
                BookObject entity = new BookObject();
                entity.UserData = GlobalData.User.Uuid;
                entity.ObsInfo = new ObsInfo();
                entity.ObsInfo.BucketName = DigiContants.ApplicationBucketName;
                // Key example: uuid 'u1' and zip 'a.zip' give LogFilesBucketName + '/u1/PC/a.zip'
                // inside the application bucket.
                entity.ObsInfo.ObjectKey = DigiContants.LogFilesBucketName + "/" + GlobalData.User.Uuid+ "/PC/" + zipname;
                entity.ObsInfo.DownloadUploadFile = folder + "\\" + zipname;
                _DownloadUploadBookList.Add(entity);
                BookObjectDownloadUpload bdu = BookDownloadEngine.CreateBookObjectUploadWithoutProgressReport("logfile", _DownloadUploadBookList);
                // Subscribed before Start is called so the completion event has a listener.
                bdu.DownloadUploadCompleted +=async (object s, DownloadUploadCompletedEventArgs y) =>
                {
                    try
                    {
                        if (y.State == DownloadUploadCompleteState.Success)
                        {
                            logger.Info("---上传obs日志成功开始上传数据---");
                            // The zip name joins the payload only after the file is stored, so the
                            // feedback record points at an uploaded object.
                            if (!content.ContainsKey("fileName"))
                            {
                                content.Add("fileName", zipname);
                            }
                            string errorMsg;
                            object responseInfo = null;
                            if (BuryDataApi.FeedbackAdd(content, ref responseInfo, out errorMsg))
                            {
                                AppViewModel.Main.LoadingMsg = "感谢您的反馈，我们将尽快处理！";
                                logger.Info("---上传反馈数据成功---");
                            }
                            else
                            {
                                AppViewModel.Main.LoadingMsg = "提交反馈失败！";
                                logger.Info($"---上传反馈数据失败=>{errorMsg}---");
                            }
                            // The result text stays visible for three seconds before the overlay
                            // closes and the form returns to its defaults.
                            await Task.Delay(3000);
                            AppViewModel.Main.IsBusy = false;
                            AppViewModel.Main.LoadingMsg = "";
                            HelpInfo.FeedbackContent = "";
                            HelpInfo.PhoneNumber = "";
                            HelpInfo.EmailAddress = "";
                            HelpInfo.FeedbackType = "0";
                            HelpInfo.RIsChecked = true;
                        }
                        else if (y.State == DownloadUploadCompleteState.Error)
                        {
                            AppViewModel.Main.IsBusy = false;
                            AppViewModel.Main.LoadingMsg = "";
                            // The failure notice goes through the WPF dispatcher because the
                            // completion event may arrive off the UI thread.
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                AppViewModel.ShowInformation("反馈上传失败");
                            }));
                        }
                    }
                    catch(Exception eg)
                    {
                        // Any exception in the handler is logged and both busy flags are cleared
                        // so the overlay does not stay up.
                        logger.Error($"---上传反馈数据失败=>{eg}---");
                        IsBusy = false;
                        AppViewModel.Main.IsBusy = false;
                        AppViewModel.Main.LoadingMsg = "";
                    }
                   
                   
                };
                bdu.Start();
                return true;
            }) ;
        }
        /// <summary>
        /// Resets content, contact fields, type and hints to the type '0' state; always returns
        /// true and swallows errors.
        /// </summary>
        private bool ClearucHelpInfo(params object[] i)
        {
            try
            {
                HelpInfo.FeedbackContent = "";
                HelpInfo.PhoneNumber = "";
                HelpInfo.EmailAddress = "";
                HelpInfo.FeedbackType = "0";
                HelpInfo.RIsChecked = true;
                HelpInfo.TipFeedbackContent = "请填写您的意见(并在左下角点击复制ID，通过粤教翔云数字教材公众号提交给客服，以协助排查)(选填)";
                HelpInfo.TipPhoneNumber = "请填写您的电话(选填)";
                HelpInfo.TipEmailAddress = "请填写您的邮箱(选填)";
            }
            catch (Exception ex1)
            {

            }
            return true;
        }

    }
}
