/*
 * Describes one report call as a pair of nested types. Request carries the report text and type
 * plus the question, and optionally the reply, being reported. Response parses the server's answer
 * into a Report record with the users on both sides. Newtonsoft.Json attributes fix every wire
 * key, so property names can change without altering the payload, but the key strings cannot. The
 * outer class holds no state and only groups the two types.
 */
using Newtonsoft.Json;

namespace DigiBook.Models.MyQuestionAndReply
{
    public class AddReport
    {
        public AddReport()
        {

        }
        /// <summary>
        /// Sent by POST to the reports endpoint. If ReplayId is left null, default Newtonsoft
        /// settings still write it out as null. ReportType goes out as a string, although Report
        /// reads it back as an int.
        /// </summary>
        public class Request : RequestBase, IPlatformApplication, IMethodPost, IServiceApi, IDataTypeQuery
        {
            /// <summary>
            /// 举报留言，举报时填入输入框中的留言
            /// </summary>

            [JsonProperty("reprotMessage")]
            public string ReportMessage { get; set; }


            /// <summary>
            /// 举报类型
            /// </summary>

            [JsonProperty("reportType")]
            public string ReportType { get; set; }

            /// <summary>
            /// 问题ID
            /// </summary>

            [JsonProperty("questionId")]
            public string QuestionId { get; set; }

            /// <summary>
            /// 问题回答ID,如果有附上这个值
            /// </summary>

            [JsonProperty("replyId")]
            public string ReplayId { get; set; }


            /// <summary>
            /// JsonIgnore keeps this out of the payload; its declared type only links the request
            /// to the nested Response.
            /// </summary>
            [JsonIgnore]
            public Response RespType { get; set; }

            /// <summary>
            /// Starts with a {{host}} token instead of a host name, so the host is not fixed in
            /// this class.
            /// </summary>
            internal override string Url => "{{host}}/api/v1/reports";
        }

        public class Response : ResponseBase<Response.RespBody>
        {
            public Response()
            {

            }
            public class RespBody
            {
                [JsonProperty("report")]
                public Report Report { get; set; }
            }

            public class Report
            {
                [JsonProperty("uuid")]
                public string Uuid { get; set; }

                [JsonProperty("reportId")]
                public string ReportId { get; set; }

                [JsonProperty("reportedId")]
                public string ReportedId { get; set; }

                [JsonProperty("reportedContent")]
                public string ReportedContent { get; set; }

                /// <summary>
                /// 举报留言，举报时填入输入框中的留言
                /// </summary>
                [JsonProperty("reprotMessage")]
                public string ReportMessage { get; set; }

                /// <summary>
                /// This is a plain int, so a missing key leaves 0 and a JSON null makes Newtonsoft
                /// throw. The same holds for ReportType below, which the server must return as a
                /// number.
                /// </summary>
                [JsonProperty("lookStatus")]
                public int LookStatus { get; set; }

                /// <summary>
                /// 举报类型
                /// </summary>
                [JsonProperty("reportType")]
                public int ReportType { get; set; }

                /// <summary>
                /// 问题ID
                /// </summary>
                [JsonProperty("questionId")]
                public string Questionid { get; set; }

                /// <summary>
                /// 问题回答ID,如果有附上这个值
                /// </summary>
                [JsonProperty("replyId")]
                public string ReplyId { get; set; }

                /// <summary>
                /// Kept as the raw string from the underscore-named up_time key; nothing here
                /// parses it.
                /// </summary>
                [JsonProperty("up_time")]
                public string UpTime { get; set; }

                [JsonProperty("terminalUser")]
                public TerminalUser TerminalUser { get; set; }
            }
            /// <summary>
            /// Holds both sides of the report: the fields prefixed report and reported each give a
            /// uuid, user name and real name, followed by the school name and area.
            /// </summary>
            public class TerminalUser
            {
                [JsonProperty("reportUuid")]
                public string ReportUuid { get; set; }

                [JsonProperty("reportUserName")]
                public string ReportUserName { get; set; }

                [JsonProperty("reportRealName")]
                public string ReportRealName { get; set; }

                [JsonProperty("reportedUuid")]
                public string ReportedUuid { get; set; }

                [JsonProperty("reportedUserName")]
                public string ReportedUserName { get; set; }

                [JsonProperty("reportedRealName")]
                public string ReportedRealName { get; set; }

                [JsonProperty("schoolName")]
                public string SchoolName { get; set; }

                [JsonProperty("schoolArea")]
                public string SchoolArea { get; set; }
            }
        }

    }
}
