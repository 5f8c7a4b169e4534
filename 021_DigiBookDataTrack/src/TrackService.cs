/*
 * Exposes a process-wide entry point that wraps TrackImplement and catches and logs exceptions
 * from each tracking call. inInitialize must run first: it builds the list of timed record types,
 * fixes up rows from an earlier session if the ini file already exists, and starts two timers. One
 * timer writes a heartbeat time to the ini file every five minutes, and that time later serves as
 * the end time for rows left open. The other timer rotates the online-time record and uploads
 * every ten minutes.
 */
using Rostrum.BusinessContext;
using DigiBook.Entity.Attributes;
using DigiBook.Entity.DataTrack;
using DigiBook.DataTrack.Implement;
using NLog;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Util;
using Util.DB;

namespace DigiBook.DataTrack
{
    public class TrackService
    {
        #region SingleTon
        private static TrackService instance;
        public TrackService() { }
        /// <summary>
        /// Created lazily on first access; the public constructor still allows separate instances.
        /// </summary>
        public static TrackService SingleTon =>instance??= new TrackService();  
        #endregion

        #region Fields
        private Logger logger=LogManager.GetLogger(typeof(TrackService).FullName);
        object syncRoot = new object();
        string trackConfig;
        TrackImplement imp = new TrackImplement();
        Timer trackTimer;
        Timer uploadTimer;
        public String UserID;

        public Type[] RecTimeTypes;
        #endregion

        public void inInitialize(string iniFilePath, string userID, Type[] externalTypes = null)
        {
            // Keeps only direct subclasses of RecTimeBase from the loaded assembly named
            // melnetor.sdk.entity; First throws if that assembly is not loaded yet.
            RecTimeTypes = AppDomain.CurrentDomain.GetAssemblies().First(ass => ass.GetName().Name == "melnetor.sdk.entity").GetTypes().Where(t1=>t1.BaseType==typeof(RecTimeBase)).
                ToArray();
            if (externalTypes!=null)
            {
                // Union puts the external types first and drops duplicates.
                RecTimeTypes = externalTypes.Union(RecTimeTypes).ToArray();
            }
            trackConfig = iniFilePath;
            UserID = userID;
            // The startup fixup reads LastTackTime, so it must run before the timers start writing
            // it.
            if (File.Exists(trackConfig))
            {
                logger.Info("开始更新埋点数据状态...");
                imp.UpdateTrackStatus4Startup();
            }
            FileHelper.IniWriteValue("Track", "FirstTackTime", CommonHelper.GetTimeStamp<string>(), trackConfig);
            // The heartbeat first fires after 100 ms and then every 300000 ms; the upload rotation
            // first fires after ten minutes and repeats every ten.
            trackTimer = new Timer(TrackTime, null, 100, 5 * 60 * 1000);
            uploadTimer = new Timer(uploadDataOnTime, null, 10 * 60 * 1000, 10 * 60 * 1000);
        }

        public void SetPopUp(Action<BadgeScoreDataResp> BadgePopUpAct,Action<string> ScorePopupAct)
        {
            imp.BadgePopupAction =BadgePopUpAct;
            imp.ScorePopupAction =ScorePopupAct;
        }

        public void Dispose(object state)
        {
            trackTimer?.Dispose();
            uploadTimer?.Dispose();
        }

        /// <summary>
        /// Ends the online record under the current TrackID before replacing the ID, so each period
        /// becomes its own WORKING row.
        /// </summary>
        private void uploadDataOnTime(object state)
        {
            //close last OnLine history
            TrackDataEnd<RecOnline>(BusinessContext.TrackID);
            //Start A new OnLine history
            BusinessContext.TrackID = DateTime.Now.ToString("yyyyMMddHHmmssff");
            TrackDataStart(new RecOnline(), BusinessContext.TrackID);
            UploadTackedDataOnDemand();
        }

        private void TrackTime(Object state)
        {
            // Serializes ini writes from the timer thread and from TrackDataStart.
            lock (syncRoot)
            {
                FileHelper.IniWriteValue("Track", "LastTackTime", CommonHelper.GetTimeStamp<string>(), trackConfig); 
            }
        }

        public string ReadLastTrackTime()
        {
           return FileHelper.IniReadValue("Track", "LastTackTime", trackConfig);
        }

        public void TrackDataOnce<T>(T param,string curTrackID) where T : RecOnceBase
        {
            try
            {
                imp.TrackOnce<T>(param,curTrackID);
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
        }

        public void TrackDataStart<T>(T param, string curTrackID) where T : RecTimeBase
        {
            try
            {
                imp.TrackStart<T>(param,curTrackID);
                // Refreshes the heartbeat so that a session stopping soon after a start still has
                // a recent end time for the startup fixup.
                TrackTime(null);
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
           
        }

        public void TrackDataEnd<T>( string curTrackID) where T : RecTimeBase
        {
            try
            {
                imp.TrackEnd<T>(curTrackID);
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
        }

        public void UploadTackedData()
        {
            Task.Factory.StartNew(()=> {
                // Clears rows already uploaded before sending, unlike UploadTackedDataOnDemand,
                // which leaves them in the store.
                DBEngine.dataTrackDao.DeleteByStatus(TrackStatus.UPLOADED);
                logger.Info("开始上传埋点数据...");
                imp.UploadTackedData();
            });
        }

        bool isUplaoding = false;
        public void UploadTackedDataOnDemand()
        {
            Task.Factory.StartNew(() =>
            {
                // The flag is checked and set without a lock, so two overlapping tasks can both
                // pass. The flag is cleared even if the upload throws.
                if (isUplaoding)
                    return;
                isUplaoding = true;
                try
                {
                    logger.Info("开始上传埋点数据...");
                    imp.UploadTackedData();
                }
                finally
                {
                    isUplaoding = false;
                }
            });
        }
    }
}
