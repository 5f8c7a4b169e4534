/*
 * Stores book attachments in a SQLite table named res and reads them back, and also writes and
 * reads custom export tables in a database file the caller names. The static constructor builds
 * all SQL text, copies the connection string from Common and makes sure res exists before any
 * static method runs. Each static method opens its own connection, binds values as parameters and
 * maps result rows to JSResData. Most failures are logged and turned into false, null or an empty
 * list rather than thrown. The abstract Filter class gathers WHERE and ORDER BY fragments, and a
 * JSResDataDB made by NewFilter runs them through Select, which clears them afterwards.
 */
using DigiBook.Entity;
using NLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;

namespace DigiBook.Db
{
    // 这里用静态不能指定连接字符串，因为这里都是用Id定位去查找数据，在多本书的情况下可能会出现ID冲突而导致数据重复的情况
    public class JSResDataDB : Filter
    {
        /// <summary>
        /// Every method here reports errors only through this logger; callers see nothing but the
        /// return value.
        /// </summary>
        private static NLog.Logger logger = NLog.LogManager.GetLogger("Book.MELNETOR.Db.ResDB");

        /// <summary>
        /// Set once in the static constructor. The select statements all list the same eleven
        /// columns in the same order, and the id column is filled from the entity's TypeId
        /// property.
        /// </summary>
        private static readonly string _createTableSql;
        private static readonly string _addNoteSql;
        private static readonly string _deleteByBookIdSql;
        private static readonly string _deleteByBookIdAndTypeIdSql;
        private static readonly string _selectSql;
        private static readonly string _getByIdSql;
        private static readonly string _listByBookIdPageSql;
        private static readonly string _listByBookIdPageRangeSql;
        private static readonly string _selectByBookIdSql;
        /// <summary>
        /// Copied once from Common in the static constructor. Each static method then uses the
        /// value Common held when this class was first used.
        /// </summary>
        private static String _connStr;

        /// <summary>
        /// Runs once, before the first use of the class. The connection string must be assigned
        /// before createTable, which opens its connection with it.
        /// </summary>
        static JSResDataDB()
        {
            _createTableSql = "create table if not exists res (id text, book_id text, type int, page int, x text, y text, notation text, url text, origin_url text, move int, count int)";
            _addNoteSql = "insert into res (id, book_id, type, page, x, y, notation, url, origin_url, move, count) values (@id, @book_id, @type, @page, @x, @y, @notation, @url, @origin_url, @move, @count)";
            _deleteByBookIdSql = "delete from res where book_id = @book_id";
            _deleteByBookIdAndTypeIdSql = "delete from res where book_id = @book_id and id = @id";
            _selectSql = "SELECT id, book_id, type, page, x, y, notation, url, origin_url, move, count FROM res";
            _getByIdSql = "select id, book_id, type, page, x, y, notation, url, origin_url, move, count from res where id = @id";
            _listByBookIdPageSql = "select id, book_id, type, page, x, y, notation, url, origin_url, move, count from res where book_id = @book_id and page = @page";
            _listByBookIdPageRangeSql = "select id, book_id, type, page, x, y, notation, url, origin_url, move, count from res where book_id = @book_id and page BETWEEN @pageStart AND @pageEnd";
            _selectByBookIdSql = "select id, book_id, type, page, x, y, notation, url, origin_url, move, count from res where book_id = @book_id";
            
            _connStr = Common._connStr;
            createTable();
        }

        /// <summary>
        /// Creates res if absent, then looks for origin_url in the stored table definition. If it
        /// is missing, the table is dropped and created again, which removes every existing row
        /// instead of adding the column. Any exception, including the one IsFieldExist rethrows, is
        /// logged and swallowed, so the static constructor still completes.
        /// </summary>
        private static void createTable()
        {
            string createTableSql = _createTableSql;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(_connStr))
                {
                    conn.Open();
                    SQLiteCommand cmd = new SQLiteCommand(createTableSql);
                    cmd.Connection = conn;
                    cmd.ExecuteNonQuery();
                    // IsFieldExist changes this same command's text and parameters, so CommandText
                    // is set again before each later statement.
                    if (!IsFieldExist(cmd, "res", "origin_url"))
                    {
                        //修改数据表
                        string deleteTabelSql = "DROP TABLE res;";
                        cmd.CommandText = deleteTabelSql;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = createTableSql;
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception err)
            {
                logger.Error(err);
            }
        }

