/*
 * JSON envelope that endpoint responses inherit, with the body typed by TBody.
 */
namespace DigiBook.Models
{
    using Newtonsoft.Json;
    /// <summary>
    /// 表示响应体的抽象基类。
    /// </summary>
    public abstract class ResponseBase<TBody>
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("code")]
        private int code = -1;

        /// <summary>
        /// The field starts at -1 and keeps it when the JSON has no code. The first read then
        /// derives a code from Error and stores it: 200 when Error is null or empty, 500 otherwise.
        /// For example, error "denied" with no code gives 500.
        /// </summary>
        public int Code
        {
            get
            {
                if (code == -1)
                {
                    if (string.IsNullOrEmpty(this.Error))
                        code = 200;
                    else code = 500;
                }
                return code;
            }

            set
            {
                code = value;
            }
        }

        [JsonProperty("error")]
        public string Error { get; set; }

        [JsonProperty("error_description")]
        public string ErrorDescription { get; set; }

        [JsonProperty("timestamp")]
        public string Timestamp { get; set; }

        [JsonProperty("body")]
        public TBody Body { get; set; }
    }
}
