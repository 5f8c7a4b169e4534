namespace DigiBook.Entity.Book
{
    /// <summary>
    /// 讲义资源
    /// </summary>
    public class MyResourceFile
    {
        /// <summary>
        /// 文件类型：0网络文件，1本地资源文件，2知识标签文件
        /// </summary>
        public int? fileType { get; set; }

        /// <summary>
        /// 分享后生成的Id
        /// </summary>
        public string fileId { get; set; }
        /// <summary>
        /// 总部资源 ID(新)
        /// </summary>
        public string resourceId { get; set; }
        /// <summary>
        /// 总部资源 ID(旧)
        /// </summary>
        public string resourceId2 { get; set; }
        /// <summary>
        /// 文件名
        /// </summary>
        public string fileName { get; set; }
        /// <summary>
        /// 文件大小
        /// </summary>
        public int? fileSize { get; set; }

        /// <summary>
        /// 文件类型名称，用于分享上传文件时赋值filetype用
        /// </summary>
        public string fileTypeName { get; set; }

        /// <summary>
        /// 更新时间
        /// </summary>
        public string updateTime { get; set; }

        /// <summary>
        /// 文件的url
        /// </summary>
        public string fileUrl { get; set; }
    }
}
