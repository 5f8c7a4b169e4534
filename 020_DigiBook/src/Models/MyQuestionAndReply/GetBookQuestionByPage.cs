/*
 * Models a paged GET against the bookContentHead endpoint for one book. Unlike the other responses
 * here, Response does not derive from ResponseBase. It maps a top-level data array straight into a
 * list of Data entries.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DigiBook.Models.MyQuestionAndReply
{
    public class GetBookQuestionByPage
    {
        public GetBookQuestionByPage()
        {

        }
        public class Request : RequestBase, IPlatformApplication, IMethodGet, IServiceApi, IDataTypeQuery
        {
            [JsonProperty("bookId")]
            public string BookId { get; set; }

            /// <summary>
            /// Plain int, so an unset Page is sent as 0.
            /// </summary>
            [JsonProperty("page")]
            public int Page { get; set; }

            [JsonIgnore]
            public Response RespType { get; set; }

            internal override string Url => "{{host}}/api/v1/bookContentHead";

            
        }

        public class Response
        {
            public Response()
            {

            }
            [JsonProperty("data")]
            public List<Data> Result { get; set; }

            public class Data
            {
                [JsonProperty("move")]
                public bool? Move { get; set; }

                [JsonProperty("notation")]
                public string Notation { get; set; }

                /// <summary>
                /// X and Y are kept as strings rather than numbers, so any arithmetic on them needs
                /// parsing first; Count and Type are nullable ints.
                /// </summary>
                [JsonProperty("x")]
                public string X { get; set; }

                [JsonProperty("count")]
                public int? Count { get; set; }

                [JsonProperty("y")]
                public string Y { get; set; }

                [JsonProperty("typeId")]
                public string TypeId { get; set; }

                [JsonProperty("type")]
                public int? Type { get; set; }
            }
        }

    }
}
