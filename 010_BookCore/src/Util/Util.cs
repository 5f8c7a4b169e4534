using System;
using System.IO;

namespace BookCore.Util
{
    /// <summary>
    /// Paths and names of a book's files, as AnnotInfoUtil and 009's BookReaderApi use them.
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// The user's annotation file, beside pageIndex.json and modified.json in the client folder
        /// that the shelf creates per user (&lt;bookFolder&gt;/client/&lt;user&gt;).
        /// </summary>
        public static string GetBookResConfigFilePath(string bookFolder, string platform, string user)
        {
            return bookFolder + "/client/" + user + "/annot.json";
        }

        /// <summary>
        /// Book PDFs are stored as &lt;id&gt;/&lt;id&gt;.pdf, so the id is the file name without extension.
        /// </summary>
        public static string GetBookIdByBookName(string bookFullName)
        {
            return Path.GetFileNameWithoutExtension(bookFullName);
        }
    }
}
