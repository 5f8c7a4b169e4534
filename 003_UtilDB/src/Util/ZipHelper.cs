using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using NLog;

namespace Util
{
    public static class ZipHelper
    {
        private static Logger logger = LogManager.GetLogger(typeof(ZipHelper).FullName);

        /// <summary>
        /// Extracts zipFile into destDir ("" or null: the zip's own folder) with password pwd
        /// ("" or null: none). False when the archive cannot be read or the password is wrong.
        /// </summary>
        public static bool UnzipFileTo(string zipFile, string destDir, string pwd)
        {
            if (string.IsNullOrEmpty(destDir))
                destDir = Path.GetDirectoryName(Path.GetFullPath(zipFile));
            try
            {
                var zip = new FastZip { Password = string.IsNullOrEmpty(pwd) ? null : pwd };
                zip.ExtractZip(zipFile, destDir, null);
                return true;
            }
            catch (Exception ex)
            {
                logger.Error(ex, zipFile);
                return false;
            }
        }

        /// <summary>
        /// Extracts "dir/name.zip" into "dir/name/".
        /// </summary>
        public static bool Unzip(string zipFile, string pwd)
        {
            string dir = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(zipFile)), Path.GetFileNameWithoutExtension(zipFile));
            return UnzipFileTo(zipFile, dir, pwd);
        }

        /// <summary>
        /// Extracts into destDir with the first of the passwords that opens the archive.
        /// </summary>
        public static bool UnZip(string zipFile, string destDir, string[] keys)
        {
            foreach (string key in keys)
            {
                if (UnzipFileTo(zipFile, destDir, key))
                    return true;
            }
            return false;
        }
    }
}
