// Stand-in for the partner SDK's context layer (lantevan.sdk.context, lantevan.sdk.core): the base class that
// 023 SDKContext derives from and the helpers it calls. Written from 023's calls; no partner code.
using System;
using System.Collections.Generic;
using System.IO;
using JXP.Models;
using lantevan.sdk.reader.BLL;
using lantevan.sdk.utility;

namespace lantevan.sdk
{
    /// <summary>Log categories passed to JLogManager.</summary>
    public enum WeldeRo { LocalException, DBLog, ProcessESLog }
}

namespace lantevan.sdk.core
{
    public static class TSingleton<T> where T : class, new()
    {
        private static readonly Lazy<T> instance = new Lazy<T>(() => new T());
        public static T GetInstance() { return instance.Value; }
    }

    public static class Constant
    {
        public const string BlueSkinUri = "/lantevan.sdk;component/Skins/Blue.xaml";
        public const string GreenSkinUri = "/lantevan.sdk;component/Skins/Green.xaml";
        /// <summary>Token check delay in ms.</summary>
        public const string TimeOut = "600000";
        public const string UserAction_Main_DetBook = "Main_DetBook";
        public const string UserAction_Main_Cancel = "Main_Cancel";
    }

    public static class ReferenceData
    {
        public const string Content_Type_App = "app";
    }
}

namespace lantevan.sdk.context
{
    /// <summary>Runs an SDK operation and hands back its result.</summary>
    public static class DoOperationCallback
    {
        public static object Invoke(Func<object> operation) { return operation(); }
        public static void Invoke(Action operation) { operation(); }
    }

    /// <summary>A one-shot timer that can be re-armed like System.Threading.Timer.</summary>
    public class TokenTimer : System.Timers.Timer
    {
        public void Change(int dueTime, int period)
        {
            Stop();
            if (dueTime == System.Threading.Timeout.Infinite) return;
            Interval = Math.Max(1, dueTime);
            AutoReset = period != System.Threading.Timeout.Infinite;
            Start();
        }
    }

    public class StatisticsAgent
    {
        public void Logout(string userId) { }
    }

    public abstract class BaseContext
    {
        public const string CONTEXT_Base_SDKContext = "SDKContext";
        private static readonly Dictionary<string, BaseContext> contexts = new Dictionary<string, BaseContext>();

        public static T GetInstanceByType<T>(string name) where T : BaseContext, new()
        {
            lock (contexts)
            {
                if (!contexts.TryGetValue(name, out var context))
                {
                    context = new T();
                    contexts[name] = context;
                }
                return (T)context;
            }
        }

        protected BaseContext() { }

        public TokenTimer TokenCheckTimer { get; } = new TokenTimer { AutoReset = false };
        public StatisticsAgent StatisticsAgent { get; } = new StatisticsAgent();
        public ChaptersModelList ChaptersModeList { get; set; } = new ChaptersModelList();
        protected List<MetaMyBookInfo> myBookList;

        public abstract void IniUserReader();
        protected abstract void GetChaptersInfo();
        protected abstract void SwitchStyle();
        public abstract void Logout();

        public void ChangeStyle() { SwitchStyle(); }

        public void CopyDefaultXmlDb(string defaultPath, string targetPath)
        {
            if (!File.Exists(defaultPath)) return;
            Directory.CreateDirectory(Path.GetDirectoryName(targetPath));
            File.Copy(defaultPath, targetPath, true);
        }

        /// <summary>
        /// Textbook activation by code is a licence check at the partner: the stand-in has none, so it
        /// always refuses and adds nothing.
        /// </summary>
        public bool AddMyBookForPublic(string bookId, string code, out string msg)
        {
            msg = "教材激活不可用";
            return false;
        }
    }
}
