// Stand-in for the Xam.Plugin.Connectivity package (not served here): the connection state comes
// from this machine's network interfaces (loopback counts, the service stand-in lives there);
// AirplaneMode, set by the phone stand-in, turns it off.
using System.Linq;
using System.Net.NetworkInformation;

namespace Plugin.Connectivity
{
    public class CrossConnectivity
    {
        public static CrossConnectivity Current { get; } = new CrossConnectivity();

        public bool AirplaneMode { get; set; }

        public bool IsConnected => !AirplaneMode && NetworkInterface.GetAllNetworkInterfaces()
            .Any(i => i.OperationalStatus == OperationalStatus.Up || i.NetworkInterfaceType == NetworkInterfaceType.Loopback);
    }
}
