namespace Student
{
    /// <summary>
    /// 课堂教学指定数据
    /// </summary>
    public class TeachInfoModel
    {
        /// <summary>
        /// 图书id
        /// </summary>
        public string BookID { get; set; }

        /// <summary>
        /// 具体页数
        /// </summary>
        public string Page { get; set; }

        /// <summary>
        /// 学生任务id
        /// </summary>
        public string StudentTaskId { get; set; }
    }
}
