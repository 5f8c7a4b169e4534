/*
 * Maintains user_chapter rows, which link a user to a chapter with a status and update time and
 * are identified by the pair user_id and chapter_id. Insert and Inserts add only pairs that Exist
 * does not find, UpdateStatus and Delete act on one pair, and List passes arbitrary column filters
 * to CommonDao. Work that depends on which book a chapter belongs to joins with the chapter table
 * in raw SQL, since a user_chapter row holds no book id.
 */
using NLog;
using SQLiteSugar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Linq.Expressions;
using Util.DB.Entity;

namespace Util.DB.Dao
{
    /// <summary>
    /// 章节管理的服务
    /// </summary>
    public class UserChapterDao
    {
        private static Logger logger = LogManager.GetLogger(typeof(ChapterDao).FullName);


        /// <summary>
        /// Static field shared by all instances; each constructor call replaces it for every
        /// instance.
        /// </summary>
        private static SqlSugarClient sqlSugarClient = null;
        internal UserChapterDao(SqlSugarClient sqlSugarClient)
        {
            UserChapterDao.sqlSugarClient = sqlSugarClient;
        }

        /// <summary>
        /// 尝试插入，存在则不插入
        /// </summary>
        /// <param name="userChapter"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool Insert(UserChapter userChapter, out string msg)
        {
            // msg first comes from Exist and is overwritten by CommonDao.Insert when the pair is
            // new.
            if (!Exist(userChapter.UserId, userChapter.ChapterId, out msg))
            {
                return CommonDao.Insert<UserChapter>(sqlSugarClient, userChapter, out msg);
            }
            // An existing pair is reported as success and left unchanged.
            return true;
        }
        public bool Inserts(UserChapter[] userChapters, out string msg)
        {
            msg = "";
            // Null or empty input only logs a warning and counts as success.
            if (userChapters == null || userChapters.Length == 0)
            {
                //不需要做任何的处理
                logger.Warn("param chapters is empty");
                return true;
            }
            foreach (UserChapter userchapter in userChapters)
            {
                if (!Exist(userchapter.UserId, userchapter.ChapterId, out msg))
                {
                    // Stops at the first failed insert; earlier rows stay written and msg holds
                    // that insert's message.
                    if (!Insert(userchapter, out msg))
                    {
                        return false;
                    }
                }

            }
            return true;
        }

        /// <summary>
        /// 更新状态
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="chapterId"></param>
        /// <param name="status"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool UpdateStatus(string userId, string chapterId, string status, out string msg)
        {

            var argList = new List<SQLiteParameter>();
            argList.Add(CommonDao.GetSQLiteParameter("user_id", userId, DbType.String));
            argList.Add(CommonDao.GetSQLiteParameter("chapter_id", chapterId, DbType.String));

            var columnsList = new List<SQLiteParameter>();
            columnsList.Add(CommonDao.GetSQLiteParameter("status", status, DbType.String));
            // Only the status column is written, on the row matching both user_id and chapter_id.
            return CommonDao.Update<UserChapter>(sqlSugarClient, columnsList.ToArray(), argList.ToArray(), out msg);

        }

        /// <summary>
        /// 是否存在该章节
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="chapterId"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool Exist(string userId, string chapterId, out string msg)
        {
            msg = "";
            var argList = new List<SQLiteParameter>();
            argList.Add(CommonDao.GetSQLiteParameter("user_id", userId, DbType.String));
            argList.Add(CommonDao.GetSQLiteParameter("chapter_id", chapterId, DbType.String));

            return CommonDao.Exist<UserChapter>(sqlSugarClient, argList.ToArray(), out msg);
        }

        /// <summary>
        /// 删除当前用户下载的其中一个章节，成功返回true
        /// </summary>
        /// <param name="userChapter"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool Delete(UserChapter userChapter, out string msg)
        {
            // Both ids come from the given object; its other properties play no part in the match.
            Expression<Func<UserChapter, bool>> whereExpression = b => userChapter.ChapterId == b.ChapterId && userChapter.UserId == b.UserId;
            return CommonDao.Delete<UserChapter>(sqlSugarClient, whereExpression, out msg);

        }

