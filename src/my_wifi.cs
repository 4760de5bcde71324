
/*
 * Holds one scanned Wi-Fi network and formats it as a text line with a five-step signal bar.
 */
namespace WL800_Loader
{
    public class my_wifi
    {
        public string SSID;
        public int RSSI;
        public int CH;
        public bool connected;
        public bool SS, PSK, EAP, WPA, WPA2;

        public bool secured { get { return SS|PSK|EAP|WPA|WPA2;} }


        public my_wifi(string ssid, int rssi, int ch, bool conn, bool ss, bool psk, bool eap, bool wpa, bool wpa2)
        {
            SSID = ssid;
            RSSI = rssi;
            CH = ch;
            connected = conn;
            SS = ss;
            PSK = psk;
            EAP = eap;
            WPA = wpa;
            WPA2 = wpa2;
        }

        public string Print()
        {
            string str = SSID.PadRight(32);

            str += " ᛉ ";
            int score = 0;

            // A reading above -50 dBm scores 100, and lower readings fall linearly to 0 at -100
            // dBm, so -70 scores 60.
            if (RSSI > -50) score = 100;
            else if (RSSI > -100)
                score = 2 * (100 + RSSI);

            // Square i shows when the score exceeds 20·i, so 60 draws three squares.
            for (int i = 0; i < 5; i++)
			{
			    if (score > i*20) str += "▪";
                else str += " ";
			}

            str += " (" + RSSI.ToString() + "dBm)";

            if (connected) str += " (connected)";

            return str;

        }



    }

}
