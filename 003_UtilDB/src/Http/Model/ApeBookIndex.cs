using System.Collections.Generic;

namespace Util.Http.Model
{
    /// <summary>
    /// A book's offline index as the server sends it. The shelf stores it unchanged
    /// (offlineindex.txt), so its fields are kept as they come.
    /// </summary>
    public class ApeBookIndex : Dictionary<string, object>
    {
    }
}
