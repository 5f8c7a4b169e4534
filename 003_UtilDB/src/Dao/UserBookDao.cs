/*
 * Maintains user_book rows, the link between a user and a book with its status, last update time
 * and last page index. Rows are identified by the pair user_id and book_id: Exist checks that
 * pair, Insert and Inserts add only pairs it does not find, and the update methods write single
 * columns on the row matching both ids. Simple filters and deletes go through CommonDao, while
 * queries needing LIKE, an IN list or a fixed select run raw SQL on the shared SqlSugarClient.
 * Most methods report success through a bool plus an out msg.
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
    /// 提供用户与书籍的关系查询
    /// </summary>
    public class UserBookDao
    {
        private static Logger logger = LogManager.GetLogger(typeof(ChapterDao).FullName);

        /// <summary>
        /// Static: shared by every instance and replaced by each constructor call.
        /// </summary>
        private static SqlSugarClient sqlSugarClient = null;

        internal UserBookDao(SqlSugarClient sqlSugarClient)
        {
            UserBookDao.sqlSugarClient = sqlSugarClient;
        }

        /// <summary>
        /// 插入：如果已经存在，直接返回true
        /// </summary>
        /// <param name="userBook"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool Insert(UserBook userBook, out string msg)
        {
            if (!Exist(userBook.UserId, userBook.BookId, out msg))
            {
                return CommonDao.Insert<UserBook>(sqlSugarClient, userBook, out msg);
            }
            // A pair that already exists is treated as inserted; the stored row is not changed.
            return true;
        }

        public bool Inserts(UserBook[] userChapters, out string msg)
        {
            msg = "";
            // A null or empty array is not an error: a warning is logged and true returned.
            if (userChapters == null || userChapters.Length == 0)
            {
                //不需要做任何的处理
                logger.Warn("param chapters is empty");
                return true;
            }
            foreach (UserBook chapter in userChapters)
            {
                // Insert repeats this Exist check before writing. The loop stops at the first
                // failed insert and returns false; rows inserted earlier from the array stay in
                // the table.
                if (!Exist(chapter.UserId, chapter.BookId, out msg))
                {
                    if (!Insert(chapter, out msg))
                    {
                        return false;
                    }
                }

            }
            return true;
        }
        /// <summary>
        /// 判断是否已经存在关系
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="bookId"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool Exist(string userId, string bookId, out string msg)
        {
            msg = "";
            List<SQLiteParameter> args = new List<SQLiteParameter>();
            args.Add(CommonDao.GetSQLiteParameter("user_id", userId, DbType.String));
            args.Add(CommonDao.GetSQLiteParameter("book_id", bookId, DbType.String));

            return CommonDao.Exist<UserBook>(sqlSugarClient, args.ToArray(), out msg);
        }
        /// <summary>
        /// 按条件查询用户与书籍的关系
        /// </summary>
        /// <param name="dicArgs"></param>
        /// <param name="userBooks"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool List(Dictionary<string, object> dicArgs, out List<UserBook> userBooks, out string msg)
        {
            //返回查询数据
            List<SQLiteParameter> args = new List<SQLiteParameter>();
            // Each dictionary entry becomes one column condition, the key as column name and the
            // value bound as a string; a null dictionary leaves the parameter array empty.
            if (dicArgs != null)
            {
                foreach (var item in dicArgs)
                {
                    args.Add(CommonDao.GetSQLiteParameter(item.Key, item.Value, DbType.String));
                }
            }

            return CommonDao.List<UserBook>(sqlSugarClient, args.ToArray(), "", out userBooks, out msg);



        }
        /// <summary>
        /// 下载完成
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="userBooks"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool ListDownloadBooks(string userId, out List<UserBook> userBooks, out string msg)
        {
            //返回查询数据
            msg = string.Empty;
            List<SQLiteParameter> args = new List<SQLiteParameter>();
            args.Add(CommonDao.GetSQLiteParameter("user_id", userId, DbType.String));
            // The LIKE pattern has wildcards on both sides, so any status containing finished
            // matches, for example both finished and download_finished.
            var selSql = "select * from [user_book] where [user_id]=@user_id and [status] like '%finished%'";
            // There is no try/catch here, so query errors reach the caller; on success msg is
            // empty and the result is always true.
            userBooks = sqlSugarClient.SqlQuery<UserBook>(selSql, args.ToArray());
            return true;
        }
        /// <summary>
        /// 查询当前用户下载的书籍
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="bookIds"></param>
        /// <param name="userBooks"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool ListByUserIdAndBookIds(string userId, List<string> bookIds, out List<UserBook> userBooks, out string msg)
        {
            msg = "";
            userBooks = new List<UserBook>();
            // No book ids means nothing can match, so an empty list and true are returned without
            // running a query.
            if (bookIds == null || bookIds.Count == 0)
            {
                return true;
            }
            List<SQLiteParameter> paramList = null;
            var inStmt = "";
            // Builds the IN condition for book_id together with its parameters; user_id is added
            // to the same list below, so one array binds every placeholder of the final SQL.
            bool r = CommonDao.GetInStmtAndParams<string>("book_id", bookIds, DbType.String, out inStmt, out paramList);
            if (!r)
            {
                msg = "CommonDao.GetInStmtAndParams return false";
                return false;
            }
            var sql = @"
                select
                    *
                from
                    [user_book]
                where
                    [user_id] = @user_id
            ";
            paramList.Add(CommonDao.GetSQLiteParameter("user_id", userId, DbType.String));

            // With an empty fragment the query filters on user_id only and returns all of that
            // user's books.
            if (!string.IsNullOrEmpty(inStmt))
            {
                sql += " and " + inStmt;
            }
            // Query failures become a false result: msg receives the exception message, the SQL is
            // logged, and userBooks keeps the empty list set above.
            try
            {
                userBooks = sqlSugarClient.SqlQuery<UserBook>(sql, paramList.ToArray());
                return true;
            }
            catch (Exception e)
            {
                msg = e.Message;
                logger.Error("sql_ListByUserIdAndBookIds:", sql, " sqlSugarClient.SqlQuery<UserBook> error:", e.Message);
                return false;
            }
        }



        /// <summary>
        /// 按用户删除书，删除了书才真正的可以被用户去下载
        /// 两个删除动作，先按chapter删除，然后按书删除
        /// 也就是删除用户有单独处理
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public bool DeleteByUserId(string userId, out string msg)
        {
            // Removes every user_book link of this user in one call; only rows of this table are
            // touched.
            Expression<Func<UserBook, bool>> whereExpression = b => userId == b.UserId;
            return CommonDao.Delete<UserBook>(sqlSugarClient, whereExpression, out msg);
        }
        /// <summary>
        /// 删除用户的书籍
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="bookId"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool DeleteByUserAndBook(string userId, string bookId, out string msg)
        {
            // Only the link matching both ids is deleted; the user's other books remain.
            Expression<Func<UserBook, bool>> whereExpression = b => userId == b.UserId && bookId == b.BookId;
            return CommonDao.Delete<UserBook>(sqlSugarClient, whereExpression, out msg);
        }
        /// <summary>
        /// 删除书籍的信息的时候，关系表一起更新
        /// </summary>
        /// <param name="bookId"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool DeleteBook(string bookId, out string msg)
        {
            // Removes this book's link for every user at once.
            Expression<Func<UserBook, bool>> whereExpression = b => bookId == b.BookId;
            return CommonDao.Delete<UserBook>(sqlSugarClient, whereExpression, out msg);
        }





        /// <summary>
        /// 更新状态
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="bookId"></param>
        /// <param name="status"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool UpdateStatus(string userId, string bookId, string status, out string msg)
        {
            // user_id and book_id both go into the where arguments, while status is the only
            // column written.
            List<SQLiteParameter> whereArgs = new List<SQLiteParameter>();
            whereArgs.Add(CommonDao.GetSQLiteParameter("user_id", userId, DbType.String));
            whereArgs.Add(CommonDao.GetSQLiteParameter("book_id", bookId, DbType.String));

            List<SQLiteParameter> columnsList = new List<SQLiteParameter>();
            columnsList.Add(CommonDao.GetSQLiteParameter("status", status, DbType.String));
            return CommonDao.Update<UserBook>(sqlSugarClient, columnsList.ToArray(), whereArgs.ToArray(), out msg);
        }

        /// <summary>
        /// 更新书籍的时间
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="bookId"></param>
        /// <param name="lastUpdateTime"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool UpdateLastUpdateTime(string userId, string bookId, long lastUpdateTime, out string msg)
        {
            var columnsList = new List<SQLiteParameter>();
            // The time is bound as Int64, matching the long LastUpdateTime property.
            columnsList.Add(CommonDao.GetSQLiteParameter("last_update_time", lastUpdateTime, DbType.Int64));

            var whereArgs = new List<SQLiteParameter>();
            whereArgs.Add(CommonDao.GetSQLiteParameter("user_id", userId, DbType.String));
            whereArgs.Add(CommonDao.GetSQLiteParameter("book_id", bookId, DbType.String));

            return CommonDao.Update<UserBook>(sqlSugarClient, columnsList.ToArray(), whereArgs.ToArray(), out msg);

        }

        /// <summary>
        /// 根据 [last_page_index] 用户当前阅读书籍的页码
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="bookId"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public int GetLastPageIndex(string userId, string bookId, out string msg)
        {
            msg = string.Empty;
            int LastPageIndex = 0;
            List<SQLiteParameter> whereArgs = new List<SQLiteParameter>();
            whereArgs.Add(CommonDao.GetSQLiteParameter("user_id", userId, DbType.String));
            whereArgs.Add(CommonDao.GetSQLiteParameter("book_id", bookId, DbType.String));
            // The select names @user_id and @book_id, the same names as the two where arguments
            // built above.
            var selSql = @"select * from [user_book] where [user_id]=@user_id and [book_id] =@book_id";
            List<UserBook> userBooks = sqlSugarClient.SqlQuery<UserBook>(selSql, whereArgs.ToArray());
            // No matching row leaves the index at 0; with several rows the first one returned
            // wins.
            if (userBooks.Count > 0)
                LastPageIndex = userBooks != null ? userBooks.FirstOrDefault().LastPageIndex : 0;
            return LastPageIndex;
        }
        /// <summary>
        /// 保存当前用户阅读图书的最后一页
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="bookId"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public void SetLastPageIndex(string userId, string bookId, int pageindex, out string msg)
        {
            List<SQLiteParameter> whereArgs = new List<SQLiteParameter>();
            whereArgs.Add(CommonDao.GetSQLiteParameter("user_id", userId, DbType.String));
            whereArgs.Add(CommonDao.GetSQLiteParameter("book_id", bookId, DbType.String));

            List<SQLiteParameter> columnsList = new List<SQLiteParameter>();
            columnsList.Add(CommonDao.GetSQLiteParameter("last_page_index", pageindex, DbType.String));
            // The update's bool result is dropped, so a failure is visible to the caller only
            // through msg.
            CommonDao.Update<UserBook>(sqlSugarClient, columnsList.ToArray(), whereArgs.ToArray(), out msg);
        }
    }

}
