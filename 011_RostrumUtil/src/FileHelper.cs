using System;
using System.IO;
using NLog;

namespace Rostrum.Util
{
    public class FileHelper
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Deletes one file; a missing file or a failure (file in use) is only logged.
        /// </summary>
        public static bool DeleteSingleFile(string path)
        {
            try
            {
                if (!File.Exists(path)) return false;
                File.Delete(path);
                return true;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return false;
            }
        }
    }
}
