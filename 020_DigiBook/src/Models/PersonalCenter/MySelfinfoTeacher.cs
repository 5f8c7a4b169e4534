/*
 * Models the GET that returns the profile from personalcenter/mySelfinfo; the request sends no
 * fields of its own. The body nests one mySelfInfo object holding the school, a single class, a
 * list of classes, a curriculum list and the terminal user record. Every date or time field
 * arrives as a raw string. Every number or flag is nullable, so absent or null values read as null
 * rather than failing to deserialize.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DigiBook.Models.PersonalCenter
{
    public class MySelfinfoTeacher
    {
        public MySelfinfoTeacher()
        {

        }
        /// <summary>
        /// Declares no query fields, so nothing beyond what RequestBase supplies goes with the GET.
        /// </summary>
        public class Request : RequestBase, IPlatformApplication, IMethodGet, IServiceApi, IDataTypeQuery
        {
            [JsonIgnore]
            public Response RespType { get; set; }

            internal override string Url => "{{host}}/api/v1/personalcenter/mySelfinfo";

        }

        public class Response : ResponseBase<Response.RespBody>
        {
            public Response()
            {

            }
            public class RespBody
            {
                [JsonProperty("mySelfInfo")]
                public MySelfInfo MySelfInfo { get; set; }

            }
            public class MySelfInfo
            {
                [JsonProperty("appSchool")]
                public AppSchool AppSchool { get; set; }

                /// <summary>
                /// AppClass holds one class while AppClasses holds a list; the list entries also
                /// carry a Subjects string, which AppClass lacks.
                /// </summary>
                [JsonProperty("appClass")]
                public AppClass AppClass { get; set; }

                [JsonProperty("appClasses")]
                public List<AppClasses> AppClasses { get; set; }

                [JsonProperty("curriculum")]
                public List<Curriculum> Curriculum { get; set; }

                [JsonProperty("terminalUser")]
                public TerminalUser TerminalUser { get; set; }
            }
            /// <summary>
            /// Identifiers such as Uuid and AreaId are strings, and Created is the unparsed
            /// creation time.
            /// </summary>
            public class AppSchool
            {
                [JsonProperty("schoolStage")]
                public string SchoolStage { get; set; }

                [JsonProperty("areaId")]
                public string AreaId { get; set; }

                [JsonProperty("created")]
                public string Created { get; set; }

                [JsonProperty("schoolCoden")]
                public string SchoolCoden { get; set; }

                [JsonProperty("schoolName")]
                public string SchoolName { get; set; }

                [JsonProperty("schoolArea")]
                public string SchoolArea { get; set; }

                [JsonProperty("uuid")]
                public string Uuid { get; set; }
            }

            public class AppClass
            {
                [JsonProperty("uuid")]
                public string Uuid { get; set; }

                [JsonProperty("headTeacherId")]
                public string HeadTeacherId { get; set; }

                [JsonProperty("schoolId")]
                public string SchoolId { get; set; }

                /// <summary>
                /// StageBy and GradeBy are numeric here, whereas ClazzBy and the Curriculum Stage
                /// and Grade are strings, so comparing them needs a conversion.
                /// </summary>
                [JsonProperty("stageBy")]
                public int? StageBy { get; set; }

                [JsonProperty("gradeBy")]
                public int? GradeBy { get; set; }

                [JsonProperty("clazzBy")]
                public string ClazzBy { get; set; }

                [JsonProperty("createdTime")]
                public string CreatedTime { get; set; }

                [JsonProperty("enterHigherTime")]
                public string EnterHigherTime { get; set; }

            }

            public class AppClasses
            {
                [JsonProperty("uuid")]
                public string Uuid { get; set; }

                [JsonProperty("headTeacherId")]
                public string HeadTeacherId { get; set; }

                [JsonProperty("schoolId")]
                public string SchoolId { get; set; }

                [JsonProperty("stageBy")]
                public int? StageBy { get; set; }

                [JsonProperty("gradeBy")]
                public int? GradeBy { get; set; }

                [JsonProperty("clazzBy")]
                public string ClazzBy { get; set; }

                [JsonProperty("createdTime")]
                public string CreatedTime { get; set; }

                [JsonProperty("enterHigherTime")]
                public string EnterHigherTime { get; set; }

                /// <summary>
                /// Bound to the key subjectes, so renaming the property does not change what the
                /// server must send.
                /// </summary>
                [JsonProperty("subjectes")]
                public string Subjects { get; set; }

            }

            public class Curriculum
            {
                [JsonProperty("uuid")]
                public string Uuid { get; set; }

                [JsonProperty("name")]
                public string Name { get; set; }

                /// <summary>
                /// A nullable int holding the entry's sort value; no ordering is applied to the
                /// list in this model.
                /// </summary>
                [JsonProperty("sort")]
                public int? Sort { get; set; }

                [JsonProperty("grade")]
                public string Grade { get; set; }

                [JsonProperty("stage")]
                public string Stage { get; set; }
            }

            public class TerminalUser
            {
                /// <summary>
                /// Gender is a nullable bool, so it has three states: true, false, or null when the
                /// server leaves it out.
                /// </summary>
                [JsonProperty("gender")]
                public bool? Gender { get; set; }

                [JsonProperty("registerTime")]
                public string RegisterTime { get; set; }

                [JsonProperty("studySection")]
                public int? StudySection { get; set; }

                [JsonProperty("uuid")]
                public string Uuid { get; set; }

                [JsonProperty("realName")]
                public string RealName { get; set; }

                [JsonProperty("lastLoginTime")]
                public string LastLoginTime { get; set; }

                [JsonProperty("terminalUserName")]
                public string TerminalUserName { get; set; }

                [JsonProperty("classId")]
                public string ClassId { get; set; }

                /// <summary>
                /// Contact strings are kept as received, with no format check in this model.
                /// </summary>
                [JsonProperty("mobilePhone")]
                public string MobilePhone { get; set; }

                [JsonProperty("registrationType")]
                public int? RegistrationType { get; set; }

                [JsonProperty("schoolId")]
                public string SchoolId { get; set; }

                [JsonProperty("grade")]
                public string Grade { get; set; }

                /// <summary>
                /// UserType is an int? here, but SaveBoundEmailOrPhone sends userType as a string.
                /// </summary>
                [JsonProperty("userType")]
                public int? UserType { get; set; }

                [JsonProperty("headPortrait")]
                public string HeadPortrait { get; set; }

                [JsonProperty("useState")]
                public int? UseState { get; set; }

                [JsonProperty("email")]
                public string Email { get; set; }
            }
        }

    }
}
