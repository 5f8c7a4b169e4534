/*
 * String keys for DigiNotifier channels. A handler registered under one of these constants
 * receives only Notify calls made with the identical string, compared case-sensitively by the
 * dictionary's default comparer.
 */
namespace DigiBook.Bussiness
{
    public class DigiNotifyTags
    {
        public const string DownloadBookDialogShow = "book_download_dialog_show";
        public const string DownloadBookDialogShowAuto = "book_download_dialog_show_Auto";
        public const string DownloadBookStart = "download_book_start";
        public const string ExportBookDialogShow = "export_book_dialog_show";
        public const string ImportBookDialogShow = "import_book_dialog_show";
        public const string ReLogin = "reLogin";
        public const string DownloadBuryBookStart = "download_book_burydata_start";
        public const string UploadFeedbackLogsStart = "upload_logs_start";
    }
}
