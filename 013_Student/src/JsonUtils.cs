/*
 * Thin wrappers over Newtonsoft JsonConvert; Clone makes a deep copy by serializing and then
 * deserializing.
 */
using Newtonsoft.Json;

namespace Student
{
    public class JsonUtils
    {
        public static T Deserialize<T>(string jsonString)
        {
            return JsonConvert.DeserializeObject<T>(jsonString);
        }
        public static string Serialize<T>(T jsonObj)
        {
            return JsonConvert.SerializeObject(jsonObj);
        }
        public static T Clone<T>(T jsonObject)
        {
            return Deserialize<T>(Serialize(jsonObject));
        }
    }
}
