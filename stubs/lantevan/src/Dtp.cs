// Stand-in for the partner SDK's download/transfer data access and parameters (JXP.Data, JXP.LantevanDtp.*,
// JXP.LantevanUtility, JXP.OsInfo, JXP.Cef.Utils, lantevan.sdk.books.Book, lantevan.sdk.transfer.model) as
// 020_DigiBook calls them. Data comes from the SDK's local store; the partner's web API answers from the partner
// catalogue shipped beside the program.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using JXP.Models;
using lantevan.sdk.books.Common;
using lantevan.sdk.core;
using lantevan.sdk.reader.BLL;
using lantevan.sdk.utility;
using lantevan.sdk.transfer.model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JXP.Data
{
    public class TransferChaptersDataAccess
    {
        /// <summary>The chapters the user has downloaded for a textbook (TextBook/&lt;tbId&gt;/chapters.txt of the store).</summary>
        public TransferChapterModelList GetTransedChapters(string userId, string tbId)
        {
            string path = Path.Combine(Path.GetDirectoryName(MyTextBookStore.ListPath(userId)), tbId ?? string.Empty, "chapters.txt");
            if (!File.Exists(path)) return new TransferChapterModelList();
            return JsonConvert.DeserializeObject<TransferChapterModelList>(File.ReadAllText(path)) ?? new TransferChapterModelList();
        }
    }

    public class TransferTextBookDataAccess
    {
        /// <summary>The user's textbooks whose download finished (status not 0).</summary>
        public TransferTextbookModelList GetUserDownloadedFinishTextbooks(string userId)
        {
            return new TransferTextbookModelList(MyTextBookStore.Load(userId).Where(b => b.Status != 0));
        }
    }
}

namespace JXP.LantevanDtp.Paramter
{
    public class CommonParamter
    {
        public static CommonParamter Instance { get; } = new CommonParamter();

        public bool IsLogin { get { return TSingleton<GlobalParam>.GetInstance().IsLogin; } }
        public string LoginStatus { get { return IsLogin ? "online" : "offline"; } }
        public string LoginUserId { get { return ProductCatalogMgr.GetUserId(); } }
        public bool GetInternetState { get { return System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable(); } }
        /// <summary>"&lt;uuid&gt;_downloading" while a shelf download runs.</summary>
        public string CurrentMELNETORBookDownloadedStatus { get; set; } = string.Empty;
        /// <summary>1 when resource packs are downloaded separately.</summary>
        public int ResourceDownload { get; set; }
    }
}

namespace JXP.LantevanDtp.Configuration
{
    public class BookDomain
    {
        public static BookDomain Instance { get; } = new BookDomain();
        /// <summary>Keys "&lt;userId&gt;_&lt;tbId&gt;" of the queued downloads.</summary>
        public List<string> downloadingIndex = new List<string>();
    }
}

namespace JXP.LantevanDtp.Entity
{
    public enum ChapterType { COMMON = 0, IDX_NUM = 1 }
}

namespace JXP.LantevanDtp.Common
{
    public static class LogHelper
    {
        public static void Info(string message) { System.Diagnostics.Trace.TraceInformation(message); }
    }

    /// <summary>The partner's web API (paths relative to its host), answered from the partner catalogue beside the
    /// program (lantevan.sdk/Data/catalog.json): a textbook's chapter list (textbook/clist.json?ids=) and the update check
    /// (textbook/check_tbrenew.json, a textbook is updated when the catalogue has another version). Any other path answers
    /// empty, which the callers treat as a failed request.</summary>
    public static class WebRequestHelper
    {
        public static string HttpGetRequest(string api, int timeout, int retry, bool withToken)
        {
            string[] parts = api.Split(new[] { '?' }, 2);
            if (parts[0] != "textbook/clist.json") return string.Empty;
            string[] ids = (parts.Length > 1 ? parts[1] : string.Empty).Split('&').Where(p => p.StartsWith("ids="))
                .SelectMany(p => Uri.UnescapeDataString(p.Substring(4)).Split(',')).ToArray();
            var chapters = Catalogue().Where(tb => ids.Contains((string)tb["id"])).SelectMany(tb => tb["chapters"].ToObject<List<ChaptersModel>>());
            return JsonConvert.SerializeObject(new ChaptersResultModel { Result = "110", Chapterlist = new ChaptersModelList(chapters) });
        }

