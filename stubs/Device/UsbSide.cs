// Stand-in for the device's USB HID side and for the USB test jig, on the channel that
// stubs/UsbLibrary.cs describes: a connection sends VID and PID (u16 LE each), gets 1 + product
// and serial strings (u8 length, UTF-8) or 0, then 64-byte reports go both ways.
// Device reports: [type][index][payload]; 0x71 read (payload [length][request records], none =
// all settings) answered by 0x71 parts in the compact form [u8 length][u8 type][value]; 0x72
// write ([length][records]) acknowledged with the index echoed; 0x73 log records pushed.
// Jig reports: [0x40][command][...], answered [0x40][command][status 0x64 or 0][data].
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using WL800_Loader;

namespace DeviceStandIn
{
    class UsbSide
    {
        public const ushort DevVid = 0x6B72, DevPid = 0x4851, JigVid = 0x4B52, JigPid = 0x4352;
        readonly DeviceState dev;
        readonly int port;
        public bool Plugged = true, JigPlugged = true;
        public float JigVolts = 13.0f;
        bool jigOn;

        public UsbSide(DeviceState dev, int port)
        {
            this.dev = dev;
            this.port = port;
        }

        public void Start() { Program.Listen(port, Session); }

        static byte[] Read(NetworkStream s, int n)
        {
            byte[] b = new byte[n];
            for (int got = 0; got < n; )
            {
                int r = s.Read(b, got, n - got);
                if (r <= 0) throw new Exception("closed");
                got += r;
            }
            return b;
        }

        static byte[] Str(string s)
        {
            byte[] b = Encoding.UTF8.GetBytes(s);
            return new[] { (byte)b.Length }.Concat(b).ToArray();
        }

        void Session(TcpClient client)
        {
            NetworkStream s = client.GetStream();
            object wlock = new object();
            Action<byte[]> send = r => { byte[] w = new byte[64]; Array.Copy(r, w, Math.Min(64, r.Length)); lock (wlock) s.Write(w, 0, 64); };
            try
            {
                byte[] id = Read(s, 4);
                ushort vid = BitConverter.ToUInt16(id, 0), pid = BitConverter.ToUInt16(id, 2);
                bool isDev = vid == DevVid && pid == DevPid && Plugged, isJig = vid == JigVid && pid == JigPid && JigPlugged;
                if (!isDev && !isJig) { s.WriteByte(0); client.Close(); return; }
                byte[] hello = new byte[] { 1 }.Concat(isDev ? Str(dev.Name).Concat(Str(dev.Serial)) : Str("CANREADER2").Concat(Str("J0001"))).ToArray();
                s.Write(hello, 0, hello.Length);
                if (isDev)
                    new Thread(() => PushLog(send, client)) { IsBackground = true }.Start();
                while (true)
                {
                    byte[] r = Read(s, 64);
                    if (isDev) Device(r, send);
                    else Jig(r, send);
                }
            }
            catch (Exception) { }
            client.Close();
        }

        void Device(byte[] r, Action<byte[]> send)
        {
            byte[] payload = r.Skip(3).Take(r[2]).ToArray();
            if (r[0] == 0x71)
            {
                byte[] stream;
                if (payload.Length == 0) stream = dev.AllSettings();
                else
                {
                    List<usep_field> f = dev.Get(USEP.GetFieldsFromData(new List<byte[]>() { payload }).Select(t => t.type), DeviceState.UsbPartSize);
                    stream = f == null ? new byte[0] : DeviceState.Stream(f);
                }
                int chunk = 62 - 3 - 4 - 2, n = Math.Max(1, (stream.Length + chunk - 1) / chunk);
                for (int i = 0; i < n; i++)
                {
                    byte[] c = stream.Skip(i * chunk).Take(chunk).ToArray();
                    byte[] part = new byte[] { 2, 1, (byte)(i == n - 1 ? 1 : 0), 3, 2 }.Concat(BitConverter.GetBytes((ushort)(i + 1)))
                        .Concat(new[] { (byte)(c.Length + 1), (byte)3 }).Concat(c).ToArray();
                    send(new byte[] { 0x71, r[1] }.Concat(part).ToArray());
                }
            }
            else if (r[0] == 0x72)
            {
                if (dev.Write(USEP.GetFieldsFromData(new List<byte[]>() { payload })))
                    send(new byte[] { 0x72, r[1] });
            }
        }

        void PushLog(Action<byte[]> send, TcpClient client)
        {
            byte idx = 0;
            while (client.Connected)
            {
                Thread.Sleep(200);
                List<usep_field> recs = dev.TakeLog(62 - 4);
                if (recs.Count == 0) continue;
                byte[] rec = DeviceState.Stream(new List<usep_field>() { new usep_field(0x601, false, true, false, recs.Cast<object>().ToList()) });
                try { send(new byte[] { 0x73, idx++ }.Concat(rec).ToArray()); }
                catch (Exception) { return; }
            }
        }

        void Jig(byte[] r, Action<byte[]> send)
        {
            if (r[0] != 0x40) return;
            switch (r[1])
            {
                case 0x34: send(new byte[] { 0x40, 0x34, 1 }); break;
                case 0x10:
                    jigOn = r[2] != 0;
                    send(new byte[] { 0x40, 0x10, (byte)(jigOn ? 0x64 : 0) });
                    break;
                case 0x12:
                    if (!jigOn) { send(new byte[] { 0x40, 0x12, 0 }); break; }
                    // Seven ADC channels, 12 bit, big-endian: 0 supply (x 77/15), 3 the 3.3 V
                    // reference, 5 lock, 6 unlock.
                    ushort[] adc = { (ushort)Math.Round(JigVolts * 15 / 77 / 3.3 * 4096), 0, 0, 1490, 0, 1200, 2400 };
                    send(new byte[] { 0x40, 0x12, 0x64 }.Concat(adc.SelectMany(a => new[] { (byte)(a >> 8), (byte)a })).ToArray());
                    break;
                case 0x13: send(new byte[] { 0x40, 0x13, 0x64 }); break;
            }
        }
    }
}
