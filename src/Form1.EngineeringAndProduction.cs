using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace WL800_Loader
{
    public partial class Form1 : Form
    {
        private void Form1_Load(object sender, EventArgs e)
        {
            c.gc_form_loaded = true;
            // A device plugged in before the start raises no arrival, so each port looks once.
            usb.CheckDevicePresent();
            usb_wlanp.CheckDevicePresent();
            c.gc_usb_wlanp.CheckDevicePresent();
            c.gc_usb_lan800.CheckDevicePresent();
            c.gc_usb_h64.CheckDevicePresent();
        }

        private void Form1_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void chb_cusom_mac_CheckedChanged(object sender, EventArgs e)
        {
            tb_custom_mac.Enabled = chb_cusom_mac.Checked && chb_cusom_mac.Enabled;
        }

        private void link_logs_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            c.OpenLogsFolder();
        }

        // Test commands written under 0x0600: 0000 test mode, 0001 outputs, 0003 voltage
        // calibration, 0006 access point, 0007 factory reset, 0009 force Wi-Fi, 000A modem power
        // (01 off, 02 on), 000B an AT line for the modem: the answer timeout in seconds (1 byte)
        // and the text; the exchange shows as AT records in the module log.
        private void chb_force_wifi_CheckedChanged(object sender, EventArgs e)
        {
            SendCmd(chb_force_wifi.Checked ? "0600 0009 01" : "0600 0009 00");
        }

        private void btn_test_at_Click(object sender, EventArgs e)
        {
            byte to;
            if (!byte.TryParse(tb_test_at_to.Text, out to))
            {
                MessageBox.Show("Enter the answer timeout in seconds");
                return;
            }
            byte[] val = new byte[] { to }.Concat(Encoding.ASCII.GetBytes(tb_test_at.Text)).ToArray();
            SendCmd("0600 000B " + BitConverter.ToString(val).Replace("-", ""));
        }

        private void AddLogLines(string text)
        {
            foreach (string l in text.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
                lbx_log.Items.Add(l.Replace("\t", "    "));
            lbx_log.TopIndex = lbx_log.Items.Count - 1;
        }

        private void btn_test_usep_Click(object sender, EventArgs e)
        {
            ushort type;
            try
            {
                type = Convert.ToUInt16(tb_test_usep.Text, 16);
            }
            catch
            {
                MessageBox.Show("Enter the setting type in hex");
                return;
            }
            if (!c.MyIpIf.ready)
            {
                MessageBox.Show("Device is not connected");
                return;
            }
            // The answer comes through the settings callback; this handler waits for the one that
            // holds the asked type and then removes itself.
            IPIF.IPIFCallbackEventHandlerSettingsReceived h = null;
            h = (List<usep_field> sett) =>
            {
                if (!sett.Any(f => f.type == type)) return;
                c.MyIpIf.SettingsReceivedCallback -= h;
                BeginInvoke(new MethodInvoker(() => AddLogLines(string.Concat(sett.Select(f => f.print("> "))))));
            };
            c.MyIpIf.SettingsReceivedCallback += h;
            c.MyIpIf.GetSettings(new List<ushort>() { type });
        }

        private void btn_dbg_Click(object sender, EventArgs e)
        {
            AddLogLines(string.Concat(usep_sett.Select(f => f.print("if "))));
        }

        private void btn_mod_upd_log_clr_Click(object sender, EventArgs e)
        {
            rtb_log.Clear();
        }

        // Prepare for the update: the modem is switched off for the flasher.
        private void btn_modem_upg_start_Click(object sender, EventArgs e)
        {
            modem_upg_naujinam = true;
            modem_upg_tikrinam = false;
            at_no_answ_cnt = 0;
            SendCmd("0600 000A 01");
            lb_mod_upg_status.ForeColor = System.Drawing.Color.Black;
            lb_mod_upg_status.Text = "MODEMAS ISJUNGTAS, GALIMA ATNAUJINTI";
        }

        // Check whether it worked: the modem is switched on and the log is watched for its answer.
        private void btn_modem_upg_fin_Click(object sender, EventArgs e)
        {
            modem_upg_naujinam = false;
            modem_upg_tikrinam = true;
            at_no_answ_cnt = 0;
            SendCmd("0600 000A 02");
            lb_mod_upg_status.ForeColor = System.Drawing.Color.Black;
            lb_mod_upg_status.Text = "TIKRINAMA..";
        }

        private void cbx_test_mode_gaminys_SelectedIndexChanged(object sender, EventArgs e)
        {
            c.gc_test_module_name = (string)cbx_test_mode_gaminys.SelectedItem ?? "";
        }

        private void btn_test_auto_print_Click(object sender, EventArgs e)
        {
            rtb_test_auto_devinfo.Text = SpauzdintiLipduka();
        }

        private void btn_tst_auto_print_err_Click(object sender, EventArgs e)
        {
            rtb_test_auto_devinfo.Text = Run(c.gc_gvs_exe_path, "KLAIDA \"" + info_sn + "\" \"" + test_failed_msg.Replace("\"", "'") + "\"");
        }

        /// <summary>
        /// Runs a program (relative paths from the program's folder) and returns what it printed.
        /// </summary>
        private string Run(string exe, string args)
        {
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo(Path.IsPathRooted(exe) ? exe : Path.Combine(Application.StartupPath, exe), args)
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    CreateNoWindow = true,
                    WorkingDirectory = Application.StartupPath
                };
                using (Process p = Process.Start(psi))
                {
                    string o = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                    p.WaitForExit();
                    return o;
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        private string InfoVersion()
        {
            return info_v[0].ToString() + "." + info_v[1].ToString("D2");
        }

        /// <summary>
        /// Prints the label of the tested device: name, SN, version and production date.
        /// </summary>
        private string SpauzdintiLipduka()
        {
            string date = info_prod_date[0].ToString() + "." + info_prod_date[1].ToString() + "." + info_prod_date[2].ToString();
            return Run(c.gc_gvs_exe_path, "\"" + info_name + "\" \"" + info_sn + "\" \"" + InfoVersion() + "\" \"" + date + "\"");
        }

        #region production server

        private string DbUrl(string path)
        {
            return "http://" + c.gc_db_host + ":" + c.gc_db_port + "/" + path;
        }

        /// <summary>
        /// One request to the production server; a failure is shown in the server error box and
        /// gives null.
        /// </summary>
        private string DbRequest(string path, object body)
        {
            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.Encoding = Encoding.UTF8;
                    if (body == null)
                        return wc.DownloadString(DbUrl(path));
                    wc.Headers[HttpRequestHeader.ContentType] = "application/json";
                    return wc.UploadString(DbUrl(path), JsonConvert.SerializeObject(body));
                }
            }
            catch (WebException ex)
            {
                string msg = ex.Message;
                if (ex.Response != null)
                    using (StreamReader r = new StreamReader(ex.Response.GetResponseStream()))
                        msg += " " + r.ReadToEnd();
                rtb_test_auto_db_err.Text += path + ": " + msg + "\n";
                return null;
            }
        }

        private void AtnaujintiOperatorius()
        {
            string js = DbRequest("operatoriai", null);
            if (js == null) return;
            KR_operatoriai = JsonConvert.DeserializeObject<Operatoriai>(js);
            cbx_test_auto_operator.Items.Clear();
            foreach (Operatorius o in KR_operatoriai.DarbList)
                cbx_test_auto_operator.Items.Add(o.darb);
        }

        private void AtnaujintiLydrascius()
        {
            string js = DbRequest("lydrasciai", null);
            if (js == null) return;
            // Orders checked before stay checked after the refresh.
            List<string> was = WL_lydrasciai == null ? new List<string>() : chbl_test_auto_uzsakymai.CheckedIndices.Cast<int>().Select(i => WL_lydrasciai.gamPlamList[i].lydNr).ToList();
            WL_lydrasciai = JsonConvert.DeserializeObject<Lydrasciai>(js);
            chbl_test_auto_uzsakymai.Items.Clear();
            foreach (Lydrastis l in WL_lydrasciai.gamPlamList)
                chbl_test_auto_uzsakymai.Items.Add(l.lydNr + " " + l.gamName + " " + l.uzsakovas + " (" + l.likesKiekis + "/" + l.lydkiekis + ")", was.Contains(l.lydNr));
        }

        private Operatorius ChosenOperator()
        {
            int i = cbx_test_auto_operator.SelectedIndex;
            return (KR_operatoriai != null && i >= 0 && i < KR_operatoriai.DarbList.Count) ? KR_operatoriai.DarbList[i] : null;
        }

        /// <summary>
        /// Records the produced unit against the chosen operator and the first checked order; a
        /// local run has no order and records nothing.
        /// </summary>
        private void InsertWork()
        {
            if (WL_lydrasciai == null || chbl_test_auto_uzsakymai.CheckedIndices.Count == 0)
                return;
            Lydrastis l = WL_lydrasciai.gamPlamList[chbl_test_auto_uzsakymai.CheckedIndices[0]];
            Operatorius o = ChosenOperator();
            if (DbRequest("work", new { lydNr = l.lydNr, tstNr = o?.tstNr ?? 0, darb = o?.darb, sn = info_sn, gamName = info_name }) != null)
                AtnaujintiLydrascius();
        }

        private void InsertHistory()
        {
            Operatorius o = ChosenOperator();
            DbRequest("history", new { sn = info_sn, gamName = info_name, version = InfoVersion(), tstNr = o?.tstNr ?? 0, darb = o?.darb, result = rtb_test_auto.Text });
        }

        #endregion
    }
}