        /// <summary>
        /// 判断res表中是否存在origin_url字段
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        private static bool IsFieldExist(SQLiteCommand cmd, string tableName, string fieldName)
        {
            // SQLite 可以通过如下 sql 语句获取指定表中包含列名的信息
            string sql = "select sql from sqlite_master where type = 'table' and name = @tableName";
            // Reads the CREATE statement SQLite keeps in sqlite_master for the table and tests it
            // with a plain substring match on fieldName.
            string collectSql = null;
            try
            {
                cmd.CommandText = sql;
                cmd.Parameters.Add(new SQLiteParameter("@tableName", tableName));
                DataSet ds = new DataSet();
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
                adapter.Fill(ds);
                adapter.Dispose();
                // Clearing the parameters leaves cmd reusable for the DROP and CREATE statements
                // in createTable, which take none.
                cmd.Parameters.Clear();
                // Throws when the table row is missing. That exception is logged below and passed
                // on to the caller, so the table is left as it is.
                DataRow row = ds.Tables[0].Rows[0];
                collectSql = Common.toString(row, "sql", "");
            }
            catch (Exception error)
            {
            	logger.Error(error);
            	throw;
            }
            
            //如果sql 语句返回的数据中包含我们的参数，则表示存在
            if (collectSql != null && collectSql.Contains(fieldName)) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 2023-05-24 增加附件持久化，增加是否可移动字段，修改增加id规则 14010-32
        /// </summary>
        /// <param name="resData"></param>
        /// <returns></returns>
        public static bool Add(JSResData resData)
        {
            // Inserts one row and returns true only when exactly one row was written. The table
            // has no key, so the same TypeId can be inserted more than once.
            try
            {
                using (SQLiteConnection connt = new SQLiteConnection(_connStr))
                {
                    connt.Open();
                    SQLiteCommand cmd = new SQLiteCommand(_addNoteSql);
                    cmd.Parameters.Add(new SQLiteParameter("@id", resData.TypeId));
                    cmd.Parameters.Add(new SQLiteParameter("@book_id", resData.BookId));
                    cmd.Parameters.Add(new SQLiteParameter("@type", resData.Type));
                    cmd.Parameters.Add(new SQLiteParameter("@page", resData.Page));
                    cmd.Parameters.Add(new SQLiteParameter("@x", resData.X));
                    cmd.Parameters.Add(new SQLiteParameter("@y", resData.Y));
                    cmd.Parameters.Add(new SQLiteParameter("@notation", resData.Notation));
                    cmd.Parameters.Add(new SQLiteParameter("@url", resData.Url));
                    cmd.Parameters.Add(new SQLiteParameter("@origin_url", resData.OriginUrl));
                    cmd.Parameters.Add(new SQLiteParameter("@move", resData.Move));
                    cmd.Parameters.Add(new SQLiteParameter("@count", resData.Count));
                    cmd.Connection = connt;
                    return cmd.ExecuteNonQuery() == 1;
                }
            }
            catch (Exception err)
            {
                //删除创建的文件
                if (!String.IsNullOrWhiteSpace(resData.Url))
                {
                    string filePath = resData.Url.StartsWith("file:///") ? resData.Url.Substring("file:///".Length) : resData.Url;
                    File.Delete(filePath);
                }
                logger.Error(err);
                return false;
            }
        }

        /// <summary>
        /// Inserts all rows in one transaction. The first row that does not report exactly one
        /// change, or any exception, rolls back every earlier insert and returns false. An empty
        /// list commits nothing and returns true. Unlike Add, no attachment file is deleted on
        /// failure.
        /// </summary>
        public static bool Adds(List<JSResData> resDatas)
        {
            try
            {
                using (SQLiteConnection connt = new SQLiteConnection(_connStr))
                {
                    connt.Open();
                    SQLiteTransaction tran = connt.BeginTransaction();
                    try
                    {
                        foreach (var resData in resDatas)
                        {
                            SQLiteCommand cmd = new SQLiteCommand(_addNoteSql);
                            cmd.Parameters.Add(new SQLiteParameter("@id", resData.TypeId));
                            cmd.Parameters.Add(new SQLiteParameter("@book_id", resData.BookId));
                            cmd.Parameters.Add(new SQLiteParameter("@type", resData.Type));
                            cmd.Parameters.Add(new SQLiteParameter("@page", resData.Page));
                            cmd.Parameters.Add(new SQLiteParameter("@x", resData.X));
                            cmd.Parameters.Add(new SQLiteParameter("@y", resData.Y));
                            cmd.Parameters.Add(new SQLiteParameter("@notation", resData.Notation));
                            cmd.Parameters.Add(new SQLiteParameter("@url", resData.Url));
                            cmd.Parameters.Add(new SQLiteParameter("@origin_url", resData.OriginUrl));
                            cmd.Parameters.Add(new SQLiteParameter("@move", resData.Move));
                            cmd.Parameters.Add(new SQLiteParameter("@count", resData.Count));
                            cmd.Connection = connt;
                            if (cmd.ExecuteNonQuery() != 1)
                            {
                                // Returning inside the using block still disposes the connection
                                // after the rollback.
                                tran.Rollback();
                                return false;
                            }
                        }

                        tran.Commit();
                        return true;
                    }
                    catch (Exception err)
                    {
                        tran.Rollback();
                        logger.Error(err);
                        return false;
                    }
                }

            }
            catch (Exception err)
            {
                logger.Error(err);
                return false;
            }
        }

        /// <summary>
        /// Returns the rows of one book on exactly one page. A failure is logged and gives an empty
        /// list, the same result as a page with no rows.
        /// </summary>
        public static List<JSResData> ListByBookIdPage(string bookId, int page)
        {
            try
            {
                List<JSResData> resDatas = new List<JSResData>();
                using (SQLiteConnection connt = new SQLiteConnection(_connStr))
                {
                    connt.Open();
                    SQLiteCommand cmd = new SQLiteCommand(_listByBookIdPageSql);
                    cmd.Connection = connt;
                    cmd.Parameters.Add(new SQLiteParameter("@book_id", bookId));
                    cmd.Parameters.Add(new SQLiteParameter("@page", page));
                    DataSet ds = new DataSet();
                    SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
                    adapter.Fill(ds);
                    adapter.Dispose();
                    // Each column goes through a Common helper whose last argument is the
                    // fallback: an empty string for text, 0 for numbers and true for move. The
                    // other list methods repeat this mapping, so a new column must be added in
                    // every one of them.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        JSResData resData = new JSResData();
                        resData.TypeId = Common.toString(dr, "id", "");
                        resData.BookId = Common.toString(dr, "book_id", "");
                        resData.Type = Common.toInt(dr, "type", 0);
                        resData.Notation = Common.toString(dr, "notation", "");
                        resData.Page = Common.toInt(dr, "page", 0);
                        resData.X = Common.toString(dr, "x", "");
                        resData.Y = Common.toString(dr, "y", "");
                        resData.Move = Common.toBool(dr, "move", true);
                        resData.Count = Common.toInt(dr, "count", 0);
                        resData.Url = Common.toString(dr, "url", "");
                        resData.OriginUrl = Common.toString(dr, "origin_url", "");
                        resDatas.Add(resData);
                    }
                    return resDatas;
                }
            }
            catch (Exception err)
            {
                logger.Error(err);
                return new List<JSResData>();
            }
        }

