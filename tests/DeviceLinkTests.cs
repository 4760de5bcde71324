/*
 * Tests the two transport classes without the window: IPIF over TCP against the device process,
 * and UsbHidPort against its USB device. On IPIF, Register must reach ready before GetInfo,
 * GetAllSettings or SetSettings are used. Replies arrive through the SettingsReceivedCallback and
 * SettingsSaved events, so each step resets its flag and then polls. The HID test builds raw
 * 65-byte reports and decodes them with the same USEP and data_field helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UsbLibrary;
using WL800_Loader;
using Xunit;

namespace WL800_Loader.Tests
{
    public class DeviceLinkTests
    {
        /// <summary>
        /// This is the path of field types that GetData follows into nested fields. It matches the
        /// nesting 0x80 &gt; 0 &gt; 2 of the field w built below.
        /// </summary>
        static readonly List<ushort> ip = new List<ushort>() { 0x80, 0x00, 0x02 };

        [Fact]
        public void Ipif_registers_reads_info_and_parted_settings_and_writes()
        {
            // "--part 200" makes the device split its settings reply, which PartsReceived > 3
            // later confirms.
            using (DeviceProcess dev = new DeviceProcess("--part 200"))
            {
                IPIF link = new IPIF();
                List<usep_field> got = null;
                bool saved = false;
                int reads = 0;
                link.SettingsReceivedCallback += s => { got = s; reads++; };
                link.SettingsSaved += () => saved = true;
                link.ConnectDirect("127.0.0.1", dev.Port.ToString());
                Assert.True(Pump.Until(() => link.connected));
                link.Register();
                Assert.True(Pump.Until(() => link.ready));

                // The fields arrive later through SettingsReceivedCallback, so got is polled after
                // the call returns.
                Assert.True(link.GetInfo(new List<ushort>() { 7, 9 }));
                Assert.True(Pump.Until(() => got != null));
                Assert.Equal("WLANP-100", Encoding.ASCII.GetString(got.First(f => f.type == 7).getBytes()));

                got = null;
                link.GetAllSettings();
                Assert.True(Pump.Until(() => got != null));
                Assert.True(link.PartsReceived > 3);
                Assert.Equal(new byte[] { 1, 0, 0, 127 }, got.First(f => f.type == 0x80).GetData(ip));

                usep_field w = new usep_field(0x80, false, true, false, new List<object>() {
                    new usep_field(0, false, true, false, new List<object>() { new usep_field(2, false, false, false, new List<object>() { new byte[] { 9, 1, 168, 192 } }) }) });
                // Only the first element returned by GetDataFromFields is sent, so the write
                // relies on fitting in one element at size 200.
                link.SetSettings(USEP.GetDataFromFields(new List<usep_field>() { w }, 200)[0]);
                Assert.True(Pump.Until(() => saved));
                got = null;
                link.GetAllSettings();
                Assert.True(Pump.Until(() => got != null));
                Assert.Equal(new byte[] { 9, 1, 168, 192 }, got.First(f => f.type == 0x80).GetData(ip));

                // a write and a read queued behind a running read: the second read gets the new value
                reads = 0;
                ((usep_field)((usep_field)w.data[0]).data[0]).data[0] = new byte[] { 10, 1, 168, 192 };
                link.GetAllSettings();
                link.SetSettings(USEP.GetDataFromFields(new List<usep_field>() { w }, 200)[0]);
                link.GetAllSettings();
                // reads counts callbacks, and two reads are queued around the write. Only the last
                // one, left in got, must show the new value, which proves the queued requests run
                // in order.
                Assert.True(Pump.Until(() => reads == 2));
                Assert.Equal(new byte[] { 10, 1, 168, 192 }, got.First(f => f.type == 0x80).GetData(ip));

                // the device closes the connection: the link reads as down
                dev.Dispose();
                Assert.True(Pump.Until(() => !link.connected, 5000));
                link.Disconnect();
            }
        }

        [Fact]
        public void Usb_hid_port_reads_parts_and_writes_with_acknowledge()
        {
            using (DeviceProcess dev = new DeviceProcess())
            {
                UsbHidPort port = new UsbHidPort() { VendorId = 0x6B72, ProductId = 0x4851 };
                List<byte[]> reports = new List<byte[]>();
                // reports is locked at every access because the handler may run apart from the
                // test thread.
                port.OnDataRecieved += (s, a) => { lock (reports) reports.Add(a.data); };
                port.CheckDevicePresent();
                Assert.Equal("WLANP-100", port.Product_String);

                // Builds a 65-byte report: byte 0 stays zero, then type, index and payload length,
                // with the payload from byte 4. For type 0x71 it waits until a reply converted by
                // Convert1BTo2BFormat is flagged as the last part. It returns whatever arrived,
                // even after a timeout.
                Func<byte, byte, byte[], List<byte[]>> ask = (type, idx, payload) =>
                {
                    lock (reports) reports.Clear();
                    byte[] r = new byte[65];
                    r[1] = type; r[2] = idx; r[3] = (byte)payload.Length;
                    Array.Copy(payload, 0, r, 4, payload.Length);
                    port.SpecifiedDevice.SendData(r);
                    Pump.Until(() => { lock (reports) return reports.Any(x => x[1] == type && (type != 0x71 || USEP.IsThisLastDataPart(data_field.Convert1BTo2BFormat(x, 3)))); });
                    lock (reports) return reports.Where(x => x[1] == type).ToList();
                };
                Func<List<usep_field>> readAll = () =>
                {
                    string err = "";
                    // Every part is converted from offset 3 before ExtractDataParts joins them.
                    // err receives any error text, and GetFieldsFromData parses the joined data.
                    List<byte[]> parts = ask(0x71, 1, new byte[0]).Select(x => data_field.Convert1BTo2BFormat(x, 3)).ToList();
                    return USEP.GetFieldsFromData(USEP.ExtractDataParts(parts, ref err));
                };
                Assert.Equal(new byte[] { 1, 0, 0, 127 }, readAll().First(f => f.type == 0x80).GetData(ip));

                // Field 0x249 carries 4321 as the two bytes from BitConverter, so the later read
                // compares the same encoding.
                byte[] wr = USEP.GetDataFromFields(new List<usep_field>() { new usep_field(0x249, false, false, false, new List<object>() { BitConverter.GetBytes((ushort)4321) }) }, 60)[0];
                // The single type-0x72 reply echoes the index 7 in byte 2.
                Assert.Equal(7, ask(0x72, 7, wr).Single()[2]);
                Assert.Equal(4321, BitConverter.ToUInt16(readAll().First(f => f.type == 0x249).getBytes(), 0));
                port.Dispose();
            }
        }
    }
}
