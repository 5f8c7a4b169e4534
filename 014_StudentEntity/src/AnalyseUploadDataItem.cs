/*
 * Holds one uploaded entry, identified only by its book id string.
 */
using Newtonsoft.Json;

namespace Student.Entity
{
	public class AnalyseUploadDataItem
	{
		[JsonProperty("bookId")]
		public string BookId { get; set; }
	}
}