        /// <summary>
        /// BETWEEN includes both ends, so pageStart 3 and pageEnd 5 return pages 3, 4 and 5. A
        /// start greater than the end matches nothing and gives an empty list.
        /// </summary>
        public static List<JSResData> ListByBookIdPageRange(string bookId, int pageStart, int pageEnd)
        {
            try
            {
                List<JSResData> resDatas = new List<JSResData>();
                using (SQLiteConnection connt = new SQLiteConnection(_connStr))
                {
                    connt.Open();
                    SQLiteCommand cmd = new SQLiteCommand(_listByBookIdPageRangeSql);
                    cmd.Connection = connt;
                    cmd.Parameters.Add(new SQLiteParameter("@book_id", bookId));
                    cmd.Parameters.Add(new SQLiteParameter("@pageStart", pageStart));
                    cmd.Parameters.Add(new SQLiteParameter("@pageEnd", pageEnd));
                    DataSet ds = new DataSet();
                    SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
                    adapter.Fill(ds);
                    adapter.Dispose();
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        JSResData resData = new JSResData();
                        resData.TypeId = Common.toString(dr, "id", "");
                        resData.BookId = Common.toString(dr, "book_id", "");
                        resData.Type = Common.toInt(dr, "type", 0);
                        resData.Notation = Common.toString(dr, "notation", "");
                        resData.Page = Common.toInt(dr, "page", 0);
                        resData.X = Common.toString(dr, "x", "");
                        resData.Y = Common.toString(dr, "y", "");
                        resData.Move = Common.toBool(dr, "move", true);
                        resData.Count = Common.toInt(dr, "count", 0);
                        resData.Url = Common.toString(dr, "url", "");
                        resData.OriginUrl = Common.toString(dr, "origin_url", "");
                        resDatas.Add(resData);
                    }
                    return resDatas;
                }
            }
            catch (Exception err)
            {
                logger.Error(err);
                return new List<JSResData>();
            }
        }

