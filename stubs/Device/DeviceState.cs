// Stand-in for the device: what it holds and how it answers, shared by its TCP and USB sides.
// Setting records are the program's own usep_field / USEP classes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using WL800_Loader;

namespace DeviceStandIn
{
    class DeviceState
    {
        public string Name = "WLANP-100", Serial = "WP0001", Modem = "ESP8266 AT v1.7", PanelPass = "1234";
        public uint Sn = 100200;
        public byte[] Fw = { 2, 5 }, ProdDate = { 13, 12, 26 };
        public ushort TcpPartSize = 256;
        public const ushort UsbPartSize = 60;
        public byte InputsMask = 0x1F, Voltage = 130;
        public bool ModemSilent;

        List<usep_field> initial, tree;
        byte mode, ap, forceWifi, online, pcPassStatus = 1;
        bool[] outs = new bool[3];
        bool modemOn = true;
        DateTime lastTs, registerAt = DateTime.MaxValue, pcPassAt = DateTime.MaxValue;
        ushort logNr;
        readonly List<usep_field> log = new List<usep_field>();
        public readonly object Lock = new object();

        public void Load(string path)
        {
            initial = new List<usep_field>();
            foreach (string line in File.ReadAllLines(path))
            {
                string l = line.Trim();
                if (l.Length == 0 || l.StartsWith("/")) continue;
                string[] t = l.Split(' ');
                List<ushort> p = t.Take(t.Length - 1).Select(x => Convert.ToUInt16(x, 16)).ToList();
                Set(initial, p, USEP.StringToByteArray(t[t.Length - 1]));
            }
            tree = initial.Select(f => f.Clone()).ToList();
            Log(0x71, new byte[0]);
            Log(0x06, new byte[] { 3, 0x00, 43 });
        }

        static void Set(List<usep_field> level, List<ushort> path, byte[] val)
        {
            usep_field f = level.FirstOrDefault(x => x.type == path[0]);
            if (path.Count == 1)
            {
                if (f == null) level.Add(new usep_field(path[0], false, false, false, new List<object>() { val }));
                else f.data = new List<object>() { val };
                return;
            }
            if (f == null)
            {
                f = new usep_field(path[0], false, true, false, new List<object>());
                level.Add(f);
            }
            List<usep_field> ch = f.data.Cast<usep_field>().ToList();
            Set(ch, path.Skip(1).ToList(), val);
            f.data = ch.Cast<object>().ToList();
        }

        static usep_field Leaf(ushort t, params byte[] v) { return new usep_field(t, false, false, false, new List<object>() { v }); }
        static usep_field Node(ushort t, IEnumerable<usep_field> ch) { return new usep_field(t, false, true, false, ch.Cast<object>().ToList()); }

        /// <summary>
        /// A module-log record: a numbered container holding one record of the given kind; a
        /// timestamp record goes first when the second has changed.
        /// </summary>
        public void Log(ushort kind, byte[] val)
        {
            lock (Lock)
            {
                DateTime now = DateTime.Now;
                if (kind != 0x01 && now.ToString("HHmmss") != lastTs.ToString("HHmmss"))
                {
                    lastTs = now;
                    Log(0x01, new byte[] { (byte)now.Hour, (byte)now.Minute, (byte)now.Second, 0 });
                }
                log.Add(Node(logNr++, new[] { Leaf(kind, val) }));
            }
        }

        public void LogText(string s) { Log(0x02, Encoding.UTF8.GetBytes(s)); }

        /// <summary>
        /// Takes the waiting log records, at most max bytes of them when max is given.
        /// </summary>
        public List<usep_field> TakeLog(int max)
        {
            lock (Lock)
            {
                List<usep_field> r = new List<usep_field>();
                int len = 0;
                while (log.Count > 0)
                {
                    int l = USEP.GetDataFromFields(new List<usep_field>() { log[0] }, int.MaxValue)[0].Length;
                    if (r.Count > 0 && len + l > max) break;
                    len += l;
                    r.Add(log[0]);
                    log.RemoveAt(0);
                }
                return r;
            }
        }

        public byte[] AllSettings()
        {
            lock (Lock) return Stream(tree);
        }

        public static byte[] Stream(List<usep_field> f)
        {
            return f.Count == 0 ? new byte[0] : USEP.GetDataFromFields(f, int.MaxValue)[0];
        }

        /// <summary>
        /// The fields of the asked types: identity, state and settings alike; null when none is
        /// known.
        /// </summary>
        public List<usep_field> Get(IEnumerable<ushort> types, ushort partSize)
        {
            List<usep_field> r = new List<usep_field>();
            lock (Lock)
                foreach (ushort t in types)
                {
                    usep_field f = Info(t, partSize) ?? tree.FirstOrDefault(x => x.type == t)?.Clone();
                    if (f != null) r.Add(f);
                }
            return r.Count == 0 ? null : r;
        }

