/*
 * Models deleting questions by id through a DELETE request whose only payload is a list of uuids;
 * the reply carries an info string.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DigiBook.Models.MyQuestionAndReply
{
    public class DeleteQuestionById
    {
        public DeleteQuestionById()
        {

        }
        public class Request : RequestBase, IPlatformApplication, IMethodDelete, IServiceApi, IDataTypeQuery
        {
            /// <summary>
            /// Several ids can go in one call; an empty list serializes as [] and a null list as
            /// null.
            /// </summary>
            [JsonProperty("uuids")]
            public List<string> Uuids { get; set; }

            [JsonIgnore]
            public Response RespType { get; set; }

            internal override string Url => "{{host}}/api/v1/myQuestionAndReply/deleteQuestionById";


        }

        public class Response : ResponseBase<Response.RespBody>
        {
            public Response()
            {

            }
            public class RespBody
            {
                [JsonProperty("info")]
                public string Info { get; set; }
            }
        }

    }
}
