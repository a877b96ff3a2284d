// Stand-in for the maker's library AlbeLix (AlbeLix.Internet), which can't be had.
using System.Net.NetworkInformation;

namespace AlbeLix.Internet
{
    public class InternetTools
    {
        /// <summary>
        /// True when a network connection is available.
        /// </summary>
        public static bool IsOnline()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }
    }
}
