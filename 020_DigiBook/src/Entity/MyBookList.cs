/*
 * JSON models for the book-list responses. An envelope (LantevanMyBookData or LantevanMyBookDataR)
 * holds errno, errmsg and a data object whose "list" array holds book entries. The plain and "R"
 * variants are parallel type trees that differ only in the entry type, MelnetorBookInfoR, which
 * adds "state". Each entry nests one LantevanBookDetail. Every leaf value is a string, so sizes,
 * times and codes are not converted while deserializing.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DigiBook.Entity
{
    /// <summary>
    /// Descriptive metadata nested under "detail". Each "_name" key pairs with the code key before
    /// it, and callers read both as text.
    /// </summary>
    public class LantevanBookDetail
    {
        [JsonProperty("series")]
        public string Series { get; set; }

        [JsonProperty("edition")]
        public string Edition { get; set; }

        [JsonProperty("rkxd")]
        public string Rkxd { get; set; }

        [JsonProperty("rkxd_name")]
        public string RkxdName { get; set; }

        [JsonProperty("zxxkc")]
        public string Zxxkc { get; set; }

        [JsonProperty("zxxkc_name")]
        public string ZxxkcName { get; set; }

        [JsonProperty("nj")]
        public string Nj { get; set; }

        [JsonProperty("nj_name")]
        public string NjName { get; set; }

        [JsonProperty("fascicule")]
        public string Fascicule { get; set; }

        [JsonProperty("fascicule_name")]
        public string FasciculeName { get; set; }

        [JsonProperty("publisher")]
        public string Publisher { get; set; }

        [JsonProperty("publish_time")]
        public string PublishTime { get; set; }

        [JsonProperty("size")]
        public string Size { get; set; }

        [JsonProperty("ceci")]
        public string Ceci { get; set; }

    }

    /// <summary>
    /// Entry of the first book-list response.
    /// </summary>
    public class LantevanBookInfo
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("cover_img_url")]
        public string CoverImgUrl { get; set; }

        [JsonProperty("download_state")]
        public string DownloadState { get; set; }

        [JsonProperty("detail")]
        public LantevanBookDetail Detail { get; set; }

        /// <summary>
        /// Backed by a field instead of an auto-property so that an entry whose JSON lacks "type"
        /// still reports "1".
        /// </summary>
        [JsonProperty("type")]
        public string Type 
        { 
            get 
            {
                return type;
            }
            set 
            { 
                this.type = value;
            } 
        }

        /// <summary>
        /// Default kept when "type" is absent from the JSON.
        /// </summary>
        private string type = "1";
    }


    /// <summary>
    /// Entry of the second ("R") book-list response. It matches LantevanBookInfo but adds State and has
    /// its own Type default.
    /// </summary>
    public class MelnetorBookInfoR
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("cover_img_url")]
        public string CoverImgUrl { get; set; }

        [JsonProperty("download_state")]
        public string DownloadState { get; set; }

        [JsonProperty("detail")]
        public LantevanBookDetail Detail { get; set; }

        /// <summary>
        /// Only the "R" entries carry this key; the value is passed through as text.
        /// </summary>
        [JsonProperty("state")]
        public string State { get; set; }

        [JsonProperty("type")]
        public string Type
        {
            get
            {
                return type;
            }
            set
            {
                this.type = value;
            }
        }

        /// <summary>
        /// Same "1" default as LantevanBookInfo.Type.
        /// </summary>
        private string type = "1";
    }

    /// <summary>
    /// Payload under "data" for LantevanMyBookData. List stays null when "list" is absent.
    /// </summary>
    public class LantevanMyBookList
    {
        [JsonProperty("list")]
        public List<LantevanBookInfo> List { get; set; }
    }

    /// <summary>
    /// Payload under "data" for LantevanMyBookDataR; List stays null when "list" is absent.
    /// </summary>
    public class LantevanMyBookListR
    {
        [JsonProperty("list")]
        public List<MelnetorBookInfoR> List { get; set; }
    }

    /// <summary>
    /// Envelope of the first book-list response.
    /// </summary>
    public class LantevanMyBookData
    {
        /// <summary>
        /// Errno is a string, so success checks must compare text, not numbers.
        /// </summary>
        [JsonProperty("errno")]
        public string Errno { get; set; }

        /// <summary>
        /// Null when the response carries no "data" object, so callers must check it before reading
        /// List.
        /// </summary>
        [JsonProperty("data")]
        public LantevanMyBookList Data { get; set; }

        [JsonProperty("errmsg")]
        public string ErrMsg { get; set; }
    }

    /// <summary>
    /// Envelope of the second book-list response. It has the same shape as LantevanMyBookData but holds
    /// MelnetorBookInfoR items.
    /// </summary>
    public class LantevanMyBookDataR
    {
        [JsonProperty("errno")]
        public string Errno { get; set; }

        [JsonProperty("data")]
        public LantevanMyBookListR Data { get; set; }

        [JsonProperty("errmsg")]
        public string ErrMsg { get; set; }
    }
}
