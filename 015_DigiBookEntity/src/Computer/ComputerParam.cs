namespace DigiBook.Entity.Computer
{
    /// <summary>
    /// 终端设备参数
    /// </summary>
    public class ComputerParam
    {
        /// <summary>
        /// 操作系统版本: windows10 32/64位
        /// </summary>
        public string OSVer { get; set; }

        /// <summary>
        /// 网络类型: 内网/外网
        /// </summary>
        public string Networkype { get; set; }

        /// <summary>
        /// 网络地址: 物理地址
        /// </summary>
        public string MAC { get; set; }

        /// <summary>
        /// 硬盘大小: GB
        /// </summary>
        public string DiskSize { get; set; }

        /// <summary>
        /// 内存大小
        /// </summary>
        public string MemorySize { get; set; }

        /// <summary>
        /// 电脑型号
        /// </summary>
        public string PcModel { get; set; }

        /// <summary>
        /// 电脑厂商
        /// </summary>
        public string PcBrand { get; set; }

        /// <summary>
        /// 屏幕尺寸与分辨率
        /// </summary>
        public string Resolution { get; set; }
    }
}
