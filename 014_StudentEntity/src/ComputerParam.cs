/*
 * Plain string holder for a machine's OS version, network, MAC, disk, memory, model, brand and
 * screen resolution.
 */
namespace Student.Entity
{
	public class ComputerParam
	{
		public string OSVer { set; get; }
		public string Networkype { set; get; }
		public string MAC { set; get; }
		public string DiskSize { set; get; }
		public string MemorySize { set; get; }
		public string PcModel { set; get; }
		public string PcBrand { set; get; }
		public string Resolution { set; get; }
		
	}
}
