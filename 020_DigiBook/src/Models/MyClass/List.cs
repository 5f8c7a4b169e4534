/*
 * Describes the GET call, with no parameters, that returns a list of class entries. Each entry
 * pairs a teacher id and class id with the curricula taught, a head-teacher flag, the class and
 * school records and the student roster. The nested classes mirror the JSON nesting, and RespBody
 * holds the entry list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace DigiBook.Models.MyClass
{
    /// <summary>
    /// The outer class shares the name List with the nested Response.List and with the generic
    /// collection, so what a bare List means depends on where it is written.
    /// </summary>
    public class List
    {
        /// <summary>
        /// Carries no query fields, so the fixed Url and the ignored RespType are all it holds.
        /// </summary>
        public class Request : RequestBase,IPlatformApplication, IMethodGet, IServiceApi, IDataTypeQuery
        {
            [JsonIgnore]
            public Response RespType { get; set; }

            internal override string Url => "{{host}}/api/v1/myClass";
        }

        public class Response : ResponseBase<Response.RespBody>
        {
            public class RespBody
            {
                /// <summary>
                /// Here List&lt;&gt; is the generic collection, and the bare List argument resolves
                /// to Response.List, the nearest enclosing match, not this file's outer class.
                /// </summary>
                [JsonProperty("list")]
                public List<List> List { get; set; }
            }

            public class List
            {
                [JsonProperty("teacherId")]
                public string TeacherId { get; set; }

                [JsonProperty("classId")]
                public string ClassId { get; set; }

                [JsonProperty("curriculum")]
                public List<Curriculum> Curriculum { get; set; }

                /// <summary>
                /// A missing key reads as false, so an absent flag cannot be told apart from a
                /// false one.
                /// </summary>
                [JsonProperty("isHeadmaster")]
                public bool IsHeadmaster { get; set; }

                [JsonProperty("appClass")]
                public AppClass AppClass { get; set; }

                [JsonProperty("appSchool")]
                public AppSchool AppSchool { get; set; }

                [JsonProperty("student")]
                public List<Student> Student { get; set; }
            }

            public class Curriculum
            {
                [JsonProperty("uuid")]
                public string Uuid { get; set; }

                [JsonProperty("name")]
                public string Name { get; set; }
            }

            public class AppClass
            {
                [JsonProperty("uuid")]
                public string Uuid { get; set; }

                [JsonProperty("headTeacherId")]
                public string HeadTeacherId { get; set; }

                [JsonProperty("headTeacherUserName")]
                public string HeadTeacherUserName { get; set; }

                [JsonProperty("headTeacherRealName")]
                public string HeadTeacherRealName { get; set; }

                [JsonProperty("schoolId")]
                public string SchoolId { get; set; }

                /// <summary>
                /// StageBy and GradeBy are plain ints here, so under default settings a JSON null
                /// fails deserialization, whereas Students declares the same keys as int?.
                /// </summary>
                [JsonProperty("stageBy")]
                public int StageBy { get; set; }

                [JsonProperty("gradeBy")]
                public int GradeBy { get; set; }

                /// <summary>
                /// Kept as a string, unlike the integer stage and grade.
                /// </summary>
                [JsonProperty("clazzBy")]
                public string ClazzBy { get; set; }
            }

            public class AppSchool
            {
                [JsonProperty("uuid")]
                public string Uuid { get; set; }

                [JsonProperty("schoolName")]
                public string SchoolName { get; set; }

                [JsonProperty("schoolArea")]
                public string SchoolArea { get; set; }

                [JsonProperty("schoolStage")]
                public string SchoolStage { get; set; }
            }

            public class Student
            {
                [JsonProperty("uuid")]
                public string Uuid { get; set; }

                [JsonProperty("terminalUserName")]
                public string TerminalUserName { get; set; }

                [JsonProperty("realName")]
                public string RealName { get; set; }
            }
        }
    }
}
