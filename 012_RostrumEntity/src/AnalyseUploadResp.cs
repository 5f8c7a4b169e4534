using System.Collections.Generic;
using Newtonsoft.Json;

namespace Rostrum.Entity
{
    /// <summary>
    /// Usage-analysis upload body. It pairs one Agent describing the client with the list of items
    /// reported in this upload.
    /// </summary>
    public class AnalyseUploadResp
    {
        /// <summary>
        /// 客户端信息
        /// </summary>
        [JsonProperty("Agent")]
        public Agent Agent { get; set; }

        /// <summary>
        /// Serialized as lower-case "data", while the agent block keeps its capitalised "Agent"
        /// key. Both names must match what the server expects.
        /// </summary>
        [JsonProperty("data")]
        public List<AnalyseUploadDataItem> Data { get; set; }
    }

    /// <summary>
    /// 客户端信息
    /// </summary>
    public class Agent
    {
        /// <summary>
        /// 终端类型:
        /// 0:PC 1：IOS 2：Mac OS 3:Android Tablet 4:iPad 5:Android Phone 6:iPhone
        /// </summary>
        [JsonProperty("clientType")]
        public string ClientType { get; set; }

        /// <summary>
        /// 教师平台生成的id，表示用户所在设备的唯一标识，开关机不变
        /// </summary>
        [JsonProperty("clientId")]
        public string ClientID { get; set; }

        /// <summary>
        /// 操作系统版本
        /// </summary>
        [JsonProperty("os")]
        public string Os { get; set; }

        /// <summary>
        /// 设备类型：Mirco | PC | Pad | Phone
        /// </summary>
        [JsonProperty("equipmentType")]
        public string EquipmentType { get; set; }

        /// <summary>
        /// APP版本号
        /// 形如： 2024.12.10.1400
        /// </summary>
        [JsonProperty("appVersion")]
        public string AppVersion { get; set; }

        /// <summary>
        /// 上网方式：wifi、2g、3g、4g
        /// </summary>
        [JsonProperty("networkType")]
        public string NetworkType { get; set; }

        /// <summary>
        /// 品牌
        /// </summary>
        [JsonProperty("brand")]
        public string Brand { get; set; }


        /// <summary>
        /// No description is given for this value. It is sent as the plain "partnerId" string.
        /// </summary>
        [JsonProperty("partnerId")]
        public string PartnerId { get; set; }

        /// <summary>
        /// 操作系统平台：Win | IOS | Linux | Android
        /// </summary>
        [JsonProperty("platform")]
        public string Platform { get; set; }

        /// <summary>
        /// 产品名
        /// </summary>
        [JsonProperty("productName")]
        public string ProductName { get; set; }

        /// <summary>
        /// 用户角色：1:Teacher 2:Student
        /// </summary>
        [JsonProperty("userRole")]
        public string UserRole { get; set; }
    }

    /// <summary>
    /// One reported entry. Only the book id is sent for each item.
    /// </summary>
    public class AnalyseUploadDataItem
    {
        /// <summary>
        /// 书本ID
        /// </summary>
        [JsonProperty("bookId")]
        public string BookId { get; set; }

    }
}