        usep_field Info(ushort t, ushort partSize)
        {
            Func<bool[], IEnumerable<usep_field>> bits = b => b.Select((v, i) => Node((ushort)i, new[] { Leaf(0, (byte)(v ? 1 : 0)) }));
            switch (t)
            {
                case 2: return Leaf(2, BitConverter.GetBytes(partSize));
                case 3: return Leaf(3, Fw);
                case 4: return Leaf(4, ProdDate);
                case 7: return Leaf(7, Encoding.ASCII.GetBytes(Name));
                case 9: return Leaf(9, BitConverter.GetBytes(Sn));
                case 0xA: return Leaf(0xA, Encoding.ASCII.GetBytes("\"" + Modem + "\""));
                case 0x203: return Leaf(0x203, online);
                case 0x413: return Leaf(0x413, pcPassStatus);
                case 0x601: return Node(0x601, TakeLog(int.MaxValue));
                case 0x600:
                    bool[] ins = Enumerable.Range(0, 5).Select(i => mode != 0 && (InputsMask & (1 << i)) != 0).ToArray();
                    return Node(0x600, new[] { Leaf(0, mode), Node(1, bits(outs)), Node(2, bits(ins)),
                        Node(3, new[] { Leaf(0, Voltage) }), Leaf(6, ap), Leaf(9, forceWifi) });
            }
            return null;
        }

        /// <summary>
        /// A write: test commands (0x0600), register on server (0x0201) or settings merged into
        /// the tree. Returns false for a type the device does not have.
        /// </summary>
        public bool Write(List<usep_field> fields)
        {
            lock (Lock)
            {
                foreach (usep_field f in fields)
                {
                    if (f.type == 0x0600) { foreach (usep_field c in f.Children) Command(c); continue; }
                    if (f.type == 0x0201)
                    {
                        LogText("Registering on server");
                        registerAt = DateTime.Now.AddSeconds(2);
                        continue;
                    }
                    usep_field have = tree.FirstOrDefault(x => x.type == f.type);
                    if (have == null) return false;
                    Merge(have, f);
                    if (f.type == 0x410)
                    {
                        pcPassStatus = 0;
                        pcPassAt = DateTime.Now.AddSeconds(3);
                    }
                }
                return true;
            }
        }

        static void Merge(usep_field have, usep_field f)
        {
            if (!f.havechild) { have.data = new List<object>() { f.getBytes() }; return; }
            foreach (usep_field c in f.Children)
            {
                usep_field h = have.Children.FirstOrDefault(x => x.type == c.type);
                if (h == null) have.data.Add(c.Clone());
                else Merge(h, c);
            }
        }

        static byte Val(usep_field f)
        {
            while (f.havechild) f = f.Children.First();
            byte[] b = f.getBytes();
            return b.Length > 0 ? b[0] : (byte)0;
        }

        void Command(usep_field c)
        {
            switch (c.type)
            {
                case 0x0000: mode = Val(c); LogText("Test mode " + mode); break;
                case 0x0001: foreach (usep_field o in c.Children) if (o.type < outs.Length) outs[o.type] = Val(o) != 0; break;
                case 0x0003:
                    foreach (usep_field o in c.Children) { Voltage = Val(o); LogText("Voltage calibration " + o.type + ": " + Voltage / 10.0); }
                    break;
                case 0x0006: ap = Val(c); LogText(ap != 0 ? "AP on" : "AP off"); break;
                case 0x0007:
                    tree = initial.Select(f => f.Clone()).ToList();
                    mode = ap = forceWifi = 0;
                    LogText("Factory defaults restored");
                    Log(0x06, new byte[] { 3, 0x00, 43 });
                    break;
                case 0x0009: forceWifi = Val(c); LogText(forceWifi != 0 ? "Force WiFi on" : "Force WiFi off"); break;
                case 0x000A:
                    modemOn = Val(c) == 2;
                    LogText(modemOn ? "Modem power on" : "Modem power off");
                    Flags();
                    if (modemOn) AtExchange("AT");
                    if (modemOn && !ModemSilent) AtExchange("AT+GMR");
                    break;
                case 0x000B:
                    byte[] b = c.getBytes();
                    AtExchange(Encoding.ASCII.GetString(b, 1, b.Length - 1));
                    break;
            }
        }

        /// <summary>
        /// The flags record: power (on, enabled, modem powered 0x04, modem running 0x08), control
        /// (0x2000 modem update mode while the modem is off), status and Wi-Fi signal.
        /// </summary>
        void Flags()
        {
            byte[] flags = new byte[16];
            flags[0] = (byte)(modemOn ? 0x0F : 0x03);
            flags[3] = (byte)(modemOn ? 0 : 0x20);
            flags[4] = 0x0B;
            flags[15] = 70;
            Log(0x03, flags);
        }

        void AtExchange(string at)
        {
            Log(0x44, Encoding.ASCII.GetBytes(at));
            if (!modemOn || ModemSilent) return;
            if (at.StartsWith("AT+GMR")) Log(0x45, Encoding.ASCII.GetBytes(Modem));
            Log(0x45, Encoding.ASCII.GetBytes("OK"));
        }

        /// <summary>
        /// Once a second: pending answers, a flags record, and a silent modem's unanswered AT.
        /// </summary>
        public void Tick()
        {
            lock (Lock)
            {
                DateTime now = DateTime.Now;
                if (now >= registerAt) { registerAt = DateTime.MaxValue; online = 1; LogText("Registered on server"); }
                if (now >= pcPassAt)
                {
                    pcPassAt = DateTime.MaxValue;
                    byte[] p = tree.First(x => x.type == 0x410).getBytes();
                    pcPassStatus = (byte)(BitConverter.ToUInt16(p, 0).ToString("X4") == PanelPass.PadLeft(4, '0') ? 1 : 2);
                }
                if (modemOn && ModemSilent) Log(0x44, Encoding.ASCII.GetBytes("AT"));
                if (now.Second % 5 == 0) Flags();
            }
        }
    }
}
