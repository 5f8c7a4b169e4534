using System;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using Rostrum.BusinessContext;

namespace Util
{
    /// <summary>
    /// Book export packages (.gepbook): an int32 length, the book id encrypted with
    /// Encryption.Encrypt (UTF-8), then a zip of the book folder protected by
    /// GetBookZipPassword(id). Set BookFolder, BookId and Username, then call ZipFileDirectory.
    /// </summary>
    public static class BookZipHelper
    {
        public static string BookFolder { get; set; }

        public static string BookId { get; set; }

        /// <summary>
        /// The exporting user, written as the archive's comment.
        /// </summary>
        public static string Username { get; set; }

        public static string GetBookZipPassword(string bookId)
        {
            return Encryption.MD5Encode(bookId + SecurContext.GetPwd(), false);
        }

        public static void ZipFileDirectory(string destFile)
        {
            byte[] id = Encoding.UTF8.GetBytes(Encryption.Encrypt(BookId));
            using (var fs = new FileStream(destFile, FileMode.Create, FileAccess.Write))
            {
                fs.Write(BitConverter.GetBytes(id.Length), 0, 4);
                fs.Write(id, 0, id.Length);
                using (var zip = new ZipOutputStream(fs))
                {
                    zip.Password = GetBookZipPassword(BookId);
                    zip.SetComment(Username ?? "");
                    string root = Path.GetFullPath(BookFolder).TrimEnd('/', '\\');
                    foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
                    {
                        zip.PutNextEntry(new ZipEntry(ZipEntry.CleanName(file.Substring(root.Length + 1))));
                        using (var input = File.OpenRead(file))
                            input.CopyTo(zip);
                        zip.CloseEntry();
                    }
                }
            }
        }
    }
}
