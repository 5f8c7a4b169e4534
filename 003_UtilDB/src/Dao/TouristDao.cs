/*
 * Reads and writes tourist rows through a shared SqlSugarClient, delegating to CommonDao. Rows are
 * identified by TouristID, mapped to the tourist_id column: Insert skips ids that Exist already
 * finds, and Update matches on that id. Delete and List pass no filter, so they act on the whole
 * table.
 */
using NLog;
using SQLiteSugar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using Util.DB.Entity;
using System.Linq.Expressions;

namespace Util.DB.Dao
{
    /// <summary>
    /// 提供游客服务
    /// </summary>
    public class TouristDao
    {
        private static Logger logger = LogManager.GetLogger(typeof(BookDao).FullName);


        /// <summary>
        /// Static and shared by all instances; the latest constructor call decides which client
        /// every instance uses.
        /// </summary>
        private static SqlSugarClient sqlSugarClient = null;
        internal TouristDao(SqlSugarClient sqlSugarClient)
        {
            TouristDao.sqlSugarClient = sqlSugarClient;
        }

        public bool Insert(Tourist book, out string msg)
        {
            if (!Exist(book.TouristID, out msg))
            {
                return CommonDao.Insert<Tourist>(sqlSugarClient, book, out msg);
            }
            // A tourist that already exists counts as success and is not overwritten.
            return true;

        }

        public bool Update(Tourist tourist, out string msg)
        {
            // The id is read from the passed object, so the same object supplies both the match
            // key and the new values.
            Expression<Func<Tourist, bool>> whereExpression = b => tourist.TouristID == b.TouristID;
            return CommonDao.Update<Tourist>(sqlSugarClient, tourist, whereExpression, out msg);
        }
        /// <summary>
        /// 删除所有游客数据
        /// </summary>
        /// <returns></returns>
        public bool Delete(out string msg)
        {
            // The predicate is true for every row, so the whole tourist table is cleared.
            Expression<Func<Tourist, bool>> whereExpression = b => true;
            return CommonDao.Delete<Tourist>(sqlSugarClient, whereExpression, out msg);

        }


        /// <summary>
        /// 列出所有游客
        /// </summary>
        /// <param name="Tourists"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool List(out List<Tourist> Tourists, out string msg)
        {
            Tourists = new List<Tourist>();
            // No parameters are added, so the array handed to CommonDao holds no conditions and
            // every tourist is requested.
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            msg = "";
            return CommonDao.List<Tourist>(sqlSugarClient, paramList.ToArray(), "", out Tourists, out msg);



        }


        /// <summary>
        /// 数据库里是否存在对应的游客
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public bool Exist(string uuid, out string msg)
        {
            List<SQLiteParameter> args = new List<SQLiteParameter>();
            args.Add(CommonDao.GetSQLiteParameter("tourist_id", uuid, DbType.String));

            return CommonDao.Exist<Tourist>(sqlSugarClient, args.ToArray(), out msg);
        }

    }

}
