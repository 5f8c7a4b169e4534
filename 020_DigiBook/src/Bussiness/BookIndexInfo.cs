using Newtonsoft.Json;

namespace DigiBook.Bussiness
{
    /// <summary>
    /// The book index json unpacked next to the index archive (DigiUtil.GetBookIndexInfo).
    /// </summary>
    public class BookIndexInfo
    {
        public static BookIndexInfo Unmarshal(string json)
        {
            return JsonConvert.DeserializeObject<BookIndexInfo>(json);
        }
    }
}
