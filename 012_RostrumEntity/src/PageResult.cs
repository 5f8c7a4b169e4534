/*
 * Wraps one page of a paged JSON result: the records for the current page, plus the total count,
 * page size and page number.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

namespace Rostrum.Entity
{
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
        /// Typed as List&lt;T&gt; like Records, so orders is read with the same item type.
        /// </summary>
        [JsonProperty("orders")]
        public List<T> orders { get; set; }

        [JsonProperty("isSearchCount")]
        public bool IsSearchCount { get; set; }

        [JsonProperty("msg")]
        public string Msg { get; set; }

        [JsonProperty("optimizeCountSql")]
        public bool OptimizeCountSql { get; set; }
    }
}
