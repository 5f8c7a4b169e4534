using System.Collections.Generic;
using Util.Download.Entity;

namespace Util.Download
{
    /// <summary>
    /// Creates transfer tasks against the object storage (ObsConstant.EndPoint). The tag names the
    /// task in logs; the caller attaches its handlers and calls Start().
    /// </summary>
    public static class BookDownloadEngine
    {
        public static BookObjectDownloadUpload CreateBookObjectDownload(string tag, List<BookObject> bookObjects)
        {
            return new BookObjectDownloadUpload(tag, bookObjects, false, true);
        }

        public static BookObjectDownloadUpload CreateBookObjectDownloadWithoutProgressReport(string tag, List<BookObject> bookObjects)
        {
            return new BookObjectDownloadUpload(tag, bookObjects, false, false);
        }

        public static BookObjectDownloadUpload CreateBookObjectUploadWithoutProgressReport(string tag, List<BookObject> bookObjects)
        {
            return new BookObjectDownloadUpload(tag, bookObjects, true, false);
        }
    }
}
