using System;

namespace BookCore.Entity
{
    /// <summary>
    /// Plain public-field record of an online resource. Its type defaults to "Other", the same text
    /// as AnnoType.Other.
    /// </summary>
    public class OnlineResources
    {
        public String OnlineResID = string.Empty;
        public string onlineResType = "Other";
        public String OnlineUri = string.Empty;
        public String Title = string.Empty;
    }
}
