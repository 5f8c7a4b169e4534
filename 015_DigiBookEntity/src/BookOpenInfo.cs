using System;

namespace DigiBook.Entity
{
    /// <summary>
    /// Describes one opened book. Id is derived from FullName and has no setter, so it only changes
    /// when FullName is assigned.
    /// </summary>
    public class BookOpenInfo
    {
        public string BookId = "";

        public bool IsOnline = false;

        private string id = "";

        private string fullPath = "";

        public string Id
        {
            get
            {
                return id;
            }
        }
        /// <summary>
        /// 图书绝对路径
        /// </summary>
        public string FullName
        {
            get
            {
                return fullPath;
            }
            set
            {
                // Id is the file name up to its first dot, e.g. "C:\books\abc.v2.pdf" gives "abc".
                // If the name has no dot, the previous Id is kept, not cleared.
                fullPath = value;
                // A null FullName makes GetFileName return null and the IndexOf call below throws.
                var bookName = System.IO.Path.GetFileName(fullPath);
                int k = bookName.IndexOf(".");
                if (k >= 0)
                {
                    id = bookName.Substring(0, k);
                }
            }
        }
        /// <summary>
        /// 图书名称-‘语文课'
        /// </summary>
        public string BookName { get; set; }
        /// <summary>
        /// 图书显示名称-‘查字典'
        /// </summary>
        public string BookDisplayName { get; set; }
        /// <summary>
        /// 图书 章节
        /// </summary>
        public string BookSection { get; set; }
        /// <summary>
        /// 图书 年级
        /// </summary>
        public string BookGrade { get; set; }

        /// <summary>
        /// 图书 科目
        /// </summary>
        public string BookSubject { get; set; }
        /// <summary>
        /// 打开方式
        /// </summary>
        public OpenWay BookOpenWay { get; set; }
        /// <summary>
        /// 图书所属学生id
        /// </summary>
        public string BookUser { get; set; }

        public BookOpenInfo()
        {

        }
    }
    /// <summary>
    /// 图书打开方式：在线和离线
    /// </summary>
    public enum OpenType
    {
        /// <summary>
        /// 在线
        /// </summary>
        Online = 1,
        /// <summary>
        /// 本地
        /// </summary>
        Loacl = 2
    }
}
