/*
 * Stores and queries album chapter rows in the SQLite table album_chapter, in the database file
 * whose connection string comes from Common. The static constructor fills in every SQL text and
 * then creates the table, adding the exception column to older tables, so the schema is in place
 * before any public method runs. Each public method opens its own connection, binds named
 * parameters to one fixed statement, and catches every exception, logging it and returning false,
 * an empty list or null instead. Boolean flags are written as 1 or 0 and read back through
 * Common.toBool. The selected and downloaded flags work together: GetSelectedUndownloadIds finds
 * rows with selected 1 and downloaded 0, and UpdateSelectedDownloadedById sets the downloaded flag
 * on every selected row of a book at once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SQLite;
using DigiBook.Entity;

namespace DigiBook.Db
{
    /// <summary>
    /// 相册包的节的操作工具
    /// </summary>
    public class AlbumChapterDB
    {
        private static NLog.Logger logger = NLog.LogManager.GetLogger("Book.Db.AlbumChapterDB");
        /// <summary>
        /// The SQL texts are set once by the static constructor and never change; each method binds
        /// its values through @-named parameters rather than building SQL from strings.
        /// </summary>
        private static readonly string _createTableSql;
        private static readonly string _addSql;
        private static readonly string _selectByBookIdSql;
        private static readonly string _selectByTypePageSql;
        private static readonly string _selectIdUndownloadSql;
        private static readonly string _updateDownloadedSql;
        private static readonly string _updateSelectDownloadedSql;
        private static readonly string _updateSelectedSql;
        private static readonly string _updateExceptionSql;
        private static readonly string _deleteByBookIdSql;
        /// <summary>
        /// The runtime runs this before the first use of any member, so createTable has already run
        /// when a public method opens its first connection; reading Common._connStr also triggers
        /// Common's static constructor, which creates the database file if it is missing.
        /// </summary>
        static AlbumChapterDB()
        {
            // Only the exception column has a default of 0; the statement declares no key or
            // unique constraint, so rows with the same id can coexist.
            _createTableSql = @"create table if not exists album_chapter (id text, parent_id text, chapter_type text, book_id text, name text, status text, is_deleted text, start_page int, end_page int, chapter_no int, downloaded int, selected int, exception int default 0)";
            _addSql = @"insert into album_chapter (id, parent_id, chapter_type, book_id, name, status, is_deleted, start_page, end_page, chapter_no, downloaded, selected, exception) values (@id, @parent_id, @chapter_type, @book_id, @name, @status, @is_deleted, @start_page, @end_page, @chapter_no, @downloaded, @selected, @exception)";
            _selectByBookIdSql = @"select id, parent_id, chapter_type, book_id, name, status, is_deleted, start_page, end_page, chapter_no, downloaded, selected, exception from album_chapter where book_id = @book_id";
            // The page range is inclusive at both ends: a row with start_page 3 and end_page 7
            // matches @page 3, 5 or 7 but not 8, provided chapter_type and book_id also match.
            _selectByTypePageSql = @"select id, parent_id, chapter_type, book_id, name, status, is_deleted, start_page, end_page, chapter_no, downloaded, selected, exception from album_chapter where end_page >= @page AND start_page <= @page AND chapter_type = @chapter_type AND book_id = @book_id";
            // Returns only the ids of chapters marked for download (selected 1) that are not yet
            // marked downloaded (downloaded 0).
            _selectIdUndownloadSql = "select id from album_chapter where book_id = @book_id AND downloaded = 0 AND selected = 1";
            _updateDownloadedSql = "update album_chapter set downloaded=@downloaded where id=@id";
            // Touches every selected row of the book, whatever its current downloaded value;
            // unselected rows keep theirs.
            _updateSelectDownloadedSql = "update album_chapter set downloaded=@downloaded where selected=1 AND book_id=@book_id";
            _updateSelectedSql = "update album_chapter set selected=@selected where id=@id";
            // The flag is only ever set to 1 here; no statement in this class clears it.
            _updateExceptionSql = "update album_chapter set exception=1 where id=@id";
            _deleteByBookIdSql = @"delete from album_chapter where book_id = @book_id";
            createTable();
        }
        /// <summary>
        /// A failure here is logged and swallowed so the type still loads; any later call that
        /// needs the missing table then fails and reports the failure on its own.
        /// </summary>
        private static void createTable()
        {
            string sql = _createTableSql;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(Common._connStr))
                {
                    conn.Open();
                    SQLiteCommand cmd = new SQLiteCommand(sql);
                    cmd.Connection = conn;
                    cmd.ExecuteNonQuery();
                    // Runs on the same open connection after the create statement. For a table
                    // just created the column already exists and Upgrade returns at once; a table
                    // created before the column was introduced gets it added here.
                    Upgrade(conn);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }
        private static void Upgrade(SQLiteConnection conn)
        {
            // The check tests whether the table's stored CREATE text contains the column name, not
            // the column list itself.
            if (CheckColumeExists(conn,"album_chapter","exception"))
            {
                return;
            }
            // With default 0, rows that already exist read exception as 0 after the column is
            // added.
            string sql1 = "ALTER TABLE album_chapter ADD  exception int default 0;";
            SQLiteCommand cmd = new SQLiteCommand(sql1);
            cmd.Connection = conn;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// 检查表中某个字段是否存在
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="tableName"></param>
        /// <param name="columeName"></param>
        /// <returns></returns>
        private static bool CheckColumeExists(SQLiteConnection conn, string tableName, string columeName)
        {
            // sqlite_master has one row per schema object; its sql column holds the CREATE
            // statement text that the LIKE pattern is matched against.
            string querySql = @"select * from sqlite_master where name = @table_name and sql like @colume_name";
            SQLiteCommand cmd = new SQLiteCommand(querySql);
            cmd.Connection = conn;
            cmd.Parameters.Add(new SQLiteParameter("@table_name", tableName));
            // Wraps the name in % wildcards so it matches anywhere in the text: "exception"
            // becomes "%exception%".
            cmd.Parameters.Add(new SQLiteParameter("@colume_name", "%" + columeName + "%"));
            DataSet ds = new DataSet();
            SQLiteDataAdapter apter = new SQLiteDataAdapter(cmd);
            apter.Fill(ds);
            apter.Dispose();
            // Returns true only when at least one schema row with that table name matched the
            // pattern; an absent table also gives false.
            if (ds.Tables.Count <= 0)
            {
                return false;
            }
            if (ds.Tables[0].Rows.Count <= 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool Add(AlbumChapter data)
        {
            // Returns true only when exactly one row was inserted; any exception, such as a
            // failure to open the connection, is logged and gives false.
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(Common._connStr))
                {
                    conn.Open();
                    SQLiteCommand cmd = new SQLiteCommand(_addSql);
                    cmd.Parameters.Add(new SQLiteParameter("@id", data.Id));
                    cmd.Parameters.Add(new SQLiteParameter("@parent_id", data.ParentId));
                    cmd.Parameters.Add(new SQLiteParameter("@chapter_type", data.ChapterType));
                    cmd.Parameters.Add(new SQLiteParameter("@book_id", data.BookId));
                    cmd.Parameters.Add(new SQLiteParameter("@name", data.Name));
                    cmd.Parameters.Add(new SQLiteParameter("@status", data.Status));
                    cmd.Parameters.Add(new SQLiteParameter("@is_deleted", data.IsDeleted));
                    cmd.Parameters.Add(new SQLiteParameter("@start_page", data.StartPage));
                    cmd.Parameters.Add(new SQLiteParameter("@end_page", data.EndPage));
                    cmd.Parameters.Add(new SQLiteParameter("@chapter_no", data.ChapterNo));
                    // Booleans are stored as integers 1 or 0, which toBool later maps back.
                    cmd.Parameters.Add(new SQLiteParameter("@downloaded", data.Downloaded?1:0));
                    cmd.Parameters.Add(new SQLiteParameter("@selected", data.Selected ? 1 : 0));
                    cmd.Parameters.Add(new SQLiteParameter("@exception", data.Exceptioned ? 1 : 0));
                    cmd.Connection = conn;
                    return cmd.ExecuteNonQuery() == 1;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// 批量插入
        /// </summary>
        /// <param name="datas"></param>
        /// <returns></returns>
        public static bool Adds(AlbumChapter[] datas)
        {
            // All rows are inserted under one transaction on one connection, so either all of them
            // are committed or none are.
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(Common._connStr))
                {
                    conn.Open();
                    SQLiteTransaction tran = conn.BeginTransaction();
                    try
                    {
                        // With an empty array the loop does nothing and the empty transaction is
                        // committed, so the method returns true. A null array throws here and is
                        // handled by the inner catch, which rolls back and returns false.
                        foreach (AlbumChapter data in datas)
                        {
                            SQLiteCommand cmd = new SQLiteCommand(_addSql);
                            cmd.Parameters.Add(new SQLiteParameter("@id", data.Id));
                            cmd.Parameters.Add(new SQLiteParameter("@parent_id", data.ParentId));
                            cmd.Parameters.Add(new SQLiteParameter("@chapter_type", data.ChapterType));
                            cmd.Parameters.Add(new SQLiteParameter("@book_id", data.BookId));
                            cmd.Parameters.Add(new SQLiteParameter("@name", data.Name));
                            cmd.Parameters.Add(new SQLiteParameter("@status", data.Status));
                            cmd.Parameters.Add(new SQLiteParameter("@is_deleted", data.IsDeleted));
                            cmd.Parameters.Add(new SQLiteParameter("@start_page", data.StartPage));
                            cmd.Parameters.Add(new SQLiteParameter("@end_page", data.EndPage));
                            cmd.Parameters.Add(new SQLiteParameter("@chapter_no", data.ChapterNo));
                            cmd.Parameters.Add(new SQLiteParameter("@downloaded", data.Downloaded ? 1 : 0));
                            cmd.Parameters.Add(new SQLiteParameter("@selected", data.Selected ? 1 : 0));
                            cmd.Parameters.Add(new SQLiteParameter("@exception", data.Exceptioned ? 1 : 0));
                            cmd.Connection = conn;
                            // If any insert does not affect exactly one row, every row inserted so
                            // far in this call is rolled back. In a batch of 5 where the third
                            // fails, none of the 5 are kept.
                            if (cmd.ExecuteNonQuery() != 1)
                            {
                                tran.Rollback();
                                return false;
                            }
                        }
                        tran.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // Rolls back before logging so no partial batch is kept when a parameter
                        // or insert throws.
                        tran.Rollback();
                        logger.Error(ex);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// 相册包是否已有节
        /// </summary>
        /// <param name="bookId"></param>
        /// <returns></returns>
        public static bool ExistByBookId(string bookId)
        {
            // Reuses the full select by book id and only checks whether it returned any rows: true
            // when the book has at least one chapter, false when it has none or on any error.
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(Common._connStr))
                {
                    conn.Open();
                    SQLiteCommand cmd = new SQLiteCommand(_selectByBookIdSql);
                    cmd.Connection = conn;
                    cmd.Parameters.Add(new SQLiteParameter("@book_id", bookId));
                    DataSet ds = new DataSet();
                    SQLiteDataAdapter apter = new SQLiteDataAdapter(cmd);
                    apter.Fill(ds);
                    apter.Dispose();
                    if (ds.Tables.Count <= 0)
                    {
                        return false;
                    }
                    if (ds.Tables[0].Rows.Count <= 0)
                    {
                        return false;
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新下载状态
        /// </summary>
        /// <param name="id"></param>
        /// <param name="downloaded"></param>
        /// <returns></returns>
        public static bool UpdateDownloadedById(string id, bool downloaded)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(Common._connStr))
                {
                    conn.Open();
                    SQLiteCommand cmd = new SQLiteCommand(_updateDownloadedSql);
                    cmd.Parameters.Add(new SQLiteParameter("@id", id));
                    cmd.Parameters.Add(new SQLiteParameter("@downloaded", downloaded ? 1 : 0));
                    cmd.Connection = conn;
                    // True only when exactly one row had this id. An unknown id gives false; if
                    // several rows share the id, all of them are updated but the result is still
                    // false.
                    return cmd.ExecuteNonQuery() == 1;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新所有选中的节已下载
        /// </summary>
        /// <param name="book_id"></param>
        /// <param name="downloaded"></param>
        /// <returns></returns>
        public static bool UpdateSelectedDownloadedById(string book_id, bool downloaded)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(Common._connStr))
                {
                    conn.Open();
                    SQLiteCommand cmd = new SQLiteCommand(_updateSelectDownloadedSql);
                    cmd.Parameters.Add(new SQLiteParameter("@book_id", book_id));
                    cmd.Parameters.Add(new SQLiteParameter("@downloaded", downloaded ? 1 : 0));
                    cmd.Connection = conn;
                    // Uses >= 1 because many rows can change. A book with no selected chapters
                    // gives false even though no error occurred.
                    return cmd.ExecuteNonQuery() >= 1;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新节是否选择下载
        /// </summary>
        /// <param name="id"></param>
        /// <param name="selected"></param>
        /// <returns></returns>
        public static bool UpdateSelectedById(string id, bool selected)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(Common._connStr))
                {
                    conn.Open();
                    SQLiteCommand cmd = new SQLiteCommand(_updateSelectedSql);
                    cmd.Parameters.Add(new SQLiteParameter("@id", id));
                    cmd.Parameters.Add(new SQLiteParameter("@selected", selected ? 1 : 0));
                    cmd.Connection = conn;
                    // As with the downloaded update, the result is true only when exactly one row
                    // matched the id.
                    return cmd.ExecuteNonQuery() == 1;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// 获取相册包中选中但未下载的节
        /// </summary>
        /// <param name="bookId"></param>
        /// <returns></returns>
        public static List<string> GetSelectedUndownloadIds(string bookId)
        {
            // The list is created before the try, so callers always get a list: it is empty on
            // error or when nothing matches, never null.
            List<string> ids = new List<string>();
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(Common._connStr))
                {
                    conn.Open();
                    SQLiteCommand cmd = new SQLiteCommand(_selectIdUndownloadSql);
                    cmd.Connection = conn;
                    cmd.Parameters.Add(new SQLiteParameter("@book_id", bookId));
                    DataSet ds = new DataSet();
                    SQLiteDataAdapter apter = new SQLiteDataAdapter(cmd);
                    apter.Fill(ds);
                    apter.Dispose();
                    if (ds.Tables.Count <= 0)
                    {
                        return ids;
                    }
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // A NULL id comes back as DBNull, whose ToString is an empty string, so it
                        // is added as "" rather than skipped.
                        ids.Add(Common.toString(row, "id", ""));
                    }
                    return ids;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return ids;
            }
        }
        /// <summary>
        /// 删除相册相册包的所有节
        /// </summary>
        /// <param name="bookId"></param>
        /// <returns></returns>
        public static bool DeleteByBookId(string bookId)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(Common._connStr))
                {
                    conn.Open();
                    SQLiteCommand cmd = new SQLiteCommand(_deleteByBookIdSql);
                    cmd.Connection = conn;
                    cmd.Parameters.Add(new SQLiteParameter("@book_id", bookId));
                    // True when at least one row was deleted. A book with no chapters gives false,
                    // the same result as an error.
                    return cmd.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 获取指定类型和页的节
        /// </summary>
        /// <param name="bookId"></param>
        /// <param name="chapterType"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        public static AlbumChapter GetByTypePage(string bookId, string chapterType,int page)
        {
            // Looks up the single chapter of the given type whose inclusive page range contains
            // page, within one book.
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(Common._connStr))
                {
                    conn.Open();
                    SQLiteCommand cmd = new SQLiteCommand(_selectByTypePageSql);
                    cmd.Connection = conn;
                    cmd.Parameters.Add(new SQLiteParameter("@book_id", bookId));
                    cmd.Parameters.Add(new SQLiteParameter("@page", page));
                    cmd.Parameters.Add(new SQLiteParameter("@chapter_type", chapterType));
                    DataSet ds = new DataSet();
                    SQLiteDataAdapter apter = new SQLiteDataAdapter(cmd);
                    apter.Fill(ds);
                    apter.Dispose();
                    if (ds.Tables.Count <= 0)
                    {
                        return null;
                    }
                    // Only a unique match is returned. If no range contains the page, or several
                    // ranges overlap it, the result is null, the same as on an error.
                    if (ds.Tables[0].Rows.Count != 1)
                    {
                        return null;
                    }
                    DataRow row = ds.Tables[0].Rows[0];
                    AlbumChapter c = new AlbumChapter();
                    c.Id = Common.toString(row, "id", "");
                    c.ParentId = Common.toString(row, "parent_id", "");
                    c.ChapterType = Common.toString(row, "chapter_type", "");
                    c.BookId = Common.toString(row, "book_id", "");
                    c.Name = Common.toString(row, "name", "");
                    c.Status = Common.toString(row, "status", "");
                    c.IsDeleted = Common.toString(row, "is_deleted", "");
                    // Numeric fields fall back to 0 when the stored text does not parse as an int.
                    c.StartPage = Common.toInt(row, "start_page", 0);
                    c.EndPage = Common.toInt(row, "end_page", 0);
                    c.ChapterNo = Common.toInt(row, "chapter_no", 0);
                    // The true default applies only when the value does not parse as an int. A
                    // NULL column becomes "" through DBNull.ToString, fails to parse, and so reads
                    // as true, while stored 0 or 1 map to false or true.
                    c.Downloaded = Common.toBool(row, "downloaded", true);
                    c.Selected = Common.toBool(row, "selected", true);
                    c.Exceptioned = Common.toBool(row, "exception", true);
                    return c;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// 获取相册包的节
        /// </summary>
        /// <param name="bookId"></param>
        /// <returns></returns>
        public static List<AlbumChapter> GetByBookId(string bookId)
        {
            // Returns an empty list when the book has no rows or on error. Rows come back in
            // whatever order SQLite returns them, because the query has no ORDER BY.
            List<AlbumChapter> albumChapters = new List<AlbumChapter>();
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(Common._connStr))
                {
                    conn.Open();
                    SQLiteCommand cmd = new SQLiteCommand(_selectByBookIdSql);
                    cmd.Connection = conn;
                    cmd.Parameters.Add(new SQLiteParameter("@book_id", bookId));
                    DataSet ds = new DataSet();
                    SQLiteDataAdapter apter = new SQLiteDataAdapter(cmd);
                    apter.Fill(ds);
                    apter.Dispose();
                    if (ds.Tables.Count <= 0)
                    {
                        return albumChapters;
                    }
                    if (ds.Tables[0].Rows.Count <= 0)
                    {
                        return albumChapters;
                    }
                    // Each row is mapped with the same defaults as GetByTypePage, so NULL flag
                    // columns read as true here as well.
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        AlbumChapter c = new AlbumChapter();
                        c.Id = Common.toString(row, "id", "");
                        c.ParentId = Common.toString(row, "parent_id", "");
                        c.ChapterType = Common.toString(row, "chapter_type", "");
                        c.BookId = Common.toString(row, "book_id", "");
                        c.Name = Common.toString(row, "name", "");
                        c.Status = Common.toString(row, "status", "");
                        c.IsDeleted = Common.toString(row, "is_deleted", "");
                        c.StartPage = Common.toInt(row, "start_page", 0);
                        c.EndPage = Common.toInt(row, "end_page", 0);
                        c.ChapterNo = Common.toInt(row, "chapter_no", 0);
                        c.Downloaded = Common.toBool(row, "downloaded", true);
                        c.Selected = Common.toBool(row, "selected", true);
                        c.Exceptioned = Common.toBool(row, "exception", true);
                        albumChapters.Add(c);
                    }
                    return albumChapters;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return albumChapters;
            }
        }
        /// <summary>
        /// 标识为异常
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool UpdateExceptioned(string id)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(Common._connStr))
                {
                    conn.Open();
                    SQLiteCommand cmd = new SQLiteCommand(_updateExceptionSql);
                    cmd.Parameters.Add(new SQLiteParameter("@id", id));
                    cmd.Connection = conn;
                    // True only when exactly one row had this id; an unknown id leaves nothing
                    // changed and gives false.
                    return cmd.ExecuteNonQuery() == 1;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return false;
            }
        }
    }
}
