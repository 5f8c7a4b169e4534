using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using Rostrum.BusinessContext;
using Student.Entity;

namespace Student.Util
{
    public class BuryDataApi
    {
        /// <summary>
        /// Zips the log folder (Logs under the program folder) with the feedback JSON as feedback.json into
        /// Cache\LogZip, then hands the folder and the zip name to upload (which sends it). Its answer is returned.
        /// </summary>
        public static bool UploadLogFiles(string json, Func<string, string, bool> upload)
        {
            string folder = Path.Combine(GlobalData.GetCurrentPath(), "Cache", "LogZip");
            string zipName = DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".zip";
            Directory.CreateDirectory(folder);
            string logDir = Path.Combine(GlobalData.GetCurrentPath(), "Logs");
            using (ZipArchive zip = ZipFile.Open(Path.Combine(folder, zipName), ZipArchiveMode.Create))
            {
                if (Directory.Exists(logDir))
                {
                    foreach (string file in Directory.GetFiles(logDir, "*", SearchOption.AllDirectories))
                    {
                        using (Stream src = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        using (Stream dst = zip.CreateEntry(file.Substring(logDir.Length + 1)).Open())
                            src.CopyTo(dst);
                    }
                }
                using (StreamWriter w = new StreamWriter(zip.CreateEntry("feedback.json").Open(), Encoding.UTF8))
                    w.Write(json);
            }
            return upload(folder, zipName);
        }

        /// <summary>
        /// Sends a feedback record {content,email,telephone,type,userId,fileName}; response = the server's data.
        /// </summary>
        public static bool FeedbackAdd(Dictionary<string, object> content, ref object response, out string msg)
        {
            if (!HttpEngine.Call("POST", BusinessUrl.FeedbackAddUrl, content, HttpEngine.REQUIRE_AUTH_HEADER, out object data, out msg))
                return false;
            response = data;
            return true;
        }
    }
}
