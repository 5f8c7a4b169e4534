/*
 * Maps a textbook list reply: errno, errmsg and a data object whose list holds MyBookInfo entries,
 * each with an optional detail block. Constructors fill Data and List with empty instances, so a
 * reply missing those keys still leaves both non-null. Every field, including download state, type
 * and size, is kept as a string with no parsing or range check.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DigiBook.Entitys
{
    /// <summary>
    /// 教材列表
    /// </summary>
    public class MyTextBookList
    {
        /// <summary>
        /// The constructor runs before Json.NET sets any property, so the empty defaults it creates
        /// stay in place only where the reply lacks the key.
        /// </summary>
        public MyTextBookList()
        {
            // When data is present, Json.NET fills this existing object; an explicit null in the
            // reply still replaces it with null.
            Data = new MyBookList();
        }

        /// <summary>
        /// 结果 0-无错误
        /// </summary>
        [JsonProperty("errno")]
        public string Errno { get; set; }
        /// <summary>
        /// 内容
        /// </summary>
        [JsonProperty("data")]
        public MyBookList Data { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        [JsonProperty("errmsg")]
        public string ErrMsg { get; set; }

        /// <summary>
        /// Nested inside MyTextBookList, so code outside refers to it as MyTextBookList.MyBookList.
        /// </summary>
        public class MyBookList
        {
            public MyBookList()
            {
                // Starts empty so callers can iterate List even when the list key is missing from
                // the reply.
                List = new List<MyBookInfo>();
            }

            /// <summary>
            /// 列表
            /// </summary>
            [JsonProperty("list")]
            public List<MyBookInfo> List { get; set; }
        }
    }


    /// <summary>
    /// 图书信息
    /// </summary>
    public class MyBookInfo
    {
        /// <summary>
        /// 副本ID
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// 教材名
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// 封面链接
        /// </summary>
        [JsonProperty("cover_img_url")]
        public string CoverImgUrl { get; set; }

        /// <summary>
        /// 下载状态，0-未下载 1-已下载
        /// </summary>
        [JsonProperty("download_state")]
        public string DownloadState { get; set; }

        /// <summary>
        /// 教材类型 1 电子教材 2 讲解视频
        /// </summary>
        [JsonProperty("type")]
        public string Type { get; set; } = "1";

        /// <summary>
        /// 教材
        /// </summary>
        [JsonProperty("detail")]
        public MyBookDetail Detail { get; set; }

        /// <summary>
        /// 图书详情
        /// </summary>
        public class MyBookDetail
        {
            /// <summary>
            /// 教材系列
            /// </summary>
            [JsonProperty("series")]
            public string Series { get; set; }

            /// <summary>
            /// 年级段
            /// </summary>
            [JsonProperty("edition")]
            public string Edition { get; set; }

            /// <summary>
            /// 入口性代码
            /// </summary>
            [JsonProperty("rkxd")]
            public string Rkxd { get; set; }
            /// <summary>
            /// Each _name key here and below is read next to its code key and stored on its own as
            /// a plain string.
            /// </summary>
            [JsonProperty("rkxd_name")]
            public string RkxdName { get; set; }

            /// <summary>
            /// zxxkc
            /// </summary>
            [JsonProperty("zxxkc")]
            public string Zxxkc { get; set; }
            [JsonProperty("zxxkc_name")]
            public string ZxxkcName { get; set; }

            /// <summary>
            /// 年级
            /// </summary>
            [JsonProperty("nj")]
            public string Nj { get; set; }

            [JsonProperty("nj_name")]
            public string NjName { get; set; }


            /// <summary>
            /// 分册
            /// </summary>
            [JsonProperty("fascicule")]
            public string Fascicule { get; set; }

            [JsonProperty("fascicule_name")]
            public string FasciculeName { get; set; }

            /// <summary>
            /// 出版社
            /// </summary>
            [JsonProperty("publisher")]
            public string Publisher { get; set; }
            /// <summary>
            /// publish_time stays the raw string from the reply; no date parsing is done.
            /// </summary>
            [JsonProperty("publish_time")]
            public string PublishTime { get; set; }

            /// <summary>
            /// 大小
            /// </summary>
            [JsonProperty("size")]
            public string Size { get; set; }

            /// <summary>
            /// 内容简介
            /// </summary>
            [JsonProperty("ceci")]
            public string Ceci { get; set; }
        }
    }
}
