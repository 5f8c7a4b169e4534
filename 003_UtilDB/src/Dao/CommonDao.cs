using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using NLog;
using SQLiteSugar;
using Util.DB.Entity;
namespace Util.DB.Dao
{
    public class CommonDao
    {
        /// <summary>
        /// One logger for the whole class, named after the type's full name.
        /// </summary>
        private static Logger logger = LogManager.GetLogger(typeof(CommonDao).FullName);

        /// <summary>
        /// 数据库版本号
        /// </summary>
        public static readonly int DATABASE_INIT_VERSION = 0;
        private static int DATABASE_VERSION = 4;

        /// <summary>
        /// Fails on a null obj, a null library result or an exception. Otherwise it succeeds unless
        /// the result's text equals "false" ignoring case. A boolean false and the string "False"
        /// both count as failure; any other value counts as success.
        /// </summary>
        internal static bool Insert<T>(SqlSugarClient sqlSugarClient, T obj, out string msg) where T : class
        {
            msg = "";
            try
            {
                if (obj == null)
                {
                    msg = "the param obj is null";
                    return false;
                }
                var result = sqlSugarClient.Insert(obj);
                if (result == null)
                {
                    msg = "insert error";
                    return false;
                }
                else
                {
                    return !string.Equals(result.ToString(), "false", StringComparison.OrdinalIgnoreCase);
                }
            }
            catch (System.Exception ex)
            {
                msg = ex.Message;
                logger.Error("sqlSugarClient.Insert<T> error:", msg);
                return false;
            }
        }

        /// <summary>
        /// A null obj is rejected before the library is called. The entity's values are written to
        /// the rows that match the expression, and the library's bool is returned as is.
        /// </summary>
        internal static bool Update<T>(SqlSugarClient sqlSugarClient, T obj, System.Linq.Expressions.Expression<Func<T, bool>> expression, out string msg) where T : class
        {
            msg = "";
            try
            {
                if (obj == null)
                {
                    msg = "the param obj is null";
                    return false;
                }
                return sqlSugarClient.Update(obj, expression);
            }
            catch (System.Exception ex)
            {
                msg = ex.Message;
                logger.Error("sqlSugarClient.Update<T> error:", msg);
                return false;
            }
        }

        internal static bool Update<T>(SqlSugarClient sqlSugarClient, SQLiteParameter[] setParamArr, SQLiteParameter[] whereParamArr, out string msg)
        {
            msg = "";
            string sql = "";
            List<SQLiteParameter> param = null;
            // Called outside the try, so any exception thrown while building the SQL is not caught
            // here.
            bool getsqlresult = GetUpdateSql(typeof(T), setParamArr, whereParamArr, out sql, out param);
            if (!getsqlresult)
            {
                return false;
            }
            try
            {
                sqlSugarClient.ExecuteCommand(sql, param.ToArray());
                return true;
            }
            catch (System.Exception ex)
            {
                msg = ex.Message;
                logger.Error("updatesql:", sql, "sqlSugarClient.ExecuteCommand error:", msg);
                return false;
            }
        }

