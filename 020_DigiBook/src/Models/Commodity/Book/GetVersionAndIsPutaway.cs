/*
 * Describes the GET call that takes a list of book uuids and returns, for each uuid, a version
 * string and flags, held as a list of the nested List records.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DigiBook.Models.Commodity.Book
{
    /// <summary>
    /// 获取版本号和下架
    /// </summary>
    public class GetVersionAndIsPutaway
    {
        public class Request : RequestBase, IPlatformPublic, IMethodGet, IServiceApi, IDataTypeQuery
        {
            /// <summary>
            /// A list, so one call covers several books at once.
            /// </summary>
            [JsonProperty("uuids")]
            public List<string> Uuids { get; set; }

            [JsonIgnore]
            public Response RespType { get; set; }

            internal override string Url => "{{host}}/api/v1/commodity/book/getVersionAndIsPutaway";
        }

        public class Response : ResponseBase<Response.RespBody>
        {
            public class RespBody
            {
                [JsonProperty("list")]
                public List<List> List { get; set; }
            }

            public class List
            {
                [JsonProperty("uuid")]
                public string Uuid { get; set; }

                [JsonProperty("version")]
                public string Version { get; set; }

                [JsonProperty("putaway")]
                public bool PutAway { get; set; }

                [JsonProperty("indexDate")]
                public long IndexDate { get; set; }

                [JsonProperty("update")]
                public bool Update { get; set; }
            }
        }
    }
}
