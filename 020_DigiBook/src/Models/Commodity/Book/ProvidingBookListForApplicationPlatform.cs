/*
 * Describes the GET call that lists books offered to an application platform, filtered and paged.
 * Request holds the page position, curriculum filters, location and school filters and the user
 * type. Response wraps a RespBody whose Page carries the book entries in Content plus paging
 * totals and sort descriptors. Every response field is copied as the server sends it; nothing here
 * computes or checks the paging numbers.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DigiBook.Models.Commodity.Book
{
    /// <summary>
    /// 应用平台（分发）下 提供列表
    /// </summary>
    public class ProvidingBookListForApplicationPlatform
    {
        /// <summary>
        /// Every filter is a string or a list and so stays null when not set, while Page and Size
        /// are int and hold 0 when not set. GradeAndSubject is a list, unlike the single Grade and
        /// Subject strings.
        /// </summary>
        public class Request : RequestBase, IPlatformPublic, IMethodGet, IServiceApi, IDataTypeQuery
        {
            /// <summary>
            /// 页数
            /// </summary>
            [JsonProperty("page")]
            public int Page { get; set; }

            /// <summary>
            /// 查询数量
            /// </summary>
            [JsonProperty("size")]
            public int Size { get; set; }

            /// <summary>
            /// 教材版本
            /// </summary>
            [JsonProperty("textbookEditions")]
            public string TextbookEditions { get; set; }

            /// <summary>
            /// 学段
            /// </summary>
            [JsonProperty("learnSection")]
            public string LearnSection { get; set; }

            /// <summary>
            /// 年级
            /// </summary>
            [JsonProperty("grade")]
            public string Grade { get; set; }

            /// <summary>
            /// 科目
            /// </summary>
            [JsonProperty("subject")]
            public string Subject { get; set; }

            /// <summary>
            /// 平台商
            /// </summary>
            [JsonProperty("platformQuotient")]
            public string PlatformQuotient { get; set; }

            /// <summary>
            /// 省份(过滤,精确匹配)
            /// </summary>
            [JsonProperty("provinceName")]
            public string ProvinceName { get; set; }

            /// <summary>
            /// 城市(过滤,精确匹配)
            /// </summary>
            [JsonProperty("cityName")]
            public string CityName { get; set; }

            /// <summary>
            /// 区/县(过滤,精确匹配)
            /// </summary>
            [JsonProperty("countryName")]
            public string CountryName { get; set; }

            /// <summary>
            /// 学校(过滤,精确匹配)
            /// </summary>
            [JsonProperty("schoolName")]
            public string SchoolName { get; set; }

            /// <summary>
            /// 用户类别（1师 2生）
            /// </summary>
            [JsonProperty("userType")]
            public string UserType { get; set; }

            /// <summary>
            /// 年级 + 科目
            /// </summary>
            [JsonProperty("gradeAndSubject")]
            public List<string> GradeAndSubject { get; set; }

            /// <summary>
            /// JsonIgnore keeps this out of the serialized request; its type pairs the request with
            /// the Response class below.
            /// </summary>
            [JsonIgnore]
            public Response RespType { get; set; }

            /// <summary>
            /// The path starts with the literal {{host}} token rather than a fixed host, so the
            /// address is only complete once that token is filled in.
            /// </summary>
            internal override string Url => "{{host}}/api/v1/commodity/book/providingBookListForApplicationPlatform";
        }

        public class Response : ResponseBase<Response.RespBody>
        {
            public class RespBody
            {
                /// <summary>
                /// The whole paged result arrives under the page key, not directly in the body.
                /// </summary>
                [JsonProperty("page")]
                public Page Page { get; set; }
            }

            /// <summary>
            /// Paging figures as the server reports them; no field is derived from another, so
            /// Number, Size and TotalPages are not checked against Content.
            /// </summary>
            public class Page
            {
                /// <summary>
                /// Entries of the returned page; their count is reported separately in
                /// NumberOfElements.
                /// </summary>
                [JsonProperty("content")]
                public List<Content> Content { get; set; }

                /// <summary>
                /// Last and First mark the ends of the page sequence only as the server sets them.
                /// </summary>
                [JsonProperty("last")]
                public bool Last { get; set; }

                [JsonProperty("totalElements")]
                public int TotalElements { get; set; }

                [JsonProperty("totalPages")]
                public int TotalPages { get; set; }

                [JsonProperty("number")]
                public int Number { get; set; }

                [JsonProperty("size")]
                public int Size { get; set; }

                /// <summary>
                /// A list, so a page can report several sort keys, each with its own direction.
                /// </summary>
                [JsonProperty("sort")]
                public List<Sort> Sort { get; set; }

                [JsonProperty("first")]
                public bool First { get; set; }

                [JsonProperty("numberOfElements")]
                public int NumberOfElements { get; set; }
            }

            /// <summary>
            /// One book record. Size and price are nullable decimals, while the status codes and
            /// DataBaseId are plain ints that fall to 0 when the key is missing and, under default
            /// settings, make Json.NET throw on a JSON null.
            /// </summary>
            public class Content
            {
                [JsonProperty("uuid")]
                public string Uuid { get; set; }

                [JsonProperty("bookName")]
                public string BookName { get; set; }

                [JsonProperty("isbn")]
                public string Isbn { get; set; }

                [JsonProperty("textbookEdition")]
                public string TextbookEdition { get; set; }

                [JsonProperty("copyrightPeriodStartTime")]
                public string CopyrightPeriodStartTime { get; set; }

                [JsonProperty("publisher")]
                public string Publisher { get; set; }

                [JsonProperty("subject")]
                public string Subject { get; set; }

                [JsonProperty("bookSize")]
                public decimal? BookSize { get; set; }

                [JsonProperty("learnSection")]
                public string LearnSection { get; set; }

                /// <summary>
                /// Nullable, so a JSON null reads as null rather than 0.
                /// </summary>
                [JsonProperty("suggestedPrice")]
                public decimal? SuggestedPrice { get; set; }

                [JsonProperty("grade")]
                public string Grade { get; set; }

                [JsonProperty("sakuji")]
                public string Sakuji { get; set; }

                [JsonProperty("uploadFileUrl")]
                public string UploadFileUrl { get; set; }

                [JsonProperty("cover")]
                public string Cover { get; set; }

                [JsonProperty("issuanceRecommendations")]
                public string IssuanceRecommendations { get; set; }

                [JsonProperty("link")]
                public string Link { get; set; }

                /// <summary>
                /// Holds the number as text, separate from the Isli bool further down.
                /// </summary>
                [JsonProperty("isliNumber")]
                public string IsliNumber { get; set; }

                [JsonProperty("copyrightPeriodEndTime")]
                public string CopyrightPeriodEndTime { get; set; }

                [JsonProperty("responsibleEditor")]
                public string ResponsibleEditor { get; set; }

                [JsonProperty("version")]
                public string Version { get; set; }

                [JsonProperty("creator")]
                public string Creator { get; set; }

                [JsonProperty("createTime")]
                public string CreateTime { get; set; }

                [JsonProperty("userId")]
                public string UserId { get; set; }

                /// <summary>
                /// StepStatus and CommodityStatus stay raw integer codes; this model gives them no
                /// meaning.
                /// </summary>
                [JsonProperty("stepStatus")]
                public int StepStatus { get; set; }

                [JsonProperty("commodityStatus")]
                public int CommodityStatus { get; set; }

                [JsonProperty("isli")]
                public bool Isli { get; set; }

                [JsonProperty("push")]
                public bool Push { get; set; }

                /// <summary>
                /// A missing key leaves false, so an absent drmProtection reads the same as an
                /// explicit false.
                /// </summary>
                [JsonProperty("drmProtection")]
                public bool DrmProtection { get; set; }

                /// <summary>
                /// The C# name is cased DataBaseId while the key is databaseId; only the
                /// JsonProperty string has to match the JSON.
                /// </summary>
                [JsonProperty("databaseId")]
                public int DataBaseId { get; set; }
            }

            /// <summary>
            /// One sort descriptor. Direction is text while Ascending and Descending are separate
            /// flags; all three are read as sent, with no check that they agree.
            /// </summary>
            public class Sort
            {
                [JsonProperty("direction")]
                public string Direction { get; set; }

                [JsonProperty("property")]
                public string Property { get; set; }

                [JsonProperty("ignoreCase")]
                public bool IgnoreCase { get; set; }

                [JsonProperty("nullHandling")]
                public string NullHandling { get; set; }

                [JsonProperty("ascending")]
                public bool Ascending { get; set; }

                [JsonProperty("descending")]
                public bool Descending { get; set; }
            }
        }
    }
}
