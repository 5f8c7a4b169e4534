
namespace Rostrum.Entity
{
    /// <summary>
    /// Local machine facts gathered for reporting. These are plain strings, apart from the monitor
    /// size.
    /// </summary>
    public class ComputerParam
    {
        /// <summary>
        /// 操作系统
        /// </summary>
        public string OSVer { get; set; }

        /// <summary>
        /// 网络类型
        /// </summary>
        public string Networkype { get; set; }

        /// <summary>
        /// MAC地址
        /// </summary>
        public string MAC { get; set; }

        /// <summary>
        /// 硬盘大小
        /// </summary>
        public string DiskSize { get; set; }

        /// <summary>
        /// 内存大小
        /// </summary>
        public string MemorySize { get; set; }

        /// <summary>
        /// 机型
        /// </summary>
        public string PcModel { get; set; }

        /// <summary>
        /// 品牌
        /// </summary>
        public string PcBrand { get; set; }

        /// <summary>
        /// 分辨率
        /// </summary>
        public string Resolution { get; set; }

        /// <summary>
        /// 当前显示器的物理尺寸
        /// </summary>
        public DgSize MornitorSize { get; set; }
    }
}
