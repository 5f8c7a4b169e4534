/*
 * Singleton factory for the "submitlogs" key. Its first access through Instance registers a
 * listener for "upload_logs_start" that shows the zip path from the notification in a message box.
 * savechanges and writedata both return false, so BuryPointHelper reports failure for this key.
 */
using DigiBook.Bussiness;
using NLog;
using System.Windows;

namespace DigiBook.Controls
{
    public class FeedbackSubFactory : IBPFactory, IWriteData
    {
        private static FeedbackSubFactory _instance = null;
        private Logger logger = LogManager.GetLogger("FeedbackSubFactory");
        private FeedbackSubFactory(bool param)
        {
            if (param)
            {
                // 监听上传文件开始
                DigiNotifier.Register("upload_logs_start", UploadFeedbackLogsStart);
            }
        }

        private void UploadFeedbackLogsStart(DigiNotifyArgs args)
        {
            // Expects Data to be an object array whose first element is the zip path.
            object[] data = args.Data as object[];
            string zipFilePath = data[0] as string;
            // 整理成压缩包之后
            MessageBox.Show(zipFilePath);
        }

        public static FeedbackSubFactory Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new FeedbackSubFactory(true);
                }
                return _instance;
            }
        }
        public bool savechanges(object obj)
        {
            return false;
        }

        public bool writedata(object data)
        {
            return false;
        }
    }
}
