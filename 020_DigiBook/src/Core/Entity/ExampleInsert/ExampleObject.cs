using Newtonsoft.Json;
using System.Collections.Generic;

namespace DigiBook.Core.Entity.ExampleInsert
{
    /// <summary>
    /// 例题插入参数
    /// </summary>
    public class Response
    {
        /// <summary>
        /// 信息
        /// </summary>
        [JsonProperty("message")]
        public string Message { get; set; }

        /// <summary>
        /// 状态码
        /// </summary>
        [JsonProperty("code")]
        public int Code { get; set; }
        /// <summary>
        /// The body is its own class so that the wrapping "Info" key can be mapped separately.
        /// </summary>
        [JsonProperty("body")]
        public Body Body { get; set; }
    }

    /// <summary>
    /// Wrapper that holds only the Info object.
    /// </summary>
    public class Body
    {
        /// <summary>
        /// This key is capitalised, unlike the other keys in this file.
        /// </summary>
        [JsonProperty("Info")]
        public Info Info { get; set; }
    }

    /// <summary>
    /// Paging fields are nullable, so a field the server leaves out stays null instead of reading
    /// as 0 or false.
    /// </summary>
    public class Info
    {
        /// <summary>
        /// 内容
        /// </summary>
        [JsonProperty("content")]
        public List<Content> Content { get; set; }

        /// <summary>
        /// 是否为最后一页
        /// </summary>
        [JsonProperty("last")]
        public bool? Last { get; set; }

        /// <summary>
        /// 总数
        /// </summary>
        [JsonProperty("totalElements")]
        public int? TotalElements { get; set; }

        /// <summary>
        /// 总页数
        /// </summary>
        [JsonProperty("totalPages")]
        public int? TotalPages { get; set; }

        /// <summary>
        /// 页码
        /// </summary>
        [JsonProperty("number")]
        public int? Number { get; set; }

        /// <summary>
        /// 每页数量
        /// </summary>
        [JsonProperty("size")]
        public int? Size { get; set; }

        /// <summary>
        /// 是否为第一页
        /// </summary>
        [JsonProperty("first")]
        public bool? First { get; set; }

        /// <summary>
        /// 当前页内总个数
        /// </summary>
        [JsonProperty("numberOfElements")]
        public int? NumberOfElements { get; set; }
    }
    /// <summary>
    /// Id is read from "uuid". The coordinates are kept as the strings the server sends and are not
    /// parsed.
    /// </summary>
    public class Content
    {
        /// <summary>
        /// 标注唯一标识
        /// </summary>
        [JsonProperty("uuid")]
        public string Id { get; set; }

        /// <summary>
        /// 书籍ID
        /// </summary>
        [JsonProperty("bookId")]
        public string BookId { get; set; }

        /// <summary>
        /// 书籍目章节录id
        /// </summary>
        [JsonProperty("sectionId")]
        public string SectionId { get; set; }
        /// <summary>
        /// 书籍章节录章节名称
        /// </summary>
        [JsonProperty("sectionName")]
        public string SectionName { get; set; }
        /// <summary>
        /// 用户ID
        /// </summary>
        [JsonProperty("userId")]
        public string UserId { get; set; }

        /// <summary>
        /// X轴坐标
        /// </summary>
        [JsonProperty("coordinateX")]
        public string CoordinateX { get; set; }

        /// <summary>
        /// Y轴坐标
        /// </summary>
        [JsonProperty("coordinateY")]
        public string CoordinateY { get; set; }

        /// <summary>
        /// 多页标识串
        /// </summary>
        [JsonProperty("examples")]
        public string Examples { get; set; }

        /// <summary>
        /// 例题的页码
        /// </summary>
        [JsonProperty("page")]
        public int? Page { get; set; }

        /// <summary>
        /// 用户例题
        /// </summary>
        [JsonProperty("userExample")]
        public List<UserExample> UserExample { get; set; }
    }

}
