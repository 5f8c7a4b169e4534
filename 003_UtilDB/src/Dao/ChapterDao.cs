/*
 * Stores and reads rows of the chapter table through a SqlSugarClient shared by all instances.
 * Inserts skip rows whose uuid already exists. Lookups and bulk deletes go by book_id or by a list
 * of uuids, while the download flag and status are written by chapter_id. Each method returns
 * false with the reason in msg, and the hand-written queries catch and log their errors.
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
    /// 章节信息的服务。Rows are keyed by Uuid; status and download flag are set by ChapterId.
    /// </summary>
    public class ChapterDao
    {
        private static Logger logger = LogManager.GetLogger(typeof(ChapterDao).FullName);

        /// <summary>
        /// Static, so all instances use the client from the latest constructor call.
        /// </summary>
        private static SqlSugarClient sqlSugarClient = null;

        internal ChapterDao(SqlSugarClient sqlSugarClient)
        {
            ChapterDao.sqlSugarClient = sqlSugarClient;
        }

        /// <summary>
        /// 批量插入，已存在的章节不插入；遇到第一个失败即返回false
        /// </summary>
        public bool Inserts(Chapter[] chapters, out string msg)
        {
            msg = "";
            if (chapters == null || chapters.Length == 0)
            {
                logger.Warn("param chapters is empty");
                return true;
            }
            // No transaction is opened: if the third insert fails, the first two stay in the table
            // and the rest are not tried.
            foreach (Chapter chapter in chapters)
            {
                var args = new List<SQLiteParameter>();
                args.Add(CommonDao.GetSQLiteParameter("uuid", chapter.Uuid, DbType.String));
                // Existence is checked one chapter at a time by uuid; a chapter already stored is
                // skipped and keeps its old column values.
                if (!CommonDao.Exist<Chapter>(sqlSugarClient, args.ToArray(), out msg))
                {
                    if (!CommonDao.Insert<Chapter>(sqlSugarClient, chapter, out msg))
                    {
                        return false;
                    }
                }
            }
            // On success, msg holds whatever the last Exist or Insert call left in it.
            return true;
        }

        /// <summary>
        /// 查询书籍的全部章节
        /// </summary>
        public bool ListByBook(string bookId, out List<Chapter> chapters, out string msg)
        {
            var args = new List<SQLiteParameter>();
            args.Add(CommonDao.GetSQLiteParameter("book_id", bookId, DbType.String));
            // bookId is the book's Uuid, the value each chapter carries in book_id.
            return CommonDao.List<Chapter>(sqlSugarClient, args.ToArray(), "", out chapters, out msg);
        }

        /// <summary>
        /// 查询多本书籍的全部章节
        /// </summary>
        public bool ListByBooks(Book[] books, out List<Chapter> chapters, out string msg)
        {
            msg = "";
            chapters = new List<Chapter>();
            // A null or empty array returns true with an empty list and runs no query.
            if (books == null || books.Length == 0)
            {
                return true;
            }
            string inStmt;
            List<SQLiteParameter> paramList;
            // Each book's Uuid is matched against book_id, so the chapters of all the given books
            // come back in one query.
            CommonDao.GetInStmtAndParams<string>("book_id", books.Select(b => b.Uuid).ToList(), DbType.String, out inStmt, out paramList);
            var sql = "select * from [chapter] where " + inStmt;
            try
            {
                chapters = sqlSugarClient.SqlQuery<Chapter>(sql, paramList.ToArray());
                return true;
            }
            catch (Exception e)
            {
                msg = e.Message;
                logger.Error("sql_ListByBooks:", sql, " error:", e.Message);
                return false;
            }
        }

        /// <summary>
        /// 按Uuid更新章节的全部字段
        /// </summary>
        public bool Update(Chapter chapter, out string msg)
        {
            // Matches on Uuid, not ChapterId, and rewrites every mapped column from the given
            // object.
            Expression<Func<Chapter, bool>> whereExpression = b => chapter.Uuid == b.Uuid;
            return CommonDao.Update<Chapter>(sqlSugarClient, chapter, whereExpression, out msg);
        }

        /// <summary>
        /// 更新章节是否已下载
        /// </summary>
        public bool Update(string chapterId, bool isDownloaded, out string msg)
        {
            var whereArgs = new List<SQLiteParameter>();
            // Keyed by chapter_id, so every row carrying that chapter id is changed, unlike
            // Update(Chapter), which goes by uuid.
            whereArgs.Add(CommonDao.GetSQLiteParameter("chapter_id", chapterId, DbType.String));
            var columnsList = new List<SQLiteParameter>();
            columnsList.Add(CommonDao.GetSQLiteParameter("is_downloaded", isDownloaded, DbType.Boolean));
            return CommonDao.Update<Chapter>(sqlSugarClient, columnsList.ToArray(), whereArgs.ToArray(), out msg);
        }

        /// <summary>
        /// 更新章节状态
        /// </summary>
        public bool UpdateStatus(string chapterId, string status, ref string msg)
        {
            var whereArgs = new List<SQLiteParameter>();
            whereArgs.Add(CommonDao.GetSQLiteParameter("chapter_id", chapterId, DbType.String));
            var columnsList = new List<SQLiteParameter>();
            columnsList.Add(CommonDao.GetSQLiteParameter("status", status, DbType.String));
            // CommonDao.Update assigns msg through out, so whatever the caller passed in by ref is
            // overwritten.
            return CommonDao.Update<Chapter>(sqlSugarClient, columnsList.ToArray(), whereArgs.ToArray(), out msg);
        }

        /// <summary>
        /// 删除书籍的全部章节
        /// </summary>
        public bool DeleteByBook(string bookId, out string msg)
        {
            // Removes every chapter row of the book; the book row itself is left to
            // BookDao.Delete.
            Expression<Func<Chapter, bool>> whereExpression = b => bookId == b.BookId;
            return CommonDao.Delete<Chapter>(sqlSugarClient, whereExpression, out msg);
        }

        /// <summary>
        /// 按Uuid列表删除章节
        /// </summary>
        public bool DeleteByIds(List<string> uuids, out string msg)
        {
            msg = "";
            if (uuids == null || uuids.Count == 0)
            {
                // A null or empty list returns true and deletes nothing.
                return true;
            }
            string inStmt;
            List<SQLiteParameter> paramList;
            CommonDao.GetInStmtAndParams<string>("uuid", uuids, DbType.String, out inStmt, out paramList);
            var sql = "delete from [chapter] where " + inStmt;
            try
            {
                // The affected row count is not checked, so ids that match no row still return
                // true.
                sqlSugarClient.ExecuteCommand(sql, paramList.ToArray());
                return true;
            }
            catch (Exception e)
            {
                msg = e.Message;
                logger.Error("sql_DeleteByIds:", sql, " error:", e.Message);
                return false;
            }
        }
    }
}
