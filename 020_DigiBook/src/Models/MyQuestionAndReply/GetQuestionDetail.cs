/*
 * Models a GET that loads one question's details by question id from the favorites/details
 * endpoint. The body's page object mixes flat fields with a content list. The flat fields cover
 * the question's author and the caller's like and collection state. The content list carries the
 * question text and its book and chapter names.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DigiBook.Models.MyQuestionAndReply
{
    public class GetQuestionDetail
    {

        public GetQuestionDetail()
        {

        }
        public class Request : RequestBase, IPlatformApplication, IMethodGet, IServiceApi, IDataTypeQuery
        {
            [JsonProperty("questionId")]
            public string QuestionId { get; set; }

            [JsonIgnore]
            public Response RespType { get; set; }

            internal override string Url => "{{host}}/api/v1/favorites/details";


        }

        public class Response : ResponseBase<Response.RespBody>
        {
            public Response()
            {

            }
            public class RespBody
            {
                [JsonProperty("page")]
                public Page Page { get; set; }

            }
            public class Page
            {
                /// <summary>
                /// 是否收藏
                /// </summary>
                [JsonProperty("checkCollection")]
                public bool? CheckCollection { get; set; }

                /// <summary>
                /// Author identity is flattened into TerminalUserRealName, TerminalUserId and
                /// HeadPortrait here, rather than held in a nested user object as the other models
                /// in this folder do.
                /// </summary>
                [JsonProperty("terminalUserRealName")]
                public string TerminalUserRealName { get; set; }

                [JsonProperty("terminalUserId")]
                public string TerminalUserId { get; set; }

                /// <summary>
                /// 图片地址
                /// </summary>
                [JsonProperty("imgPath")]
                public List<string> ImgPath { get; set; }

                /// <summary>
                /// 是否点赞
                /// </summary>
                [JsonProperty("checkUps")]
                public bool? CheckUps { get; set; }

                [JsonProperty("headPortrait")]
                public string HeadPortrait { get; set; }

                /// <summary>
                /// Nullable, so an absent or null recordNum reads as null instead of failing
                /// deserialization.
                /// </summary>
                [JsonProperty("recordNum")]
                public int? RecordNum { get; set; }

                [JsonProperty("content")]
                public List<Content> Content { get; set; }
            }
            public class Content
            {
                /// <summary>
                /// 问题提问时间
                /// </summary>
                [JsonProperty("question_createTime")]
                public string QuestionCreateTime { get; set; }

                /// <summary>
                /// 问题ID
                /// </summary>
                [JsonProperty("uuid")]
                public string Uuid { get; set; }

                [JsonProperty("bookName")]
                public string BookName { get; set; }

                [JsonProperty("chapterName")]
                public string ChapterName { get; set; }

                /// <summary>
                /// This key is capitalized, unlike its neighbours. Newtonsoft tries an exact match
                /// first and then a case-insensitive one, so a lower-case questionContent key in
                /// the JSON also fills this property.
                /// </summary>
                [JsonProperty("QuestionContent")]
                public string QuestionContent { get; set; }
            }
        }

    }
}
