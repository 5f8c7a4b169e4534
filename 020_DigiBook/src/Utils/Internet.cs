/*
 * Reports whether any network connection is up by asking the .NET network-interface layer; it
 * keeps no state.
 */
using System.Net.NetworkInformation;

namespace DigiBook.Utils
{
    public static class Internet
    {
        /// <summary>
        /// 是否有可用的网络连接
        /// </summary>
        public static bool IsNetworkAlive()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }
    }
}
