/*
 * Loads BuryingPointEntity records from Access.json in the application base directory once, in the
 * static constructor, and exposes them through AccessEntity for key lookups.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;


namespace DigiBook.Controls
{
    public class AccessJSONHelper
    {
        private static readonly List<BuryingPointEntity> _buryingPointEntity = null;
        public static List<BuryingPointEntity> AccessEntity
        {
            get { return _buryingPointEntity; }
        }


        static AccessJSONHelper()
        {
            string jsonSource = File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "\\Access.json");
            // An empty file leaves AccessEntity null.
            if (!string.IsNullOrEmpty(jsonSource)) _buryingPointEntity = JsonConvert.DeserializeObject<List<BuryingPointEntity>>(jsonSource);
        }
    }
}
