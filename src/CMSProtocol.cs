namespace WL800_Loader
{
    /// <summary>
    /// A receiver protocol of a reporting channel: which transports and whether a password it
    /// offers, and the X position of the UDP radio button that goes with it.
    /// </summary>
    public class CMSProtocol
    {
        public string name;
        public bool tcp;
        public bool udp;
        public bool pass;
        public int tcpx;
        public int udpx;

        public CMSProtocol(string name, bool tcp, bool udp, bool pass, int tcpx, int udpx)
        {
            this.name = name;
            this.tcp = tcp;
            this.udp = udp;
            this.pass = pass;
            this.tcpx = tcpx;
            this.udpx = udpx;
        }
    }
}
