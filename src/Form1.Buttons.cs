/*
 * Handles the main form's buttons and other controls. Wi-Fi scanning and device connection run on
 * BackgroundWorkers and report through a WifiDialogue held in the shared field wfd. Device
 * commands, template loads and factory reset are not sent directly: each one is turned into nested
 * usep_field trees, cut into chunks in usep_sett_wr_bytes, and queued by setting gc_writing_prts
 * and gc_com_rq. Templates are stored as a small length-prefixed binary file, written by
 * btn_tpl_save_Click and parsed by GetUsepFieldsFromTpl. Caller-ID filters are kept in
 * usep_sett_fil and can be exported to or imported from a text form with one nibble per digit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Linq;


namespace WL800_Loader
{
    public partial class Form1 : Form
    {
		#region buttons & other stuff
		/// <summary>
		/// Each click replaces wfd with a new dialog wired to the _dc callbacks. Both connect
		/// buttons stay disabled while it is open, and only the success branch of
		/// bw_waitForConnectionToWL800AP_RunWorkerCompleted turns them back on here.
		/// </summary>
		private void btn_direct_conn_Click(object sender, EventArgs e)
		{
			wfd = new WifiDialogue();
			wfd.OKCallback += new WifiDialogue.OkEventHandler(wfd_ok_dc);
			wfd.CancelCallback += new WifiDialogue.CancelkEventHandler(wfd_cancel_dc);
			wfd.RetryCallback += new WifiDialogue.RetryEventHandler(wfd_retry_dc);
			wfd.ShowRetry(false);
            wfd.ShowDirectConn(c.gc_ip_addr_dc);
			wfd.Show(this);
			btn_wifiScan.Enabled = false;
			btn_direct_conn.Enabled = false;
		}

        /// <summary>
        /// Runs on the worker thread and passes the worker itself to c.WifiScan, which does the
        /// scanning.
        /// </summary>
        private void bw_wifiScan_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            c.WifiScan(bw_wifiScan);
        }

        /// <summary>
        /// Runs after the scan worker finishes. It collects the results and shows each
        /// WifiNetwork's ToString text in the dialog. wfd is used without a null check here, unlike
        /// the connection handlers. If the list is empty, only the Retry option is offered.
        /// </summary>
        private void bw_wifiScan_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > wifi scan comlete");
            c.WifiCollectScaned();

            List<string> list_of_scan = new List<string>();

            foreach (WifiNetwork net in c.wifis)
            {
                list_of_scan.Add(net.ToString());
            }

            wfd.SetupWL800List(list_of_scan);

            if (list_of_scan.Count == 0)
            {
                wfd.ShowRetry(true);
            }
        }

        /// <summary>
        /// e.Argument must be a List&lt;object&gt; holding exactly these three items in this order:
        /// WifiNetwork, IP string, port string. The casts throw if the order differs. A null Result
        /// means failure and any non-null value means success; RunWorkerCompleted reads it that
        /// way.
        /// </summary>
        private void bw_waitForConnectionToWL800AP_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            e.Result = null;
            var args = e.Argument as List<object>;
            WifiNetwork wifi = (WifiNetwork)args[0];
            string direct_conn_ip = (string)args[1];
            string port = (string)args[2];

            if (c.WifiConnectToDevice(bw_waitForConnectionToWL800AP, wifi, direct_conn_ip, port))
                e.Result = 1;
        }

        /// <summary>
        /// Shows each progress text from the connection worker in the dialog. Progress can arrive
        /// after the dialog is gone, so wfd is checked first.
        /// </summary>
        private void bw_waitForConnectionToWL800AP_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            if(wfd != null)
                wfd.ShowCustomLabel(e.UserState as string);
        }

        /// <summary>
        /// On failure the dialog stays open with Retry shown, and the connect buttons stay
        /// disabled. On success the buttons come back and the dialog closes.
        /// </summary>
        private void bw_waitForConnectionToWL800AP_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Result != null)
            {
                lb_d_dev.Text = "Reading device info..";
				btn_wifiScan.Enabled = true;
				btn_direct_conn.Enabled = true;
                scantickcounter = 4;
				if (wfd != null)
					wfd.Close();
            }
            else
			{

				if (wfd != null)
					wfd.ShowRetry(true);
			}
        }

        /// <summary>
        /// SendCmd only queues "0600 0006 00", so the disconnect runs 2 s later on a pool task
        /// instead of at once. Connection state is checked again after the sleep because it may
        /// have changed in the meantime. Either way, the last joined network is reconnected if one
        /// is known.
        /// </summary>
        private void btn_wifi_return_to_home_Click(object sender, EventArgs e)
        {
            if (c.MyIpIf.connected)
            {
                SendCmd(new string[] { "0600 0006 00" });
                Task.Factory.StartNew(() =>
                {
                    Thread.Sleep(2000);
                    if (c.MyIpIf.connected)
                        c.MyIpIf.Disconnect();
                    if (c.lastConnected != null)
                        c.WifiConnect(c.lastConnected);
                });
            }
            else
            {
                c.MyIpIf.Disconnect();
                if (c.lastConnected != null)
                    c.WifiConnect(c.lastConnected);
            }
        }

        /// <summary>
        /// pnlidx selects a row of sys_names_pnl_for_cp, and each column enables one panel and its
        /// label. sys_names_labels must be at least as long as sys_names_panels. Row 0 unchecks
        /// p_names from index 4 onward and leaves the first four as they are. Row 1 checks every
        /// entry. Any other row leaves the checkboxes unchanged.
        /// </summary>
        public void SysNames_ShowHidePanels(int pnlidx)
        {
            for (int i = 0; i < sys_names_panels.Count; i++)
            {
                sys_names_panels[i].Enabled = sys_names_pnl_for_cp[pnlidx, i];
                sys_names_labels[i].Enabled = sys_names_pnl_for_cp[pnlidx, i];
            }

            if (pnlidx == 0)
            {
                for (int i = 4; i < p_names.Count; i++)
                {
                    (p_names[i] as ParamPair).chb_InUse.Checked = false;
                }
            }

            if (pnlidx == 1)
            {
                for (int i = 0; i < p_names.Count; i++)
                {
                    (p_names[i] as ParamPair).chb_InUse.Checked = true;
                }
            }
        }


        /// <summary>
        /// Every ParamPair's checkbox gets Enabled = allow, and its name box is enabled only while
        /// that checkbox is checked. Any exception, for example an item that is not a ParamPair, is
        /// swallowed and leaves the remaining items untouched.
        /// </summary>
        public void SysNames_EnabledFlag_Changing(bool allow)
        {
            try
            {
                for (int i = 0; i < sys_names.Count; i++)
                    for (int j = 0; j < sys_names[i].Count; j++)
                    {
                        (sys_names[i][j] as ParamPair).chb_InUse.Enabled = allow;
                        (sys_names[i][j] as ParamPair).tb_Name.Enabled = (sys_names[i][j] as ParamPair).chb_InUse.Checked;
                    }
            }
            catch { ;}
        }



        /// <summary>
        /// Index 0 locks the name checkboxes and shows the system-account and PSTN backup options.
        /// Any other index unchecks the system-account options before hiding them, so hidden
        /// options do not stay set. Index 1 shows the DSC panel and index 2 the PDX panel. For
        /// example, index 2 gives the PDX panel, inputs 0 and 1, and output 0 at (6,183).
        /// </summary>
        private void cbx_cp_type_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbx_cp_type.SelectedIndex >= 0)
            {
                if (cbx_cp_type.SelectedIndex == 0)
                {
                    SysNames_EnabledFlag_Changing(false);
                }
                else
                    SysNames_EnabledFlag_Changing(true);
                SysNames_ShowHidePanels(cbx_cp_type.SelectedIndex);
                pnl_dsc_settings.Enabled = (cbx_cp_type.SelectedIndex == 1);
                pnl_dsc_settings.Visible = (cbx_cp_type.SelectedIndex == 1);
                pnl_pdx_settings.Enabled = (cbx_cp_type.SelectedIndex == 2);
                pnl_pdx_settings.Visible = (cbx_cp_type.SelectedIndex == 2);

                if (cbx_cp_type.SelectedIndex != 0)
                    chb_r_ch1_use_sys_acc.Checked = false;
                chb_r_ch1_use_sys_acc.Visible = (cbx_cp_type.SelectedIndex == 0);

                if (cbx_cp_type.SelectedIndex != 0)
                    chb_r_ch2_use_sys_acc.Checked = false;
                chb_r_ch2_use_sys_acc.Visible = (cbx_cp_type.SelectedIndex == 0);

                chb_r_ch1_pstn_bckp.Enabled = (cbx_cp_type.SelectedIndex == 0);
                chb_r_ch1_pstn_bckp.Visible = (cbx_cp_type.SelectedIndex == 0);
                chb_r_ch2_pstn_bckp.Enabled = (cbx_cp_type.SelectedIndex == 0);
                chb_r_ch2_pstn_bckp.Visible = (cbx_cp_type.SelectedIndex == 0);

                lb_lanlenix_io.Visible = (cbx_cp_type.SelectedIndex == 0);

                // Every I/O panel is hidden first, so index 0 ends with none visible and the
                // branches below only need to turn panels on.
                foreach (var item in InputsPanels)
                {

                    (item as InputsPnl).Visible = false;
                    (item as InputsPnl).Enabled = false;
                }
                foreach (var item in OutputsPanels)
                {

                    (item as OutputsPnl).Visible = false;
                    (item as OutputsPnl).Enabled = false;
                }

                if (cbx_cp_type.SelectedIndex > 0)
                {
                    //CLK DAT is inp array
                    if (c.gc_use_clk_dat_as_io & cbx_cp_type.SelectedIndex == 3)
                    {
                        foreach (var item in InputsPanels)
                        {
                            (item as InputsPnl).Visible = true;
                            (item as InputsPnl).Enabled = true;
                        }
                        foreach (var item in OutputsPanels)
                        {
                            (item as OutputsPnl).Visible = true;
                            (item as OutputsPnl).Enabled = true;
                        }

                        (OutputsPanels[0] as OutputsPnl).Location = new System.Drawing.Point(6, 345);
                    }
                    else
                    {
                        (InputsPanels[0] as InputsPnl).Visible = true;
                        (InputsPanels[0] as InputsPnl).Enabled = true;
                        (InputsPanels[1] as InputsPnl).Visible = true;
                        (InputsPanels[1] as InputsPnl).Enabled = true;

                        (OutputsPanels[0] as OutputsPnl).Visible = true;
                        (OutputsPanels[0] as OutputsPnl).Enabled = true;
                        (OutputsPanels[0] as OutputsPnl).Location = new System.Drawing.Point(6, 183);
                    }
                }
            }
        }

        /// <summary>
        /// No separate check runs here: the label is set and then the Save handler's full path
        /// runs.
        /// </summary>
        private void btn_pdx_check_pc_pass_Click(object sender, EventArgs e)
        {
            lb_pdx_pc_pass_check.Text = "Checking PC password, it may take about 1 min..";
            btn_save_Click(sender, e);
        }

        /// <summary>
        /// On close, the device link is dropped and the last known Wi-Fi network is rejoined, the
        /// same steps as the else branch of the return-to-home handler.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            c.MyIpIf.Disconnect();
            if (c.lastConnected != null)
                c.WifiConnect(c.lastConnected);
        }

        /// <summary>
        /// The baud selector and its label are enabled only for PDX panel type index 2.
        /// </summary>
        private void cbx_pdx_cp_type_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbx_pdx_cp_type.SelectedIndex == 2)
            {
                cbx_pdx_baud.Enabled = true;
                lb_pdx_bud_t.Enabled = true;
            }
            else
            {
                cbx_pdx_baud.Enabled = false;
                lb_pdx_bud_t.Enabled = false;
            }
        }

        private void btn_allow_usr_reg_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds a payload from nothing, holding field 0x0201 with a single zero byte, and hands
        /// it to SendSettings.
        /// </summary>
        private void btn_as_register_Click(object sender, EventArgs e)
        {
            var data = data_field.Apend(new byte[0], 0x0201, new byte[1]);
            SendSettings(data);
        }

        /// <summary>
        /// If name is set, each enabled name box gets the group's default text plus a two-digit
        /// number. For example, with offset 1, item j=0 gets " 01" appended. If chb is set, every
        /// checkbox is unchecked and disabled. Exceptions are swallowed and stop the loop where
        /// they happen.
        /// </summary>
        public void SysNames_SetDefault(bool name, bool chb)
        {
            try
            {
                for (int i = 0; i < sys_names.Count; i++)
                    for (int j = 0; j < sys_names[i].Count; j++)
                    {
                        if (name)
                        {
                            if ((sys_names[i][j] as ParamPair).tb_Name.Enabled)
                                (sys_names[i][j] as ParamPair).tb_Name.Text = sys_names_default[i] + " " + (j + sys_names_idx_ofset[i]).ToString("D2");
                        }
                        if (chb)
                        {
                            (sys_names[i][j] as ParamPair).chb_InUse.Checked = false;
                            (sys_names[i][j] as ParamPair).chb_InUse.Enabled = false;
                        }
                    }
            }
            catch { ;}
        }
        private void btn_dafault_names_Click(object sender, EventArgs e)
        {
            SysNames_SetDefault(true, false);
        }

        /// <summary>
        /// Wraps one command string in an array and uses the default timeout.
        /// </summary>
        private void SendCmd(string cmd)
        {
            SendCmd(new string[] { cmd });
        }

        /// <summary>
        /// Uses a default timeout of 2000 for a list of command strings.
        /// </summary>
        private void SendCmd(string[] cmds)
        {
            SendCmd(cmds, 2000);
        }

        /// <summary>
        /// Each string is space-separated hex tokens. The last token is the data bytes, the one
        /// before it is the innermost field type, and each earlier token wraps the result as a
        /// container, going outward. For example, "0600 0007 01" becomes field 0x0007 holding byte
        /// 0x01, inside container 0x0600. When not connected, nothing is queued, and a message is
        /// shown unless test mode is on.
        /// </summary>
        private void SendCmd(string[] cmds, int to)
        {
            if (gc_dev_connected == false)
            {
                if (!c.gc_test_mode)
                    MessageBox.Show("Device is not connected");
                return;
            }

            var useps = new List<usep_field>();

            // Strings with fewer than two tokens are skipped without a message.
            foreach (var cmd in cmds)
            {
                var usep_values = cmd.Split(' ');
                if (usep_values.Length > 1)
                {
                    var last_val = USEP.StringToByteArray(usep_values[usep_values.Length - 1]);
                    var cmds1 = new List<object>();
                    cmds1.Add(last_val);
                    // Convert.ToUInt16 with base 16 throws on a token that is not hex or is larger
                    // than FFFF, and the exception leaves this method.
                    var usep = new usep_field(Convert.ToUInt16(usep_values[usep_values.Length - 2], 16), false, false, false, cmds1);

                    // Walks the remaining type tokens from right to left, so the leftmost token
                    // ends up as the outermost container. With "A B C 01", C holds the data, B
                    // wraps C, and A wraps B.
                    for (int j = usep_values.Length - 3; j >= 0; j--)
                    {
                        var cmds1_up = new List<object>();
                        cmds1_up.Add(usep);
                        usep = new usep_field(Convert.ToUInt16(usep_values[j], 16), false, true, false, cmds1_up);
                    }
                    useps.Add(usep);
                }
            }


            // The old list is emptied and not just replaced, so any other holder of that reference
            // also sees it empty.
            if (usep_sett_wr_bytes != null)
                usep_sett_wr_bytes.Clear();
            

            // Chunks are limited to info_prt_max_size - 9 bytes. A null result means serialising
            // failed and nothing is queued. An empty result also queues nothing.
            usep_sett_wr_bytes = USEP.GetDataFromFields(useps, info_prt_max_size - 9);
            if (usep_sett_wr_bytes == null)
                return;

            if (usep_sett_wr_bytes.Count != 0)
            {
                // Queues the chunk count, the reply timeout and the COM state together. The
                // request is driven from these fields, not from a direct send.
                gc_writing_prts = usep_sett_wr_bytes.Count;
                gc_cmd_to = to;
                gc_com_rq = COM_STATE.COM;
            }

        }

        /// <summary>
        /// The file is read from the application folder and checked before the device-info check,
        /// so missing or corrupt files are reported even when no device is connected. Returns false
        /// when device info is not yet received or chunking fails. Returns true even if there were
        /// no chunks to write.
        /// </summary>
        private bool LoadSettingsFromFile(string Filename)
        {
            string startupPath = Application.StartupPath + "\\" + Filename;
            if (!File.Exists(startupPath))
            {
                MessageBox.Show(Filename + " file not found!");
                return false;
            }
            byte[] fl = System.IO.File.ReadAllBytes(startupPath);
            var useps = GetUsepFieldsFromTpl(fl);
            if (useps == null)
            {
                MessageBox.Show(Filename + " file corrupted!");
                return false;
            }


            if (gc_dev_info_received == false)
                return false;

            if (usep_sett_wr_bytes != null)
                usep_sett_wr_bytes.Clear();
            
            usep_sett_wr_bytes = USEP.GetDataFromFields(useps, info_prt_max_size - 9);
            if (usep_sett_wr_bytes == null)
                return false;

            // While a template write is queued, the read, save, default and template buttons are
            // disabled and the progress bar resets to block style.
            pb_rw.Value = 0;
            if (usep_sett_wr_bytes.Count != 0)
            {
                pb_rw.Style = ProgressBarStyle.Blocks;
                btn_rd.Enabled = false;
                cbx_comm_mode.Enabled = false;
                btn_save.Enabled = false;
                btn_set_default.Enabled = false;
                btn_tpl_load.Enabled = false;
                btn_tpl_save.Enabled = false;
                gc_writing_prts = usep_sett_wr_bytes.Count;
                gc_com_rq = COM_STATE.WR;
            }

            return true;
        }


        void wfd_factory_no()
        {

        }

        /// <summary>
        /// Runs when the confirmation dialog's Retry-wired button is pressed: the reset is queued
        /// and then the dialog closes.
        /// </summary>
        void wfd_factory_yes()
        {
            factory_reset();

            wfd.Close();
        }

        /// <summary>
        /// The order matters: SendCmd sets gc_com_rq to COM, and FACTORY must be written afterwards
        /// so it wins. A 4000 timeout is used instead of the default 2000.
        /// </summary>
        void factory_reset()
        {
            SendCmd(new string[] { "0600 0007 01" }, 4000);
            gc_com_rq = COM_STATE.FACTORY;
        }


        /// <summary>
        /// Reuses WifiDialogue as a yes/no confirmation. Only Cancel and Retry are wired: Cancel
        /// goes to the empty no handler and Retry triggers the reset. Focus starts on the Retry
        /// button.
        /// </summary>
        private void btn_set_default_Click(object sender, EventArgs e)
        {
            wfd = new WifiDialogue();
            wfd.CancelCallback += new WifiDialogue.CancelkEventHandler(wfd_factory_no);
            wfd.RetryCallback += new WifiDialogue.RetryEventHandler(wfd_factory_yes);
            wfd.ShowRetry(true);

            wfd.SetBtnNames("NO", "OK", "YES");
            wfd.ShowCustomLabel("Are you sure want to reset all settings to factory defaults?");
            wfd.Show(this);
            wfd.SetFocusRetry();
        }

        /// <summary>
        /// Runs only if validate() passes. Every link item appends its fields to cmds, and the
        /// whole set is serialised with a 1 MiB chunk limit. A template is written only if
        /// everything fits in exactly one chunk; otherwise the save fails with a message.
        /// </summary>
        private void btn_tpl_save_Click(object sender, EventArgs e)
        {
            var useps = new List<usep_field>();
            var usepss = new List<byte[]>();

            if(validate())
            {
                var cmds = new List<object>();
                foreach (var item in link)
                {
                    item.GetData(ref cmds, c.gc_save_all_to_tpl);
                }

                foreach (var temp in cmds)
                    useps.Add(temp as usep_field);

                usepss = USEP.GetDataFromFields(useps, 1024 * 1024);
                if (usepss.Count == 1)
                {
                    var saveFileDialog1 = new SaveFileDialog();
                    saveFileDialog1.Title = "Save template";
                    saveFileDialog1.DefaultExt = "tpl";
                    saveFileDialog1.Filter = "Template files (*.tpl)|*.tpl|All files (*.*)|*.*";
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        string filename = saveFileDialog1.FileName;

                        try
                        {
                            using (FileStream oWriter = new FileStream(filename, FileMode.Create, FileAccess.Write))
                            {
                                // Writes the layout GetUsepFieldsFromTpl reads back: length = 2 +
                                // payload, then a zero type word, then the payload. A 100-byte
                                // payload gives length 102 and a 106-byte file. BitConverter uses
                                // machine byte order.
                                var data = new byte[usepss[0].Length + 6];
                                var x = 2 + usepss[0].Length;
                                ushort number = 0;

                                Array.Copy(BitConverter.GetBytes((UInt32)x), 0, data, 0, 4);
                                Array.Copy(BitConverter.GetBytes(number), 0, data, 4, 2);
                                Array.Copy(usepss[0], 0, data, 6, usepss[0].Length);
                                oWriter.Write(data, 0, data.Length);
                            }
                        }
                        catch (Exception erro) { Console.WriteLine("Exception caught in template saving: {0}", erro); MessageBox.Show("Failed to save template"); }
                    }
                }
                else
                    MessageBox.Show("Failed to save template");
            }

        }

        /// <summary>
        /// Template layout: 4-byte little-endian length N, then a 2-byte type that must be zero,
        /// then N-2 bytes of field data. Returns null when the file is shorter than 6 bytes, N is
        /// under 2, the type is non-zero or the file is shorter than N+4 bytes.
        /// </summary>
        List<usep_field> GetUsepFieldsFromTpl(byte[] file)
        {
            if (file == null || file.Length < 6)
                return null;

            uint ln = BitConverter.ToUInt32(file, 0);
            ushort ts = BitConverter.ToUInt16(file, 4);

            var dataConvert = new List<byte[]>();

            // The length is widened to long so that N+4 cannot wrap for N near uint.MaxValue.
            // Bytes past N+4 are ignored.
            if (file.Length >= ((long)ln + 4) & ln >= 2 & ts == 0x0000)
            {
                // For the 106-byte example with N=102, the 100 field bytes are copied from offset
                // 6 and parsed as one block.
                var buf = new byte[ln - 2];
                Array.Copy(file, 6, buf, 0, ln - 2);
                dataConvert.Add(buf);
                return USEP.GetFieldsFromData(dataConvert);
            }
            else
                return null;
        }

        /// <summary>
        /// The file is read and parsed. Read errors are not caught here; parse failures show a
        /// message. Each entry in usep_sett gets its own copy of the parsed list to update from,
        /// and then ReloadIF refreshes the form from the updated settings.
        /// </summary>
        private void btn_tpl_load_Click(object sender, EventArgs e)
        {
            var openFileDialog1 = new OpenFileDialog { Title = "Open template file", DefaultExt = "tpl", Filter = "Template files (*.tpl)|*.tpl" };
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string filename = openFileDialog1.FileName;
                var fl = System.IO.File.ReadAllBytes(filename);
                var useps_f = GetUsepFieldsFromTpl(fl);
                if (useps_f == null)
                {
                    MessageBox.Show("Template file corrupted!");
                    return;
                }

                for (int i = 0; i < usep_sett.Count; i++)
                {
                    usep_sett[i].Update(new List<object>(useps_f));
                }

                ReloadIF();

            }
        }

        /// <summary>
        /// Resets the filter to a name field 0x403 holding one space in UTF-16 big-endian, plus an
        /// 0x402 container with info_fil_cnt_max slots. Each slot holds field 0 with 8 bytes whose
        /// first four are 0xFF, which is the marker export treats as unused.
        /// </summary>
        private void btn_cid_f_clr_Click(object sender, EventArgs e)
        {
            usep_sett_fil.Clear();
            lb_cid_f.Text = "Not in use";
            var cframes = new List<object>();
            usep_sett_fil.Add(new usep_field(0x403, false, false, false, new List<object>() { Encoding.BigEndianUnicode.GetBytes(" ") }));

            for (ushort i = 0; i < info_fil_cnt_max; i++)
            {
                var buf2 =  new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0, 0, 0, 0 };
                cframes.Add(new usep_field(i, false, true, false, new List<object>() { new usep_field(0, false, false, false, new List<object>() { buf2 }) }));
            }
            usep_sett_fil.Add(new usep_field(0x402, false, true, false, cframes));
        }

        /// <summary>
        /// Writes the help header, then a single "Filter:" line, then one line per in-use slot. If
        /// several 0x403 fields exist, the last one sets the name, and "NoName" is used when there
        /// is none. Slots whose first four bytes are all 0xFF are skipped.
        /// </summary>
        private void btn_cid_f_exp_Click(object sender, EventArgs e)
        {
            var saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Title = "Save";
            saveFileDialog1.Filter = "Text Files (*.txt)|*.txt";

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {

                using (StreamWriter oWriter = new StreamWriter(saveFileDialog1.FileName))
                {
                    var temp = "//\n"+
                        "// DESCRIPTION\n"+
                        "//\n"+
                        "// |from CP   | to CMS\n"+
                        "// CCC GG ZZZ > ccc gg zzz\n"+
                        "//\n"+
                        "// C,c - code; G,g - group; Z,z - zone; digits 0-9\n"+
                        "//\n"+
                        "// from CP: if any digit - X or x\n"+
                        "//\n"+
                        "// to CMS: if digit same as from cp - X or x\n"+
                        "// leave blank after \"> \" to skip event\n"+
                        "//\n"+
                        "//Add row: \"Filter:My filter\" - to name it\n"+
                        "//\n"+
                        "//Example:\n"+
                        "//Filter:My filter\n"+
                        "//400 XX XXX > 401 XX XXX\n"+
                        "//";
                            oWriter.WriteLine(temp);
                            var filter = "Filter:NoName";
                            var values = "";
                    foreach (var item in usep_sett_fil)
                    {
                        if (item.type == 0x403)
                        {
                            filter = "Filter:" + Encoding.BigEndianUnicode.GetString(item.data[0] as byte[]);
                        }
                        if (item.type == 0x402)
                        {
                            foreach (usep_field item1 in item.data)
                            {
                                if (item1.data.Count != 0)
                                {
                                    var item2 = item1.data[0] as usep_field;
                                    if (item2.type == 0x0000)
                                    {
                                        if (item2.data.Count != 0)
                                        {
                                            temp = "";
                                            var buf = item2.data[0] as byte[];

                                            if (BitConverter.ToUInt32(buf, 0) != 0xFFFFFFFF)
                                            {
                                                // Digit i comes from byte i/2: even i takes the high
                                                // nibble and odd i the low nibble. Nibble 15 prints
                                                // as X, and 14 ends the line, which gives a blank
                                                // target. Bytes 40 0F FF FF 40 1F FF FF give "400 XX
                                                // XXX > 401 XX XXX". Inside this loop the local c
                                                // hides the field c.
                                                for (int i = 0; i < 16; i++)
                                                {
                                                    byte a = (byte)(buf[i / 2] >> (4 * ((i + 1) % 2)) & 0x0F);
                                                    char c = (char)(a + 0x30);
                                                    if (a == 15)
                                                        c = 'X';
                                                    else
                                                    if (a == 14)
                                                        break;
                                                    temp += c;
                                                    // Spaces after digits 2, 4, 10 and 12 and " > "
                                                    // after digit 7 produce the "CCC GG ZZZ > ccc gg
                                                    // zzz" layout described in the header.
                                                    if (i == 2 || i == 4 || i == 10 || i == 12)
                                                        temp += " ";
                                                    if (i == 7)
                                                        temp += " > ";
                                                }
                                                values += (temp + "\n");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Each value already ends in "\n", and WriteLine adds one more line break
                    // after the whole block.
                    oWriter.WriteLine(filter);
                    oWriter.WriteLine(values);
                }
            }
        }

        /// <summary>
        /// Lines that start with // are skipped, and anything from // onward is cut off. Each
        /// "Filter:" line adds a name field using only the text between the first and second
        /// colons. usep_sett_fil is emptied as soon as the file opens, before any line is checked.
        /// </summary>
        private void btn_cid_f_imp_Click(object sender, EventArgs e)
        {
            using (var fileDialog = new OpenFileDialog())
            {
                fileDialog.Filter = "txt files (*.txt)|*.txt";
                var filtername = "";
                var flt_items = new List<byte[]>();
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    var filePath = fileDialog.FileName;
                    using (StreamReader sr = new StreamReader(fileDialog.OpenFile()))
                    {
                        usep_sett_fil.Clear();
                        string line;
                        while ((line = sr.ReadLine()) != null)
                        {
                            var t = line.IndexOf("//");
                            if (t == 0)
                                continue;
                            if (t > 0)
                                line = line.Substring(0, t);

                            if (line.Contains("Filter:"))
                            {
                                filtername = (line.Split(':'))[1];
                                usep_sett_fil.Add(new usep_field(0x403, false, false, false, new List<object>() { Encoding.BigEndianUnicode.GetBytes(filtername) }));
                            }

                            if (line.Contains(">"))
                            {
                                // A rule line loses all spaces. An empty target gets eight E
                                // digits, the end marker export reads back as a blank target. X or
                                // x becomes F. "400 XX XXX > 401 XX XXX" becomes
                                // "400FFFFF401FFFFF", which is 8 bytes.
                                line = line.Replace(" ", "");
                                if ((line.Split('>'))[1].Length == 0)
                                    line += "EEEEEEEE";

                                line = line.Replace(">", "");
                                line = line.Replace("X", "F");
                                line = line.Replace("x", "F");

                                // Only lines with exactly 16 hex digits are kept. Lowercase hex
                                // also passes. Rules beyond info_fil_cnt_max are silently dropped.
                                if (line.Length == 16 && line.All(Uri.IsHexDigit))
                                {
                                    if (flt_items.Count < info_fil_cnt_max)
                                    {
                                        var a = USEP.StringToByteArray(line);
                                        flt_items.Add(a);
                                    }
                                }
                            }
                        }

                        var cframes = new List<object>();

                        // Fills every slot: rules take the first slots in file order, and the rest
                        // get the same unused 0xFF marker as the clear button.
                        for (ushort i = 0; i < info_fil_cnt_max; i++)
                        {
                            var buf2 =  new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0, 0, 0, 0 };
                            if (i < flt_items.Count)
                                buf2 = flt_items[i];
                            cframes.Add(new usep_field(i, false, true, false, new List<object>() { new usep_field(0, false, false, false, new List<object>() { buf2 }) }));
                        }
                        usep_sett_fil.Add(new usep_field(0x402, false, true, false, cframes));

                    }

                    // The label shows the last filter name and the count, for example "name
                    // (3/max)", or "Not in use" when no rule was accepted.
                    if (flt_items.Count == 0)
                    {
                        lb_cid_f.Text = "Not in use";
                    }
                    else
                    {
                        lb_cid_f.Text = (filtername + " (" + flt_items.Count.ToString() + "/" + info_fil_cnt_max.ToString() + ")");
                    }
                }
            }
        }

        /// <summary>
        /// Also resets the tracked widest item and the horizontal scroll extent, so the list's
        /// scroll width starts fresh.
        /// </summary>
        private void btn_log_clear_Click(object sender, EventArgs e)
        {
            module_log.Clear();
            lbx_log.Items.Clear();
            rtb_log.Text = "";
            lbx_log_item_max_width = 0;
            lbx_log.HorizontalExtent = 0;
        }

        /// <summary>
        /// One tooltip for every copy notice, instead of a new one per click.
        /// </summary>
        ToolTip lbx_log_tip = new ToolTip();

        /// <summary>
        /// Copies every selected log line, each ending in CRLF, and shows a 1.5 s notice near the
        /// list's center. With nothing selected the text is empty, Clipboard.SetText throws, and
        /// the catch puts "Copy failed" on the clipboard instead.
        /// </summary>
        private void lbx_log_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                System.Windows.Forms.Clipboard.Clear();
                var q = "";
                foreach (var item in lbx_log.SelectedItems)
                {
                    q = q + item.ToString() + "\r\n";
                }
                System.Windows.Forms.Clipboard.SetText(q);


                lbx_log_tip.Show("Selection copied to clipboard", lbx_log, new System.Drawing.Point(lbx_log.Size.Width / 2 - 50, lbx_log.Size.Height / 2 - 10), 1500);
            }
            catch
            {
                System.Windows.Forms.Clipboard.Clear();
                System.Windows.Forms.Clipboard.SetText("Copy failed");
            }
        }

        /// <summary>
        /// Keeps one of the two arming options selected: unchecking quick arm always checks PIN
        /// arm.
        /// </summary>
        private void rb_dsc_sett_quickarm_CheckedChanged(object sender, EventArgs e)
        {
            if (!rb_dsc_sett_quickarm.Checked)
                rb_dsc_sett_pinarm.Checked = true;
        }

        /// <summary>
        /// The settings group is usable only while its enable checkbox is checked.
        /// </summary>
        private void chb_rs_en_CheckedChanged(object sender, EventArgs e)
        {
            gb_rs.Enabled = chb_rs_en.Checked;
        }

        /// <summary>
        /// The password box is editable only while encryption is checked.
        /// </summary>
        private void chb_rs_enc_CheckedChanged(object sender, EventArgs e)
        {
            tb_rs_pass.Enabled = chb_rs_enc.Checked;
        }
		#endregion

	}
}