        /// <summary>
        /// 删除某用户下载的某本书的所有章节
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="bookId"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool DeleteByUserAndBook(string userId, string bookId, out string msg)
        {
            //源数据使用的是联合主键，由于底层数据库框架对联合主键操作的支持不够友好，使用sql进行操作
            msg = "";
            // Deletes the user's rows whose chapter_id belongs to the book in the chapter table.
            // Example: if book b1 has chapters c1 and c2 and the user holds c1 and c3, only the c1
            // row is removed. Rows whose chapter is absent from chapter are kept.
            var sql = @"
                delete 
                from
                    [user_chapter]
                where
                    [user_chapter].user_id = @user_id
                    and exists(select * from [chapter] where [chapter].book_id = @book_id
                    and [user_chapter].chapter_id = [chapter].chapter_id)
            ";
            var argList = new List<SQLiteParameter>();
            argList.Add(CommonDao.GetSQLiteParameter("user_id", userId, DbType.String));
            argList.Add(CommonDao.GetSQLiteParameter("book_id", bookId, DbType.String));
            // The command runs through the client cast to SqlHelper; any exception becomes false,
            // with its message in msg and a log entry.
            try
            {
                ((SqlHelper)sqlSugarClient).ExecuteCommand(sql, argList.ToArray());
                return true;
            }
            catch (Exception e)
            {
                msg = e.Message;
                logger.Error("sql_DeleteByUserAndBook:", sql, " sqlSugarClient.ExecuteCommand error:", e.Message);
                return false;
            }
        }

        /// <summary>
        /// 查询用户下载章节
        /// </summary>
        /// <param name="UserId">用户id</param>
        /// <param name="chapters"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool ListByBook(string UserId, out List<UserChapter> chapters, out string msg)
        {
            //返回查询数据
            var argList = new List<SQLiteParameter>();
            // Filters on the user and on status equal to selected; no book condition is applied.
            argList.Add(CommonDao.GetSQLiteParameter("user_id", UserId, DbType.String));
            argList.Add(CommonDao.GetSQLiteParameter("status", "selected", DbType.String));
            return List(argList, out chapters, out msg);
        }

        /// <summary>
        /// 通用查询
        /// </summary>
        /// <param name="paramList"></param>
        /// <param name="userChapters"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool List(List<SQLiteParameter> paramList, out List<UserChapter> userChapters, out string msg)
        {
            // A null paramList throws at ToArray before any query runs.
            userChapters = new List<UserChapter>();
            msg = "";
            return CommonDao.List<UserChapter>(sqlSugarClient, paramList.ToArray(), "", out userChapters, out msg);
        }
        public bool ListByUserAndBook(string userId, string bookId, out List<UserChapter> userChapters, out string msg)
        {
            userChapters = new List<UserChapter>();
            msg = "";
            // Joins user_chapter with chapter on chapter_id to keep the user's rows for that book;
            // distinct drops repeats the join would produce if chapter listed the same chapter_id
            // more than once for the book.
            var sql = @"
                select
                    distinct [user_chapter].*
                from
                    [user_chapter], [chapter]
                where
                    [user_chapter].user_id = @user_id
                    and [chapter].book_id = @book_id
                    and [user_chapter].chapter_id = [chapter].chapter_id
            ";
            var paramList = new List<SQLiteParameter>();
            paramList.Add(CommonDao.GetSQLiteParameter("user_id", userId, DbType.String));
            paramList.Add(CommonDao.GetSQLiteParameter("book_id", bookId, DbType.String));

            // On failure msg gets the exception message, the SQL is logged, and userChapters stays
            // the empty list.
            try
            {
                userChapters = sqlSugarClient.SqlQuery<UserChapter>(sql, paramList.ToArray());
                return true;
            }
            catch (Exception e)
            {
                msg = e.Message;
                logger.Error("sql_ListByUserAndBook:", sql, " sqlSugarClient.SqlQuery<UserChapter> error:", e.Message);
                return false;
            }
        }

    }

}
