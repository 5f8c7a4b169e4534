using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using NLog;

namespace Util
{
    public static class FileHelper
    {
        private static Logger logger = LogManager.GetLogger(typeof(FileHelper).FullName);

        /// <summary>
        /// Deletes a file; false (logged) when it cannot be deleted. A missing file counts as deleted.
        /// </summary>
        public static bool DeleteSingleFile(string path)
        {
            try
            {
                if (File.Exists(path))
                    File.Delete(path);
                return true;
            }
            catch (Exception ex)
            {
                logger.Error(ex, path);
                return false;
            }
        }

        /// <summary>
        /// Empties a folder (files and subfolders) and keeps the folder; what cannot be deleted is
        /// left and logged.
        /// </summary>
        public static void DeleteFileInDir(string dir)
        {
            if (!Directory.Exists(dir))
                return;
            foreach (string file in Directory.GetFiles(dir))
                DeleteSingleFile(file);
            foreach (string sub in Directory.GetDirectories(dir))
            {
                try
                {
                    Directory.Delete(sub, true);
                }
                catch (Exception ex)
                {
                    logger.Error(ex, sub);
                }
            }
        }

        /// <summary>
        /// Writes key=value into [section] of an ini file, creating the file, section or key.
        /// </summary>
        public static void IniWriteValue(string section, string key, string value, string path)
        {
            List<string> lines = File.Exists(path) ? File.ReadAllLines(path, Encoding.UTF8).ToList() : new List<string>();
            int start = lines.FindIndex(l => l.Trim().Equals("[" + section + "]", StringComparison.OrdinalIgnoreCase));
            if (start < 0)
            {
                lines.Add("[" + section + "]");
                lines.Add(key + "=" + value);
            }
            else
            {
                int end = lines.FindIndex(start + 1, l => l.Trim().StartsWith("["));
                if (end < 0)
                    end = lines.Count;
                int at = lines.FindIndex(start + 1, end - start - 1, l => IsKey(l, key));
                if (at < 0)
                    lines.Insert(end, key + "=" + value);
                else
                    lines[at] = key + "=" + value;
            }
            File.WriteAllLines(path, lines, Encoding.UTF8);
        }

        /// <summary>
        /// The value of key in [section]; "" when the file, section or key is missing.
        /// </summary>
        public static string IniReadValue(string section, string key, string path)
        {
            if (!File.Exists(path))
                return "";
            bool inSection = false;
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                string l = line.Trim();
                if (l.StartsWith("["))
                    inSection = l.Equals("[" + section + "]", StringComparison.OrdinalIgnoreCase);
                else if (inSection && IsKey(l, key))
                    return l.Substring(l.IndexOf('=') + 1).Trim();
            }
            return "";
        }

        private static bool IsKey(string line, string key)
        {
            int eq = line.IndexOf('=');
            return eq > 0 && line.Substring(0, eq).Trim().Equals(key, StringComparison.OrdinalIgnoreCase);
        }
    }
}
