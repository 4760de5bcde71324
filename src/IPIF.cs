/*
 * Wraps a socket link to a device in a request/reply protocol where at most one request is awaited
 * at a time, tracked by `sending`. GetSettings and SetSettings queue their packet in packet_buffer
 * while a reply is pending; GetInfo refuses instead, and Register sends regardless. A one-second
 * WinForms timer counts Time and calls Timeout once a pending request has waited SocketTimeout
 * ticks. DataReceivedEv joins incoming bytes, cuts KRBP packets from them, takes the sequence
 * number from each reply and dispatches by command: the REGISTER reply supplies usrid, ENC and key
 * used by every later request, and settings replies raise the events. Whenever a reply or timeout
 * clears `sending`, the oldest queued packet is sent next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.NetworkInformation;
using System.Timers;
using IPControl;
using System.Windows.Forms;

namespace WL800_Loader
{
    public class IPIF
    {
        public delegate void IPIFCallbackEventHandlerSettingsSaved();
        public delegate void IPIFCallbackEventHandlerSettingsReceived(List<usep_field> sett);
        public delegate void IPIFCallbackEventHandlerInfoReceived(List<usep_field> sett);
        public delegate void IPIFCallbackEventHandlerTimeout(string err);
        /// <summary>
        /// Raised from DataReceivedEv, except CommandSendTimeout which Timeout raises; each is
        /// checked for a subscriber before the call, so none needs one.
        /// </summary>
        public event IPIFCallbackEventHandlerSettingsReceived SettingsReceivedCallback;
        public event IPIFCallbackEventHandlerInfoReceived InfoReceivedCallback;
        public event IPIFCallbackEventHandlerTimeout CommandSendTimeout;
        public event IPIFCallbackEventHandlerSettingsSaved SettingsSaved;
        /// <summary>
        /// Raw payload of each multi-part settings reply in arrival order, handed to USEP to detect
        /// the last part and join them; emptied when a settings request goes out and on every
        /// Timeout.
        /// </summary>
        private List<byte[]> usep_settings_prts = new List<byte[]>();
        private IPControl.Socket sock;
        public bool connected { get { return sock.Connected(); } }
        public bool connecting { get { return sock.Connecting(); } }
        public bool connfailed { get { return sock.Failed(); } }
        /// <summary>
        /// Becomes true only when a REGISTER reply yields a key; cleared by connecting,
        /// disconnecting, Register, and by the timer whenever the socket is down.
        /// </summary>
        public bool ready;
        public bool ready_received;
        /// <summary>
        /// True from a send until its reply, an ERR reply or a timeout; GetInfo refuses while it is
        /// set and GetSettings/SetSettings queue instead.
        /// </summary>
        public bool sending;
        /// <summary>
        /// Counted in timer ticks of 1000 ms, so 5 gives about five seconds without a reply or a
        /// new part.
        /// </summary>
        public int SocketTimeout = 5;
        /// <summary>
        /// The device's address on its own access point; when null, ConnectAP picks it from the
        /// SSID.
        /// </summary>
        public string ApAddress = null;
        /// <summary>
        /// Timeouts and ERR replies since the last batch that left no request pending; the third
        /// one disconnects.
        /// </summary>
        public int timeoutCnt;
        /// <summary>
        /// Packets built while busy, sent oldest first; their sequence number is rewritten just
        /// before sending.
        /// </summary>
        private List<KRBP> packet_buffer = new List<KRBP>();
        private System.Windows.Forms.Timer t;
        private String ip_to_conn = ""; 

        /// <summary>
        /// Set to the received SQID plus one after every incoming packet, so requests follow the
        /// device's numbering.
        /// </summary>
        private UInt16 sqid;
        /// <summary>
        /// Passed to KRBP for outgoing and incoming packets; null until a REGISTER reply provides
        /// 16 bytes.
        /// </summary>
        private byte[] key;
        /// <summary>
        /// Stays 0 until a REGISTER reply assigns an id; Register itself always sends with 0x0F.
        /// </summary>
        private UInt32 usrid = 0;
        /// <summary>
        /// 0 before registration; set to 2 after key agreement or to the device's preferred value
        /// when only a password arrives.
        /// </summary>
        private byte ENC = 0;

        private EC_Crypto ECC = new EC_Crypto();

        /// <summary>
        /// Types asked for by the last GetInfo, used to filter the reply.
        /// </summary>
        List<UInt16> infotypes = new List<ushort>();

        /// <summary>
        /// Part number from the latest part reply; GetSettings resets it to 0.
        /// </summary>
        public UInt16 PartsReceived = 0;

        /// <summary>
        /// Ticks since the last send or the last received part.
        /// </summary>
        UInt32 Time = 0; //for timeout

        /// <summary>
        /// Consecutive ERR replies; any other valid packet resets it, and more than 10 disconnect.
        /// </summary>
        private Int32 errCnt;
        /// <summary>
        /// Received bytes not yet consumed as a whole packet, kept across calls so a packet split
        /// over reads is parsed once complete.
        /// </summary>
        private byte[] indata = new byte[0];

        public IPIF()
        {
            // The socket calls back into DataReceivedEv with each chunk of received data.
            sock = new IPControl.Socket(DataReceivedEv, ConnectedEv);
            t = new System.Windows.Forms.Timer();
            t.Interval = 1000;
            t.Tick += (object st, EventArgs et)=>
                {
                    // Clears ready as soon as the socket drops, so registration must be repeated
                    // after reconnecting.
                    if (!connected)
                    {
                        ready = false;
                    }
                    Time++;
                    // Only a pending request can time out; an idle link just keeps counting.
                    if (sending && (Time >= SocketTimeout))
                        Timeout("");

                };
            t.Enabled = true;
            t.Start();
        }
        /// <summary>
        /// Picks the device address: a fixed default, another one when the SSID contains the marker
        /// checked below, and ApAddress over both when set.
        /// </summary>
        public void ConnectAP(string port, string ssid)
        {
            ip_to_conn = "192.168.2.1";
            if (ssid.Contains("-WLANP-"))
                ip_to_conn = "192.168.4.1";
            if (ApAddress != null)
                ip_to_conn = ApAddress;
            sock.Connect(ip_to_conn, port, false);
            // Registration state is dropped on every new connection; Register must run again
            // before requests are encrypted with a fresh key.
            ready = false;
            ready_received = false;
        }
        public void ConnectDirect(string ip, string port)
        {
            ip_to_conn = ip;
            sock.Connect(ip, port, false);
            ready = false;
            ready_received = false;
        }
        public void Disconnect()
        {
            Console.WriteLine("IPIF Disconnect");
            // Closes only an open socket, but the flags are cleared in every case; queued packets
            // stay until SendPacketFromBuffer finds the socket closed.
            if (connected)
                sock.Close();
            ready = false;
            ready_received = false;
        }

        /// <summary>
        /// Abandons the pending request: clears `sending` and collected parts, notifies with err
        /// (empty for a timer timeout), counts it and disconnects on the third in a row. It then
        /// tries the next queued packet; after a disconnect that call empties the queue instead.
        /// DataReceivedEv also calls this for ERR replies and failed part assembly, so those count
        /// toward the same limit.
        /// </summary>
        private void Timeout(string err)
        {
            sending = false;
            usep_settings_prts.Clear();
            if(CommandSendTimeout != null)  CommandSendTimeout(err);
            
            timeoutCnt++;
            Console.WriteLine( DateTime.Now.ToString("HH-mm-ss") + " > Sending timeout, nr:" + timeoutCnt.ToString() + "\n\n");
            if (timeoutCnt > 2)
            {
                timeoutCnt = 0;
                Disconnect();
            }
            SendPacketFromBuffer();            
        }
        /// <summary>
        /// Sends the oldest queued packet if any. It does not check `sending`; both callers reach
        /// it only after `sending` was cleared.
        /// </summary>
        private void SendPacketFromBuffer()
        {
            if (packet_buffer.Count > 0)
            {
                if (!sock.Connected())
                {
                    // Queued requests are dropped rather than kept for a later connection.
                    packet_buffer.Clear();
                    return;
                }
                KRBP p = packet_buffer[0];
                // The parts of the last transfer stay until now; a queued request starts empty.
                usep_settings_prts.Clear();
                sending = true;
                // The packet was built with the number current when it was queued, so it gets a
                // new one here.
                sqid++;                
                p.UpdateSQID(sqid);
                Console.WriteLine( DateTime.Now.ToString("HH-mm-ss") + " > Sending packet from buffer:\n{0}", p.ToString());
                Time = 0;
                sock.Send(p.getData());
                packet_buffer.RemoveAt(0);            
            }
        }
        /// <summary>
        /// Returns a new array with one field appended: a 2-byte length in the machine's byte order
        /// counting the id byte plus data, then the id byte, then the data. Example: 6 data bytes
        /// with id 0 give 9 bytes, 07 00 00 and the data, on a little-endian machine. The REGISTER
        /// reply parser reads the same layout.
        /// </summary>
        private byte[] AddField(byte[] d, byte fid, byte[] input)
        {
            UInt16 ln = (UInt16)input.Length;
            byte[] data_1 = new byte[ln + 3];
            data_1[2] = fid;
            Array.Copy(BitConverter.GetBytes(ln + 1), 0, data_1, 0, 2);
            Array.Copy(input, 0, data_1, 3, ln);

            byte[] data = new byte[d.Length + data_1.Length];
            Array.Copy(d, 0, data, 0, d.Length);
            Array.Copy(data_1, 0, data, d.Length, data_1.Length);
            return data;
        }
        /// <summary>
        /// Builds the REGISTER payload: field 0 the hardware address of the first interface
        /// reported up (empty if none), field 1 a 14-character name as UTF-16 big-endian, fields 2
        /// and 3 the local EC public key coordinates, fields 5 and 6 one byte each. It neither
        /// queues nor checks `sending`, and the reply is handled in DataReceivedEv.
        /// </summary>
        public void Register()
        {
            byte[] data = new byte[0];
            byte[] bt = new byte[0];
            ready = false;
            
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.OperationalStatus == OperationalStatus.Up)
                {
                    bt = nic.GetPhysicalAddress().GetAddressBytes();
                    break;
                }
            }
            data = AddField(data, 0, bt);

            String s = "WLAN Loader";
            // Pads with spaces to 14 characters; "WLAN Loader" has 11, so three spaces are added,
            // giving 28 bytes once encoded.
            if (s.Length < 14) for (; s.Length < 14; s += " ") ;
            if (s.Length > 14) s = s.Substring(0, 14);
            data = AddField(data, 1, System.Text.Encoding.BigEndianUnicode.GetBytes(s));
            data = AddField(data, 2, ECC.GetPublicX());
            data = AddField(data, 3, ECC.GetPublicY());
            byte[] one = new byte[1] { 1 };
            data = AddField(data, 5, one);
            one[0] = 1;
            data = AddField(data, 6, one);

            KRBP p = new KRBP(0x0F, 0, 0, sqid, KRBP.CMD_REGISTER, data, null); //create packet

            if (!sock.Connected())
                return;
            sending = true;
            Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > Sending packet REGISTER:\n{0}", p.ToString());
            Time = 0;
            sock.Send(p.getData());

        }
        /// <summary>
        /// Returns false without sending or queuing when busy or disconnected. The requested types
        /// are stored only when the packet is actually sent, so the reply filter matches this
        /// request.
        /// </summary>
        public bool GetInfo(List<UInt16> getinfotypes)
        {
            byte[] data = new byte[0];
            foreach (UInt16 t in getinfotypes)
                data = data_field.Apend(data, t);
            KRBP p = new KRBP(usrid, 0, ENC, sqid, KRBP.CMD_GET_SETTINGS, data, key); //create packet
            if (sending)
                return false;
            if (!sock.Connected())
                return false;
            infotypes.Clear();
            infotypes.AddRange(getinfotypes);
            sending = true;
            Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > Sending packet get info:\n{0}", p.ToString());
            Time = 0;
            sock.Send(p.getData());
            return true;
        }
        /// <summary>
        /// True when every arrived field type was requested; it does not require every requested
        /// type to arrive. Example: requested {1,2}, arrived {2} gives true; arrived {2,3} gives
        /// false. More fields than requested, as {1,1} against {1}, is rejected by the count check.
        /// </summary>
        private bool checkIfGetInfoArrived(List<usep_field> arrived)
        {
            if (arrived.Count > infotypes.Count) return false;
            int res = 0;
            foreach (usep_field a in arrived)
            {
                bool known = false;
                foreach (ushort t in infotypes)
                {
                    if (a.type == t)
                        known = true;
                }
                if (known)
                    res++;
            }
            if (res != arrived.Count)
                return false;
            return true;
        }
        public void GetAllSettings()
        {
            byte[] data = new byte[0];
            GetSettings(data);
        }
        /// <summary>
        /// An empty payload asks for all settings. Parts collected earlier are dropped when the
        /// request goes out, so a queued request leaves the running transfer's parts alone.
        /// </summary>
        public void GetSettings(byte[] data)
        {
            // Built with the current sequence number; a queued copy is renumbered when it leaves
            // the buffer.
            KRBP p = new KRBP(usrid, 0, ENC, sqid, KRBP.CMD_GET_SETTINGS, data, key); //create packet

            // Silently does nothing when disconnected; nothing is queued.
            if (!sock.Connected())
                return;
            if (sending)
            {
                Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > IPIF bussy adding packet to buffer");
                packet_buffer.Add(p);
                return;
            }
            usep_settings_prts.Clear();
            sending = true;
            PartsReceived = 0;
            Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > Sending packet get ALL settings:\n{0}", p.ToString());
            Time = 0;
            sock.Send(p.getData());
        }
        public void GetSettings(List<ushort> types)
        {
            // Each type becomes 4 bytes: a length of 2, then the type, both in the machine's byte
            // order. Example: types {5,9} give 02 00 05 00 02 00 09 00 on a little-endian machine.
            byte[] data = new byte[types.Count * 4];
            for(int t=0; t<types.Count; t++)
            {
                Array.Copy(BitConverter.GetBytes((UInt16)2), 0, data, t * 4, 2);
                Array.Copy(BitConverter.GetBytes(types[t]), 0, data, t * 4 + 2, 2);
            }
            GetSettings(data);
        }
        /// <summary>
        /// Sends an already encoded payload, or queues it while busy; the CMD_SET_SETTINGS reply
        /// raises SettingsSaved.
        /// </summary>
        public void SetSettings(byte[] s)
        {
            KRBP p = new KRBP(usrid, 0, ENC, sqid, KRBP.CMD_SET_SETTINGS, s, key); //create packet

            if (!sock.Connected())
                return;
            if (sending)
            {
                Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > ====================\n====================\nIPIF bussy adding packet to buffer");
                packet_buffer.Add(p);
                return;
            }
            sending = true;
            Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > Sending packet set settings:\n{0}", p.ToString());
            Time = 0;
            sock.Send(p.getData());
        }

        /// <summary>
        /// Appends the new chunk to indata and cuts packets from its front until it is empty or a
        /// parse fails; each valid packet sets the sequence number and is handled by command.
        /// Afterwards, if no request is pending, the timeout count is reset and the next queued
        /// packet goes out.
        /// </summary>
        private void DataReceivedEv(byte[] d)
        {            
            string s = "";
            
            byte[] bt = new byte[d.Length + indata.Length];
            Array.Copy(indata, 0, bt, 0, indata.Length);
            Array.Copy(d, 0, bt, indata.Length, d.Length);
            indata = bt;            
            // A placeholder marked as set, so the loop body runs at least once.
            KRBP krbp = new KRBP(null, null);
            krbp.@set = true;
            while (krbp.@set)
            {
                if (indata.Length == 0) break;
                krbp = new KRBP(indata, key);

                // Bytes the parser reports as consumed are dropped even when parsing failed; the
                // rest waits for the next chunk.
                byte[] bt2 = new byte[indata.Length - krbp.bytesProccessed];
                Array.Copy(indata, krbp.bytesProccessed, bt2, 0, bt2.Length);
                indata = bt2;

                if (krbp.@set)
                {
                    sqid = (ushort)(krbp.SQID + 1);
                    Console.WriteLine( DateTime.Now.ToString("HH-mm-ss") + " > Packet received:\n{0}", krbp.ToString());
                    
                    // An ERR payload carries a 3-byte code in bytes 3 to 5.
                    if (krbp.data != null && krbp.data.Length >= 6 && krbp.data[0] == 'E' && krbp.data[1] == 'R' && krbp.data[2] == 'R')
                    {
                        Console.WriteLine( DateTime.Now.ToString("HH-mm-ss") + " > ERROR: " + krbp.data[3].ToString("X2") + krbp.data[4].ToString("X2") + krbp.data[5].ToString("X2"));
                        string ee = "";
                        // Example: bytes 01 18 02 form 0x011802, reported as "SETTING NOT FOUND";
                        // codes without a case are shown in hex.
                        UInt32 e = (UInt32)krbp.data[3] << 16 | (UInt32)krbp.data[4] << 8 | krbp.data[5];
                        switch (e)
                        {
                            case 0x011800:
                                ee = "TABLE TO DEEP";
                                break;
                            case 0x011801:
                                ee = "OUT OF MEMORY";
                                break;
                            case 0x011802:
                                ee = "SETTING NOT FOUND";
                                break;
                            case 0x011803:
                                ee = "NOT ALL SETTINGS SET";
                                break;
                            case 0x011804:
                                ee = "SERVICE MODE REQUIRED";
                                break;
                            case 0x011805:
                                ee = "UNKNOWN";
                                break;
                            case 0x011806:
                                ee = "USER HAVE NO RIGHT";
                                break;
                            case 20:
                                ee = "SERVICE MODE REQUIRED";
                                break;
                            case 3:
                                ee = "CHECK SUM ERROR, TRY RECONNECT";
                                break;
                            default:
                                ee = "CODE "+ e.ToString("X8");
                                break;
                        }
                        // An error reply ends the request as a timeout does, so the next queued
                        // packet is sent.
                        Timeout("Error: "+ee);

                        errCnt++;
                        if (errCnt > 10) Disconnect();
                    }
                    else
                    {
                        errCnt = 0;
                        switch (krbp.CMD)
                        {
                            case KRBP.CMD_READY:
                                ready_received = true;
                                Console.WriteLine( DateTime.Now.ToString("HH-mm-ss") + " > ---\nPacket READY received\n");

                                // A READY packet ends whatever request is pending.
                                sending = false;
                                break;
                            case KRBP.CMD_REGISTER:
                                Console.WriteLine( DateTime.Now.ToString("HH-mm-ss") + " > Packet REGISTER received\n");
                                // A reply starting with 'E' is taken as a rejection: the code is
                                // only logged and key, usrid and ready stay unchanged.
                                if (krbp.data.Length > 0 && krbp.data[0] == 'E')
                                {
                                    if (krbp.data.Length >= 6)
                                        s += "ERROR: " + krbp.data[3].ToString("X2") + krbp.data[4].ToString("X2") + krbp.data[5].ToString("X2") + "\n";
                                    sending = false;
                                    break;
                                }
                                try
                                {
                                    byte[] pub_x = new byte[0];
                                    byte[] pub_y = new byte[0];
                                    bool pass_recv = false;
                                    UInt32 assid = 15;                                    
                                    byte enc_prefered = 255;
                                    // Walks fields in the AddField layout; it stops on a truncated
                                    // header, a zero length or a length past the end, and skips to
                                    // the next field by length plus 2.
                                    for (int i = 0; i < krbp.data.Length; )
                                    {
                                        if (i + 3 > krbp.data.Length)
                                            break;
                                        UInt16 le = BitConverter.ToUInt16(krbp.data, i);
                                        if (le == 0 || i + 2 + le > krbp.data.Length)
                                            break;
                                        // Length minus the id byte gives the data size.
                                        UInt16 dlen = (UInt16)(le - 1);
                                        byte fid = krbp.data[i + 2];                                        
                                        switch (fid)
                                        {
                                            case 2:
                                                //field found public key x                                            
                                                pub_x = new byte[dlen + 1];
                                                pub_x[0] = 0;
                                                Array.Copy(krbp.data, i + 3, pub_x, 1, dlen);
                                                s += "public key x:\n";
                                                foreach (byte b in pub_x)
                                                    s += b.ToString("X2");
                                                s += "\n";
                                                break;
                                            case 3:
                                                //field found public key y
                                                pub_y = new byte[dlen + 1];
                                                pub_y[0] = 0;
                                                Array.Copy(krbp.data, i + 3, pub_y, 1, dlen);
                                                s += "public key y:\n";
                                                foreach (byte b in pub_y)
                                                    s += b.ToString("X2");
                                                s += "\n";
                                                break;
                                            case 4:
                                                //filed found assigned id
                                                if (dlen < 4)
                                                    break;
                                                // Read in the machine's byte order; if no usable
                                                // field arrives, the id stays 15.
                                                assid = BitConverter.ToUInt32(krbp.data, i + 3);
                                                s += "assigned id: " + assid.ToString("X8") + "\n";
                                                break;
                                            case 6:
                                                //field found assigned pass
                                                if (dlen != 16)
                                                    break;
                                                key = new byte[16];
                                                pass_recv = true;
                                                Array.Copy(krbp.data, i + 3, key, 0, dlen);
                                                s += "assigned pass:\n";
                                                foreach (byte b in key)
                                                    s += b.ToString("X2");
                                                s += "\n";
                                                break;
                                            case 7:
                                                if (dlen < 1)
                                                    break;
                                                enc_prefered = krbp.data[i + 3];
                                                break;
                                            default:
                                                break;
                                        }
                                        i += le + 2;
                                    }
                                    // Key agreement wins when both coordinates arrived: the key
                                    // becomes the first 16 bytes of the derived password and ENC
                                    // becomes 2. If it throws, ready is not set, though a key from
                                    // field 6 may already be stored.
                                    if (pub_x.Length > 0 && pub_y.Length > 0)
                                    {
                                        try
                                        {
                                            ECC.GenerateSecret(pub_x, pub_y);
                                            ready = true;
                                            usrid = assid;
                                            ENC = 2;
                                            s += "shared secret:\n";
                                            foreach (byte b in ECC.MySecret)
                                                s += b.ToString("X2");
                                            s += "\n";
                                            key = new byte[16];
                                            Array.Copy(ECC.MyPassword, 0, key, 0, 16);
                                        }
                                        catch
                                        {
                                            s += "Key generation failed\n";
                                        }
                                    }
                                    else if (pass_recv == true)
                                    {
                                        // Password-only registration; ENC is 255 unless field 7
                                        // supplied a value.
                                        ready = true;
                                        usrid = assid;
                                        ENC = enc_prefered;
                                    }
                                    else
                                        s += "Invalid other side public key or no pass assigned\n";
                                }
                                catch
                                {
                                    s += "Command parsing failed\n";
                                }
                                // The request ends whatever the parse result.
                                sending = false;
                                break;
                            case KRBP.CMD_GET_SETTINGS:
                                Console.WriteLine( DateTime.Now.ToString("HH-mm-ss") + " > Packet GET SETTINGS received\n");
                                List<usep_field> settings = USEP.GetFieldsFromData(new List<byte[]>() { krbp.data });
                                // When InfoReceivedCallback has a subscriber, fields go only there
                                // and only if they match the GetInfo types;
                                // SettingsReceivedCallback gets them only when no info handler is
                                // attached. An empty or null list raises neither.
                                if (settings != null && settings.Count > 0)
                                    if (InfoReceivedCallback != null)
                                    {
                                        if (checkIfGetInfoArrived(settings))
                                            InfoReceivedCallback(settings);
                                    }
                                    else
                                        SettingsReceivedCallback?.Invoke(settings);
                                sending = false;
                                break;
                            case KRBP.CMD_GET_SETTINGS_PRT:
                                // Field 1 (one-byte last flag) and field 2 (2-byte part number)
                                // are read only for logging and PartsReceived.
                                byte[] last = data_field.Extract(krbp.data, 1);
                                byte[] part = data_field.Extract(krbp.data, 2);

                                string last_s = " last - ";
                                if (last != null && last.Length == 1)
                                {
                                    if (last[0] == 0)
                                        last_s = " not last ";
                                    else
                                        last_s = " last ";
                                }
                                string part_s = " part - ";
                                if (part != null && part.Length == 2)
                                {
                                    PartsReceived = BitConverter.ToUInt16(part, 0);
                                    part_s = " part: " + PartsReceived.ToString();
                                }
                                s += "CMD_GET_SETTINGS_PRT answer received," + last_s + part_s + "\n";
                                s += BitConverter.ToString(krbp.data) + "\n\n";
                                Console.WriteLine( DateTime.Now.ToString("HH-mm-ss") + " > CMD_GET_SETTINGS_PRT answer received,"+ last_s + part_s + "\n");
                                usep_settings_prts.Add(krbp.data);
                                // Each part restarts the timeout window, so a long transfer stays
                                // alive while parts keep arriving.
                                Time = 0;
                                if (usep_settings_prts.Count > 0)
                                    if (USEP.LastDataPartReceived(usep_settings_prts))
                                    {
                                        // If a timeout already ended the request, the joined
                                        // result is discarded.
                                        if (!sending)
                                        {
                                            Console.WriteLine( DateTime.Now.ToString("HH-mm-ss") + " > All settings received but time out already triggered\n");
                                            break;
                                        }
                                        string err = "";
                                        List<byte[]> Data = USEP.ExtractDataParts(usep_settings_prts, ref err);
                                        if (Data != null)
                                        {
                                            List<usep_field> sett = USEP.GetFieldsFromData(Data);
                                            SettingsReceivedCallback?.Invoke(sett);
                                            sending = false;
                                        }
                                        else
                                        {
                                            // A part set that cannot be joined ends the request as
                                            // a timeout with the reason from USEP.
                                            Timeout("Error: " + err);
                                            Console.WriteLine( DateTime.Now.ToString("HH-mm-ss") + " > " + err + "\n");
                                            break;
                                        }
                                    }
                                break;
                            case KRBP.CMD_SET_SETTINGS:
                                sending = false;
                                if (SettingsSaved != null)
                                    SettingsSaved();
                                break;
                            default:
                                // Unknown commands are only logged; a pending request then ends
                                // only by timeout.
                                Console.WriteLine( DateTime.Now.ToString("HH-mm-ss") + " > SOME CMD received: 0x{0}\n", krbp.CMD.ToString("X4"));
                                break;
                        }
                    }
                }
                else
                {
                    Console.WriteLine( DateTime.Now.ToString("HH-mm-ss") + " > Packet parsing failed, Error: {0}\n", krbp.error);
                    // Parsing stops here; leftover bytes wait for more data.
                    break;
                }
            }
            if (!sending)
            {
                timeoutCnt = 0;
                SendPacketFromBuffer();
            }
            return;            
        }
        // This event occurres when the connection has been established.
        private void ConnectedEv()
        {
        }
    }
}
