/*
 * Tests three TCP link pieces: KRBP frames built with and without a key and parsed back, ECDH
 * agreement between two EC_Crypto objects, and the connected callback of IPControl.Socket against
 * a loopback port with and without a listener.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using IPControl;
using WL800_Loader;
using Xunit;

namespace WL800_Loader.Tests
{
    public class TcpLinkTests
    {
        [Fact]
        public void Krbp_frames_with_and_without_key_parse_back_and_tampering_fails()
        {
            // A 16-byte key holding the values 1 to 16; the enc 0 pass gives no key at all.
            byte[] key = Enumerable.Range(1, 16).Select(i => (byte)i).ToArray();
            byte[] data = data_field.Apend(data_field.Apend(new byte[0], 0x2), 0x600, new byte[] { 7, 8, 9 });
            foreach (byte enc in new byte[] { 2, 0 })
            {
                KRBP p = new KRBP(0x11, 0, enc, 0x1234, 283, data, enc == 0 ? null : key);
                // The sequence id is changed after construction, and the parsed frame must show
                // the new value.
                p.UpdateSQID(0x1235);
                byte[] wire = p.getData();
                // One extra byte is appended; bytesProccessed equal to the wire length shows that
                // parsing stops at the end of the frame.
                KRBP r = new KRBP(wire.Concat(new byte[] { 0x4B }).ToArray(), key);
                Assert.True(r.set, r.error);
                Assert.Equal(283, r.CMD);
                Assert.Equal(0x1235, r.SQID);
                Assert.Equal(data, r.data);
                Assert.Equal((uint)wire.Length, r.bytesProccessed);
                // With encryption on, the bytes from offset 16 must differ from the plain data.
                if (enc == 2) Assert.False(wire.Skip(16).Take(data.Length).SequenceEqual(data));
            }
            byte[] plain = new KRBP(0x11, 0, 0, 1, 283, data, null).getData();
            // One bit flipped in an unencrypted frame must be caught by the checksum.
            plain[27] ^= 1;
            KRBP bad = new KRBP(plain, null);
            Assert.False(bad.set);
            Assert.Equal("Wrong check sum", bad.error);
        }

        [Fact]
        public void Ecdh_sides_agree_when_a_coordinate_is_short()
        {
            EC_Crypto a = null;
            // Keys are generated until a public coordinate starts with a zero byte, up to 20000
            // tries; the length checks then show that such a coordinate is still 24 bytes long.
            for (int i = 0; i < 20000 && a == null; i++)
            {
                EC_Crypto t = new EC_Crypto();
                if (t.GetPublicX()[0] == 0 || t.GetPublicY()[0] == 0) a = t;
            }
            Assert.NotNull(a);
            EC_Crypto b = new EC_Crypto();
            Assert.Equal(24, a.GetPublicX().Length);
            Assert.Equal(24, a.GetPublicY().Length);
            // each side reads the other's coordinates with a leading zero, as IPIF does
            a.GenerateSecret(new byte[1].Concat(b.GetPublicX()).ToArray(), new byte[1].Concat(b.GetPublicY()).ToArray());
            // Both sides must derive the same 24-byte secret and the same password.
            b.GenerateSecret(new byte[1].Concat(a.GetPublicX()).ToArray(), new byte[1].Concat(a.GetPublicY()).ToArray());
            Assert.Equal(24, a.MySecret.Length);
            Assert.Equal(a.MySecret, b.MySecret);
            Assert.Equal(a.MyPassword, b.MyPassword);
        }
    
        [Fact]
        public void Socket_reports_connected_only_for_an_accepted_connection()
        {
            bool raised = false;
            IPControl.Socket s = new IPControl.Socket(d => { }, () => raised = true);
            int port = Pump.FreePort();
            s.Connect("127.0.0.1", port.ToString(), false);
            // Nothing listens on this port, so the attempt must fail without raising the callback;
            // Pump.Until keeps the message loop running while waiting.
            Assert.True(Pump.Until(() => s.Failed()));
            Assert.False(raised);
            TcpListener l = new TcpListener(IPAddress.Loopback, port);
            l.Start();
            // The same port now has a listener, so the callback must fire and Connected must hold.
            s.Connect("127.0.0.1", port.ToString(), false);
            Assert.True(Pump.Until(() => raised && s.Connected()));
            s.Close();
            l.Stop();
        }
    }
}
