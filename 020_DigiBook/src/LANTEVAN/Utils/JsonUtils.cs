/*
 * Thin wrappers over Json.NET serialization, plus Clone, which deep-copies an object by
 * serializing and deserializing it.
 */
using Newtonsoft.Json;

namespace DigiBook.LANTEVAN.Utils
{
    class JsonUtils
    {
        /// <summary>
        /// json序列化为对象
        /// </summary>
        public static T Deserialize<T>(string jsonString)
        {
            return JsonConvert.DeserializeObject<T>(jsonString);
        }

        /// <summary>
        /// 对象序列化为json
        /// </summary>
        public static string Serialize<T>(T jsonObj)
        {
            return JsonConvert.SerializeObject(jsonObj);
        }

        /// <summary>
        /// 克隆一个对象
        /// </summary>
        public static T Clone<T>(T jsonObject)
        {
            // Only members that Json.NET writes survive the copy, so JsonIgnore properties come
            // back with default values.
            return Deserialize<T>(Serialize(jsonObject));
        }
    }
}
