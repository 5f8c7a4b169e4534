using System.Collections.Generic;
using DigiBook.Entity.Book;
using Newtonsoft.Json;

namespace Util.DB.Entity
{
    /// <summary>
    /// One page of a paged query (the same class as Rostrum.Entity.PageResult, for the parts that
    /// do not reference Rostrum.Entity). Records holds only the current page, and Total counts
    /// every match.
    /// </summary>
    public class PageResult<T>
    {
        /// <summary>
        /// 获取当前页的数据
        /// </summary>
        [JsonProperty("records")]
        public List<T> Records { get; set; }

        /// <summary>
        /// 总数
        /// </summary>
        [JsonProperty("total")]
        public int Total { get; set; }

        /// <summary>
        /// 每页的数量
        /// </summary>
        [JsonProperty("size")]
        public int Size { get; set; }

        /// <summary>
        /// 当前页
        /// </summary>
        [JsonProperty("current")]
        public int Current { get; set; }

        /// <summary>
        /// 总页数
        /// </summary>
        [JsonProperty("pages")]
        public int Pages { get; set; }

        /// <summary>
        /// Typed with the same T as Records.
        /// </summary>
        [JsonProperty("orders")]
        public List<T> orders { get; set; }

        [JsonProperty("isSearchCount")]
        public bool IsSearchCount { get; set; }

        [JsonProperty("msg")]
        public string Msg { get; set; }

        [JsonProperty("optimizeCountSql")]
        public bool OptimizeCountSql { get; set; }

        /// <summary>
        /// 资源目录的路径（资源中心的文件夹层级）
        /// </summary>
        [JsonProperty("filePathList")]
        public List<filePathModel> filePathList { get; set; }
    }
}
