/*
 * Pairs a client Agent, under the JSON key "Agent", with a list of book entries under "data".
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Student.Entity
{
	public class AnalyseUploadResp
	{
		[JsonProperty("Agent")]
		public Agent Agent { get; set; }

		[JsonProperty("data")]
		public List<AnalyseUploadDataItem> Data { get; set; }
	}
}
