/*
 * Holds one annotation resource record that Newtonsoft.Json reads and writes under the camelCase
 * keys named in the attributes. Derived views such as Names, RealNames, X, Y, IsProduct and
 * IsOnline are marked JsonIgnore, so they are computed from the stored values and never
 * serialized.
 */
using System;
using System.Drawing;
using Newtonsoft.Json;

namespace BookCore.Entity
{
    public class AnnotInfo
    {
        [JsonProperty("resId")]
        public String Id { get; set; }
        [JsonProperty("bookId")]
        public String BookId { get; set; }
        [JsonProperty("chapterId")]
        public String ChapterId { get; set; }
        [JsonProperty("pageIndex")]
        public int PageIndex { get; set; }
        [JsonProperty("type")]
        public String Type { get; set; }
        [JsonProperty("hotAreaType")]
        public String HotAreaType { get; set; }
        [JsonProperty("platform")]
        public String Platform { get; set; }
        [JsonProperty("name")]
        public String Name { get; set; }
        [JsonProperty("url")]
        public String Url { get; set; }
        [JsonProperty("onlineResId")]
        public String OnlineResId { get; set; }
        /// <summary>
        /// Splits Name on commas: "a,b" gives ["a","b"], and a null or empty Name gives an empty
        /// array. RealNames below works the same way on RealName.
        /// </summary>
        [JsonIgnore]
        public String[] Names
        {
            get
            {
                if (string.IsNullOrEmpty(Name))
                    return new String[0];
                return Name.Split(',');
            }
        }
        [JsonProperty("realName")]
        public String RealName { get; set; }
        [JsonIgnore]
        public String[] RealNames
        {
            get
            {
                if (string.IsNullOrEmpty(RealName))
                    return new String[0];
                return RealName.Split(',');
            }
        }
        [JsonProperty("size")]
        public int Size { get; set; }
        [JsonProperty("text")]
        public String Text { get; set; }
        /// <summary>
        /// XF and YF are the serialized float coordinates. X and Y cast them to int, which
        /// truncates toward zero, so 12.7 gives 12 and -0.5 gives 0. Setting X stores a
        /// whole-number float.
        /// </summary>
        [JsonProperty("x")]
        public float XF { get; set; }
        [JsonIgnore]
        public int X
        {
            get
            {
                return (int)XF;
            }
            set
            {
                XF = value;
            }
        }
        [JsonProperty("y")]
        public float YF { get; set; }
        [JsonIgnore]
        public int Y
        {
            get
            {
                return (int)YF;
            }
            set
            {
                YF = value;
            }
        }
        /// <summary>
        /// Defaults to true and has no JsonProperty attribute. Newtonsoft's default rules therefore
        /// serialize it under the member name "IsMine".
        /// </summary>
        private bool isMine = true;
        public bool IsMine
        {
            get { return isMine; }
            set { isMine = value; }
        }
        [JsonProperty("onlineDirectPlay")]
        public bool OnlineDirectPlay { get; set; } = false;
        [JsonIgnore]
        public bool IsProduct
        {
            get
            {
                // An exact, case-sensitive match against "product", the same text as
                // Platform.PRODUCT.
                if (this.Platform == "product")
                    return true;
                return false;
            }
        }
        [JsonIgnore]
        public bool IsOnline
        {
            get
            {
                // Any non-empty Url counts as online, whatever its content.
                return !string.IsNullOrEmpty(this.Url);
            }
        }

        /// <summary>
        /// Copies field by field. HotAreaType, OnlineResId, OnlineDirectPlay and IsMine are not set
        /// here, so the copy has null, null, false and true for them.
        /// </summary>
        public AnnotInfo Clone()
        {
            AnnotInfo ret = new AnnotInfo();
            ret.BookId = this.BookId;
            ret.ChapterId = this.ChapterId;
            ret.Id = this.Id;
            ret.Name = this.Name;
            ret.PageIndex = this.PageIndex;
            ret.Platform = this.Platform;
            ret.RealName = this.RealName;
            ret.Size = this.Size;
            ret.Text = this.Text;
            ret.Type = this.Type;
            ret.XF = this.XF;
            ret.YF = this.YF;
            ret.Url = this.Url;
            return ret;
        }
    }
}
