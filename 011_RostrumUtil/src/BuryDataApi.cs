/*
 * Packs every file under the app's Log folder, plus the feedback JSON, into a new zip in
 * Log\Upload and hands it to a caller-supplied upload callback. FeedbackAdd separately posts the
 * feedback record through HttpEngine with the auth header.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using NLog;
using Rostrum.BusinessContext;
using Rostrum.Entity;

namespace Rostrum.Util
{
    /// <summary>
    /// Feedback: the log archive that goes with a feedback, and the feedback record itself.
    /// </summary>
    public class BuryDataApi
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Packs the Log folder and the feedback JSON into Log\Upload\&lt;user&gt;_&lt;time&gt;.zip, then hands
        /// the folder and archive name to upload (which sends it). False when packing fails.
        /// </summary>
        public static bool UploadLogFiles(string json, Func<string, string, bool> upload)
        {
            try
            {
                string logDir = Path.Combine(GlobalData.GetCurrentPath(), "Log");
                string folder = Path.Combine(logDir, "Upload");
                Directory.CreateDirectory(folder);
                // Falls back to "guest" when no user is signed in.
                string zipName = (GlobalData.User?.Uuid ?? "guest") + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".zip";
                using (ZipArchive zip = ZipFile.Open(Path.Combine(folder, zipName), ZipArchiveMode.Create))
                {
                    foreach (string file in Directory.GetFiles(logDir, "*", SearchOption.AllDirectories))
                    {
                        // Upload lies inside Log, so skipping it keeps earlier archives and the
                        // one being written out of the zip.
                        if (file.StartsWith(folder)) continue;
                        // FileShare.ReadWrite lets log files that are still open for writing be
                        // read.
                        using (var src = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        using (var dst = zip.CreateEntry(file.Substring(logDir.Length + 1)).Open())
                            src.CopyTo(dst);
                    }
                    using (var writer = new StreamWriter(zip.CreateEntry("feedback.json").Open()))
                        writer.Write(json);
                }
                // The callback runs only after the using block disposes the archive, so the zip on
                // disk is complete.
                return upload(folder, zipName);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return false;
            }
        }

        public static bool FeedbackAdd(Dictionary<string, dynamic> content, ref object entity, ref string msg)
        {
            // On success, entity receives the response Data; msg is passed through HttpEngine.
            var resp = HttpEngine.Send<object>("POST", BusinessUrl.FeedbackAddUrl, content, HttpEngine.REQUIRE_AUTH_HEADER, ref msg);
            if (!HttpEngine.Ok(resp)) return false;
            entity = resp.Data;
            return true;
        }
    }
}
