/*
 * Records user activity as tracking rows in a local store and later sends them upstream. One-shot
 * records are stored as WORKING right away. Timed records are stored as INIT at start and switched
 * to WORKING with an end time at TrackEnd, on book close, or at the next startup using the last
 * heartbeat time. UploadTackedData sends every WORKING row in one request and marks those rows
 * UPLOADED only if the post succeeds. Types carrying BadgeTrackAttribute also trigger a background
 * badge/score request whose result is passed to the popup callbacks.
 */
using Rostrum.BusinessContext;
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DigiBook.Entity.Attributes;
using DigiBook.Entity.DataTrack;
using Util.DB;
using Util;
using Util.Http;
using System.Threading.Tasks;

namespace DigiBook.DataTrack.Implement
{
    class TrackImplement
    {
        Logger logger = LogManager.GetLogger(typeof(TrackImplement).FullName);

        string errMsg;

        /// <summary>
        /// Holds the generic JsonConvert.DeserializeObject&lt;T&gt;(string), so rows whose record
        /// type is known only at runtime can be deserialized through MakeGenericMethod.
        /// </summary>
        MethodInfo jsonMethod;

        /// <summary>
        /// Set through TrackService.SetPopUp and invoked from a background task, not from the
        /// thread that tracked the action.
        /// </summary>
        public Action<BadgeScoreDataResp> BadgePopupAction;

        public Action<string> ScorePopupAction;

        public TrackImplement()
        {
            // Picks the first public generic DeserializeObject overload whose single parameter is
            // a string; indexing [0] throws if no such overload exists.
            jsonMethod = typeof(JsonConvert).GetMethods().Where(p => p.Name == "DeserializeObject" && p.IsGenericMethod && p.GetParameters().Length == 1 && p.GetParameters()[0].ParameterType == typeof(string)).ToArray()[0];
        }

        /// <summary>
        /// Stores an instantaneous event with status WORKING, so the next upload picks it up
        /// without any matching end call.
        /// </summary>
        public void TrackOnce<T>(T param,string curTrackID) where T : RecOnceBase
        {
            ///补充 User 的必要信息
            T rec = addCommonInfo<T>(param);
            rec.ActionTime = CommonHelper.GetTimeStamp<long>();
            TrackBase track = new TrackBase
            {
                trackType = rec.trackType,
                trackID = curTrackID,
                UserID=TrackService.SingleTon.UserID,
                trackStatus = TrackStatus.WORKING.ToString(),
                trackData = JsonConvert.SerializeObject(rec)
            };
            DBEngine.dataTrackDao.Insert(track, out errMsg);
            //这段代码是对徽章/积分数据的特殊处理
            var t = typeof(T);
            BadgeTrackAttribute attr = (BadgeTrackAttribute)Attribute.GetCustomAttribute(t, typeof(BadgeTrackAttribute));
            // Any badge-marked one-shot type uploads immediately; ActionDuration is not consulted
            // here.
            if (attr!=null)
            {
                UploadBadgeScoreData(attr.ActionKey);
            }
        }

        /// <summary>
        /// Opens a timed record with status INIT; it stays out of uploads until TrackEnd,
        /// UpdateTrackStatus4CloseBook or UpdateTrackStatus4Startup moves it to WORKING.
        /// </summary>
        public void TrackStart<T>(T param, string curTrackID) where T : RecTimeBase
        {
            //补充 User 的必要信息
            T rec = addCommonInfo<T>(param);
            rec.StartTime = CommonHelper.GetTimeStamp<long>();
            TrackBase track = new TrackBase
            {
                trackType = rec.trackType.ToString(),
                trackID = curTrackID,
                UserID = TrackService.SingleTon.UserID,
                trackStatus = TrackStatus.INIT.ToString(),
                trackData = JsonConvert.SerializeObject(rec)

            };
            DBEngine.dataTrackDao.Insert(track, out errMsg);
            //这段代码是对徽章/积分数据的特殊处理
            var t = typeof(T);
            BadgeTrackAttribute attr = (BadgeTrackAttribute)Attribute.GetCustomAttribute(t, typeof(BadgeTrackAttribute));
            // Types without the attribute give null here, and null <= 0 is false, so only marked
            // types with a zero or negative ActionDuration upload at start; positive durations are
            // handled in TrackEnd.
            if (attr?.ActionDuration <= 0)
            {
                UploadBadgeScoreData(attr.ActionKey);
            }
        }

