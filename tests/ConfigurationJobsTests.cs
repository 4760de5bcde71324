using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WL800_Loader.Tests
{
    public class ConfigurationJobsTests
    {
        static App Connected(DeviceProcess dev, bool usb = false, string more = "")
        {
            App app = new App("NO_WIFI:1", "PORT:" + dev.Port, "SHOW_CMS_TAB:1", more);
            if (usb)
                Assert.True(Pump.Until(() => app.Get<ComboBox>("cbx_comm_mode").SelectedIndex == 2));
            else
                ConnectionJobsTests.DirectConnect(app, dev);
            Assert.True(Pump.Until(() => app.Get<TextBox>("tb_ip").Text == "127.0.0.1" && app.Get<Button>("btn_save").Enabled && app.Idle));
            return app;
        }

        /// <summary>
        /// Writes, waits for the progress bar to reach 100 with reading allowed again, then reads
        /// back. Clearing the address box gives the wait a sign that the read has filled the form.
        /// changeBeforeRead lets a test spoil other controls first, so changed() can only pass on
        /// values that came back from the device.
        /// </summary>
        static void WriteThenReadBack(App app, Func<bool> changed, Action changeBeforeRead = null)
        {
            app.Click("btn_save");
            Assert.True(Pump.Until(() => app.Idle && app.Get<ProgressBar>("pb_rw").Value == 100 && app.Get<Button>("btn_rd").Enabled));
            changeBeforeRead?.Invoke();
            app.Get<TextBox>("tb_r_ch1_addr").Text = "";
            app.Click("btn_rd");
            Assert.True(Pump.Until(() => app.Get<TextBox>("tb_r_ch1_addr").Text != "" && app.Idle));
            Assert.True(changed());
        }

        static void ChangeAndWrite(App app)
        {
            app.Get<TextBox>("tb_r_ch1_addr").Text = "cms2.local";
            app.Get<TextBox>("tb_wifi_ssid").Text = "Office";
            app.Get<CheckBox>("chb_rs_en").Checked = true;
            app.Get<TextBox>("tb_rs_port").Text = "4321";
            app.Get<CheckBox>("chb_as_save_un").Checked = false;
            // The MAC text box is only editable once the custom MAC box is checked, which the
            // assert confirms before typing.
            app.Get<CheckBox>("chb_cusom_mac").Checked = true;
            Assert.True(app.Get<TextBox>("tb_custom_mac").Enabled);
            app.Get<TextBox>("tb_custom_mac").Text = "00-11-22-33-44-66";
            ((ParamPair)app.Get<List<object>>("z_names")[0]).tb_Name.Text = "Front door";
            WriteThenReadBack(app, () =>
                app.Get<TextBox>("tb_r_ch1_addr").Text == "cms2.local" && app.Get<TextBox>("tb_wifi_ssid").Text == "Office"
                && app.Get<CheckBox>("chb_rs_en").Checked && app.Get<TextBox>("tb_rs_port").Text == "4321" && !app.Get<CheckBox>("chb_as_save_un").Checked
                && app.Get<TextBox>("tb_custom_mac").Text == "00-11-22-33-44-66"
                && ((ParamPair)app.Get<List<object>>("z_names")[0]).tb_Name.Text == "Front door");
        }

        [Fact]
        public void Changed_values_are_written_over_tcp_and_read_back_and_a_bad_ip_stops_the_write()
        {
            using (DeviceProcess dev = new DeviceProcess("--no-usb-device"))
            using (App app = Connected(dev))
            {
                ChangeAndWrite(app);
                Assert.Empty(app.Messages);

                // 300 is outside the 0 to 255 range of an IPv4 part, so validation fails and
                // exactly one message appears. The read-back then returns cms2.local and restores
                // the IP box, which shows that not.written never reached the device.
                app.Get<TextBox>("tb_r_ch1_addr").Text = "not.written";
                app.Get<TextBox>("tb_ip").Text = "300.1.1.1";
                app.Click("btn_save");
                Assert.True(Pump.Until(() => app.Messages.Count == 1));
                Assert.Equal("Some parameters validation failed. Check highlighted fields.", app.Messages[0]);
                app.Click("btn_rd");
                Assert.True(Pump.Until(() => app.Get<TextBox>("tb_ip").Text == "127.0.0.1" && app.Idle));
                Assert.Equal("cms2.local", app.Get<TextBox>("tb_r_ch1_addr").Text);
            }
        }

        [Fact]
        public void Changed_values_are_written_over_usb_and_read_back()
        {
            using (DeviceProcess dev = new DeviceProcess())
            using (App app = Connected(dev, true))
            {
                ChangeAndWrite(app);
                // Only the absence of messages is checked here, because ChangeAndWrite already
                // asserted the values read back.
                Assert.Empty(app.Messages);
            }
        }
    
        [Fact]
        public void Wifi_list_operation_mode_pc_password_and_default_names()
        {
            using (DeviceProcess dev = new DeviceProcess("--no-usb-device"))
            using (App app = Connected(dev))
            {
                // The scan list must hold three networks. The double-click handler is called
                // directly with a left-button, two-click event, and it copies the third network's
                // SSID and open authentication into the Wi-Fi fields.
                ListBox scan = app.Get<ListBox>("lbx_wifi_scan");
                Assert.Equal(3, scan.Items.Count);
                scan.SelectedIndex = 2;
                app.Call("lbx_wifi_scan_MouseDoubleClick", scan, new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
                Assert.Equal("Guest", app.Get<TextBox>("tb_wifi_ssid").Text);
                Assert.Equal("Open", app.Get<ComboBox>("cbx_wifi_auth").SelectedItem);

                // Operation mode index 1 enables only the DSC panel and index 2 the PDX panel,
                // which carries the PC password check. The check shows its waiting text at once
                // and the result later.
                ComboBox cp = app.Get<ComboBox>("cbx_cp_type");
                cp.SelectedIndex = 1;
                Assert.True(app.Get<Panel>("pnl_dsc_settings").Enabled);
                Assert.False(app.Get<Panel>("pnl_pdx_settings").Enabled);
                cp.SelectedIndex = 2;
                Assert.True(app.Get<Panel>("pnl_pdx_settings").Enabled);
                app.Get<TextBox>("tb_pdx_pc_pass").Text = "1234";
                app.Click("btn_pdx_check_pc_pass");
                Assert.Equal("Checking PC password, it may take about 1 min..", app.Get<Label>("lb_pdx_pc_pass_check").Text);
                Assert.True(Pump.Until(() => app.Get<Label>("lb_pdx_pc_pass_check").Text == "PC password is OK"));

                // The second zone is marked in use before naming it, and the new name must survive
                // a write and read. The default names button then renames it at once, without a
                // wait, to Zone 02.
                ParamPair zone2 = (ParamPair)app.Get<List<object>>("z_names")[1];
                zone2.chb_InUse.Checked = true;
                zone2.tb_Name.Text = "Garage";
                WriteThenReadBack(app, () => zone2.tb_Name.Text == "Garage");
                Assert.Empty(app.Messages);
                app.Click("btn_dafault_names");
                Assert.Equal("Zone 02", zone2.tb_Name.Text);
                Assert.Empty(app.Messages);
            }
        }

        [Fact]
        public void Input_cid_event_chosen_from_the_list_is_written_and_read_back()
        {
            using (DeviceProcess dev = new DeviceProcess("--no-usb-device"))
            using (App app = Connected(dev))
            {
                app.Get<ComboBox>("cbx_cp_type").SelectedIndex = 3;
                InputsPnl in1 = (InputsPnl)app.Get<List<object>>("InputsPanels")[0];
                // The panel's controls are private fields, so they are fetched by reflection with
                // non-public instance binding. A wrong name makes GetField return null, and the
                // GetValue call then throws NullReferenceException.
                Func<string, object> ctl = n => typeof(InputsPnl).GetField(n, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(in1);
                ComboBox cid = (ComboBox)ctl("cbx_cid"), group = (ComboBox)ctl("cbx_g"), zone = (ComboBox)ctl("cbx_z");
                CheckBox custom = (CheckBox)ctl("cb_custom");
                in1.Function = 1;
                custom.Checked = false;
                // Choosing an event fills the partition and zone lists; the checks on the first
                // partition and the 64th zone show both are populated.
                cid.SelectedItem = "Burglary";
                Assert.Equal("Partition 01", group.Items[0]);
                Assert.Equal("Zone 64", zone.Items[63]);
                group.SelectedIndex = 1;
                zone.SelectedIndex = 2;
                // Fire and a checked custom box are set after the write, so the read must bring
                // back Burglary, partition index 1 and zone index 2 from the device.
                WriteThenReadBack(app, () => !custom.Checked && (string)cid.SelectedItem == "Burglary" && group.SelectedIndex == 1 && zone.SelectedIndex == 2,
                    () => { cid.SelectedItem = "Fire"; custom.Checked = true; });
                Assert.Empty(app.Messages);

                // users count from 0: a partition chosen and no user gives no user in the report
                cid.SelectedItem = "Duress";
                // Picking the first partition clears the zone choice. The Cid bytes are then
                // compared with what the program builds for that choice.
                group.SelectedIndex = 0;
                Assert.Equal(-1, zone.SelectedIndex);
                Assert.Equal(new byte[] { 6, 0x12, 0x10, 0x10, 0 }, in1.Cid);
            }
        }

        [Fact]
        public void Register_on_server_and_factory_reset()
        {
            using (DeviceProcess dev = new DeviceProcess("--no-usb-device"))
            using (App app = Connected(dev))
            {
                // Registration on the server turns the status label from Offline to Online.
                Assert.Equal("Offline", app.Get<Label>("lb_d_online").Text);
                app.Click("btn_as_register");
                Assert.True(Pump.Until(() => app.Get<Label>("lb_d_online").Text == "Online"));

                app.Get<TextBox>("tb_r_ch1_addr").Text = "changed.local";
                WriteThenReadBack(app, () => app.Get<TextBox>("tb_r_ch1_addr").Text == "changed.local");
                app.Click("btn_set_default");
                WifiDialogue d = app.Get<WifiDialogue>("wfd");
                Dialog.Ctl<Button>(d, "btn_retry").PerformClick();
                Assert.True(d.IsDisposed);
                Assert.True(Pump.Until(() => app.Get<TextBox>("tb_r_ch1_addr").Text == "receiver.local"));
                Assert.Empty(app.Messages);
            }
        }

        [Fact]
        public void Template_saved_loads_back_and_a_corrupted_one_is_refused()
        {
            string tpl = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".tpl");
            // a device without the Wi-Fi authentication setting, saved with every setting
            string sett = tpl + ".txt";
            // The settings file is read four folders above the test output folder, so this test
            // depends on that layout.
            File.WriteAllLines(sett, File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/Device/settings.txt")).Where(l => !l.StartsWith("0081 0000 0002")));
            using (DeviceProcess dev = new DeviceProcess("--no-usb-device --settings " + sett))
            using (App app = Connected(dev, false, "SAVE_ALL_TO_TPL:1"))
            {
                // NextFile is set before every click that asks for a file name.
                app.NextFile = tpl;
                app.Click("btn_tpl_save");
                Assert.True(Pump.Until(() => File.Exists(tpl)));
                app.Get<TextBox>("tb_r_ch1_addr").Text = "other.local";
                app.NextFile = tpl;
                app.Click("btn_tpl_load");
                // Loading brings back the value the device held when the template was saved,
                // replacing other.local.
                Assert.True(Pump.Until(() => app.Get<TextBox>("tb_r_ch1_addr").Text == "receiver.local"));
                Assert.Empty(app.Messages);

                // Seven bytes overwrite the saved template; loading them must give exactly the one
                // corruption message.
                File.WriteAllBytes(tpl, new byte[] { 9, 0, 0, 0, 1, 0, 2 });
                app.NextFile = tpl;
                app.Click("btn_tpl_load");
                Assert.True(Pump.Until(() => app.Messages.Count == 1));
                Assert.Equal("Template file corrupted!", app.Messages[0]);
            }
            File.Delete(tpl);
            File.Delete(sett);
        }

        [Fact]
        public void Cid_filter_clear_import_export_and_write()
        {
            string imp = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt"), exp = imp + ".exp.txt";
            // The import file mixes a comment line, the filter's name line and three rule lines,
            // two of which differ in form from the first.
            File.WriteAllLines(imp, new[] { "// rows", "Filter:My filter", "400 XX XXX > 401 XX XXX", "40G XX XXX > 401 XX XXX", "1300 XX XXX > 130 XX XXX" });
            using (DeviceProcess dev = new DeviceProcess("--no-usb-device"))
            using (App app = Connected(dev))
            {
                Label lb = app.Get<Label>("lb_cid_f");
                Assert.Equal("Not in use", lb.Text);
                // Clearing a filter that is not in use leaves the label at Not in use.
                app.Click("btn_cid_f_clr");
                Assert.Equal("Not in use", lb.Text);
                app.NextFile = imp;
                app.Click("btn_cid_f_imp");
                Assert.True(Pump.Until(() => lb.Text == "My filter (1/8)"));
                app.NextFile = exp;
                app.Click("btn_cid_f_exp");
                // The export must hold the first rule and the name line.
                Assert.True(Pump.Until(() => File.Exists(exp) && File.ReadAllText(exp).Contains("400 XX XXX > 401 XX XXX")));
                Assert.Contains("Filter:My filter", File.ReadAllLines(exp));

                app.Click("btn_save");
                Assert.True(Pump.Until(() => app.Idle && app.Get<ProgressBar>("pb_rw").Value == 100 && app.Get<Button>("btn_rd").Enabled));
                // The label is emptied so that its return to My filter (1/8) shows the read has
                // reached the filter.
                lb.Text = "";
                app.Click("btn_rd");
                Assert.True(Pump.Until(() => lb.Text == "My filter (1/8)"));
                Assert.Empty(app.Messages);
            }
            File.Delete(imp);
            File.Delete(exp);
        }
    }
}
