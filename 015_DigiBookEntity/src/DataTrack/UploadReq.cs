namespace DigiBook.Entity.DataTrack
{
    /// <summary>
    /// 请求数据
    /// </summary>
    public class UploadReq
    {
        /// <summary>
        /// 连接地址
        /// </summary>
        public string Url;

        /// <summary>
        /// json数据
        /// </summary>
        public string strData;
    }
}
