/*
 * Drives the loader's main window end to end against a device process over three paths: USB, a
 * direct TCP connect, and a Wi-Fi scan and join. Each test starts a DeviceProcess and an App with
 * configuration entries. It then polls controls and link state through Pump.Until, because
 * connecting finishes asynchronously. DirectConnect is also used by the log tests and must finish
 * before anything that needs the settings. Settings files, the shared data folder and the
 * WLAN_SSIDS variable are changed only inside try/finally blocks, so later tests find them as they
 * were.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WL800_Loader.Tests
{
    public class ConnectionJobsTests
    {
        /// <summary>
        /// With no port or USB option given, the app picks up the device's USB side by itself:
        /// cbx_comm_mode moves to index 2 without any click, then the serial, device name and
        /// address fill in.
        /// </summary>
        [Fact]
        public void Usb_device_appears_shows_info_and_the_tabs_fill()
        {
            using (DeviceProcess dev = new DeviceProcess())
            using (App app = new App("NO_WIFI:1"))
            {
                // Pump.Until returns false on timeout instead of throwing, so every wait is
                // wrapped in Assert.True.
                Assert.True(Pump.Until(() => app.Get<ComboBox>("cbx_comm_mode").SelectedIndex == 2));
                Assert.True(Pump.Until(() => app.Get<Label>("lb_d_sn").Text == "SN: 100200"));
                // StartsWith is used because the label may carry more text after the version.
                Assert.StartsWith("WLANP-100 v2.05", app.Get<Label>("lb_d_dev").Text);
                Assert.True(Pump.Until(() => app.Get<TextBox>("tb_ip").Text == "127.0.0.1"));
                Assert.Contains("tp_ip", app.Tabs);
                // No messages were recorded, so the USB path completed without raising any message
                // to the user.
                Assert.Empty(app.Messages);
            }
        }
    
        /// <summary>
        /// Direct connect to the stand-in over TCP, as the user does it, until the settings are read.
        /// </summary>
        internal static void DirectConnect(App app, DeviceProcess dev)
        {
            // The address goes into the dialog's own tb_ip, which is a different control from the
            // main window's tb_ip that is checked afterwards.
            app.Click("btn_direct_conn");
            WifiDialogue d = app.Get<WifiDialogue>("wfd");
            Dialog.Ctl<TextBox>(d, "tb_ip").Text = "127.0.0.1";
            Dialog.Ctl<Button>(d, "btn_ok").PerformClick();
            // The dialog must be disposed and MyIpIf.ready must be set before the settings read,
            // shown by btn_save becoming enabled, can be awaited.
            Assert.True(Pump.Until(() => d.IsDisposed && app.C.MyIpIf.ready));
            Assert.True(Pump.Until(() => app.Get<TextBox>("tb_ip").Text == "127.0.0.1" && app.Get<Button>("btn_save").Enabled));
        }

        [Fact]
        public void Direct_connect_reads_info_and_settings_saves_the_address_and_disconnects()
        {
            // "--no-usb-device" leaves only the TCP path. IP_ADDR_DIRECT starts without an
            // address, so the one later found in settings_local.ini must have been written by the
            // connect.
            using (DeviceProcess dev = new DeviceProcess("--no-usb-device"))
            using (App app = new App("NO_WIFI:1", "PORT:" + dev.Port, "IP_ADDR_DIRECT:"))
            {
                DirectConnect(app, dev);
                Assert.True(Pump.Until(() => app.Get<Label>("lb_d_sn").Text == "SN: 100200"));
                Assert.Equal("Offline", app.Get<Label>("lb_d_online").Text);
                Assert.Contains("IP_ADDR_DIRECT:127.0.0.1", File.ReadAllLines(Path.Combine(Application.StartupPath, "settings_local.ini")));

                app.Click("btn_wifi_return_to_home");
                // This wait gets 8000 ms, longer than the default, because dropping the link
                // follows the return-home step.
                Assert.True(Pump.Until(() => !app.C.MyIpIf.connected, 8000));
                Assert.Empty(app.Messages);

                // settings read from settings.ini beside the program are saved to the shared folder, made when missing
                string shared = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "WLAN Loader"), aside = shared + ".aside";
                string ini = Path.Combine(Application.StartupPath, "settings.ini");
                // With settings_local.ini renamed, only settings.ini beside the program remains.
                // Moving the shared folder aside proves the save creates that folder when it is
                // missing.
                File.Move(Path.Combine(Application.StartupPath, "settings_local.ini"), ini);
                if (Directory.Exists(shared)) Directory.Move(shared, aside);
                try
                {
                    // A second DirectConnect on the same App shows that connecting works again
                    // after a return home.
                    DirectConnect(app, dev);
                    Assert.Contains("IP_ADDR_DIRECT:127.0.0.1", File.ReadAllLines(Path.Combine(shared, "settings.ini")));
                }
                finally
                {
                    // Cleanup runs in this order: the test's files are removed before the original
                    // folder is moved back, so the original is never deleted.
                    File.Delete(ini);
                    if (Directory.Exists(shared)) Directory.Delete(shared, true);
                    if (Directory.Exists(aside)) Directory.Move(aside, shared);
                }
            }
        }
    
        /// <summary>
        /// Keeps the first interface's networks flagged Connected. Single throws unless exactly one
        /// network matches, so this also checks that only one is connected.
        /// </summary>
        static string ConnectedSsid(App app)
        {
            return app.C.client.Interfaces[0].GetAvailableNetworkList(0)
                .Where(n => (n.flags & NativeWifi.Wlan.WlanAvailableNetworkFlags.Connected) != 0)
                .Select(n => CoreFunc.GetStringForSSID(n.dot11Ssid)).Single();
        }

        /// <summary>
        /// Scans and joins the one device access point listed, until the device is registered.
        /// </summary>
        static void JoinDeviceAp(App app)
        {
            app.Click("btn_wifiScan");
            WifiDialogue d = app.Get<WifiDialogue>("wfd");
            ListBox list = Dialog.Ctl<ListBox>(d, "lbx_list");
            // Exactly one entry is expected, since the dialog lists only the device network out of
            // those in WLAN_SSIDS.
            Assert.True(Pump.Until(() => list.Items.Count == 1));
            Dialog.Ctl<Button>(d, "btn_ok").PerformClick();
            // The join gets 20000 ms because it switches networks before registering.
            Assert.True(Pump.Until(() => d.IsDisposed && app.C.MyIpIf.ready, 20000));
            Assert.Equal("Lanlenix-WL800-0001", ConnectedSsid(app));
        }

        [Fact]
        public void Wifi_scan_joins_the_device_access_point_and_returns_home()
        {
            // WLAN_SSIDS fixes the networks the Wi-Fi layer reports, with "Home" first. It is
            // cleared in finally so other tests see no networks from it.
            Environment.SetEnvironmentVariable("WLAN_SSIDS", "Home,Lanlenix-WL800-0001");
            try
            {
                using (DeviceProcess dev = new DeviceProcess("--no-usb-device"))
                using (App app = new App("PORT:" + dev.Port, "IP_ADDR_AP:127.0.0.1"))
                {
                    app.Click("btn_wifiScan");
                    WifiDialogue d = app.Get<WifiDialogue>("wfd");
                    ListBox list = Dialog.Ctl<ListBox>(d, "lbx_list");
                    Assert.True(Pump.Until(() => list.Items.Count == 1));
                    Assert.Equal("Lanlenix-WL800-0001", list.Items[0]);
                    // Cancel closes the dialog at once, leaves the scan button usable, and leaves
                    // the "Home" network joined.
                    Dialog.Ctl<Button>(d, "btn_cancel").PerformClick();
                    Assert.True(d.IsDisposed && app.Get<Button>("btn_wifiScan").Enabled);
                    Assert.Equal("Home", ConnectedSsid(app));

                    JoinDeviceAp(app);
                    Assert.True(Pump.Until(() => app.Get<Label>("lb_d_sn").Text == "SN: 100200"));

                    // Returning home both rejoins "Home" and drops the device link.
                    app.Click("btn_wifi_return_to_home");
                    Assert.True(Pump.Until(() => ConnectedSsid(app) == "Home", 8000));
                    Assert.False(app.C.MyIpIf.connected);
                    Assert.Empty(app.Messages);

                    // no saved profile at all: the access point is joined with a new open profile
                    ((System.Collections.IDictionary)typeof(NativeWifi.WlanClient.WlanInterface).GetField("profiles", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(app.C.client.Interfaces[0])).Clear();
                    JoinDeviceAp(app);
                }

                // the adapter named by the network is gone: the join gives up and the connect fails
                CoreFunc c = new CoreFunc();
                c.CreateWlanClient();
                c.MyIpIf.ApAddress = "127.0.0.1";
                string port = Pump.FreePort().ToString();
                // WifiConnectToDevice runs on a task so the 30-second Wait bounds it; its false
                // result marks the failed connect.
                System.Threading.Tasks.Task<bool> join = System.Threading.Tasks.Task.Run(() => c.WifiConnectToDevice(
                    new System.ComponentModel.BackgroundWorker() { WorkerReportsProgress = true }, new WifiNetwork("Wi-Fi 2", "Lanlenix-WL800-0001", false, false, false, ""), null, port));
                Assert.True(join.Wait(30000));
                Assert.False(join.Result);
            }
            finally
            {
                Environment.SetEnvironmentVariable("WLAN_SSIDS", null);
            }
        }
    }
}
