/*
 * Stores and reads rows of the book table through the SqlSugarClient handed in by the constructor.
 * Lookups by id go through ListByBookID, which Get wraps for a single uuid. The per-user shelf is
 * a join with user_book, ordered by that relation's last_update_time. Every method reports failure
 * as a false return with the reason in msg, and query errors are caught and logged rather than
 * thrown.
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
    /// 书籍信息的服务。The book table is shared by all users; user_book says which user has which book.
    /// </summary>
    public class BookDao
    {
        private static Logger logger = LogManager.GetLogger(typeof(BookDao).FullName);

        /// <summary>
        /// The client is static, so every BookDao instance shares the one passed to the most
        /// recently constructed instance.
        /// </summary>
        private static SqlSugarClient sqlSugarClient = null;

        /// <summary>
        /// Internal, so instances can only be created inside this assembly.
        /// </summary>
        internal BookDao(SqlSugarClient sqlSugarClient)
        {
            BookDao.sqlSugarClient = sqlSugarClient;
        }

        /// <summary>
        /// 插入：如果已经存在，直接返回true
        /// </summary>
        public bool Insert(Book book, out string msg)
        {
            // When the uuid already exists, the stored row is left untouched rather than
            // overwritten, and msg keeps whatever Exist set; use Update to change an existing
            // book.
            if (!Exist(book.Uuid, out msg))
            {
                return CommonDao.Insert<Book>(sqlSugarClient, book, out msg);
            }
            return true;
        }

        /// <summary>
        /// 书籍是否存在
        /// </summary>
        public bool Exist(string uuid, out string msg)
        {
            List<SQLiteParameter> args = new List<SQLiteParameter>();
            args.Add(CommonDao.GetSQLiteParameter("uuid", uuid, DbType.String));
            return CommonDao.Exist<Book>(sqlSugarClient, args.ToArray(), out msg);
        }

        /// <summary>
        /// 除了该用户，是否还有其他用户拥有该书籍
        /// </summary>
        public bool ExistWithOthers(string userId, string bookId, out string msg)
        {
            msg = "";
            var sql = "select count(*) from [user_book] where [book_id]=@book_id and [user_id]<>@user_id";
            var args = new List<SQLiteParameter>();
            args.Add(CommonDao.GetSQLiteParameter("book_id", bookId, DbType.String));
            args.Add(CommonDao.GetSQLiteParameter("user_id", userId, DbType.String));
            try
            {
                // Counts user_book rows for this book under any other user id, so a count of 1 or
                // more means some other user still has the book.
                return sqlSugarClient.GetInt(sql, args.ToArray()) > 0;
            }
            catch (Exception e)
            {
                msg = e.Message;
                logger.Error("sql_ExistWithOthers:", sql, " error:", e.Message);
                // A failed query also returns false, the same answer as "no other owner", so
                // callers must check msg to tell the two apart.
                return false;
            }
        }

        /// <summary>
        /// 按ID获取书籍；不存在时返回false，book为null
        /// </summary>
        public bool Get(string uuid, out Book book, out string msg)
        {
            book = null;
            List<Book> books;
            if (!ListByBookID(new List<string> { uuid }, out books, out msg))
            {
                // False here means the query failed; a missing book returns false below with its
                // own msg, and book stays null in both cases.
                return false;
            }
            book = books.FirstOrDefault();
            if (book == null)
            {
                msg = "book " + uuid + " not found";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 按ID列表查询书籍
        /// </summary>
        public bool ListByBookID(List<string> uuids, out List<Book> books, out string msg)
        {
            msg = "";
            books = new List<Book>();
            if (uuids == null || uuids.Count == 0)
            {
                // A null or empty list returns true with an empty list and runs no query.
                return true;
            }
            string inStmt;
            List<SQLiteParameter> paramList;
            // Builds the uuid condition and its parameter list from the ids; for ["a","b"] a
            // single query returns the rows matching either id.
            CommonDao.GetInStmtAndParams<string>("uuid", uuids, DbType.String, out inStmt, out paramList);
            var sql = "select * from [book] where " + inStmt;
            try
            {
                books = sqlSugarClient.SqlQuery<Book>(sql, paramList.ToArray());
                return true;
            }
            catch (Exception e)
            {
                msg = e.Message;
                logger.Error("sql_ListByBookID:", sql, " error:", e.Message);
                return false;
            }
        }

        /// <summary>
        /// 分页查询用户的书籍，最近使用的在前
        /// </summary>
        public bool ListByUser(string userId, int page, int rows, out PageResult<Book> pageResult, out string msg)
        {
            // The data query and the count query share this from clause, so Total counts exactly
            // the rows the page is cut from.
            var from = " from [book] inner join [user_book] on [book].[uuid]=[user_book].[book_id] where [user_book].[user_id]=@user_id";
            var args = new List<SQLiteParameter>();
            args.Add(CommonDao.GetSQLiteParameter("user_id", userId, DbType.String));
            // Rows are ordered by the user's last use of the book (user_book.last_update_time),
            // not by the book row's own last_update_time.
            bool result = CommonDao.ListPage<Book>(sqlSugarClient, "select [book].*" + from + " order by [user_book].[last_update_time] desc",
                page, rows, "select count(*)" + from, args.ToArray(), out pageResult);
            msg = pageResult.Msg;
            return result;
        }

        /// <summary>
        /// 按ID更新书籍的全部字段
        /// </summary>
        public bool Update(Book book, out string msg)
        {
            // The lambda captures the book, so the row matched is the one whose uuid equals
            // book.Uuid; every mapped column is rewritten from this object.
            Expression<Func<Book, bool>> whereExpression = b => book.Uuid == b.Uuid;
            return CommonDao.Update<Book>(sqlSugarClient, book, whereExpression, out msg);
        }

        /// <summary>
        /// Performs the same update but drops the message, for callers that only need success.
        /// </summary>
        public bool Update(Book book)
        {
            string msg;
            return Update(book, out msg);
        }

        /// <summary>
        /// 更新书籍状态
        /// </summary>
        public bool UpdateStatus(string uuid, string status, out string msg)
        {
            var whereArgs = new List<SQLiteParameter>();
            whereArgs.Add(CommonDao.GetSQLiteParameter("uuid", uuid, DbType.String));
            var columnsList = new List<SQLiteParameter>();
            columnsList.Add(CommonDao.GetSQLiteParameter("status", status, DbType.String));
            // Only the status column changes; the other columns keep their stored values.
            return CommonDao.Update<Book>(sqlSugarClient, columnsList.ToArray(), whereArgs.ToArray(), out msg);
        }

        /// <summary>
        /// 删除书籍（章节与用户关系另行删除）
        /// </summary>
        public bool Delete(Book book, out string msg)
        {
            string uuid = book.Uuid;
            // Copies the uuid into a local first, so the expression compares against a plain
            // string value.
            Expression<Func<Book, bool>> whereExpression = b => uuid == b.Uuid;
            return CommonDao.Delete<Book>(sqlSugarClient, whereExpression, out msg);
        }
    }
}
