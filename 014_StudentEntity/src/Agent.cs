/*
 * Describes the client sending a request: app, device, operating system, network, partner and
 * platform details. Each value is a string carried under the camelCase JSON key given by its
 * attribute.
 */
using Newtonsoft.Json;

namespace Student.Entity
{
	public class Agent
	{
		[JsonProperty("clientType")]
		public string ClientType { get; set; }
		[JsonProperty("clientId")]
		public string ClientID { get; set; }
		[JsonProperty("os")]
		public string Os { get; set; }
		[JsonProperty("equipmentType")]
		public string EquipmentType { get; set; }
		[JsonProperty("appVersion")]
		public string AppVersion { get; set; }
		[JsonProperty("networkType")]
		public string NetworkType { get; set; }
		[JsonProperty("brand")]
		public string Brand { get; set; }
		[JsonProperty("partnerId")]
		public string PartnerId { get; set; }
		[JsonProperty("platform")]
		public string Platform { get; set; }
		[JsonProperty("productName")]
		public string ProductName { get; set; }
	}
}
