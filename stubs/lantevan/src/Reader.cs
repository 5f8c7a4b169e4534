// Stand-in for the partner SDK's reader and local shelf (lantevan.sdk.reader.*, lantevan.sdk.books.Common,
// lantevan.sdk.models). The reader window opens nothing; the shelf lists are what the local store holds
// (<storage>/peppad/.data/<user>/TextBook/jiaocaiList.txt, a JSON list of TransferTextbookModel).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using JXP.Models;
using lantevan.sdk.core;
using lantevan.sdk.transfer;
using lantevan.sdk.utility;
using lantevan.sdk.utility.View;
using Newtonsoft.Json;

namespace lantevan.sdk.books.Common
{
    public static class Constants
    {
        /// <summary>The SDK's data folder under the program folder.</summary>
        public static string getExternalStorage()
        {
            return Path.Combine(SdkSysTool.GetAppDir(), "lantevan.sdk", "lantevan");
        }
    }

    /// <summary>The per-user textbook list of the local store.</summary>
    internal static class MyTextBookStore
    {
        public static string ListPath(string userId)
        {
            return Path.Combine(Constants.getExternalStorage(), "peppad", ".data", userId ?? string.Empty, "TextBook", "jiaocaiList.txt");
        }

        public static List<TransferTextbookModel> Load(string userId)
        {
            string path = ListPath(userId);
            if (!File.Exists(path)) return new List<TransferTextbookModel>();
            return JsonConvert.DeserializeObject<List<TransferTextbookModel>>(File.ReadAllText(path)) ?? new List<TransferTextbookModel>();
        }

        public static void Save(string userId, List<TransferTextbookModel> list)
        {
            string path = ListPath(userId);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonConvert.SerializeObject(list));
        }
    }
}

namespace lantevan.sdk.models
{
    public class ChaptersInfo { }
}

namespace lantevan.sdk.reader
{
    public class SimpleTextbookHandler
    {
        public static SimpleTextbookHandler Instance { get; } = new SimpleTextbookHandler();

        public SetOwnerVisibility SetViewerOwnerVisibilityCallback;
        public NotifyOpenBookReuslt NotifyOpenBookReusltCallback;

        /// <summary>The stand-in has no reader: nothing opens and the result is -1 (failure).</summary>
        public int OpenBook(string id, Window owner, bool withHistoryLimit = false) { return -1; }

        public int OpenBook(string id, Window owner, int page) { return -1; }
    }
}

namespace lantevan.sdk.reader.View.Textbook
{
    public delegate void AddUserResourceHandler(Window owner, int pageIndex, lantevan.sdk.models.ChaptersInfo chptInfo);
    public delegate void OpenUserAnnotResourceHandler(Window owner, string resId);
    public delegate void ShowUserResourceListViewHandler(Window owner);
    public delegate void SaveImageToClientHandler(string filePath, string fileExtension, string name);
    public delegate void PDFActionHandler();

    public class BookResHelper
    {
        public void CloseResWindow(bool force) { }
    }

    /// <summary>The partner's reader window. Plain stand-in: no book is ever open in it.</summary>
    public class BaseBookReader : Window
    {
        private static BaseBookReader instance;
        public static BaseBookReader Instance { get { return instance ?? (instance = new BaseBookReader()); } }

        public AddUserResourceHandler AddUserResourceCallBack;
        public OpenUserAnnotResourceHandler OpenUserAnnotResourceCallBack;
        public ShowUserResourceListViewHandler ShowUserResourceListViewCallBack;
        public SaveImageToClientHandler SaveImageToClientHandler;
        public PDFActionHandler PDFActionHandler;
        public BookResHelper mBookResHelper;

        public bool IsDocOpened { get { return false; } }
        public bool BookIsOpen() { return IsDocOpened; }
        public void CloseBook(bool force) { }
        public void AddUserResAnnotDefault(string id, string fileType, string resName) { }
    }
}

namespace lantevan.sdk.reader.BLL
{
    using lantevan.sdk.books.Common;

    public class ProductCatalogMgr
    {
        public static ProductCatalogMgr Instance { get; } = new ProductCatalogMgr();
        public static string GetUserId() { return TSingleton<GlobalParam>.GetInstance().LoginUser?.Id ?? string.Empty; }
        /// <summary>The partner catalogue comes from its server, which the stand-in has not: nothing loads.</summary>
        public void LoadBooksInfo() { }
    }

    public static class MyTextBookModel
    {
        public static void UpdateInstance() { }
    }

    public class LocalBookShelf
    {
        public static LocalBookShelf Instance { get; } = new LocalBookShelf();

        public string XmlSrcCataFilePath { get { return Path.Combine(Constants.getExternalStorage(), "Data", "catalog.db"); } }
        public string XmlDefaultCataFilePath { get { return Path.Combine(SdkSysTool.GetAppDir(), "lantevan.sdk", "Data", "catalog.db"); } }

        /// <summary>Nothing to load: every list below is read from the local store when asked for.</summary>
        public void IniBookshelfModel(bool refresh) { }

        public void ClearMyTextBook() { }

