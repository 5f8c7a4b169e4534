/*
 * Flat shape of a tracking record as the remote side sees it, with user and session fields plus
 * numbered generic slots of each value type. Its property names are the same keys the Rec classes
 * write through JsonProperty, so the JSON of a serialized Rec object can be read into this shape.
 */
using Newtonsoft.Json;

namespace DigiBook.Entity.DataTrack
{
    public class RemoteTrackBase
    {
        public string userId { get; set; }
        public string userRole { get; set; }
        public string actionType { get; set; }
        public string grade { get; set; }
        public string classes { get; set; }
        public string subject { get; set; }
        public string sessionId { get; set; }
        /// <summary>
        /// The nullable slots stay null when a record does not fill them; RecOnline, for example,
        /// fills only date1 and date2.
        /// </summary>
        public long? date1 { get; set; }
        public long? date2 { get; set; }
        public long? date3 { get; set; }
        public long? date4 { get; set; }
        public long? date5 { get; set; }
        public long? date6 { get; set; }
        public double? double1 { get; set; }
        public double? double2 { get; set; }
        public double? double3 { get; set; }
        public double? double4 { get; set; }
        public double? double5 { get; set; }
        public double? double6 { get; set; }
        /// <summary>
        /// Text slots; RecOpenRes uses the most of them, str1 through str8.
        /// </summary>
        public string str1 { get; set; }
        public string str2 { get; set; }
        public string str3 { get; set; }
        public string str4 { get; set; }
        public string str5 { get; set; }
        public string str6 { get; set; }
        public string str7 { get; set; }
        public string str8 { get; set; }
        public string str9 { get; set; }
        public string str10 { get; set; }
        public string str11 { get; set; }
        public string str12 { get; set; }
        public long? long1 { get; set; }
        public long? long2 { get; set; }
        public long? long3 { get; set; }
        public long? long4 { get; set; }
        public long? long5 { get; set; }
        public long? long6 { get; set; }
        public long? long7 { get; set; }
        public long? long8 { get; set; }
        public long? long9 { get; set; }
    }
}