        public void TrackEnd<T>(string curTrackID) where T : RecTimeBase
        {
            var tackedItem = DBEngine.dataTrackDao.GetTrackDataByID(curTrackID);
            // Proceeds only when exactly one row has this ID; none, several or a null list fall
            // through to the error log.
            if (tackedItem?.Count == 1)
            {
                tackedItem[0].trackStatus = TrackStatus.WORKING.ToString();
                // Deserializes with T, so T must match the type stored at start for StartTime and
                // the user fields to come back.
                var value = JsonConvert.DeserializeObject<T>(tackedItem[0].trackData);
                value.EndTime= CommonHelper.GetTimeStamp<long>();
                tackedItem[0].trackData = JsonConvert.SerializeObject(value);
                DBEngine.dataTrackDao.UpdateTackData(curTrackID, tackedItem[0]);

                ////这段代码是对徽章/积分数据的特殊处理
                ///关闭教材时，需要关闭教材阅读界面操作
                var t = typeof(T);
                // Ending a book also closes any still-open ResourceOpen rows with the current
                // time.
                if(t==typeof(RecOpenBook))
                {
                     UpdateTrackStatus4CloseBook();
                }
                // ResourceOpen 超过x seconds算有效
                BadgeTrackAttribute attr = (BadgeTrackAttribute)Attribute.GetCustomAttribute(t, typeof(BadgeTrackAttribute));
                if (attr?.ActionDuration > 0)
                {
                    // The timestamp difference is read as seconds and compared in milliseconds: a
                    // difference of 3 gives 3000, so with an ActionDuration of 5000 the method
                    // returns and no badge request is sent.
                    if (TimeSpan.FromSeconds(value.EndTime  - value.StartTime) .TotalMilliseconds < attr.ActionDuration)
                        return;
                    UploadBadgeScoreData(attr.ActionKey);
                }
            }
            else
            {
                logger.Error($"Track {typeof(T)} Failed:埋点数据有误，ID:{curTrackID}");
            }
        }

        /// <summary>
        /// 补充 User相关信息
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="param"></param>
        /// <returns></returns>
        private T addCommonInfo<T>(T param) where T : TrackDataBase
        {
            // rec is the same object as param, so the caller's instance is modified in place.
            T rec = param;
            rec.UserId = Rostrum.BusinessContext.BusinessContext.CurrentUser.Uuid;
            rec.Token= Rostrum.BusinessContext.BusinessContext.CurrentUser.Token;
            rec.Grade = Rostrum.BusinessContext.BusinessContext.CurrentUser.CurrentGrade;
            rec.Classes = Rostrum.BusinessContext.BusinessContext.CurrentUser.CurrentClass;
            rec.UserRole = Rostrum.BusinessContext.BusinessContext.CurrentUser.UserRole;
            rec.Subject= Rostrum.BusinessContext.BusinessContext.CurrentUser.Subject;
            object[] attrs = rec.GetType().GetCustomAttributes(typeof(DataTrackAttribute), false);
            // Requires DataTrackAttribute on the runtime type; without it attrs is empty and
            // indexing throws.
            rec.ActionType=(attrs[0] as DataTrackAttribute).ActionType;
            return rec;
        }

        /// <summary>
        /// Closes timed rows left INIT by a previous session, using the last heartbeat written to
        /// the ini file as their end time, since their real end was never recorded.
        /// </summary>
        public void UpdateTrackStatus4Startup()
        {
            //批处理
            try
            {
                var tackedItems = DBEngine.dataTrackDao.GetTrackDataByStatus(TrackStatus.INIT);
                if (tackedItems != null)
                {
                    foreach (var trackItem in tackedItems)
                    {
                        // Maps the stored trackType string to a record type by comparing it with
                        // each candidate's DataTrackAttribute.LocalType; First throws when nothing
                        // matches, and the catch below then stops the whole batch, leaving the
                        // remaining rows INIT.
                        var recTimeType = TrackService.SingleTon.RecTimeTypes.First(t =>
                          (t.GetCustomAttributes(typeof(DataTrackAttribute), false)[0] as DataTrackAttribute).LocalType.ToString() == trackItem.trackType);
                        var value = jsonMethod.MakeGenericMethod(recTimeType).Invoke(null, new object[] {
                        trackItem.trackData
                        });
                        (value as RecTimeBase).EndTime = long.Parse(TrackService.SingleTon.ReadLastTrackTime());
                        trackItem.trackData = JsonConvert.SerializeObject(value);
                        trackItem.trackStatus = TrackStatus.WORKING.ToString();

                        DBEngine.dataTrackDao.UpdateTackData(trackItem.trackID, trackItem);
                    }
                }
            }
            catch(Exception e)
            {
                logger.Error(e.Message);
            }          
        }

