/*
 * Adds nested HttpEngine helpers that upload a file as multipart form data, register an uploaded
 * file on the user's network disk, fetch a resource's details and post usage and badge data.
 * UploadFile and PostTimeTrackData call Request directly, so they can choose their own body and
 * keep the raw reply. The other methods go through Send, which serialises a JSON body and unwraps
 * the {code, message, data} envelope. Every call passes REQUIRE_AUTH_HEADER as its tag to the
 * host's ReadyToRequest hook.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DigiBook.Entity;
using Newtonsoft.Json;
using Rostrum.BusinessContext;
using Util.Http.EndPoints;

namespace Util.Http
{
    public static partial class HttpEngine
    {
        /// <summary>
        /// Upload to the file service and the user's network disk.
        /// </summary>
        public static class FileTransferApi
        {
            /// <summary>
            /// Posts the file as multipart form field "file". progress, if given, gets (sent, total)
            /// once the body is written; a cancel already set sends nothing.
            /// </summary>
            public static bool UploadFile(string path, Action<long, long> progress, ref bool cancel, out UploadRespInfo info, out string err)
            {
                // info stays null on every path that returns before deserialisation.
                info = null;
                // cancel is checked only here, before the file is read. A later change does not
                // affect this call.
                if (cancel)
                {
                    err = "用户已取消";
                    return false;
                }
                // A new GUID in "N" form gives 32 hex digits, which makes the boundary unlikely to
                // occur inside the file bytes.
                string boundary = "----" + Guid.NewGuid().ToString("N");
                byte[] head = Encoding.UTF8.GetBytes("--" + boundary + "\r\nContent-Disposition: form-data; name=\"file\"; filename=\"" + Path.GetFileName(path) + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
                byte[] tail = Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n");
                // The whole file is read into memory. For example, a 120-byte head, a 1000-byte
                // file and a 40-byte tail give a 1160-byte body, with the file starting at offset
                // 120.
                byte[] file = File.ReadAllBytes(path);
                byte[] body = new byte[head.Length + file.Length + tail.Length];
                head.CopyTo(body, 0);
                file.CopyTo(body, head.Length);
                tail.CopyTo(body, head.Length + file.Length);

                // A null reply means Request failed or ReadyToRequest cancelled it; err already
                // holds the reason.
                string text = Request("POST", BusinessUrl.UplaodResourcenew, REQUIRE_AUTH_HEADER, "multipart/form-data; boundary=" + boundary, body, out err);
                if (text == null)
                    return false;
                // Reported once, only after a reply arrives, with sent equal to total.
                progress?.Invoke(file.Length, file.Length);
                try
                {
                    info = JsonConvert.DeserializeObject<UploadRespInfo>(text);
                }
                catch (JsonException)
                {
                    err = "服务器返回异常";
                    return false;
                }
                // After a parse, err carries the server's message. The call counts as successful
                // only for code 200.
                err = info?.Message;
                return info != null && info.Code == SUCCESS_CODE;
            }

            /// <summary>
            /// Adds an uploaded file (name, size, url) to the user's network disk; id gets the new
            /// asset's id.
            /// </summary>
            public static bool Asyn2ResCenter(Dictionary<string, object> file, ref string id, ref string err)
            {
                AsynRespInfo resp;
                // On failure, id is left unchanged. On success it takes ResID, which is null when
                // the reply has no data.
                bool ok = Send("POST", ApiUrl.ResourceToDisk, file, REQUIRE_AUTH_HEADER, out resp, out err);
                if (ok)
                    id = resp?.ResID;
                return ok;
            }

            /// <summary>
            /// A resource's details (url, name, fileTypeId ...).
            /// </summary>
            public static bool GetResDetail(string resId, ref Dictionary<string, object> detail, ref string err)
            {
                Dictionary<string, object> d;
                // Query escapes resId and drops the parameter when resId is null. detail is
                // replaced only when the call succeeds and data is present.
                bool ok = Send("GET", Query(ApiUrl.ResourceDetail, "id", resId), null, REQUIRE_AUTH_HEADER, out d, out err);
                if (ok && d != null)
                    detail = d;
                return ok && d != null;
            }
        }

        /// <summary>
        /// Usage tracking uploads.
        /// </summary>
        public static class BuryDataApi
        {
            /// <summary>
            /// Posts the records to url; result gets the reply text.
            /// </summary>
            public static bool PostTimeTrackData(List<DigiBook.Entity.DataTrack.RemoteTrackBase> records, string url, out string result)
            {
                // Posted through Request rather than Send, so result can return the raw reply
                // text.
                byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(records));
                string msg;
                result = Request("POST", url, REQUIRE_AUTH_HEADER, "application/json;charset=UTF-8", body, out msg);
                if (result == null)
                {
                    // On failure, result holds Request's error message instead of a reply.
                    result = msg;
                    return false;
                }
                try
                {
                    // A reply that parses to null or carries a code other than 200 gives false,
                    // while result still holds the text.
                    return JsonConvert.DeserializeObject<Model.ResultInfo<object>>(result)?.Code == SUCCESS_CODE;
                }
                catch (JsonException)
                {
                    return false;
                }
            }

            public static bool PostBadgeData(BadgeScoreDataReq req, ref BadgeScoreDataResp resp, ref string err)
            {
                // resp keeps its passed-in value unless the code is 200 and data is non-null.
                BadgeScoreDataResp r;
                bool ok = Send("POST", ApiUrl.BadgeData, req, REQUIRE_AUTH_HEADER, out r, out err);
                if (ok && r != null)
                    resp = r;
                return ok && r != null;
            }
        }
    }
}
