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
        static App Connected(DeviceProcess dev, bool usb = false)
        {
            App app = new App("NO_WIFI:1", "PORT:" + dev.Port);
            if (usb)
                Assert.True(Pump.Until(() => app.Get<ComboBox>("cbx_comm_mode").SelectedIndex == 2));
            else
                ConnectionJobsTests.DirectConnect(app, dev);
            Assert.True(Pump.Until(() => app.Get<TextBox>("tb_ip").Text == "127.0.0.1" && app.Get<Button>("btn_save").Enabled && app.Idle));
            return app;
        }

        static void WriteThenReadBack(App app, Func<bool> changed)
        {
            app.Click("btn_save");
            Assert.True(Pump.Until(() => app.Idle && app.Get<ProgressBar>("pb_rw").Value == 100 && app.Get<Button>("btn_rd").Enabled));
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
                Assert.Empty(app.Messages);
            }
        }
    }
}
