using System;
using NLog;
using SQLiteSugar;
using DigiBook.Entity.DataTrack;
using Util.DB.Dao;
using Util.DB.Entity;

namespace Util.DB
{
    /// <summary>
    /// Static entry to the local store. Init opens (or creates) digibook.db in |DataDirectory|
    /// (the AppDomain's "DataDirectory", else the program folder), creates the mapped tables that
    /// are missing, brings the schema to CommonDao's version and hands the client to every DAO.
    /// </summary>
    public static class DBEngine
    {
        private static Logger logger = LogManager.GetLogger(typeof(DBEngine).FullName);

        private static SqlSugarClient sqlSugarClient = null;

        public static BookDao BookDao { get; private set; }
        public static ChapterDao ChapterDao { get; private set; }
        public static UserBookDao UserBookDao { get; private set; }
        public static UserChapterDao UserChapterDao { get; private set; }
        public static TouristDao TouristDao { get; private set; }
        public static AppSettingsDao AppSettingsDao { get; private set; }
        public static DataTrackDao dataTrackDao { get; private set; }

        /// <summary>
        /// pwd is the database's encryption password. The System.Data.SQLite package in use has no
        /// encryption codec (a Password= makes Open fail), so the file is opened unencrypted and
        /// the password is only reported.
        /// </summary>
        public static void Init(string pwd)
        {
            if (!string.IsNullOrEmpty(pwd))
            {
                logger.Warn("database encryption is not available; digibook.db is opened without the password");
            }
            sqlSugarClient = new SqlSugarClient("Data Source=|DataDirectory|digibook.db;Version=3;");
            foreach (var t in new[] { typeof(Book), typeof(Chapter), typeof(UserBook), typeof(UserChapter), typeof(Tourist),
                typeof(AppSettings), typeof(BuryRecordBook), typeof(TrackBase) })
            {
                CommonDao.CreateTable(sqlSugarClient, t);
            }
            string msg;
            if (!CommonDao.MagrateTableVersion(sqlSugarClient, v => CommonDao.RebuildTable(sqlSugarClient, typeof(UserBook), out msg), out msg))
            {
                logger.Error("MagrateTableVersion failed " + msg);
            }

            BookDao = new BookDao(sqlSugarClient);
            ChapterDao = new ChapterDao(sqlSugarClient);
            UserBookDao = new UserBookDao(sqlSugarClient);
            UserChapterDao = new UserChapterDao(sqlSugarClient);
            TouristDao = new TouristDao(sqlSugarClient);
            AppSettingsDao = new AppSettingsDao(sqlSugarClient);
            dataTrackDao = new DataTrackDao(sqlSugarClient);
        }

        public static void Dispose()
        {
            if (sqlSugarClient != null)
            {
                sqlSugarClient.Dispose();
                sqlSugarClient = null;
            }
        }
    }
}