        public static string HttpPostRequest(string api, Dictionary<string, string> parameters, int timeout, int retry, bool withToken, bool isForm)
        {
            if (api != "textbook/check_tbrenew.json" || parameters == null || !parameters.TryGetValue("tb_list", out string list)) return string.Empty;
            var books = Catalogue();
            var asked = JsonConvert.DeserializeObject<List<TBVersionParameterModel>>(list);
            return JsonConvert.SerializeObject(new TBIsUpdateResultModel
            {
                Result = "110",
                LstTbUpdate = asked.Select(p => new TBIsUpdateModel
                {
                    TBID = p.Tbid,
                    IsUpdate = books.Any(b => (string)b["id"] == p.Tbid && (string)b["tbVersion"] != p.TBVersion),
                }).ToList(),
            });
        }

        private static JArray Catalogue()
        {
            string path = Path.Combine(SdkSysTool.GetAppDir(), "lantevan.sdk", "Data", "catalog.json");
            return File.Exists(path) ? JArray.Parse(File.ReadAllText(path)) : new JArray();
        }
    }

    public static class HttpHelper
    {
        /// <summary>Posts the values as a form to a full address and returns the answer's text.</summary>
        public static string HttpPost(string url, Dictionary<string, string> values, int timeout, string cookie, bool isForm)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.Timeout = timeout;
            request.ContentType = "application/x-www-form-urlencoded";
            if (!string.IsNullOrEmpty(cookie)) request.Headers[HttpRequestHeader.Cookie] = cookie;
            byte[] body = Encoding.UTF8.GetBytes(string.Join("&", (values ?? new Dictionary<string, string>())
                .Select(kv => Uri.EscapeDataString(kv.Key) + "=" + Uri.EscapeDataString(kv.Value ?? string.Empty))));
            using (var stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                return reader.ReadToEnd();
        }
    }
}

namespace JXP.LantevanUtility
{
    public static class SdkConstants
    {
        public static bool IsUseJuniorStyle { get; set; }
        public static bool IsUseCloudDownload { get; set; }
        public static bool IsAllowStudentShareUserResource { get; set; }
    }

    public static class OsVersionExtensions
    {
        /// <summary>True on Windows older than the given version (Windows10, the one callers ask about); false elsewhere.</summary>
        public static bool IsLessThan(this OperatingSystem os, JXP.OsInfo.OsVersion version)
        {
            return os.Platform == PlatformID.Win32NT && os.Version < new Version(10, 0);
        }
    }
}

namespace JXP.OsInfo
{
    public enum OsVersion { Windows10 }
}

namespace JXP.Cef.Utils
{
    public static class CefCacheHelper
    {
        private static string cachePath;

        public static void SetCefCachePath(string path)
        {
            cachePath = path;
            Directory.CreateDirectory(path);
        }

        /// <summary>Empties the browser cache folder set by SetCefCachePath.</summary>
        public static void DeleteCache()
        {
            if (string.IsNullOrEmpty(cachePath) || !Directory.Exists(cachePath)) return;
            foreach (var dir in Directory.GetDirectories(cachePath)) Directory.Delete(dir, true);
            foreach (var file in Directory.GetFiles(cachePath)) File.Delete(file);
        }
    }

    /// <summary>The partner's browser window for online previews: a plain window that loads nothing.</summary>
    public class CEFBrowser : System.Windows.Window
    {
        public CEFBrowser(string url, string title, System.Windows.Window parent, bool isShowCloseBtn = false)
        {
            Title = title;
        }
    }
}

namespace lantevan.sdk.books.Book
{
    public static class TBUpdateHelper
    {
        /// <summary>For each textbook, the ids of its downloaded chapters, comma-separated.</summary>
        public static Dictionary<string, string> GetDownloadChapterId(List<string> tbIds)
        {
            var access = new JXP.Data.TransferChaptersDataAccess();
            string userId = ProductCatalogMgr.GetUserId();
            return tbIds.Distinct().ToDictionary(id => id, id => string.Join(",", access.GetTransedChapters(userId, id).Select(c => c.ChapterId)));
        }
    }
}

namespace lantevan.sdk.transfer.model
{
    public class TBVersionParameterModel
    {
        public string Tbid { get; set; }
        public string ChapterIds { get; set; }
        public string TBVersion { get; set; }
        public string ResVersion { get; set; }
    }

    public class TBIsUpdateModel
    {
        public string TBID { get; set; }
        public bool IsUpdate { get; set; }
    }

    public class TBIsUpdateResultModel
    {
        public string Result { get; set; }
        public List<TBIsUpdateModel> LstTbUpdate { get; set; }
    }
}
