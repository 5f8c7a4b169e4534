// Stand-in for the partner SDK's data layer (JXP.*: logs, threading, JSON, analytics, local DB, constant data,
// import/export ports) and jXP.Dtp.Ext: the members 023 and 020 call, written from those callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using JXP.Models;
using Newtonsoft.Json;

namespace JXP.Logs
{
    public static class JLogManager
    {
        public static void Error(lantevan.sdk.WeldeRo category, string message)
        {
            System.Diagnostics.Trace.TraceError("{0}: {1}", category, message);
        }
    }
}

namespace JXP.Threading
{
    public static class ThreadEx
    {
        public static Task Run(Action action) { return Task.Run(action); }
    }
}

namespace JXP.Utilities
{
    public class JsonHelper
    {
        public static JsonHelper Instance { get; } = new JsonHelper();
        public string SerializeString(object obj) { return JsonConvert.SerializeObject(obj); }
        public T JsonsDeserialize<T>(string json) { return JsonConvert.DeserializeObject<T>(json); }
        public string ListToJson<T>(List<T> list) { return JsonConvert.SerializeObject(list); }
    }
}

namespace JXP.DataAnalytics.Model
{
    public class UserAction
    {
        public string Action { get; set; }
    }

    public class UserActionBuilder
    {
        private readonly UserAction action = new UserAction();

        public UserActionBuilder Setup(string actionName, string content, string contentType)
        {
            action.Action = actionName;
            return this;
        }

        public UserAction Build() { return action; }
    }
}

namespace JXP.DataAnalytics
{
    /// <summary>The partner's usage statistics; the stand-in sends nothing and only logs the action.</summary>
    public class DataAnalyticsService
    {
        public static DataAnalyticsService Instance { get; } = new DataAnalyticsService();
        public void UserAction(JXP.DataAnalytics.Model.UserAction action)
        {
            System.Diagnostics.Trace.TraceInformation("user action {0}", action.Action);
        }
    }
}

namespace JXP.LocalDB.Proc
{
    public static class MetaService
    {
        /// <summary>Prepares the local store's folder.</summary>
        public static void InitDB()
        {
            Directory.CreateDirectory(Path.Combine(lantevan.sdk.books.Common.Constants.getExternalStorage(), "Data"));
        }
    }
}

namespace JXP.LantevanDtp
{
    /// <summary>The data dictionaries (publishers, subjects, ...) come with the partner catalogue; none is loaded.</summary>
    public class ConstData
    {
        public MetaList GetConstDataByType(int dataType) { return new MetaList(); }
    }

    public class ConstDataList
    {
        /// <summary>The root chapters of the loaded catalogue; null when none is loaded.</summary>
        public List<ChaptersModel> GetChapterInfoByRootJunior(bool isJunior) { return null; }
    }
}

namespace JXP.LantevanDtp.Model
{
    public class BookUpgradeModel
    {
        public string TBID { get; set; }
        public string TermID { get; set; }
        public string BookVer { get; set; }
        public string BookType { get; set; }
        public int DownPageCount { get; set; }
    }
}

namespace JXP.LantevanDtp.PackPorts
{
    public delegate bool ShowQuestionMessgae(string strMessage);
    public delegate void AddMyTextBook(TransferTextbookModel tbModel);
    public delegate void SetProcessValue(double nValue);

    public class StringEventArg : EventArgs { }

    public class ResultModel
    {
        public string Message { get; set; }
    }
}

namespace jXP.Dtp.Ext.Lantevan
{
    using JXP.LantevanDtp.PackPorts;

    /// <summary>
    /// Export/import of the partner's textbook packages. The stand-in has neither the books' content nor the
    /// package format: export reports failure (-1 / false) and import reports each file as not importable.
    /// </summary>
    public static class PackPorts
    {
        public static bool Export(TransferTextbookModel book, string targetDir) { return false; }

        public static long Export(TransferTextbookModel book, string targetDir, bool sizeOnly) { return -1; }

        public static void Import(string[] filePaths, DoWorkEventArgs doWorkEventArgs, ShowQuestionMessgae showQuestionMessage,
            EventHandler<StringEventArg> showCurrentImportFilePath, AddMyTextBook addMyTextBookCallback, SetProcessValue setProgressValue)
        {
            foreach (string path in filePaths)
                if (doWorkEventArgs != null)
                    doWorkEventArgs.Result = new ResultModel { Message = (File.Exists(path) ? "无法导入的教材包: " : "文件不存在: ") + path };
        }
    }
}
