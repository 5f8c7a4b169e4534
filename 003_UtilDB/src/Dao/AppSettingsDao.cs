/*
 * Stores and removes app_settings rows keyed by DbVersion through a shared SqlSugarClient, mostly
 * by way of CommonDao helpers. Insert and UpdateByItem both check Exist first: a missing version
 * is inserted, while an existing one is left alone by Insert and overwritten by UpdateByItem.
 * truncate empties the table and DropTable removes it.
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
    /// 系统参数配置的服务
    /// </summary>
    public class AppSettingsDao
    {
        private static Logger logger = LogManager.GetLogger(typeof(AppSettingsDao).FullName);


        /// <summary>
        /// Static, so every instance shares it; each constructor call replaces the client for all
        /// instances.
        /// </summary>
        private static SqlSugarClient sqlSugarClient = null;
        internal AppSettingsDao(SqlSugarClient sqlSugarClient)
        {
            AppSettingsDao.sqlSugarClient = sqlSugarClient;
        }

        public bool Insert(AppSettings setings, out string msg)
        {
            // When the version already exists nothing is written and true is returned, with msg as
            // Exist set it.
            if (!Exist(setings.DbVersion, out msg))
            {
                return CommonDao.Insert<AppSettings>(sqlSugarClient, setings, out msg);
            }
            return true;

        }
        public bool UpdateByItem(AppSettings setings, out string msg)
        {
            if (!Exist(setings.DbVersion, out msg))
            {
                return CommonDao.Insert<AppSettings>(sqlSugarClient, setings, out msg);
            }
            else
            { 
                // The existing-row path hands the whole object to the client's Update; msg keeps
                // the value Exist left in it.
                return sqlSugarClient.Update<AppSettings>(setings);
            }
        }

        /// <summary>
        /// 数据库里是否存在对应版本的配置
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public bool Exist(string version, out string msg)
        {
            msg = "";
            List<SQLiteParameter> args = new List<SQLiteParameter>();
            args.Add(CommonDao.GetSQLiteParameter("DbVersion", version, DbType.String));

            return CommonDao.Exist<AppSettings>(sqlSugarClient, args.ToArray(), out msg);
        }

        /// <summary>
        /// 按版本号删除配置
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public bool DeleteByUserId(string userId, out string msg)
        {
            // Despite the parameter name, rows are matched on DbVersion equal to the given string.
            Expression<Func<AppSettings, bool>> whereExpression = b => userId == b.DbVersion;
            return CommonDao.Delete<AppSettings>(sqlSugarClient, whereExpression, out msg);
        }
        /// <summary>
        /// 清空数据
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool truncate(out string msg)
        {
            msg = string.Empty;
            // Removes every row but keeps the table; the query result is discarded, so true comes
            // back whenever no exception is thrown.
            var sql = "DELETE FROM [app_settings]";
            sqlSugarClient.SqlQuery<AppSettings>(sql, null);
            return true;
        }
        /// <summary>
        /// 删除系统参数表
        /// </summary>
        /// <returns></returns>
        public bool DropTable()
        {
            return CommonDao.DropTable<AppSettings>(sqlSugarClient);
        }
    }
}
