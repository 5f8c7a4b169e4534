/*
 * Describes the GET call that takes a class id and returns that class's record and its students.
 * Unlike the class list call, Content is a single object rather than a list of entries.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace DigiBook.Models.MyClass
{
    public class Students
    {
        public class Request : RequestBase, IPlatformApplication, IMethodGet, IServiceApi, IDataTypeQuery
        {
            [JsonProperty("classId")]
            public string ClassId { get; set; }

            [JsonIgnore]
            public Response RespType { get; set; }

            internal override string Url => "{{host}}/api/v1/myClass/students";
        }

        public class Response : ResponseBase<Response.RespBody>
        {
            public class RespBody
            {
                [JsonProperty("content")]
                public Content Content { get; set; }
            }

            public class Content
            {
                [JsonProperty("appClass")]
                public AppClass AppClass { get; set; }

                [JsonProperty("student")]
                public List<Student> Student { get; set; }
            }

            /// <summary>
            /// Has fewer fields than the AppClass in List, with no head teacher names.
            /// </summary>
            public class AppClass
            {
                [JsonProperty("uuid")]
                public string Uuid { get; set; }

                [JsonProperty("headTeacherId")]
                public string HeadTeacherId { get; set; }

                [JsonProperty("schoolId")]
                public string SchoolId { get; set; }

                /// <summary>
                /// Nullable, so a JSON null reads as null here, where List's AppClass would throw
                /// on the same value under default settings.
                /// </summary>
                [JsonProperty("stageBy")]
                public int? StageBy { get; set; }

                [JsonProperty("gradeBy")]
                public int? GradeBy { get; set; }

                [JsonProperty("clazzBy")]
                public string ClazzBy { get; set; }
            }

            public class Student
            {
                [JsonProperty("uuid")]
                public string Uuid { get; set; }

                [JsonProperty("terminalUserName")]
                public string TerminalUserName { get; set; }

                [JsonProperty("realName")]
                public string RealName { get; set; }

                /// <summary>
                /// The Student shape in List has no such property, so that response drops the key
                /// even if it is sent.
                /// </summary>
                [JsonProperty("headPortrait")]
                public string HeadPortrait { get; set; }
            }
        }
    }
}
