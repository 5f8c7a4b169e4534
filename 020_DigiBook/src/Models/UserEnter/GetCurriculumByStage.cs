/*
 * Models the curriculum-by-stage lookup. The Request carries one stage value as text. The Response
 * body lists curriculum entries, each with uuid, name, sort key, grade and stage.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace DigiBook.Models.UserEnter
{
    public class GetCurriculumByStage
    {
        /// <summary>
        /// 根据学段获取课程.
        /// </summary>
        public class Request : RequestBase, IPlatformApplication, IMethodGet, IServicePublic, IDataTypeQuery
        {
            /// <summary>
            /// 学段1小学、2初中、3高中
            /// </summary>
            [JsonProperty("stage")]
            public string Stage { get; set; }

            /// <summary>
            /// Kept out of the query fields by JsonIgnore.
            /// </summary>
            [JsonIgnore]
            public Response RespType { get; set; }

            internal override string Url
            {
                get
                {
                    return "{{host}}/v1/userEnter/getCurriculumByStage";
                }
            }
        }

        public class Response : ResponseBase<Response.RespBody>
        {
            public class RespBody
            {
                /// <summary>
                /// Stays null, not empty, when the body has no curriculum key, so check it before
                /// iterating.
                /// </summary>
                [JsonProperty("curriculum")]
                public List<Curriculum> Curriculum { get; set; }
            }
            public class Curriculum
            {
                [JsonProperty("uuid")]
                public string Uuid { get; set; }
                [JsonProperty("name")]
                public string Name { get; set; }
                /// <summary>
                /// Numeric ordering key; entries keep the server's order, and nothing here sorts
                /// them by it.
                /// </summary>
                [JsonProperty("sort")]
                public int Sort { get; set; }
                [JsonProperty("grade")]
                public string Grade { get; set; }
                [JsonProperty("stage")]
                public string Stage { get; set; }
            }
        }
    }
}