        //新增页签附件关联 页签-2973(23-07-13)----
        private List<JSResData> ListByFilter(Filter filter)
        {
            // Called by Select with the filter itself. Where sets the prefix, and ToString joins
            // the conditions and ORDER BY. For example, NewFilter().And("page = 3").Or("type =
            // 1").Desc("page") yields " WHERE page = 3 OR type = 1 ORDER BY page DESC ". The
            // condition text goes into the SQL as written, not as parameters.
            try
            {
                List<JSResData> resDatas = new List<JSResData>();
                using (SQLiteConnection connt = new SQLiteConnection(_connStr))
                {
                    connt.Open();
                    SQLiteCommand cmd = new SQLiteCommand(_selectSql+filter.Where().ToString());
                    cmd.Connection = connt;
                    DataSet ds = new DataSet();
                    SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
                    adapter.Fill(ds);
                    adapter.Dispose();
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        JSResData resData = new JSResData();
                        resData.TypeId = Common.toString(dr, "id", "");
                        resData.BookId = Common.toString(dr, "book_id", "");
                        resData.Type = Common.toInt(dr, "type", 0);
                        resData.Notation = Common.toString(dr, "notation", "");
                        resData.Page = Common.toInt(dr, "page", 0);
                        resData.X = Common.toString(dr, "x", "");
                        resData.Y = Common.toString(dr, "y", "");
                        resData.Move = Common.toBool(dr, "move", true);
                        resData.Count = Common.toInt(dr, "count", 0);
                        resData.Url = Common.toString(dr, "url", "");
                        resData.OriginUrl = Common.toString(dr, "origin_url", "");
                        resDatas.Add(resData);
                    }
                    return resDatas;
                }
            }
            catch (Exception err)
            {
                logger.Error(err);
                return new List<JSResData>();
            }
            finally
            {
                // Runs on success and on failure. It empties the filter's conditions and order, so
                // the object starts clean for its next query.
                filter?.End();
            }
        }

        //新增页签附件关联 页签-2973(23-07-13)----
        public static List<JSResData> GetByBookId(string bookId)
        {
            // Returns every row of one book, on any page. The query has no ORDER BY, so the order
            // is whatever SQLite produces. An error is logged and gives an empty list.
            try
            {
                List<JSResData> resDatas = new List<JSResData>();
                using (SQLiteConnection connt = new SQLiteConnection(_connStr))
                {
                    connt.Open();
                    SQLiteCommand cmd = new SQLiteCommand(_selectByBookIdSql);
                    cmd.Connection = connt;
                    cmd.Parameters.Add(new SQLiteParameter("@book_id", bookId));
                    DataSet ds = new DataSet();
                    SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
                    adapter.Fill(ds);
                    adapter.Dispose();
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        JSResData resData = new JSResData();
                        resData.TypeId = Common.toString(dr, "id", "");
                        resData.BookId = Common.toString(dr, "book_id", "");
                        resData.Type = Common.toInt(dr, "type", 0);
                        resData.Notation = Common.toString(dr, "notation", "");
                        resData.Page = Common.toInt(dr, "page", 0);
                        resData.X = Common.toString(dr, "x", "");
                        resData.Y = Common.toString(dr, "y", "");
                        resData.Move = Common.toBool(dr, "move", true);
                        resData.Count = Common.toInt(dr, "count", 0);
                        resData.Url = Common.toString(dr, "url", "");
                        resData.OriginUrl = Common.toString(dr, "origin_url", "");
                        resDatas.Add(resData);
                    }
                    return resDatas;
                }
            }
            catch (Exception err)
            {
                logger.Error(err);
                return new List<JSResData>();
            }
        }
        

        /// <summary>
        /// Looks up by id alone, without a book id. Null comes back when no row matches, when more
        /// than one row shares the id, or on error, so a duplicated id looks the same as a missing
        /// one.
        /// </summary>
        public static JSResData GetById(string id)
        {
            try
            {
                using (SQLiteConnection connt = new SQLiteConnection(_connStr))
                {
                    connt.Open();
                    SQLiteCommand cmd = new SQLiteCommand(_getByIdSql);
                    cmd.Connection = connt;
                    cmd.Parameters.Add(new SQLiteParameter("@id", id));
                    DataSet ds = new DataSet();
                    SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
                    adapter.Fill(ds);
                    adapter.Dispose();
                    if (ds.Tables[0].Rows.Count != 1)
                    {
                        return null;
                    }

                    DataRow dr = ds.Tables[0].Rows[0];
                    
                    JSResData resData = new JSResData();
                    resData.TypeId = Common.toString(dr, "id", "");
                    resData.BookId = Common.toString(dr, "book_id", "");
                    resData.Type = Common.toInt(dr, "type", 0);
                    resData.Notation = Common.toString(dr, "notation", "");
                    resData.Page = Common.toInt(dr, "page", 0);
                    resData.X = Common.toString(dr, "x", "");
                    resData.Y = Common.toString(dr, "y", "");
                    resData.Move = Common.toBool(dr, "move", true);
                    resData.Count = Common.toInt(dr, "count", 0);
                    resData.Url = Common.toString(dr, "url", "");
                    resData.OriginUrl = Common.toString(dr, "origin_url", "");
                    return resData;
                }
            }
            catch (Exception err)
            {
                logger.Error(err);
                return null;
            }
        }

        /// <summary>
        /// 参数类型发生变化
        /// </summary>
        /// <param name="bookId"></param>
        /// <returns></returns>
        public static bool DeleteByBookId(String bookId)
        {
            // Removes every row of the book. The result is true only when at least one row was
            // deleted, so a book with no rows gives false, as a failure does.
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(_connStr))
                {
                    conn.Open();
                    SQLiteCommand cmd = new SQLiteCommand(_deleteByBookIdSql);
                    cmd.Parameters.Add(new SQLiteParameter("@book_id", bookId));
                    cmd.Connection = conn;
                    return cmd.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception err)
            {
                logger.Error(err);
                return false;
            }
        }

        /// <summary>
        /// 2023-05-09 添加
        /// </summary>
        /// <param name="bookId"></param>
        /// <returns></returns>
        public static bool DeleteByBookIdAndTypeId(String bookId, string typeid)
        {
            // typeid is matched against the id column, the same column Add fills from TypeId. Both
            // conditions must hold, so an equal id under another book is untouched. False means
            // nothing matched or an error was logged.
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(_connStr))
                {
                    conn.Open();
                    SQLiteCommand cmd = new SQLiteCommand(_deleteByBookIdAndTypeIdSql);
                    cmd.Parameters.Add(new SQLiteParameter("@book_id", bookId));
                    cmd.Parameters.Add(new SQLiteParameter("@id", typeid));
                    cmd.Connection = conn;
                    return cmd.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception err)
            {
                logger.Error(err);
                return false;
            }
        }

        /// <summary>
        /// 2023-06-01 添加
        /// 修改坐标
        /// </summary>
        /// <param name="bookId"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool UpdateByBookId(String bookId, JSResData data)
        {
            // Changes only x and y. The row is chosen by the bookId argument and data.TypeId;
            // data.BookId and every other field of data are not read. Every row matching both is
            // updated, and true means at least one was.
            try
            {
                string _updateByBookIdByTypeIdSql = "update res set x = @x, y = @y where book_id = @book_id and id = @id";
                using (SQLiteConnection conn = new SQLiteConnection(_connStr))
                {
                    conn.Open();
                    SQLiteCommand cmd = new SQLiteCommand(_updateByBookIdByTypeIdSql);
                    cmd.Parameters.Add(new SQLiteParameter("@x", data.X));
                    cmd.Parameters.Add(new SQLiteParameter("@y", data.Y));
                    cmd.Parameters.Add(new SQLiteParameter("@book_id", bookId));
                    cmd.Parameters.Add(new SQLiteParameter("@id", data.TypeId));
                    cmd.Connection = conn;
                    return cmd.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception err)
            {
                logger.Error(err);
                return false;
            }
        }

        #region 导入导出笔记汇总工具增加数据自定义属性
        /// <summary>
        ///  导入导出笔记汇总工具增加数据自定义属性
        /// </summary>
        /// <param name="path">数据库地址</param>
        /// <param name="sqltable">自定义类别1：StringBuilder2：Int3：DateTime4：TimeSpan5：blob(图片、视频、音频)</param>
        /// <param name="TableName">自定义表名</param>
        /// <returns></returns>
        public static bool SaveCustomData(string path, Dictionary<string, string> sqltable, List<Dictionary<string, object>> sqlParams, string TableName = "ExportTool") {

            // A blank table name throws before the try block, so it reaches the caller. Later
            // failures are logged and return false. Only an exactly empty path is rejected here; a
            // whitespace path goes on to open a connection.
            if (string.IsNullOrWhiteSpace(TableName))
            {
                throw new ArgumentNullException("表名不能为空");
            }

            if (sqltable.Count == 0 || path == string.Empty) return false;

            List<string> fields = new List<string>();
            //判断数据表是否存在，不存在则建新表
            try
            {
                // This local string hides the static field, so the custom table lives in the
                // database file given by path, not in the res database.
                string _connStr = "Data Source=" + path + "; Password=DB_PASSWORD_PLACEHOLDER; Version=3;";
                // Doubling each embedded double quote keeps the name a single SQLite identifier:
                // my"tab becomes "my""tab".
                string quotedTableName = "\"" + TableName.Replace("\"", "\"\"") + "\"";
                string createTableSql = "create table if not exists " + quotedTableName + " (id TEXT";
                // Each key is trimmed, quoted and paired with its type text. fields keeps the
                // trimmed names in the dictionary's enumeration order, and that order fixes the
                // parameter names @p0, @p1 and so on. A type rejected by IsColumnType throws
                // inside the try, so it ends as a logged false.
                foreach (var item in sqltable)
                {
                    string field = item.Key.Trim();
                    if (!IsColumnType(item.Value))
                    {
                        throw new ArgumentException("字段类型无效: " + item.Value);
                    }
                    fields.Add(field);
                    createTableSql += string.Format(", {0} {1}", QuoteIdentifier(field), item.Value);
                }
                createTableSql += ")";
                using (SQLiteConnection conn = new SQLiteConnection(_connStr))
                {
                    conn.Open();
                    SQLiteCommand cmd = new SQLiteCommand(createTableSql);
                    cmd.Connection = conn;
                    var result = cmd.ExecuteNonQuery();
                    // With no rows to insert, the method stops after CREATE and returns whether
                    // ExecuteNonQuery reported a count above zero. Because of "if not exists", an
                    // existing table keeps its old columns, and a later insert that names a column
                    // it lacks fails and rolls back.
                    if (sqlParams == null || sqlParams.Count <= 0) return result > 0;

                    conn.Close();
                }

                // A second connection carries all inserts in one transaction.
                using (SQLiteConnection connt = new SQLiteConnection(_connStr))
                {
                    connt.Open();
                    SQLiteTransaction tran = connt.BeginTransaction();

                    List<string> quotedFields = new List<string>();
                    List<string> paramNames = new List<string>();
                    for (int i = 0; i < fields.Count; i++)
                    {
                        quotedFields.Add(QuoteIdentifier(fields[i]));
                        paramNames.Add("@p" + i);
                    }
                    // For fields [title, score] and the default name, this is: insert into
                    // "ExportTool"(id, "title", "score")values (@id, @p0, @p1). Only the
                    // positional names reach the SQL text, never the caller's keys.
                    string signSQL = "insert into " + quotedTableName + "(id, " + string.Join(", ", quotedFields) + ")values (@id, " + string.Join(", ", paramNames) + ")";
                    try
                    {
                        foreach (var para in sqlParams)
                        {
                            SQLiteCommand cmd = new SQLiteCommand(signSQL);
                            // Each row's id is the hash code of the current UTC time, written as
                            // text.
                            cmd.Parameters.Add(new SQLiteParameter("@id", DateTime.UtcNow.GetHashCode().ToString()));
                            foreach (var item in para)
                            {
                                // For the row {"score": 5, "extra": 1}, score maps to @p1 = 5 and
                                // extra is dropped. The loop below then binds @p0 to null.
                                int index = fields.IndexOf(item.Key.Trim());
                                // Keys that are not declared columns are skipped. A declared
                                // column that has no value in this row is bound to null.
                                if (index < 0) continue;
                                cmd.Parameters.Add(new SQLiteParameter("@p" + index, item.Value));
                            }
                            for (int i = 0; i < fields.Count; i++)
                            {
                                if (!cmd.Parameters.Contains("@p" + i)) cmd.Parameters.Add(new SQLiteParameter("@p" + i, DBNull.Value));
                            }
                            cmd.Connection = connt;
                            // One row that does not insert exactly once undoes the whole batch.
                            if (cmd.ExecuteNonQuery() != 1)
                            {
                                tran.Rollback();
                                return false;
                            }
                        }

                        tran.Commit();
                        return true;
                    }
                    catch (Exception err)
                    {
                        tran.Rollback();
                        logger.Error(err);
                        return false;
                    }
                }

            }
            catch (Exception err)
            {
                logger.Error(err);
                return false;
            }
        }

        /// <summary>
        /// Uses the same quoting as the table name, so a key like a"b becomes "a""b".
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Accepts type text made of letters, digits, whitespace, underscore, plus, minus and
        /// commas. It allows at most one level of balanced parentheses, and commas only inside
        /// them. TEXT, VARCHAR(20) and DECIMAL(10,2) pass. "INT, x TEXT" (comma outside), A((1))
        /// (nesting) and "INT)" (unbalanced) fail. Null fails, and an empty string passes.
        /// </summary>
        private static bool IsColumnType(string type)
        {
            if (type == null) return false;
            // Counts open parentheses. Going above 1 or below 0 rejects at once, and a depth other
            // than 0 at the end rejects unclosed text such as CHAR(5.
            int depth = 0;
            foreach (char c in type)
            {
                if (char.IsLetterOrDigit(c) || char.IsWhiteSpace(c) || c == '_' || c == '+' || c == '-' || c == ',')
                {
                    if (c == ',' && depth == 0) return false;
                    continue;
                }
                if (c == '(') { if (++depth > 1) return false; continue; }
                if (c == ')') { if (--depth < 0) return false; continue; }
                return false;
            }
            return depth == 0;
        }

        /// <summary>
        /// 导入导出笔记汇总工具加载数据自定义属性
        /// </summary>
        /// <param name="path">数据库地址</param>
        /// <param name="fields">要读取的字段名</param>
        /// <param name="TableName">自定义表名</param>
        /// <returns></returns>
        public static List<Dictionary<string, object>> LoadCustomData(string path, List<string> fields, string TableName = "ExportTool")
        {
            // A blank table name throws to the caller. An empty field list, or an exactly empty
            // path, returns null without opening the database.
            if (string.IsNullOrWhiteSpace(TableName))
            {
                throw new ArgumentNullException("表名不能为空");
            }

            if (fields.Count == 0 || path == string.Empty) return null;

            try
            {
                string _connStr = "Data Source=" + path + "; Password=DB_PASSWORD_PLACEHOLDER; Version=3;";
                // Reads every column, but each row's dictionary gets only the names listed in
                // fields.
                string createTableSql = "SELECT * FROM \"" + TableName.Replace("\"", "\"\"") + "\"";

                using (SQLiteConnection conn = new SQLiteConnection(_connStr))
                {
                    conn.Open();
                    SQLiteCommand cmd = new SQLiteCommand(createTableSql);
                    cmd.Connection = conn;
                    DataSet ds = new DataSet();
                    SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
                    adapter.Fill(ds);
                    adapter.Dispose();
                    List<Dictionary<string, object>> tableItems = new List<Dictionary<string, object>>();
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        Dictionary<string, object> item = new Dictionary<string, object>();
                        // row[field] throws when the table has no such column, and Dictionary.Add
                        // throws when a name is listed twice. Either case ends in the catch, so
                        // the whole call returns null. SQL NULL values arrive as DBNull.Value, not
                        // null.
                        fields.ForEach(field => item.Add(field, row[field]));
                        tableItems.Add(item);
                    }

                    // An existing table with no rows gives an empty list, unlike the null returned
                    // on failure.
                    return tableItems;
                }
            }
            catch (Exception err)
            {
                logger.Error(err);
                return null;
            }
        }
        #endregion

        /// <summary>
        /// 查询Res信息
        /// </summary>
        /// <returns></returns>
        public override List<JSResData> Select()
        {
            // Passes this filter's own conditions to ListByFilter, which clears them afterwards,
            // so conditions set before Select apply to one query only.
            return ListByFilter(this);
        }

        /// <summary>
        /// 14010规范封装 【通过】
        /// </summary>
        /// <returns></returns>
        public static DigiBook.Db.Filter NewFilter()
        {
            // Returns a fresh JSResDataDB typed as Filter, so each query chain starts with no
            // conditions and no order.
            return new JSResDataDB();
        }
    }

    /// <summary>
    ///条件类，通过加列将条件相加
    /// </summary>
    public abstract class Filter
    {
        /// <summary>
        /// Pairs of connector (" AND " or " OR ") and condition text, kept in the order added. The
        /// first pair's connector is never used, because ToString puts SQLCommand in its place.
        /// </summary>
        private List<KeyValuePair<String, String>> Condition;
        /// <summary>
        /// Prefix placed before the first condition: " WHERE " after Where(), otherwise empty.
        /// ToString empties it again after each use.
        /// </summary>
        private String SQLCommand;
        /// <summary>
        /// The ORDER BY clause built up by Asc and Desc.
        /// </summary>
        private String OrderBy;

        /// <summary>
        /// JSResDataDB implements this by running the gathered conditions against res.
        /// </summary>
        public abstract List<JSResData> Select();

        public Filter()
        {
            Condition = new List<KeyValuePair<string, string>>();
            SQLCommand = "";
            OrderBy = "";
        }


        /// <summary>
        /// Null or empty command text is ignored, so the chain continues with no condition added.
        /// </summary>
        public Filter And(String command)
        {
            if(!String.IsNullOrEmpty(command))Condition.Add(new KeyValuePair<string, string>(" AND ", command));
            return this;
        }

        public Filter Or(String command)
        {
            if(!String.IsNullOrEmpty(command))Condition.Add(new KeyValuePair<string, string>(" OR ", command));
            return this;
        }

        /// <summary>
        /// Wraps another filter's conditions in parentheses. The group's ToString runs without
        /// Where, so its first condition gets no prefix: a group built with And("x = 1").Or("y =
        /// 2") adds " AND (x = 1 OR y = 2)" here. The group keeps its own conditions, and a group
        /// with none adds nothing.
        /// </summary>
        public Filter And(Filter groupCommand)
        {
            String command=groupCommand.ToString();
            if(!String.IsNullOrEmpty(command))Condition.Add(new KeyValuePair<string, string>(" AND ", "(" + command + ")"));
            return this;
        }

        public Filter Or(Filter groupCommand)
        {
            String command = groupCommand.ToString();
            if(!String.IsNullOrEmpty(command))Condition.Add(new KeyValuePair<string, string>(" OR ", "(" + command + ")"));
            return this;
        }

        /// <summary>
        /// Only sets the prefix used by ToString and adds no condition. ListByFilter calls it just
        /// before ToString.
        /// </summary>
        public Filter Where()
        {
            this.SQLCommand = " WHERE ";
            return this;
        }

        /// <summary>
        /// Empties the prefix, the order and the conditions. ListByFilter calls it after every
        /// query.
        /// </summary>
        public void End()
        {
            SQLCommand = "";
            OrderBy = "";
            Condition?.Clear();
        }

        /// <summary>
        /// Repeated calls append with a comma, so Asc("page").Desc("x") gives " ORDER BY page ASC ,
        /// x DESC ".
        /// </summary>
        public Filter Asc(String order)//升序
        {
            if (string.IsNullOrEmpty(OrderBy))
            {
                OrderBy = " ORDER BY " + order + " ASC ";
            }
            else
            {
                OrderBy = OrderBy+"," + order + " ASC ";
            }
            return this;
        }


        public Filter Desc(String order)//降序
        {
            if (string.IsNullOrEmpty(OrderBy))
            {
                OrderBy = " ORDER BY " + order + " DESC ";
            }
            else
            {
                OrderBy = OrderBy + "," + order + " DESC ";
            }
            return this;
        }

        /// <summary>
        /// Runs a full Select, which also clears the filter. After Exist, the conditions must be
        /// added again before another query.
        /// </summary>
        public bool Exist()
        {
            return Select().Count() > 0;
        }

        /// <summary>
        /// Number of conditions added so far, not a count of rows.
        /// </summary>
        public int Count
        {
            get
            {
                return Condition.Count;
            }
        }

        /// <summary>
        /// The first condition gets SQLCommand as its prefix and each later one its own connector;
        /// then OrderBy is appended. With no conditions it returns an empty string. It resets
        /// SQLCommand but leaves Condition and OrderBy in place.
        /// </summary>
        public override string ToString()
        {
            string strRet = "";
            if (Count == 0)
            {
                SQLCommand = "";
                return SQLCommand;
            }
            foreach (KeyValuePair<String, String> data in Condition)
            {
                if (String.IsNullOrEmpty(strRet))
                {
                    strRet += SQLCommand + data.Value;
                }
                else
                {
                    strRet += data.Key + data.Value;
                }
            }
            SQLCommand = "";
            return strRet+OrderBy;
        }
    }
}
