// Stand-in for the device's TCP side: KRBP packets (the program's IPControl.KRBP) with
// registration by ECDH (the program's EC_Crypto), info, read all in parts, write and errors.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using IPControl;
using WL800_Loader;

namespace DeviceStandIn
{
    class TcpSide
    {
        readonly DeviceState dev;
        readonly int port;

        public TcpSide(DeviceState dev, int port)
        {
            this.dev = dev;
            this.port = port;
        }

        public void Start() { Program.Listen(port, Session); }

        void Session(TcpClient client)
        {
            NetworkStream s = client.GetStream();
            byte[] key = null, buf = new byte[0], rd = new byte[16384];
            byte enc = 0;
            try
            {
                while (true)
                {
                    int n = s.Read(rd, 0, rd.Length);
                    if (n <= 0) break;
                    buf = buf.Concat(rd.Take(n)).ToArray();
                    while (buf.Length >= 25)
                    {
                        KRBP p = new KRBP(buf, key);
                        if (!p.set && p.bytesProccessed == 0) break;
                        buf = buf.Skip((int)p.bytesProccessed).ToArray();
                        if (!p.set) continue;
                        Action<ushort, byte[]> reply = (cmd, d) => { byte[] w = new KRBP(0, 0, enc, p.SQID, cmd, d, key).getData(); s.Write(w, 0, w.Length); };
                        switch (p.CMD)
                        {
                            case 262:
                                EC_Crypto ecc = new EC_Crypto();
                                byte[] x = Field(p.data, 2), y = Field(p.data, 3);
                                ecc.GenerateSecret(new byte[1].Concat(x).ToArray(), new byte[1].Concat(y).ToArray());
                                byte[] r = AddField(AddField(AddField(new byte[0], 2, ecc.GetPublicX()), 3, ecc.GetPublicY()), 4, BitConverter.GetBytes(0x10u));
                                reply(0x0106, r);
                                key = new byte[16];
                                Array.Copy(ecc.MyPassword, key, 16);
                                enc = 2;
                                dev.LogText("TCP user registered");
                                break;
                            case 283:
                                if (p.data.Length == 0)
                                {
                                    List<byte[]> parts = Parts(dev.AllSettings(), dev.TcpPartSize);
                                    if (parts == null) reply(283, dev.AllSettings());
                                    else foreach (byte[] part in parts) reply(0x011C, part);
                                    break;
                                }
                                List<usep_field> f = dev.Get(USEP.GetFieldsFromData(new List<byte[]>() { p.data }).Select(t => t.type), dev.TcpPartSize);
                                reply(283, f == null ? Err(0x011802) : DeviceState.Stream(f));
                                break;
                            case 285:
                                reply(285, dev.Write(USEP.GetFieldsFromData(new List<byte[]>() { p.data })) ? new byte[0] : Err(0x011802));
                                break;
                            default:
                                reply(p.CMD, Err(0x011805));
                                break;
                        }
                    }
                }
            }
            catch (Exception) { }
            client.Close();
        }

        static byte[] Err(uint code)
        {
            return new byte[] { (byte)'E', (byte)'R', (byte)'R', (byte)(code >> 16), (byte)(code >> 8), (byte)code };
        }

        /// <summary>
        /// Registration fields: [u16 length][u8 id][value], the length counting id and value.
        /// </summary>
        static byte[] Field(byte[] d, byte id)
        {
            for (int i = 0; i + 3 <= d.Length; i += 2 + BitConverter.ToUInt16(d, i))
                if (d[i + 2] == id) return d.Skip(i + 3).Take(BitConverter.ToUInt16(d, i) - 1).ToArray();
            return new byte[0];
        }

        static byte[] AddField(byte[] d, byte id, byte[] v)
        {
            return d.Concat(BitConverter.GetBytes((ushort)(v.Length + 1))).Concat(new[] { id }).Concat(v).ToArray();
        }

        /// <summary>
        /// The stream in answer parts (last flag, part number, chunk) of at most partSize bytes,
        /// or null when it fits one answer.
        /// </summary>
        public static List<byte[]> Parts(byte[] stream, int partSize)
        {
            if (stream.Length <= partSize) return null;
            int chunk = partSize - 15, n = (stream.Length + chunk - 1) / chunk;
            List<byte[]> r = new List<byte[]>();
            for (int i = 0; i < n; i++)
            {
                byte[] p = data_field.Apend(new byte[0], 1, new byte[] { (byte)(i == n - 1 ? 1 : 0) });
                p = data_field.Apend(p, 2, BitConverter.GetBytes((ushort)(i + 1)));
                r.Add(data_field.Apend(p, 3, stream.Skip(i * chunk).Take(chunk).ToArray()));
            }
            return r;
        }
    }
}
