/*
 * String constants placed in BtnGroupRoutedEventArgs.Tag to identify which button raised
 * BtnGroupClick; handlers compare Tag against these values.
 */
namespace DigiBook.Controls
{
    public class BtnGroupTags
    {
        public const string Download = "download";
        public const string Open = "open";
        public const string DownloadContinue = "downloadcontinue";
        public const string DownloadChapter = "downloadchapter";
        public const string DownloadFirstChapter = "downloadfirstchapter";
        public const string DownloadExceptionalContinue = "downloadexceptionalcontinue";
    }
}