        /// <summary>
        /// Deletes the rows matching the expression and passes the library's bool through.
        /// Exceptions are logged and turned into false plus msg.
        /// </summary>
        internal static bool Delete<T>(SqlSugarClient sqlSugarClient, System.Linq.Expressions.Expression<Func<T, bool>> expression, out string msg) where T : class
        {
            msg = "";
            try
            {
                return sqlSugarClient.Delete(expression);
            }
            catch (System.Exception ex)
            {
                msg = ex.Message;
                logger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// whereCon is raw condition text handed to the library, not parameterised here.
        /// </summary>
        internal static bool Delete<T>(SqlSugarClient sqlSugarClient, string whereCon, out string msg) where T : class
        {
            msg = "";
            try
            {
                var result = sqlSugarClient.Delete<T>(whereCon);
                return result;
            }
            catch (System.Exception ex)
            {
                msg = ex.Message;
                logger.Error(msg);
                return false;
            }
        }

        internal static bool List<T>(SqlSugarClient sqlSugarClient, SQLiteParameter[] paramArr, string orderStmt, out List<T> objs, out string msg) where T : class
        {
            objs = new List<T>();
            string sql = "";
            msg = "";
            try
            {
                bool getsqlresult = GetSelectSql(typeof(T), paramArr, orderStmt, out sql);
                if (!getsqlresult)
                {
                    msg = "can not get the select sql";
                    return false;
                }

                objs = sqlSugarClient.SqlQuery<T>(sql, paramArr);
                return true;
            }
            catch (System.Exception ex)
            {
                msg = ex.Message;
                logger.Error("sql_List<T>1:", sql, "sqlSugarClient.SqlQuery<T> error:", msg);
                return false;
            }
        }

        /// <summary>
        /// Same as the plain overload, except each proxy after the first puts its own conjunction
        /// before its condition. The proxies are converted back into plain parameters for binding.
        /// </summary>
        internal static bool List<T>(SqlSugarClient sqlSugarClient, SQLiteParameterProxy[] paramArr, string orderStmt, out List<T> objs, out string msg) where T : class
        {
            objs = new List<T>();
            string sql = "";
            msg = "";
            try
            {
                bool getsqlresult = GetSelectSql(typeof(T), paramArr, orderStmt, out sql);
                if (!getsqlresult)
                {
                    msg = "can not get the select sql";
                    return false;
                }

                objs = sqlSugarClient.SqlQuery<T>(sql, SQLiteParameterProxyExtention.ToSQLiteParamArr(paramArr));
                return true;
            }
            catch (System.Exception ex)
            {
                msg = ex.Message;
                logger.Error("sql_List<T>2:", sql, "sqlSugarClient.SqlQuery<T> error:", msg);
                return false;
            }
        }

        /// <summary>
        /// Runs the paged row query and countSql with the same parameters, so both must use the
        /// same placeholder names. Pages is total divided by rows, rounded up: total 25 and rows 10
        /// give 2 + 1 = 3. With rows 0 the division throws, which is caught and returns false with
        /// the message in pageResult.Msg.
        /// </summary>
        internal static bool ListPage<T>(SqlSugarClient sqlSugarClient, string resultSql, int page, int rows, string countSql, SQLiteParameter[] paramArr, out PageResult<T> pageResult)
        {
            pageResult = new PageResult<T>();
            try
            {
                string sql = GetSqlWithLimitAndOffset(resultSql, page, rows);
                List<T> objs = sqlSugarClient.SqlQuery<T>(sql, paramArr);

                // The total comes from a separate statement, so countSql must filter the same way
                // as resultSql or Pages will not match the records.
                int total = sqlSugarClient.GetInt(countSql, paramArr);
                pageResult.Records = objs;
                pageResult.Total = total;
                pageResult.Current = page;
                pageResult.Pages = total / rows + (total % rows == 0 ? 0 : 1);
                pageResult.Size = rows;
                pageResult.Msg = "";
                return true;
            }
            catch (System.Exception ex)
            {
                pageResult.Msg = ex.Message;
                logger.Error("resultSql:", resultSql," error:", ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Counts the rows matching every parameter (joined by AND) and returns true when the count
        /// is above zero. A null or empty array just asks whether the table has any rows.
        /// </summary>
        internal static bool Exist<T>(SqlSugarClient sqlSugarClient, SQLiteParameter[] paramArr, out string msg)
        {
            msg = "";
            string sql = "";
            bool getsqlresult = GetExistSql(typeof(T), paramArr, out sql);
            if (!getsqlresult)
            {
                msg = "GetExistSql return false";
                return false;
            }
            try
            {
                return sqlSugarClient.GetInt(sql, paramArr) > 0;
            }
            catch (System.Exception ex)
            {
                msg = ex.Message;
                logger.Error("sql_Exist<T>:", sql, " sqlSugarClient.GetInt(sql, paramArr) > 0 error:", ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Looks the entity's table up in sqlite_master. Any parameters become extra AND conditions
        /// on sqlite_master's own columns, not on the entity table.
        /// </summary>
        internal static bool ExistTable<T>(SqlSugarClient sqlSugarClient, SQLiteParameter[] paramArr, out string msg)
        {
            msg = "";
            string sql = "";
            bool getsqlresult = GetExitsTable(typeof(T), paramArr, out sql);
            if (!getsqlresult)
            {
                msg = "GetExistSql return false";
                return false;
            }
          
            try
            {
              return  sqlSugarClient.GetInt(sql, paramArr) > 0;
            }
            catch (System.Exception ex)
            {
                msg = ex.Message;
                logger.Error("sql_ ExistTable<T>:", sql, " sqlSugarClient.GetInt(sql, paramArr) > 0 error:", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Reads SQLite's user_version header value, which is 0 for a newly created database.
        /// Exceptions are not caught here and msg always comes back empty.
        /// </summary>
        public static int  GetUserVersion(SqlSugarClient sqlSugarClient, SQLiteParameter[] paramArr, out string msg)
        {
            msg = "";
            string sql = "PRAGMA user_version";
            return sqlSugarClient.GetInt(sql, paramArr);
        }

        /// <summary>
        /// param must be a boxed int, because it is unboxed with a cast. The value is formatted
        /// into the statement text, and a command result of -1 is treated as failure.
        /// </summary>
        private static bool SetUserVersion(SqlSugarClient sqlSugarClient, object param, out string msg)
        {
            msg = "";
            string sql = string.Format("PRAGMA user_version ={0}", (int)param);
            var ret = sqlSugarClient.ExecuteCommand(sql);
            if (ret == -1)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Example: stored version 2 and DATABASE_VERSION 4 call magration(2). Only if that returns
        /// true is the version stamped as 4, so the callback must apply every step from the given
        /// version up to the target at once. A false return leaves the stored version unchanged, so
        /// the migration runs again on the next call. A null callback just stamps the version, and
        /// a stored version at or above the target changes nothing and returns true.
        /// </summary>
        internal static bool MagrateTableVersion(SqlSugarClient sqlSugarClient, Func<int, bool> magration, out string msg)
        {
            msg = string.Empty;
            var usingVersion = GetUserVersion(sqlSugarClient, null, out msg);
            if (usingVersion < DATABASE_VERSION)
            {
                if (magration != null)
                {
                    if (magration(usingVersion))
                    {
                        return SetUserVersion(sqlSugarClient, DATABASE_VERSION, out msg);
                    }
                    else
                    {
                        logger.Warn("magration failed");
                        return false;
                    }
                }
                else
                    return SetUserVersion(sqlSugarClient, DATABASE_VERSION, out msg);
            }
            else
            {
                logger.Info(string.Format("using database version is version: {0}", DATABASE_VERSION));
                return true;
            }
        }

        /// <summary>
        /// Re-keys the open database to pwd through the client's SQLiteConnection.
        /// </summary>
        private  static void InitDBPwd(SqlSugarClient sqlSugarClient,string pwd)
        {
            sqlSugarClient.GetConnection().ChangePassword(pwd);
        }

        /// <summary>
        /// page is 1-based, and any value of 0 or below means the first page. A negative rows
        /// becomes 10, while 0 is kept. Example: page 3 and rows 20 append " limit 20 offset 40".
        /// </summary>
        internal static string GetSqlWithLimitAndOffset(string sql,int page ,int rows)
        {
            if (page > 0)
            {
                page = page - 1;
            }
            else
            {
                page = 0;
            }

            if (rows < 0)
            {
                rows = 10;
            }
            sql += string.Format(" limit {0} offset {1}", rows, page * rows);
            return sql;
        }

        /// <summary>
        /// The placeholder is "@" plus the field name, and the bare field name becomes
        /// SourceColumn, which the WHERE and SET builders read as the column.
        /// </summary>
        internal static SQLiteParameter GetSQLiteParameter(string field, object value, System.Data.DbType dbType = System.Data.DbType.String)
        {
            string paramName = "@" + field;
            return GetSQLiteParameter(paramName, field, value, dbType);
        }

        internal static SQLiteParameter GetSQLiteParameter(string paramName,string sourceField, object value, System.Data.DbType dbType = System.Data.DbType.String)
        {
            var parameter = new SQLiteParameter();
            parameter.ParameterName = paramName[0] == '@' ? paramName : "@" + paramName;
            parameter.SourceColumn = sourceField;
            parameter.Value = value;
            parameter.DbType = dbType;
            return parameter;
        }

        /// <summary>
        /// Builds the same parameter as the overload above and wraps it with the conjunction that
        /// GetWhereStmt writes before it when it is not the first condition.
        /// </summary>
        internal static SQLiteParameterProxy GetSQLiteParameter(SqlConjunction sqlCon, string paramName, string sourceField, object value, System.Data.DbType dbType = System.Data.DbType.String)
        {
            var parameter = new SQLiteParameter();
            parameter.ParameterName = paramName[0] == '@' ? paramName : "@" + paramName;
            parameter.SourceColumn = sourceField;
            parameter.Value = value;
            parameter.DbType = dbType;
            var sqliteParamProxy = new SQLiteParameterProxy(sqlCon, parameter);
            return sqliteParamProxy;
        }



        internal static bool GetInStmtAndParams<T>(string field, List<T> valueArr, System.Data.DbType dbtype, out string inStmt, out List<SQLiteParameter> parameters)
        {
            field = field.TrimStart('[').TrimEnd(']');
            string Field = "["+field+"]";
            inStmt = Field + " in (";
            parameters = new List<SQLiteParameter>();
            if (valueArr == null || valueArr.Count == 0)
            {
                inStmt = "";
                return true;
            }

            int i = 0;
            string paramName = "@" + field + i.ToString();
            inStmt = inStmt + paramName;
            parameters.Add(GetSQLiteParameter(paramName, field, valueArr[i], dbtype));
            for (i = 1; i < valueArr.Count; i++)
            {
                paramName = "@" + field + i.ToString();
                inStmt = inStmt + "," + paramName;
                parameters.Add(GetSQLiteParameter(paramName, field, valueArr[i], dbtype));
            }

            inStmt = inStmt + ")";
            return true;
        }

        private static bool GetSelectSql(System.Type t, SQLiteParameter[] paramArr, string orderStmt, out string sql)
        {
            sql = "";
            SugarMappingAttribute tableMapAttr = Attribute.GetCustomAttribute(t, typeof(SugarMappingAttribute)) as SugarMappingAttribute;
            if (tableMapAttr == null || string.IsNullOrEmpty(tableMapAttr.TableName))
            {
                return false;
            }

            var tablename = "[" + tableMapAttr.TableName + "]";
            sql = "select * from " + tablename;
            string whereStmt = GetWhereStmt(paramArr);
            if (whereStmt != "")
            {
                sql = sql + " where " + whereStmt;
            }

            if (!string.IsNullOrEmpty(orderStmt))
            {
                sql = sql + " order by " + orderStmt;
            }
            return true;
        }

        /// <summary>
        /// Mirrors the SQLiteParameter overload; only the WHERE builder differs, joining conditions
        /// with each proxy's own conjunction.
        /// </summary>
        private static bool GetSelectSql(System.Type t, SQLiteParameterProxy[] paramArr, string orderStmt, out string sql)
        {
            sql = "";
            SugarMappingAttribute tableMapAttr = Attribute.GetCustomAttribute(t, typeof(SugarMappingAttribute)) as SugarMappingAttribute;
            if (tableMapAttr == null || string.IsNullOrEmpty(tableMapAttr.TableName))
            {
                return false;
            }

            var tablename = "[" + tableMapAttr.TableName + "]";
            sql = "select * from " + tablename;
            string whereStmt = GetWhereStmt(paramArr);
            if (whereStmt != "")
            {
                sql = sql + " where " + whereStmt;
            }

            if (!string.IsNullOrEmpty(orderStmt))
            {
                sql = sql + " order by " + orderStmt;
            }
            return true;
        }

        /// <summary>
        /// At least one SET parameter is required, otherwise this returns false. The WHERE part is
        /// optional, and without it the statement updates every row. WHERE parameters join the
        /// bound list only when a WHERE clause is written.
        /// </summary>
        private static bool GetUpdateSql(System.Type t, SQLiteParameter[] setParamArr, SQLiteParameter[] whereParamArr, out string sql, out List<SQLiteParameter> paramList)
        {
            paramList = new List<SQLiteParameter>();
            sql = "";
            SugarMappingAttribute tableMapAttr = Attribute.GetCustomAttribute(t, typeof(SugarMappingAttribute)) as SugarMappingAttribute;
            if (tableMapAttr == null || string.IsNullOrEmpty(tableMapAttr.TableName))
            {
                return false;
            }
            string setstr = "";
            string wherestr = "";
            var tablename = "[" + tableMapAttr.TableName + "]";
            sql = "update " + tablename + " set ";
            if (setParamArr == null || setParamArr.Length == 0)
            {
                return false;
            }

            // Each column name is trimmed and has its brackets removed before being bracketed
            // again, so " Name " and "[Name]" both become [Name].
            setstr = "["+setParamArr[0].SourceColumn.Trim().TrimStart('[').TrimEnd(']') + "]=" + setParamArr[0].ParameterName;
            for (int i = 1; i < setParamArr.Count(); i++)
            {
                setstr = setstr + ", ["+setParamArr[i].SourceColumn.Trim().TrimStart('[').TrimEnd(']') + "]=" + setParamArr[i].ParameterName;
            }
            sql = sql + setstr;
            paramList.AddRange(setParamArr);
            wherestr = GetWhereStmt(whereParamArr);
            if (wherestr != "")
            {
                paramList.AddRange(whereParamArr);
                sql = sql + " where " + wherestr;
            }
            return true;
        }

        /// <summary>
        /// Produces "select count(*) from [Table]" plus an optional AND-joined equality WHERE
        /// clause that Exist binds with the same array.
        /// </summary>
        private static bool GetExistSql(Type t, SQLiteParameter[] paramArr, out string sql)
        {
            sql = "";
            SugarMappingAttribute tableMapAttr = Attribute.GetCustomAttribute(t, typeof(SugarMappingAttribute)) as SugarMappingAttribute;
            if (tableMapAttr == null || string.IsNullOrEmpty(tableMapAttr.TableName))
            {
                return false;
            }
            string whereStmt = GetWhereStmt(paramArr);
            var tablename = "["+tableMapAttr.TableName+ "]";
            sql = "select count(*) from " + tablename;
            if (!string.IsNullOrEmpty(whereStmt))
            {
                sql = sql + " where " + whereStmt;
            }
            return true;
        }

        /// <summary>
        /// Only equality tests joined by AND are produced. A null or empty array yields "", which
        /// callers test for before adding " where ".
        /// </summary>
        private static string GetWhereStmt(SQLiteParameter[] whereParamArr)
        {
            string whereStmt = "";
            if (whereParamArr != null && whereParamArr.Count() > 0)
            {
                whereStmt = "[" + whereParamArr[0].SourceColumn.Trim().TrimStart('[').TrimEnd(']') + "]=" + whereParamArr[0].ParameterName;

                for (int i = 1; i < whereParamArr.Count(); i++)
                {
                    whereStmt = whereStmt + " and [" + whereParamArr[i].SourceColumn.Trim().TrimStart('[').TrimEnd(']') + "]=" + whereParamArr[i].ParameterName;
                }
            }
            return whereStmt;
        }

        /// <summary>
        /// The first proxy's conjunction is never written. Each later proxy's SqlCon text goes
        /// between its condition and the one before it.
        /// </summary>
        private static string GetWhereStmt(SQLiteParameterProxy[] whereParamArr)
        {
            string whereStmt = "";
            if (whereParamArr != null && whereParamArr.Count() > 0)
            {
                whereStmt = "[" + whereParamArr[0].SqlParam.SourceColumn.Trim().TrimStart('[').TrimEnd(']') + "]=" + whereParamArr[0].SqlParam.ParameterName;

                for (int i = 1; i < whereParamArr.Count(); i++)
                {
                    whereStmt = whereStmt + " " +whereParamArr[i].SqlCon.ToString()+" [" + whereParamArr[i].SqlParam.SourceColumn.Trim().TrimStart('[').TrimEnd(']') + "]=" +  whereParamArr[i].SqlParam.ParameterName;
                }
            }
            return whereStmt;
        }


        /// <summary>
        /// Builds a sqlite_master count query for the type's table, with the name in square
        /// brackets. It returns false and logs a warning when the attribute or table name is
        /// missing.
        /// </summary>
        private static bool GetExitSql(System.Type t, out string createSql)
        {
            createSql = "";
            string tablename = "";
            List<string> fieldlist = new List<string>();
            SugarMappingAttribute tableMapAttr = Attribute.GetCustomAttribute(t, typeof(SugarMappingAttribute)) as SugarMappingAttribute;
            if (tableMapAttr == null || string.IsNullOrEmpty(tableMapAttr.TableName))
            {
                logger.Warn("SugarMappingAttribute or the tablename is empty");
                return false;
            }
            tablename = "[" + tableMapAttr.TableName + "]";
            createSql = "SELECT count(*) FROM sqlite_master WHERE type='table' AND name =" + tablename;
            return true;
        }

        /// <summary>
        /// The table name is quoted as a string literal here because it is compared against
        /// sqlite_master's name column. Extra parameters are appended with AND.
        /// </summary>
        internal static bool GetExitsTable(System.Type t, SQLiteParameter[] paramArr, out string sql)
        {
            sql = "";

            SugarMappingAttribute tableMapAttr = Attribute.GetCustomAttribute(t,
                typeof(SugarMappingAttribute)) as SugarMappingAttribute;
            if (tableMapAttr == null || string.IsNullOrEmpty(tableMapAttr.TableName))
            {
                return false;
            }
            var wherstr = GetWhereStmt(paramArr);
            var tablename = "'" + tableMapAttr.TableName + "'";

            sql = "select count(*) from  sqlite_master where type='table' And name=" + tablename;
            if (!string.IsNullOrEmpty(wherstr))
            {
                sql = sql + " and " + wherstr;
            }

            return true;
        }

        /// <summary>
        /// Drops the entity's table with no IF EXISTS, and any command result other than -1 counts
        /// as success.
        /// </summary>
        internal static bool DropTable<T>(SqlSugarClient sqlSugarClient)
        {
            SugarMappingAttribute tableMapAttr = Attribute.GetCustomAttribute(typeof(T), typeof(SugarMappingAttribute)) as SugarMappingAttribute;
            if (tableMapAttr == null || string.IsNullOrEmpty(tableMapAttr.TableName))
            {
                return false;
            }

            string tablename = "'"+ tableMapAttr.TableName+ "'";
            string sql = string.Format("drop table {0}",tablename);
            var result = sqlSugarClient.ExecuteCommand(sql);
            if (result != -1)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Both types must map at least one column, and their column name lists must match in
        /// order. The copy is "insert into dest select * from source", which matches values by
        /// position, so the physical column order of the two tables must also agree.
        /// </summary>
        internal static bool CopyTable<TSOURCE, TRESULT>(SqlSugarClient sqlSugarClient)
        {
            List<string> fieldNames = new List<string>();
            List<string> fieldNames1 = new List<string>();
            System.Type t = typeof(TSOURCE);
            SugarMappingAttribute tableMapAttr = Attribute.GetCustomAttribute(typeof(TSOURCE), typeof(SugarMappingAttribute)) as SugarMappingAttribute;
            if (tableMapAttr == null || string.IsNullOrEmpty(tableMapAttr.TableName))
            {
                return false;
            }

            var tablename = "'" + tableMapAttr.TableName + "'";

            System.Reflection.PropertyInfo[] pInfo = t.GetProperties();
            foreach (var p in pInfo)
            {
                tableMapAttr = System.Attribute.GetCustomAttribute(p, typeof(SugarMappingAttribute)) as
                    SugarMappingAttribute;
                if (tableMapAttr == null || string.IsNullOrEmpty(tableMapAttr.ColumnName))
                {
                    continue;
                }

                fieldNames.Add(tableMapAttr.ColumnName);
            }

            if (fieldNames.Count == 0)
            {
                logger.Warn("no one property mark by SugarMappingAttribute");
                return false;
            }
            System.Type t1 = typeof(TRESULT);
            tableMapAttr = System.Attribute.GetCustomAttribute(typeof(TRESULT), typeof(SugarMappingAttribute)) as SugarMappingAttribute;
            if (tableMapAttr == null || string.IsNullOrEmpty(tableMapAttr.TableName))
            {
                return false;
            }
            var tablename1 = "'" + tableMapAttr.TableName + "'";
            System.Reflection.PropertyInfo[] pInfo1 = t1.GetProperties();
            foreach (var p1 in pInfo1)
            {
                tableMapAttr = Attribute.GetCustomAttribute(p1, typeof(SugarMappingAttribute)) as SugarMappingAttribute;
                if (tableMapAttr == null || string.IsNullOrEmpty(tableMapAttr.ColumnName))
                {
                    continue;
                }

                fieldNames1.Add(tableMapAttr.ColumnName);
            }

            if (fieldNames1.Count == 0)
            {
                logger.Warn("no one property mark by SugarMappingAttribute");
                return false;
            }

            // SequenceEqual is order-sensitive, so the same names in a different property order
            // are rejected.
            if (!fieldNames.SequenceEqual(fieldNames1))
            {
                logger.Error("is not the same column name ");
                return false;
            }

            var insertAllValueSql = @"insert into " + tablename1 + " select * from " + tablename;
            var result = sqlSugarClient.ExecuteCommand(insertAllValueSql);
            if (result == -1)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Builds the CREATE statement from the type's attributes and returns false when the type
        /// has no table name or no mapped column. Because the statement uses IF NOT EXISTS, an
        /// existing table is left as it is.
        /// </summary>
        internal static bool CreateTable(SqlSugarClient sqlSugarClient, System.Type t)
        {

            string sql = "";
            if (!GetCreateTableSql(t, out sql))
            {
                return false;
            }
            var result = sqlSugarClient.ExecuteCommand(sql);
            if (result != 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Example: table "Users" with a string property mapped to "name" and an int property
        /// mapped to "age" gives "create table if not exists [Users]([name] text,[age] int)".
        /// Properties without a ColumnName are skipped, and columns follow the order GetProperties
        /// returns.
        /// </summary>
        private static bool GetCreateTableSql(System.Type t, out string createSql)
        {
            createSql = "";
            string tablename = "";
            List<string> fieldlist = new List<string>();
            SugarMappingAttribute tableMapAttr = Attribute.GetCustomAttribute(t, typeof(SugarMappingAttribute)) as SugarMappingAttribute; if (tableMapAttr == null || string.IsNullOrEmpty(tableMapAttr.TableName))
            {
                logger.Warn("SugarMappingAttribute or the tablename is empty");
                return false;
            }
             tablename = "["+ tableMapAttr.TableName+"]";
            System.Reflection.PropertyInfo[] pInfo = t.GetProperties();
            foreach (var p in pInfo)
            {
                tableMapAttr = Attribute.GetCustomAttribute(p, typeof(SugarMappingAttribute)) as SugarMappingAttribute;
                if (tableMapAttr == null || string.IsNullOrEmpty(tableMapAttr.ColumnName))
                {
                    continue;
                }
                fieldlist.Add("["+ tableMapAttr.ColumnName+"] " + CovertShartTypeToDBType(p.PropertyType.FullName));
            }

            if (fieldlist.Count == 0)
            {
                logger.Warn("no one property mark by SugarMappingAttribute");
                return false;
            }

            createSql = "create table if not exists " + tablename + "(" + string.Join(",", fieldlist.ToArray()) + ")";
            return true;

        }



        /// <summary>
        /// Matching is by exact type full name: bool and int map to int, long and long? to bigint,
        /// float and double to real. Everything else, including string, int?, DateTime and decimal,
        /// maps to text, because a nullable type's full name differs from its underlying type's.
        /// </summary>
        public static string CovertShartTypeToDBType(string typeName)
        {
            if (typeName == typeof(string).FullName)
            {
                return "text";
            }
            else if (typeName == typeof(bool).FullName)
            {
                return "int";
            }
            else if (typeName == typeof(int).FullName)
            {
                return "int";
            }
            else if (typeName == typeof(long).FullName || typeName == typeof(long?).FullName)
            {
                return "bigint";
            }
            else if (typeName == typeof(float).FullName)
            {
                return "real";
            }
            else if (typeName == typeof(double).FullName)
            {
                return "real";
            }

            return "text";
        }

        /// <summary>
        /// Reshapes an existing table to match the entity's mapped columns. It reads the current
        /// columns, creates TEMP with the entity layout, copies the rows, drops the original table
        /// and renames TEMP to the original name. Columns can be added but not removed: every
        /// current column must still be mapped. A table whose columns already match in name and
        /// order is left untouched.
        /// </summary>
        public static bool RebuildTable(SqlSugarClient sqlSugarClient, System.Type t,out string msg)
        {
            msg = string.Empty;
            
            try
            {
                int result = 0;
                var tableMapAttr =
                    Attribute.GetCustomAttribute(t, typeof(SugarMappingAttribute)) as
                        SugarMappingAttribute;
                if (tableMapAttr == null || string.IsNullOrEmpty(tableMapAttr.TableName))
                {
                    return false;
                }
                var tablename = "'" + tableMapAttr.TableName + "'";

                string sql = " PRAGMA table_info (" + tablename + ")";
                var dt = sqlSugarClient.GetDataTable(sql);
                List<string> fieldnames = new List<string>();
                StringBuilder sb = new StringBuilder();
                // sb collects the current column names, each followed by a comma, ready to be used
                // as the select list in the copy step.
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    var field = dr["name"].ObjToString();
                    fieldnames.Add(field);
                    sb.Append(field);
                    sb.Append(",");
                }

                List<string> fieldNames = new List<string>();
                StringBuilder sb1 = new StringBuilder();
                System.Reflection.PropertyInfo[] pInfo = t.GetProperties();
                foreach (var p in pInfo)
                {
                tableMapAttr =  Attribute.GetCustomAttribute(p, typeof(SugarMappingAttribute)) as SugarMappingAttribute;
                    if (tableMapAttr == null || string.IsNullOrEmpty(tableMapAttr.ColumnName))
                    {
                        continue;
                    }

                    fieldNames.Add(tableMapAttr.ColumnName);
                    // sb1 collects the entity's "column type," definitions for TEMP. The names are
                    // not bracketed here.
                    sb1.Append(tableMapAttr.ColumnName + " " + CovertShartTypeToDBType(p.PropertyType.FullName) +
                    ",");
                }

                // An empty current list means the table was not found or has no columns; an empty
                // entity list means nothing is mapped. Either way there is nothing to rebuild.
                if (fieldNames.Count == 0 || fieldnames.Count == 0)
                {
                    msg = "no one property mark by SugarMappingAttribute";
                    return false;
                }

                // Every existing column must appear among the mapped names, compared with a
                // case-sensitive Equals, so data is never silently dropped.
                if (!fieldnames.All(f => fieldNames.Any(r => f.Equals(r))))
                {
                    msg = "not right properties match";
                    return false;
                }
                // Same names in the same order means the layout is already current.
                if (fieldNames.SequenceEqual(fieldnames))
                {
                    return true;
                }

                // The trailing comma left by the loop is removed before the column list is placed
                // in the CREATE statement.
                var createTempSql = string.Format("create table TEMP ({0})", sb1.Remove(sb1.Length - 1, 1));
                result = sqlSugarClient.ExecuteCommand(createTempSql);
                if (result < 0)
                {
                    return false;
                }


                // The select list is the existing columns followed by one '' literal. With
                // existing a,b and entity a,b,c it becomes "insert into TEMP select a,b, '' from
                // 'T'", filling c with an empty string. Values land by position, so this matches
                // TEMP only when the entity keeps the old columns first, in order, and adds
                // exactly one. Any other count makes SQLite reject the insert.
                var insertTempValueSql = string.Format("insert into TEMP select {0} ''  from {1} ", sb, tablename);

                result = sqlSugarClient.ExecuteCommand(insertTempValueSql);
                if (result < 0)
                {
                    return false;
                }
                // The original table is dropped only after the copy into TEMP succeeds, so the
                // data still exists when an earlier step fails.
                var dropOriginTableSql = "drop table " + tablename;
                result = sqlSugarClient.ExecuteCommand(dropOriginTableSql);
                if (result < 0)
                {
                    return false;
                }

                // Renaming TEMP to the original name completes the swap: the table keeps its name
                // with the new layout.
                var reNameTempSql = " alter table TEMP rename to " + tablename;
                result = sqlSugarClient.ExecuteCommand(reNameTempSql);
                if (result == 1)
                {
                    return false;
                }

                msg = "success to rebuild table " + tablename;
                return true;
            }
            catch (SQLiteException ex)
            {
                logger.Error(ex);
                var dropTempTablesql = "drop table TEMP";
                sqlSugarClient.ExecuteCommand(dropTempTablesql);
                return false;

            }
            finally
            {
                // Logs whichever message was set, whether the success text or a failure reason;
                // nothing is logged when msg is still empty.
                if(!string.IsNullOrEmpty(msg)) logger.Info(msg);
            }
          

        }
    }
}
