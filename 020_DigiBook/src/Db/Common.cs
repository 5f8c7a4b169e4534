/*
 * Sets the SQLite database path and connection string once, when the type is first used, and
 * creates an empty database file if none exists at that path. The three helpers read one column of
 * a DataRow as a string, an int or a bool. They fall back to a caller-supplied default when the
 * row is null, the column name is empty or the value does not parse.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using DigiBook.Entity;

namespace DigiBook.Db
{
    /// <summary>
    /// 公共工具
    /// 数据库表创建
    /// </summary>
    public static class Common
    {
        public   static NLog.Logger logger = NLog.LogManager.GetLogger("Book.MELNETOR.Db.Common");

        public static readonly string _dbFile;
        public static readonly string _connStr;
        static Common()
        {
            // The file is bookdb.db inside the directory given by GlobalData.UserBookCacheDir.
            _dbFile = System.IO.Path.Combine(GlobalData.UserBookCacheDir, "bookdb.db");
            _connStr = "Data Source=" + _dbFile + "; Version=3;";
            if (!File.Exists(_dbFile))
            {
                // Creates a zero-byte file, which SQLite opens as an empty database; the tables
                // are created later by each DB class.
                SQLiteConnection.CreateFile(_dbFile);
            }
        }

        /// <summary>
        /// SQL NULL arrives as DBNull, not null, so it is returned as "" through ToString rather
        /// than as defaultValue. A column name missing from the row makes the indexer throw.
        /// </summary>
        public static string toString(DataRow row, string columeName, string defaultValue = "")
        {
            if (row == null || columeName == "")
            {
                return defaultValue;
            }
            else if (row[columeName] == null)
            {
                return defaultValue;
            }
            else
            {
                return row[columeName].ToString();

            }
        }

        /// <summary>
        /// Parses the value's text: "12" gives 12, while "" from a NULL or any text that is not an
        /// integer gives defaultValue.
        /// </summary>
        public static int toInt(DataRow row, string columeName, int defaultValue = 0)
        {
            if (row == null || columeName == "")
            {
                return defaultValue;
            }
            else if (row[columeName] == null)
            {
                return defaultValue;
            }
            else
            {
                int result = 0;
                if(int.TryParse(row[columeName].ToString(),out result))
                {
                    return result;
                }
                else
                {
                    return defaultValue;
                }
            }
        }
        /// <summary>
        /// Any integer other than 0 counts as true, so "2" gives true and "0" gives false. Text
        /// that does not parse, including "" from NULL, gives defaultValue, which is true unless
        /// the caller passes false.
        /// </summary>
        public static bool toBool(DataRow row, string columeName, bool defaultValue = true)
        {
            if (row == null || columeName == "")
            {
                return defaultValue;
            }
            else if (row[columeName] == null)
            {
                return defaultValue;
            }
            else
            {
                int result = 0;
                if (int.TryParse(row[columeName].ToString(), out result))
                {
                    if (result == 0)
                    {
                        return false;
                    }
                    return true;
                }
                else
                {
                    return defaultValue;
                }
            }
        }
    }
}