        /// <summary>
        /// Finishes only INIT rows whose trackType is exactly "ResourceOpen", deserializing them as
        /// RecOpenRes and ending them now; other INIT rows are left untouched.
        /// </summary>
        public void UpdateTrackStatus4CloseBook()
        {
            var tackedItems = DBEngine.dataTrackDao.GetTrackDataByStatus(TrackStatus.INIT);
            foreach (var trackItem in tackedItems)
            {
                if (trackItem.trackType == "ResourceOpen")
                {
                    var value = jsonMethod.MakeGenericMethod(typeof(RecOpenRes)).Invoke(null, new object[] {
                        trackItem.trackData
                    });
                    (value as RecTimeBase).EndTime = CommonHelper.GetTimeStamp<long>();
                    trackItem.trackData = JsonConvert.SerializeObject(value);
                    trackItem.trackStatus = TrackStatus.WORKING.ToString();
                    DBEngine.dataTrackDao.UpdateTackData(trackItem.trackID, trackItem);
                }
            }
        }

        /// <summary>
        /// Each WORKING row's JSON is reshaped into RemoteTrackBase and all of them are sent in one
        /// post; on failure nothing changes, so the same rows are sent again on the next call.
        /// </summary>
        public void UploadTackedData()
        {
            //获取需要传输的数据
            List<RemoteTrackBase> transmittingData = new List<RemoteTrackBase>();
            var tackedItems = DBEngine.dataTrackDao.GetTrackDataByStatus(TrackStatus.WORKING);
          
            //遍历
            tackedItems.ForEach(rec =>
            {
                RemoteTrackBase remoteRec = JsonConvert.DeserializeObject<RemoteTrackBase>(rec.trackData);
                transmittingData.Add(remoteRec);
            });
            //发送数据
            if (transmittingData.Count > 0)
            {
                string result;
                if (HttpEngine.BuryDataApi.PostTimeTrackData(transmittingData,BusinessUrl.UpLoadBuryDataUrl, out result))
                {
                    logger.Info($"Successfully Upload trackData,count:{transmittingData.Count}");
                    //发送成功后，将track状态更改为：UPLOADED
                    foreach (var trackItem in tackedItems)
                    {
                         // Marks exactly the rows read before the post; rows added in the meantime
                         // stay WORKING for the next round.
                         trackItem.trackStatus = TrackStatus.UPLOADED.ToString();
                         DBEngine.dataTrackDao.UpdateTackData(trackItem.trackID, trackItem);
                    }                  
                }
            }           
        }

        public void UploadBadgeScoreData(string actionkey)
        {
            // A null role compares as null rather than "teacher", so it goes on to the request.
            if (Rostrum.BusinessContext.BusinessContext.CurrentUser.UserRole?.ToLower() == "teacher")
            {
                //后台系统不需要处理徽章、分数
            }
            else
            {
                BadgeScoreDataReq dataReq = new BadgeScoreDataReq
                {
                    ActionKey = actionkey,
                    UserId = Rostrum.BusinessContext.BusinessContext.CurrentUser.Uuid
                };
                BadgeScoreDataResp DataResp = new BadgeScoreDataResp();
                // The request runs on a background task, so the method returns at once and the
                // callbacks run off the calling thread.
                Task.Factory.StartNew(() =>
                {
                    if (HttpEngine.BuryDataApi.PostBadgeData(dataReq, ref DataResp, ref errMsg))
                    {
                        if (DataResp.IsUnlockNewBadge == 1)
                        {
                            BadgePopupAction?.Invoke(DataResp);
                        }
                        // The score popup needs both the display flag and a positive score.
                        if (DataResp.IsScorePopupDisplay == 1 && DataResp.AddScore > 0)
                        {
                            ScorePopupAction?.Invoke(DataResp.AddScoreTips); 
                        }
                    }
                });
            }
        }

    }
}
