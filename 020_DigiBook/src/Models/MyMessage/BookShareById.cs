/*
 * Describes the bookShare/byId request, which carries one uuid and the endpoint address. Response
 * maps the body's map object to ListMap, a paged list of Content entries. Each entry holds book,
 * section, teacher and class ids, counts, a guestbook note and its own list of ItemMap records for
 * files or works. Unlike the sibling models, nearly every number and flag here is nullable, so
 * null JSON values stay null instead of failing.
 */
namespace DigiBook.Models.MyMessage
{
    using Newtonsoft.Json;
    using System.Collections.Generic;
    /// <summary>
    /// 发重版需求-1604-我的书友圈
    /// </summary>
    public class BookShareById
    {
        public class Request : RequestBase, IPlatformApplication, IMethodGet, IServiceApi, IDataTypeQuery
        {
            [JsonProperty("uuid")]
            public string Uuid { get; set; }
            [JsonIgnore]
            public Response RespType { get; set; }
            internal override string Url
            {
                get
                {
                    return "{{host}}/api/v1/bookShare/byId";
                }
            }
        }

        public class Response : ResponseBase<Response.RespBody>
        {
            public class RespBody
            {
                [JsonProperty("map")]
                public ListMap ListMap { get; set; }
            }
            public class ListMap
            {
                [JsonProperty("content")]
                public List<Content> Content { get; set; }
                [JsonProperty("size")]
                public int? Size { get; set; }
                [JsonProperty("totalPages")]
                public int? TotalPages { get; set; }
                [JsonProperty("number")]
                public int? Number { get; set; }
                [JsonProperty("sort")]
                public List<Sort> Sort { get; set; }
                [JsonProperty("totalElements")]
                public int? TotalElements { get; set; }
                [JsonProperty("first")]
                public bool? First { get; set; }
                [JsonProperty("last")]
                public bool? Last { get; set; }
                [JsonProperty("numberOfElements")]
                public int? NumberOfElements { get; set; }
            }
            public class Content
            {
                [JsonProperty("bookId")]
                public string BookId { get; set; }
                [JsonProperty("sectionId")]
                public string SectionId { get; set; }
                [JsonProperty("teacherId")]
                public string TeacherId { get; set; }
                [JsonProperty("classId")]
                public string ClassId { get; set; }
                [JsonProperty("shareCount")]
                public int? ShareCount { get; set; }
                /// <summary>
                /// ShareSize is the only floating value in the entry; ShareCount and DownNumber are
                /// whole counts.
                /// </summary>
                [JsonProperty("shareSize")]
                public float? ShareSize { get; set; }
                [JsonProperty("guestbook")]
                public string Guestbook { get; set; }
                [JsonProperty("createTime")]
                public string CreateTime { get; set; }
                [JsonProperty("downNumber")]
                public int? DownNumber { get; set; }
                [JsonProperty("bookName")]
                public string BookName { get; set; }
                /// <summary>
                /// Each share carries its own item list, which stays null when the key is missing.
                /// </summary>
                [JsonProperty("itemMap")]
                public List<ItemMap> ItemMap { get; set; }
            }
            public class ItemMap
            {
                [JsonProperty("shareId")]
                public string ShareId { get; set; }
                [JsonProperty("workId")]
                public string WorkId { get; set; }
                /// <summary>
                /// ShareType and PageNumber are int?. No meaning is attached here to any particular
                /// ShareType value.
                /// </summary>
                [JsonProperty("shareType")]
                public int? ShareType { get; set; }
                [JsonProperty("pageNumber")]
                public int? PageNumber { get; set; }
                /// <summary>
                /// Coordinates arrive as strings, not numbers, so any position math must parse them
                /// first.
                /// </summary>
                [JsonProperty("coordinateX")]
                public string CoordinateX { get; set; }
                [JsonProperty("coordinateY")]
                public string CoordinateY { get; set; }
                [JsonProperty("fileName")]
                public string FileName { get; set; }
                [JsonProperty("fileUrl")]
                public string FileUrl { get; set; }
                [JsonProperty("notation")]
                public string Notation { get; set; }
                /// <summary>
                /// Nullable flag, so null is a third state apart from true and false.
                /// </summary>
                [JsonProperty("status")]
                public bool? Status { get; set; }
            }
            public class Sort
            {
                /// <summary>
                /// Key spelled with a capital D here. Newtonsoft falls back to a case-insensitive
                /// match when no exact key exists, so a lower-case direction still binds.
                /// </summary>
                [JsonProperty("Direction")]
                public string Direction { get; set; }
                [JsonProperty("property")]
                public string Property { get; set; }
                [JsonProperty("ignoreCase")]
                public bool? IgnoreCase { get; set; }
                [JsonProperty("nullHandling")]
                public string NullHandling { get; set; }
                [JsonProperty("descending")]
                public bool? Descending { get; set; }
                [JsonProperty("ascending")]
                public bool? Ascending { get; set; }
            }
        }
    }
}
