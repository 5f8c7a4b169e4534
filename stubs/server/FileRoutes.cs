// Stands in for the back end's object storage (/obs/<bucket>/<key>) and file service
// (/filesvc/upload/file, /filesvc/files/...). Objects come from the data file's "objects"
// (key "<bucket>/<key>", text content, or "base64:" and the bytes) and from uploads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

namespace StubServer
{
    public partial class Server
    {
        /// <summary>Stored objects by "bucket/key" (object storage) or "files/..." (file service).</summary>
        public Dictionary<string, byte[]> Objects { get; } = new Dictionary<string, byte[]>();

        private void RegisterFiles()
        {
            if (Data["objects"] is JObject seed)
                foreach (var p in seed.Properties())
                    Objects[p.Name] = ((string)p.Value).StartsWith("base64:") ? Convert.FromBase64String(((string)p.Value).Substring(7)) : Encoding.UTF8.GetBytes((string)p.Value);

            Map("GET", "/obs/*", c => Get(c, c.Context.Request.Url.AbsolutePath.Substring("/obs/".Length)));
            // the online reader's size probe: the GET reply's headers, sent without the body (Server.Send)
            Map("HEAD", "/obs/*", c => Get(c, c.Context.Request.Url.AbsolutePath.Substring("/obs/".Length)));
            Map("PUT", "/obs/*", c =>
            {
                Objects[Uri.UnescapeDataString(c.Context.Request.Url.AbsolutePath.Substring("/obs/".Length))] = c.Body;
                return new Reply();
            });
            Map("GET", "/filesvc/files/*", c => Get(c, c.Context.Request.Url.AbsolutePath.Substring("/filesvc/".Length)));
            Map("POST", "/filesvc/upload/file", c =>
            {
                User(c);
                string name;
                byte[] content = FormFile(c, out name);
                if (content == null || content.Length == 0)
                    return Reply.Json(new JObject { ["code"] = 400, ["message"] = "文件为空" });
                string key = "files/" + Guid.NewGuid().ToString("N") + "/" + name;
                Objects[key] = content;
                return Reply.Json(new JObject
                {
                    ["code"] = 200, ["message"] = "上传成功", ["filename"] = name, ["filesize"] = content.Length,
                    ["fileurl"] = "http://127.0.0.1:" + Port + "/filesvc/" + Uri.EscapeUriString(key),
                });
            });
        }

        /// <summary>The stored bytes; with a Range header "bytes=from-[to]", those bytes (206).</summary>
        private Reply Get(Call c, string key)
        {
            if (!Objects.TryGetValue(Uri.UnescapeDataString(key), out byte[] data))
                return new Reply { Status = 404, ContentType = "text/plain", Body = Encoding.UTF8.GetBytes("no such object") };
            string range = c.Context.Request.Headers["Range"];
            if (range != null && range.StartsWith("bytes=") && long.TryParse(range.Substring(6).Split('-')[0], out long from) && from < data.Length)
            {
                long to = long.TryParse(range.Substring(6).Split('-')[1], out long end) ? Math.Min(end, data.Length - 1) : data.Length - 1;
                return new Reply
                {
                    Status = 206, ContentType = "application/octet-stream", Body = data.Skip((int)from).Take((int)(to - from + 1)).ToArray(),
                    Headers = new Dictionary<string, string> { ["Content-Range"] = "bytes " + from + "-" + to + "/" + data.Length },
                };
            }
            return new Reply { ContentType = "application/octet-stream", Body = data };
        }

        /// <summary>The first file of a multipart/form-data body and its file name.</summary>
        private static byte[] FormFile(Call c, out string name)
        {
            name = null;
            string type = c.Context.Request.ContentType ?? "";
            int at = type.IndexOf("boundary=");
            if (at < 0)
                throw new Fail(400, "不是表单上传");
            // Latin-1 keeps every byte as one char, so offsets in the text are offsets in the body.
            Encoding latin1 = Encoding.GetEncoding(28591);
            string body = latin1.GetString(c.Body), boundary = "--" + type.Substring(at + 9).Trim('"');
            int start = body.IndexOf(boundary);
            int headEnd = start < 0 ? -1 : body.IndexOf("\r\n\r\n", start);
            int end = headEnd < 0 ? -1 : body.IndexOf("\r\n" + boundary, headEnd);
            if (end < 0)
                throw new Fail(400, "表单格式错误");
            string head = Encoding.UTF8.GetString(latin1.GetBytes(body.Substring(start, headEnd - start)));
            int fn = head.IndexOf("filename=\"");
            name = fn < 0 ? "file" : head.Substring(fn + 10, head.IndexOf('"', fn + 10) - fn - 10);
            return latin1.GetBytes(body.Substring(headEnd + 4, end - headEnd - 4));
        }
    }
}
