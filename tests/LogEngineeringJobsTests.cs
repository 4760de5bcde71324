/*
 * Drives the log tab, the engineering test tab and the modem upgrade screen, and checks the
 * program log file. Tests read both the on-screen lines of lbx_log and the files the app writes
 * under the shared folder's logs subfolders. They pick files by a last-write time at or after a
 * start mark. The module log test puts a stubs folder first on PATH, so opening the logs folder is
 * observed through explorer-shown.txt in the temp folder. The engineering and modem tests use the
 * USB path with device options for jig voltage and a silent modem.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WL800_Loader.Tests
{
    public class LogEngineeringJobsTests
    {
        /// <summary>
        /// Resolves to the common application data folder, then "WLAN Loader", "logs" and the given
        /// kind, for example "module" or "loader".
        /// </summary>
        static string LogsDir(string kind)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "WLAN Loader", "logs", kind);
        }

        /// <summary>
        /// This is a snapshot of the list items; Cast throws if any item is not a string.
        /// </summary>
        static string[] Lines(App app) { return app.Get<ListBox>("lbx_log").Items.Cast<string>().ToArray(); }

        [Fact]
        public void Module_log_shows_and_saves_records_and_the_log_tools_work()
        {
            // The path is resolved four levels above the test binary's folder and placed first on
            // PATH, so stub programs win over system ones of the same name.
            string stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/path"));
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            // The start mark is set one second early, so a file written in the same second still
            // passes the ">=" check despite coarse file times.
            DateTime start = DateTime.Now.AddSeconds(-1);
            using (DeviceProcess dev = new DeviceProcess("--no-usb-device"))
            using (App app = new App("NO_WIFI:1", "PORT:" + dev.Port, "SHOW_LOG_TAB:1", "SAVE_MODULE_LOG:1"))
            {
                ConnectionJobsTests.DirectConnect(app, dev);
                Assert.True(Pump.Until(() => Lines(app).Any(l => l.EndsWith("TCP user registered"))));
                Assert.Contains(Lines(app), l => l.EndsWith("> str_loading_parameters_startup"));
                // The first panel of the Log_pnl_PwrF list must turn exactly LawnGreen within 8000
                // ms.
                Assert.True(Pump.Until(() => app.Get<System.Collections.Generic.List<Panel>>("Log_pnl_PwrF")[0].BackColor == Color.LawnGreen, 8000));

                // Single requires exactly one module log written since the start mark; an older or
                // a second file would fail it.
                string file = Directory.GetFiles(LogsDir("module")).Where(f => File.GetLastWriteTime(f) >= start).Single();
                string[] saved = File.ReadAllLines(file);
                Assert.Contains(saved, l => l.EndsWith("TCP user registered"));
                Assert.Contains(saved, l => l.EndsWith("> str_loading_parameters_startup"));
                // Every saved line must have more than 8 characters after trimming, so no blank or
                // prefix-only line is written.
                Assert.DoesNotContain(saved, l => l.Trim().Length <= 8);

                // With chb_log_at cleared, the AT reply still reaches the file but not the screen.
                // With it checked, both the command and the reply are shown.
                app.Get<CheckBox>("chb_log_at").Checked = false;
                app.Get<TextBox>("tb_test_at").Text = "AT+GMR";
                app.Click("btn_test_at");
                Assert.True(Pump.Until(() => File.ReadAllLines(file).Any(l => l.EndsWith("< ESP8266 AT v1.7"))));
                Assert.DoesNotContain(Lines(app), l => l.Contains("ESP8266 AT v1.7"));
                app.Get<CheckBox>("chb_log_at").Checked = true;
                app.Click("btn_test_at");
                Assert.True(Pump.Until(() => Lines(app).Any(l => l.EndsWith("> AT+GMR")) && Lines(app).Any(l => l.EndsWith("< ESP8266 AT v1.7"))));

                app.Get<TextBox>("tb_test_usep").Text = "0249";
                app.Click("btn_test_usep");
                Assert.True(Pump.Until(() => Lines(app).Contains("> 0249: 13-27")));
                app.Click("btn_dbg");
                // No poll is needed here: the "if 0080:" line must be present as an exact item as
                // soon as the click returns.
                Assert.Contains("if 0080:", Lines(app));

                app.Get<CheckBox>("chb_force_wifi").Checked = true;
                Assert.True(Pump.Until(() => app.Get<bool>("info_force_wifi_active")));

                // Clearing is immediate. While paused, the AT command's lines are held back for 3
                // seconds rather than dropped, since they appear once the pause is lifted.
                app.Click("btn_log_clear");
                Assert.Empty(Lines(app));
                app.Get<CheckBox>("chb_log_pause").Checked = true;
                app.Click("btn_test_at");
                Pump.Until(() => false, 3000);
                Assert.Empty(Lines(app));
                app.Get<CheckBox>("chb_log_pause").Checked = false;
                Assert.True(Pump.Until(() => Lines(app).Any(l => l.EndsWith("> AT+GMR"))));

                // The marker is deleted first, so a file left by an earlier run cannot satisfy the
                // wait.
                File.Delete(Path.Combine(Path.GetTempPath(), "explorer-shown.txt"));
                app.Get<LinkLabel>("link_logs").Visible = true;
                // Call invokes the private click handler directly, after making the link visible.
                app.Call("link_logs_LinkClicked", app.Get<LinkLabel>("link_logs"), new LinkLabelLinkClickedEventArgs(null));
                Assert.True(Pump.Until(() => File.Exists(Path.Combine(Path.GetTempPath(), "explorer-shown.txt"))));
                string shown = File.ReadAllText(Path.Combine(Path.GetTempPath(), "explorer-shown.txt")).Trim();
                // The shown path must be the "logs" folder itself, the parent of the module and
                // loader folders; shown is printed if the assert fails.
                Assert.True(shown.Contains("WLAN Loader") && shown.EndsWith("logs"), shown);
                Assert.Empty(app.Messages);
            }
        }
    
        [Fact]
        public void Program_log_is_saved()
        {
            // The app started with SAVE_LOG:1 may replace the console writers, so they are put
            // back in finally for later tests.
            TextWriter out0 = Console.Out, err0 = Console.Error;
            DateTime start = DateTime.Now.AddSeconds(-1);
            try
            {
                using (App app = new App("NO_WIFI:1", "SAVE_LOG:1"))
                {
                    // There is no polling: the loader log must already hold the init line when the
                    // App constructor returns.
                    string file = Directory.GetFiles(LogsDir("loader")).Where(f => File.GetLastWriteTime(f) >= start).Single();
                    Assert.Contains(File.ReadAllLines(file), l => l.EndsWith("> Main custom init done"));
                }
            }
            finally
            {
                Console.SetOut(out0);
                Console.SetError(err0);
            }
        }

        /// <summary>
        /// A lamp counts as lit only when its panel is exactly LawnGreen.
        /// </summary>
        static bool Lit(App app, string panel) { return app.Get<Panel>(panel).BackColor == Color.LawnGreen; }

        [Fact]
        public void Engineering_commands_calibration_com_port_and_the_usb_jig()
        {
            using (DeviceProcess dev = new DeviceProcess("--jig-volts 12.8"))
            using (App app = new App("NO_WIFI:1", "SHOW_TEST_TAB:1"))
            {
                Assert.True(Pump.Until(() => app.Get<ComboBox>("cbx_comm_mode").SelectedIndex == 2 && app.Get<Label>("lb_d_sn").Text == "SN: 100200"));
                app.Click("btn_tst_start_auto");
                Assert.True(Pump.Until(() => Lit(app, "pnl_tst_on_auto") && !Lit(app, "pnl_tst_off")));
                // Each output lamp must light on the first click and go dark on the second.
                foreach (string[] o in new[] { new[] { "btn_tst_out1", "pnl_tst_o_out1" }, new[] { "btn_tst_dato", "pnl_tst_o_dat" }, new[] { "btn_tst_led", "pnl_tst_o_led" } })
                {
                    app.Click(o[0]);
                    Assert.True(Pump.Until(() => Lit(app, o[1])));
                    app.Click(o[0]);
                    Assert.True(Pump.Until(() => !Lit(app, o[1])));
                }
                Assert.True(Lit(app, "pnl_tst_i_in1") && Lit(app, "pnl_tst_i_clk"));
                app.Click("btn_tst_ap_on");
                Assert.True(Pump.Until(() => app.Get<bool>("info_ap_active")));
                app.Click("btn_tst_ap_off");
                Assert.True(Pump.Until(() => !app.Get<bool>("info_ap_active")));

                // "12,5" with a comma is accepted. "11.0" with a dot raises the format message.
                // The 2.5-second pump then shows the rejected value never changed the reading.
                app.Get<TextBox>("tb_tst_vltcal2").Text = "12,5";
                app.Click("btn_tst_vltcal2");
                Assert.True(Pump.Until(() => app.Get<Label>("lb_tst_voltage").Text == "12,5V"));
                app.Get<TextBox>("tb_tst_vltcal1").Text = "11.0";
                app.Click("btn_tst_vltcal1");
                Assert.True(Pump.Until(() => app.Messages.Count == 1));
                Assert.Equal("Enter current voltage in format: 12,0", app.Messages[0]);
                Pump.Until(() => false, 2500);
                Assert.Equal("12,5V", app.Get<Label>("lb_tst_voltage").Text);

                app.Click("btn_tst_stop");
                Assert.True(Pump.Until(() => Lit(app, "pnl_tst_off")));

                // The jig turns on when it arrives; its name, supply and lock inputs show.
                Assert.True(Pump.Until(() => Lit(app, "pnl_tst_cr2_on") && app.Get<Label>("lb_tst_cr2_volt").Text == "12.8V"));
                Assert.Equal("CANREADER2  SN:J0001", app.Get<Label>("lb_tst_cr2_name").Text);
                Assert.Equal("0.97V", app.Get<Label>("lb_tst_cr2_in_lock").Text);
                // This click raises no message, as the count of 2 checked after the COM open
                // shows.
                app.Click("btn_tst_cr2_out_dur");

                // "COM_NONE" names no real port. Opening it raises the second message and moves
                // cbx_comm_mode to index 1, and closing leaves uart closed.
                app.C.gc_default_com_port = "COM_NONE";
                app.Click("btn_tst_com_open");
                Assert.True(Pump.Until(() => app.Messages.Count == 2));
                Assert.Equal("Prijunkite USB-SERIAL adapteri arba patikslinkite COM porto numeri settings.ini faile", app.Messages[1]);
                Assert.Equal(1, app.Get<ComboBox>("cbx_comm_mode").SelectedIndex);
                app.Click("btn_tst_com_close");
                Assert.False(app.Get<System.IO.Ports.SerialPort>("uart").IsOpen);
            }
        }

        [Fact]
        public void Modem_upgrade_prepare_check_and_power_cycle()
        {
            using (DeviceProcess dev = new DeviceProcess())
            using (App app = new App("NO_WIFI:1", "MODEM_UPG_MODE:1"))
            {
                RichTextBox log = app.Get<RichTextBox>("rtb_log");
                Label status = app.Get<Label>("lb_mod_upg_status");
                Assert.True(Pump.Until(() => app.Get<Label>("lb_d_sn").Text == "SN: 100200"));
                app.Click("btn_modem_upg_start");
                // After start, the log shows the power-off step while lb_mod_upd_pwr still reads
                // "ne". After finish, the status reports success and the power label turns "taip".
                Assert.True(Pump.Until(() => log.Text.Contains("Modem power off") && app.Get<Label>("lb_mod_upd_on").Text == "taip"));
                Assert.Equal("ne", app.Get<Label>("lb_mod_upd_pwr").Text);
                app.Click("btn_modem_upg_fin");
                Assert.True(Pump.Until(() => status.Text.StartsWith("ATNAUJINTA SEKMINGAI") && status.Text.Contains("ESP8266")));
                Assert.True(Pump.Until(() => app.Get<Label>("lb_mod_upd_pwr").Text == "taip"));
                app.Click("btn_mod_upd_log_clr");
                Assert.Equal("", log.Text);
                Assert.Empty(app.Messages);
            }
            // With a silent modem and a check delay of 2, the log message must carry that "2s"
            // pause, within a 20000 ms wait.
            using (DeviceProcess dev = new DeviceProcess("--modem-silent"))
            using (App app = new App("NO_WIFI:1", "MODEM_UPG_MODE:1"))
            {
                RichTextBox log = app.Get<RichTextBox>("rtb_log");
                Assert.True(Pump.Until(() => app.Get<Label>("lb_d_sn").Text == "SN: 100200"));
                app.Get<TextBox>("tb_mod_upd_check_del").Text = "2";
                app.Click("btn_modem_upg_fin");
                Assert.True(Pump.Until(() => log.Text.Contains("modemas neatsako, darome 2s pauze"), 20000));
                int offs = log.Text.LastIndexOf("modemas neatsako");
                // Searching from offs ensures the power-on line was logged after the last pause
                // message, not before it.
                Assert.True(Pump.Until(() => log.Text.IndexOf("Modem power on", offs) > 0, 8000));
                Assert.DoesNotContain("ATNAUJINTA", app.Get<Label>("lb_mod_upg_status").Text);
            }
        }
    }
}
