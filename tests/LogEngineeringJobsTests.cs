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
        static string LogsDir(string kind)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "WLAN Loader", "logs", kind);
        }

        static string[] Lines(App app) { return app.Get<ListBox>("lbx_log").Items.Cast<string>().ToArray(); }

        [Fact]
        public void Module_log_shows_and_saves_records_and_the_log_tools_work()
        {
            string stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/bin"));
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            DateTime start = DateTime.Now.AddSeconds(-1);
            using (DeviceProcess dev = new DeviceProcess("--no-usb-device"))
            using (App app = new App("NO_WIFI:1", "PORT:" + dev.Port, "SHOW_LOG_TAB:1", "SAVE_MODULE_LOG:1"))
            {
                ConnectionJobsTests.DirectConnect(app, dev);
                Assert.True(Pump.Until(() => Lines(app).Any(l => l.EndsWith("TCP user registered"))));
                Assert.Contains(Lines(app), l => l.EndsWith("> str_loading_parameters_startup"));
                Assert.True(Pump.Until(() => app.Get<System.Collections.Generic.List<Panel>>("Log_pnl_PwrF")[0].BackColor == Color.LawnGreen, 8000));

                string file = Directory.GetFiles(LogsDir("module")).Where(f => File.GetLastWriteTime(f) >= start).Single();
                string[] saved = File.ReadAllLines(file);
                Assert.Contains(saved, l => l.EndsWith("TCP user registered"));
                Assert.Contains(saved, l => l.EndsWith("> str_loading_parameters_startup"));
                Assert.DoesNotContain(saved, l => l.Trim().Length <= 8);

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
                Assert.Contains("if 0080:", Lines(app));

                app.Get<CheckBox>("chb_force_wifi").Checked = true;
                Assert.True(Pump.Until(() => app.Get<bool>("info_force_wifi_active")));

                app.Click("btn_log_clear");
                Assert.Empty(Lines(app));
                app.Get<CheckBox>("chb_log_pause").Checked = true;
                app.Click("btn_test_at");
                Pump.Until(() => false, 3000);
                Assert.Empty(Lines(app));
                app.Get<CheckBox>("chb_log_pause").Checked = false;
                Assert.True(Pump.Until(() => Lines(app).Any(l => l.EndsWith("> AT+GMR"))));

                File.Delete(Path.Combine(Path.GetTempPath(), "explorer-shown.txt"));
                app.Get<LinkLabel>("link_logs").Visible = true;
                app.Call("link_logs_LinkClicked", app.Get<LinkLabel>("link_logs"), new LinkLabelLinkClickedEventArgs(null));
                Assert.True(Pump.Until(() => File.Exists(Path.Combine(Path.GetTempPath(), "explorer-shown.txt"))));
                string shown = File.ReadAllText(Path.Combine(Path.GetTempPath(), "explorer-shown.txt")).Trim();
                Assert.True(shown.Contains("WLAN Loader") && shown.EndsWith("logs"), shown);
                Assert.Empty(app.Messages);
            }
        }
    }
}
