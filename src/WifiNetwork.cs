namespace WL800_Loader
{
    /// <summary>
    /// One network seen by a Wi-Fi interface of this PC.
    /// </summary>
    public class WifiNetwork
    {
        public string wifiIFName;
        public string ssid;
        public bool connected;
        public bool haveProfile;
        public bool secured;
        public string profileName;

        public WifiNetwork(string wifiIFName, string ssid, bool connected, bool haveProfile, bool secured, string profileName)
        {
            this.wifiIFName = wifiIFName;
            this.ssid = ssid;
            this.connected = connected;
            this.haveProfile = haveProfile;
            this.secured = secured;
            this.profileName = profileName;
        }

        /// <summary>
        /// True for the same network seen on the same interface.
        /// </summary>
        public bool Compare(WifiNetwork n)
        {
            return n != null && n.ssid == ssid && n.wifiIFName == wifiIFName;
        }

        public override string ToString()
        {
            return ssid + (connected ? " (connected)" : "");
        }
    }
}
