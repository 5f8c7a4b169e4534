using DigiBook.Entity.DataTrack;
using NLog;
using SQLiteSugar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Linq.Expressions;

namespace Util.DB.Dao
{
    /// <summary>
    /// 数据收集跟踪信息
    /// </summary>
    public class DataTrackDao
    {
        private static Logger logger = LogManager.GetLogger(typeof(DataTrackDao).FullName);


        /// <summary>
        /// The client is static, so every DataTrackDao shares the one passed to the most recently
        /// constructed instance.
        /// </summary>
        private static SqlSugarClient sqlSugarClient = null;
        private string errStr;
        internal DataTrackDao(SqlSugarClient sqlSugarClient)
        {
            DataTrackDao.sqlSugarClient = sqlSugarClient;
        }
        /// <summary>
        /// Returns false when CommonDao.Insert fails, with the reason in msg.
        /// </summary>
        public bool Insert(TrackBase record, out string msg)
        {
            return CommonDao.Insert<TrackBase>(sqlSugarClient, record, out msg);
        }
        /// <summary>
        /// 根据track id 查询跟踪数据
        /// </summary>
        /// <param name="trackId"></param>
        /// <returns></returns>
        public List<TrackBase> GetTrackDataByID(string trackId)
        {
            // Returns null, not an empty list, when the query fails, so callers must check for
            // null. The error text goes to errStr and is not returned.
            List<TrackBase> tracks = new List<TrackBase>();
            var paramList = new List<SQLiteParameterProxy>();
            paramList.Add(CommonDao.GetSQLiteParameter(SqlConjunction.And,"track_id","track_id", trackId, DbType.String));
            if (CommonDao.List<TrackBase>(sqlSugarClient, paramList.ToArray(), "", out tracks, out errStr))
            {
                return tracks;
            }
            return null;
        }
        /// <summary>
        /// 新的查询条件，根据上传状态
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public List<TrackBase> GetTrackDataByStatus(TrackStatus status)
        {
            List<TrackBase> tracks = new List<TrackBase>();
            var paramList = new List<SQLiteParameterProxy>();
            // The status is matched by its enum member name as text. Renaming a TrackStatus member
            // would stop matching rows stored under the old name.
            paramList.Add(CommonDao.GetSQLiteParameter(SqlConjunction.And, "track_status", "track_status", status.ToString(), DbType.String));
            if (CommonDao.List<TrackBase>(sqlSugarClient, paramList.ToArray(), "", out tracks, out errStr))
            {
                return tracks;
            }
            return null;
        }

        /// <summary>
        /// 按track id 更新数据
        /// </summary>
        /// <param name="trackId"></param>
        /// <param name="record"></param>
        /// <returns></returns>
        public bool UpdateTackData(string trackId, TrackBase record)
        {
            // Overwrites every row whose trackID equals trackId with the fields of record.
            Expression<Func<TrackBase, bool>> whereExpression = b => trackId == b.trackID;
            return CommonDao.Update<TrackBase>(sqlSugarClient, record, whereExpression, out errStr);
        }
        /// <summary>
        /// 只更新数据的状态
        /// </summary>
        /// <param name="trackId"></param>
        /// <param name="trackStatus"></param>
        /// <returns></returns>
        public bool UpdateTackStatus(string trackId, TrackStatus trackStatus)
        {
            // The row is matched on track_Id and the new value is written as the enum member name.
            var whereArgs = new List<SQLiteParameter>();
            whereArgs.Add(CommonDao.GetSQLiteParameter("track_Id", trackId, DbType.String));

            var columnsList = new List<SQLiteParameter>();
            columnsList.Add(CommonDao.GetSQLiteParameter("track_status", trackStatus.ToString(), DbType.String));
            return CommonDao.Update<TrackBase>(sqlSugarClient, columnsList.ToArray(), whereArgs.ToArray(), out errStr);
        }
        /// <summary>
        /// 删除已上传的数据
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public bool DeleteByStatus(TrackStatus status = TrackStatus.UPLOADED)
        {
            // By default this removes the records whose status is UPLOADED. The status is
            // compared by its enum name.
            string where = "track_status='" + status.ToString() + "'";
            return CommonDao.Delete<TrackBase>(sqlSugarClient, where, out errStr);
        }
    }
}