        public List<MetaMyBookInfo> GetMyTextBookListByUser(string userId, bool all)
        {
            return MyTextBookStore.Load(userId).Select(b => new MetaMyBookInfo
            {
                BookId = b.ID, IsNdv1 = b.IsNdv1, WaveFilePath = b.WaveFilePath, SourceNo = b.ID,
                TermId = b.TermVersionKey, BookVer = b.Version, BookType = b.BookType
            }).ToList();
        }

        public List<TransferTextbookModel> GetMyTextBookListByUserReference(string userId, bool all)
        {
            return MyTextBookStore.Load(userId);
        }

        public List<TextbookExtend> GetMyTextBookListPublic()
        {
            return MyTextBookStore.Load(ProductCatalogMgr.GetUserId()).Select(ToExtend).ToList();
        }

        public List<TextbookExtend> GetLatelyOpenedBookList()
        {
            return MyTextBookStore.Load(ProductCatalogMgr.GetUserId()).Where(b => b.LastOpenTime > 0)
                .OrderByDescending(b => b.LastOpenTime).Take(3).Select(ToExtend).ToList();
        }

        /// <summary>Removes the book from the user's list and its wave file, then reports it through DelBookFinish.</summary>
        public bool DeleteMyTextBook(string tbId, string wavePath)
        {
            string userId = ProductCatalogMgr.GetUserId();
            var list = MyTextBookStore.Load(userId);
            var book = list.FirstOrDefault(b => b.ID == tbId);
            if (book == null) return false;
            list.Remove(book);
            MyTextBookStore.Save(userId, list);
            if (!string.IsNullOrEmpty(wavePath) && File.Exists(wavePath)) File.Delete(wavePath);
            DownloadHelper.Instance.DelBookFinish?.Invoke(book);
            return true;
        }

        /// <summary>Drops the books whose download never finished (status 0).</summary>
        public void DeleteMyStatusZeroBooks()
        {
            string userId = ProductCatalogMgr.GetUserId();
            var list = MyTextBookStore.Load(userId);
            if (list.RemoveAll(b => b.Status == 0) > 0) MyTextBookStore.Save(userId, list);
        }

        private static TextbookExtend ToExtend(TransferTextbookModel b)
        {
            return JsonConvert.DeserializeObject<TextbookExtend>(JsonConvert.SerializeObject(b));
        }
    }
}

namespace lantevan.sdk.reader.Chapters
{
    using lantevan.sdk.books.Common;

    /// <summary>Runs the catalogue SQL scripts; the stand-in keeps the names of the tables they create.</summary>
    public class SqliteHandler
    {
        private readonly HashSet<string> tables = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public bool CheckTable(string name) { return tables.Contains(name); }
        public bool CheckTableWhenInUse(string name) { return tables.Contains(name); }

        public void GetSqlStatment(string path)
        {
            foreach (Match m in Regex.Matches(File.ReadAllText(path), @"CREATE\s+TABLE\s+(?:IF\s+NOT\s+EXISTS\s+)?[`""\[]?(\w+)", RegexOptions.IgnoreCase))
                tables.Add(m.Groups[1].Value);
        }
    }

    public class XMLLoader
    {
        /// <summary>No catalogue is loaded, so no template is named.</summary>
        public string GetMenuItemTemplateByRoot(bool refresh) { return string.Empty; }
    }

    public class LocalXmlCategory
    {
        public static LocalXmlCategory Instanse { get; } = new LocalXmlCategory();

        private static string Sql(string name) { return Path.Combine(Constants.getExternalStorage(), "Data", name); }
        public static string LocalXMLSqlPath { get { return Sql("basic_books.sql"); } }
        public static string LocalXMLSqlTempPath { get { return Sql("basic_books.sql.tmp"); } }
        public static string LocalPDFXMLSqlPath { get { return Sql("pdf.sql"); } }
        public static string LocalPDFXMLSqlTempPath { get { return Sql("pdf.sql.tmp"); } }
        public static string LocalMp3XMLSqlPath { get { return Sql("mp3.sql"); } }
        public static string LocalMp3XMLSqlTempPath { get { return Sql("mp3.sql.tmp"); } }
        public static string LocalCollectXMLSqlPath { get { return Sql("collect.sql"); } }
        public static string LocalCollectXMLSqlTempPath { get { return Sql("collect.sql.tmp"); } }
        public static string LocalDawnloadingXMLSqlPath { get { return Sql("downloading.sql"); } }
        public static string LocalDawnloadingXMLSqlTempPath { get { return Sql("downloading.sql.tmp"); } }
        public static string LocalBasicXMLSqlPath { get { return Sql("basic_data.sql"); } }
        public static string LocalBasicXMLSqlTempPath { get { return Sql("basic_data.sql.tmp"); } }

        public SqliteHandler SqliteHandler { get; } = new SqliteHandler();
        public XMLLoader XMLLoader { get; } = new XMLLoader();

        public List<ChaptersModel> Load(string itemTemplate) { return new List<ChaptersModel>(); }

        public ChaptersModelList ShortModel(List<ChaptersModel> chapters, bool isJunior)
        {
            return new ChaptersModelList(chapters.OrderBy(c => c.SortI));
        }
    }
}
