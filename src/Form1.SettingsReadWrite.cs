/*
 * Partial Form1 code that turns the device's field tree in usep_sett into UI state, runs the
 * polling timer that carries out serial, WiFi and USB reads, writes and info requests, and handles
 * assorted control events. Buttons such as btn_rd_Click and btn_save_Click do not send anything
 * themselves. They set gc_com_rq, and tmr_scan_Tick turns that request into a transport call once
 * gc_comstate is IDLE. Writes are first split into parts held in usep_sett_wr_bytes, and the tick
 * sends the first part through SendSettings. After a read, ReloadIF rebuilds the panels, loads
 * every SettToIFLink, hides tabs, fills the WiFi list and the CID summary, and then sets
 * gc_read_completed. The WiFi dialogue handlers start bw_waitForConnectionToWL800AP with a
 * three-element list of either a chosen entry or an IP address, plus the port.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using WinFormAnimation;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Media;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Prng;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Macs;
using Org.BouncyCastle.Crypto.Modes;

namespace WL800_Loader
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Rebuilds the whole settings UI from usep_sett once a read has ended, and leaves
        /// gc_comstate IDLE so the timer can issue the next request.
        /// </summary>
        public void ReloadIF()
        {
            // If any of these controls needs Invoke, the call came from a worker thread, so the
            // method runs itself again on the form's thread and returns. The body below therefore
            // only ever runs on the UI thread.
            if (pnl_tcp_serv.InvokeRequired || lbx_wifi_scan.InvokeRequired
                || lb_cid_f.InvokeRequired)
            {
                this.Invoke(new ReloadIFDelegate(ReloadIF));
                return;
            }
            List<SettToIFLink> UnsupportedSetts = new List<SettToIFLink>();

            // Marks the read as finished: the bar shows full, the state returns to IDLE for
            // tmr_scan_Tick, and the marquee set by btn_rd_Click is replaced by blocks.
            pb_rw.Value = 100;
            gc_comstate = COM_STATE.IDLE;
            pb_rw.Style = ProgressBarStyle.Blocks;
            // Panels from the previous read are removed from the container before new ones are
            // made; otherwise they would pile up on each read.
            foreach (UserPnl upnl in TcpUserPanels)
            {
                pnl_tcp_serv.Controls.Remove(upnl);
            }
            TcpUserPanels.Clear();
            // The number of user panels is the number of subentries in the type 512 field. If
            // there are several such fields the last one wins, and with none no panels are made.
            int tcpUsernRec = 0;
            foreach (usep_field upf in usep_sett)
            {
                if (upf.type == 512)
                {
                    tcpUsernRec = upf.data.Count;
                }
            }
            for (int i = 0; i < tcpUsernRec; i++)
            {
                // Every panel starts empty and gets its index i, so panel i matches subentry i of
                // the type 512 field.
                UserPnl upnl = new UserPnl(false, i, "", "", new System.Drawing.Point(10, 5), "User", "Name:", "Not used", "ID:", "Remove");
                pnl_tcp_serv.Controls.Add(upnl);
                TcpUserPanels.Add(upnl);
            }

            lbx_wifi_scan.Items.Clear();
            lb_no_netw.Visible = false;
            lb_codepage.Text = "-";
            // All links are re-enabled first, so a link that a previous read disabled gets another
            // chance to load.
            foreach (SettToIFLink item in link)
            {
                item.SetEnabled(true);
            }

            // The tab list starts as a copy of all_my_tabs in the same order; tabs are removed
            // from it as optional settings fail.
            List<TabPage> shown_tabs = new List<TabPage>(); shown_tabs.AddRange(all_my_tabs);

            foreach (SettToIFLink item in link)
            {
                // Each link receives its own new list copy of usep_sett. When Load fails, a
                // mandatory link is kept for the message below, while an optional one is disabled
                // and the first tab whose Name matches its GetTab value is hidden.
                if (!item.Load(new List<object>(usep_sett)))
                {
                    if (item.GetMandatory())
                    {
                        UnsupportedSetts.Add(item);
                    }
                    else
                    {
                        item.SetEnabled(false);
                        string tn = item.GetTab();
                        if (tn != null)
                        {
                            foreach (TabPage tp in shown_tabs)
                            {
                                if (tp.Name == tn)
                                {
                                    shown_tabs.Remove(tp);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // The WiFi tab is shown only when a type 130 field (the scan result list handled
            // below) is present.
            if (usep_sett.FirstOrDefault(i => i.type == 130) == null)
            {
                shown_tabs.Remove(tp_wifi);
            }

            // Tabs are cleared and re-added from shown_tabs. The old selection is restored only if
            // it still exists; for example, index 5 with 4 tabs left keeps the control's own
            // selection.
            int selectInd = tc_main.SelectedIndex;
            tc_main.TabPages.Clear();
            foreach (TabPage tp in shown_tabs)
            {
                tc_main.TabPages.Add(tp);
            }
            if (selectInd < tc_main.TabCount)
            {
                tc_main.SelectedIndex = selectInd;
            }

            // usep_sett_fil is rebuilt from the type 1027 and 1026 fields; btn_save_Click later
            // appends clones of these fields to every write.
            string CID = "";
            int CIDfc = 0;
            info_fil_cnt_max = 0;
            usep_sett_fil.Clear();
            foreach (usep_field upf in usep_sett)
            {
                if (upf.type == 1027)
                {
                    usep_sett_fil.Add(upf);
                    // The CID is read as UTF-16 big-endian text and cut at the first null
                    // character.
                    CID = Encoding.BigEndianUnicode.GetString(upf.data[0] as byte[]).Split('\0')[0];
                }
                if (upf.type == 1026)
                {
                    usep_sett_fil.Add(upf);
                    // The capacity shown after the slash in lb_cid_f is the number of entries in
                    // the type 1026 field, whether used or not.
                    info_fil_cnt_max = upf.data.Count;
                    foreach (usep_field cid in upf.data)
                    {
                        if (cid.data.Count != 0)
                        {
                            usep_field upfi = (usep_field)cid.data[0];
                            if (upfi.type == 0)
                            {
                                // An entry counts as used when its first subfield holds a value
                                // other than UInt32.MaxValue; every used entry is counted.
                                if (upfi.data.Count != 0 && BitConverter.ToUInt32(upfi.data[0] as byte[], 0) != UInt32.MaxValue)
                                {
                                    CIDfc++;
                                }
                            }
                        }
                    }
                }
                // Each subentry of a type 130 field describes one access point. Its subfields are
                // matched by type: 0 gives the SSID, 3 the signal, 4 the channel, 18 the
                // connection byte, and 5 to 9 the security flags.
                if (upf.type == 130)
                {
                    foreach (usep_field au in upf.data)
                    {
                        string ssid = "";
                        string rssi = "";
                        string ch = "";
                        string status = "";
                        bool ss = false;
                        bool psk = false;
                        bool eap = false;
                        bool wpa = false;
                        bool wpa2 = false;
                        bool con = false;
                        foreach (usep_field cuf in au.data)
                        {
                            if (cuf.type == 0)
                            {
                                // The SSID is padded to 32 characters;
                                // lbx_wifi_scan_MouseDoubleClick reads it back with Substring(0,
                                // 32).
                                ssid = Encoding.Default.GetString(cuf.getBytes()).PadRight(32);
                            }
                            if (cuf.type == 3)
                            {
                                if (cuf.getBytes().Length != 0)
                                    rssi = ("-" + (cuf.getBytes()[0]).ToString() + "dBm").PadLeft(7).PadRight(8);
                            }
                            if (cuf.type == 4)
                            {
                                if (cuf.getBytes().Length != 0)
                                    ch = ("CH" + (cuf.getBytes()[0]).ToString()).PadRight(5);
                            }
                            if (cuf.type == 18)
                            {
                                // Any non-empty type 18 subfield sets con, and only such entries
                                // are listed at the end. The text "Connected" is added only when
                                // that byte equals 1.
                                if (cuf.getBytes().Length != 0)
                                {
                                    con = true;
                                    if (cuf.getBytes()[0] == 1)
                                    {
                                        status = "Connected";
                                    }
                                }
                            }
                            if (cuf.type == 5)
                            {
                                if (cuf.getBytes().Length != 0)
                                    if (cuf.getBytes()[0] == 1)
                                        ss = true;
                            }
                            if (cuf.type == 6)
                            {
                                if (cuf.getBytes().Length != 0)
                                    if (cuf.getBytes()[0] == 1)
                                        psk = true;
                            }
                            if (cuf.type == 7)
                            {
                                if (cuf.getBytes().Length != 0)
                                    if (cuf.getBytes()[0] == 1)
                                        eap = true;
                            }
                            if (cuf.type == 8)
                            {
                                if (cuf.getBytes().Length != 0)
                                    if (cuf.getBytes()[0] == 1)
                                        wpa = true;
                            }
                            if (cuf.type == 9)
                            {
                                if (cuf.getBytes().Length != 0)
                                    if (cuf.getBytes()[0] == 1)
                                        wpa2 = true;
                            }
                        }
                        string security = "";
                        // The flags are joined in a fixed order (WPA, WPA2, PSK, SS, EAP) whatever
                        // the order of the subfields. With wpa2 and psk set the string builds as
                        // "Secured(WPA2/PSK/", the trailing slash is cut, and the result is
                        // "Secured(WPA2/PSK)".
                        if (ss | psk | eap | wpa | wpa2)
                        {
                            security = "Secured(";
                            if (wpa)
                                security += "WPA/";
                            if (wpa2)
                                security += "WPA2/";
                            if (psk)
                                security += "PSK/";
                            if (ss)
                                security += "SS/";
                            if (eap)
                                security += "EAP/";
                            security = security.Substring(0, security.Length - 1);
                            security += ")";
                        }
                        else
                        {
                            security = "Open";
                        }
                        // Padding to 29 keeps the status column aligned. The double-click handler
                        // later searches this text for "Open", "PSK", "WPA" and "EAP".
                        security = security.PadRight(29);
                        if (con)
                            lbx_wifi_scan.Items.Add(ssid + rssi + ch + security + status);
                    }
                }
            }
            // The "no networks" label also shows when access points were reported but none had a
            // type 18 subfield.
            if (lbx_wifi_scan.Items.Count == 0)
            {
                lb_no_netw.Visible = true;
            }
            lb_cid_f.Text = "Not in use";
            // Example: 3 used entries out of 10 gives the CID followed by " (3/10)". With no used
            // entries the label stays "Not in use".
            if (CIDfc != 0)
            {
                lb_cid_f.Text = CID + " (" + CIDfc + "/" + info_fil_cnt_max + ")";
            }

            // The user sees only the count of failed mandatory links; each one's Print text goes
            // to the console.
            if (UnsupportedSetts.Count != 0)
            {
                MessageBox.Show("Some parameters not supported by module. Count:" + UnsupportedSetts.Count);
                foreach (SettToIFLink item in UnsupportedSetts)
                {
                    Console.WriteLine("Failed: " + item.Print());
                }
            }
            // A default selection of 0 is forced if none exists. The handler is then called
            // directly, because SelectedIndexChanged does not fire when the index stays the same,
            // and dependent controls must still be refreshed after a load.
            if (cbx_cp_type.SelectedIndex == -1)
            {
                cbx_cp_type.SelectedIndex = 0;
            }
            cbx_cp_type_SelectedIndexChanged(cbx_cp_type, null);

            // The system names are pushed to every inputs panel after each load.
            foreach (object item in InputsPanels)
            {
                ((InputsPnl)item).SetSysNames(sys_names);
            }

            // The custom MAC box is enabled only when its checkbox is both checked and enabled,
            // since a failed Load may have disabled the checkbox.
            tb_custom_mac.Enabled = chb_cusom_mac.Checked && chb_cusom_mac.Enabled;
            // Validation highlights bad fields, but the read still counts as completed. Setting
            // gc_read_completed lets tmr_scan_Tick show tc_main and pnl_cp_sel.
            validate();
            gc_read_completed = true;
        }

        /// <summary>
        /// Calls Check on every link without stopping at the first failure, so every bad field is
        /// highlighted in one pass and one message box covers them all. It returns false if any
        /// check failed, and btn_save_Click requires true.
        /// </summary>
        private bool validate()
        {
            bool ret = true;

            foreach (SettToIFLink item in link)
            {
                if (!item.Check())
                    ret = false;
            }

            if (!ret)
            {
                MessageBox.Show("Some parameters validation failed. Check highlighted fields.");
            }
            return ret;
        }

        #region Connecting to port, disconnecting.
        private void cbx_com_SelectedIndexChanged(object sender, EventArgs e)
        {
            // In test or modem-upgrade mode, changing the selection leaves the port untouched.
            if(c.gc_test_mode || c.gc_modem_upg_mode)
            {
                return;
            }
            try
            {
                if (uart.IsOpen)
                {
                    uart.Close();
                }
            }
            catch { }//Catch if uart is not open, so that uart.IsOpen would not throw exception.

            // The selected port is opened. If opening fails, the try counter rises and the port
            // list is rescanned.
            if (cbx_com.SelectedIndex != -1)
            {
                uart.PortName = (string)cbx_com.SelectedItem;

                try
                {
                    uart.Open();
                }
                catch
                {
                    com_open_tries++;
                    // Once com_open_tries passes 4, further failures return before the rescan and
                    // before the reset below. The counter goes back to zero only after a
                    // successful open or when no port is selected.
                    if (com_open_tries > 4) { return; }
                    ScanForSerialPorts();
                }
            }
            com_open_tries = 0;
        }
        #endregion

        /// <summary>
        /// Counts timer ticks; only the first three ticks write the start and finish log lines.
        /// </summary>
        int ticks = 0;
        private void tmr_scan_Tick(object sender, EventArgs e)
        {
            // The timer is stopped while the body runs and re-enabled on the last line, so the
            // next interval counts from the end of this tick.
            tmr_scan.Enabled = false;
            if (ticks < 3)
            {
                Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > tmr scan tick start");
            }

            // While a read or write is running or still queued, the controls that could start
            // another transfer are locked. Otherwise, save and template buttons need a connection,
            // loaded settings and a known non-zero part size, because btn_save_Click derives the
            // part length from info_prt_max_size.
            if (gc_comstate == COM_STATE.RD || gc_comstate == COM_STATE.WR || gc_com_rq == COM_STATE.RD || gc_com_rq == COM_STATE.WR)
            {
                btn_rd.Enabled = false;
                cbx_comm_mode.Enabled = false;
                pnl_wifi.Enabled = false;
                pnl_rs.Enabled = false;
                btn_save.Enabled = false;
                btn_set_default.Enabled = false;
                btn_tpl_load.Enabled = false;
                btn_tpl_save.Enabled = false;
            }
            else
            {
                btn_rd.Enabled = gc_dev_connected;
                cbx_comm_mode.Enabled = true;
                pnl_wifi.Enabled = true;
                pnl_rs.Enabled = true;
                btn_save.Enabled = gc_dev_connected && usep_sett.Count != 0 && info_prt_max_size != 0;
                btn_set_default.Enabled = gc_dev_connected && usep_sett.Count != 0 && info_prt_max_size != 0;
                btn_tpl_load.Enabled = gc_dev_connected && usep_sett.Count != 0 && info_prt_max_size != 0;
                btn_tpl_save.Enabled = gc_dev_connected && usep_sett.Count != 0 && info_prt_max_size != 0;
            }
            if (c.gc_no_wifi)
            {
                btn_wifiScan.Enabled = false;
            }

            // The online label needs an info reply while connected, outside test and modem-upgrade
            // modes.
            lb_d_online.Visible = info_online_received && gc_dev_connected && !c.gc_test_mode && !c.gc_modem_upg_mode;

            btn_cid_f_clr.Enabled = gc_dev_connected && usep_sett_fil.Count != 0;
            btn_cid_f_exp.Enabled = gc_dev_connected && usep_sett_fil.Count != 0;
            btn_cid_f_imp.Enabled = gc_dev_connected;


            // The main tabs appear only after a completed read, unless test mode, modem-upgrade
            // mode or disabled auto-read allows them earlier.
            tc_main.Visible = gc_read_completed || c.gc_test_mode || !chb_autoread.Checked || c.gc_modem_upg_mode;
            pnl_cp_sel.Visible = gc_read_completed;
            cpb_rd.Visible = gc_dev_connected && gc_comstate != COM_STATE.IDLE;

            btn_pdx_check_pc_pass.Enabled = btn_save.Enabled && (cbx_comm_mode.SelectedIndex == COM_MODE_WIFI || cbx_comm_mode.SelectedIndex == COM_MODE_USB);

            lb_status.Text = "";
            lb_pdx_pc_pass_check.Visible = (cbx_comm_mode.SelectedIndex == COM_MODE_WIFI || cbx_comm_mode.SelectedIndex == COM_MODE_USB) && gc_dev_connected;



            // When the device is disconnected, all session state is reset.
            // gc_read_when_dev_connected is raised so the next connection triggers an automatic
            // read once device info arrives.
            if (!gc_dev_connected)
            {
                lb_d_dev.Text = "Device is not connected";
                lb_d_sn.Text = "";
                lb_d_modem.Text = "";
                info_prt_max_size = 0;

                gc_read_when_dev_connected = true;
                gc_dev_info_received = false;

                info_online_received = false;
                info_fil_cnt_max = 0;
                gc_info_requested_cnt = 0;
                gc_info_received_cnt = 0;
                gc_comstate = COM_STATE.IDLE;
                gc_com_rq = COM_STATE.IDLE;
                gc_read_completed = false;
                pb_rw.Style = ProgressBarStyle.Blocks;
            }

            // The automatic read runs once per connection: the flag is cleared first, and
            // btn_rd_Click only queues RD. That request is served further down in this same tick
            // if gc_comstate is IDLE.
            if (gc_dev_connected && gc_read_when_dev_connected && gc_dev_info_received)
            {
                gc_read_when_dev_connected = false;
                if (!c.gc_test_mode && chb_autoread.Checked && !c.gc_modem_upg_mode)
                {
                    btn_rd_Click(sender, e);
                }
            }

            // Outside serial mode the port is closed on every tick, except in test or
            // modem-upgrade mode.
            if (cbx_comm_mode.SelectedIndex != COM_MODE_RS)
            {
                if (uart.IsOpen && !c.gc_test_mode && !c.gc_modem_upg_mode)
                    uart.Close();
            }

            if (cbx_comm_mode.SelectedIndex == COM_MODE_WIFI)
            {
                // In WiFi mode, gc_comstate returns to IDLE whenever c.MyIpIf.sending is false,
                // which lets a new request go out in this tick.
                if (c.MyIpIf.sending == false)
                {
                    gc_comstate = COM_STATE.IDLE;
                }
            }

            // Only one transfer runs at a time. Requests wait in gc_com_rq until gc_comstate is
            // IDLE, and each branch clears the request before acting.
            if (gc_comstate == COM_STATE.IDLE)
            {
                if (gc_com_rq == COM_STATE.RD)
                {
                    gc_com_rq = COM_STATE.IDLE;
                    if (cbx_comm_mode.SelectedIndex == COM_MODE_RS)
                    {
                        // In serial mode a read is a GET_PAR packet without data. If the port is
                        // closed, the request has already been cleared and is dropped.
                        if (uart.IsOpen)
                        {
                            byte[] p = UP.getRqPacket(new List<u_pack>(new u_pack[] { new u_pack((ushort)RQ_TYPE.GET_PAR, null, 0, 0) }));
                            MyUartSend(p, 0, p.Length);
                            gc_comstate = COM_STATE.RD;
                        }
                    }
                    else if (cbx_comm_mode.SelectedIndex == COM_MODE_WIFI)
                    {
                        // A WiFi read is started only when c.MyIpIf.ready is true; otherwise the
                        // request is dropped.
                        if (c.MyIpIf.ready)
                        {
                            gc_comstate = COM_STATE.RD;
                            c.MyIpIf.GetAllSettings();
                        }
                    }
                    else if (cbx_comm_mode.SelectedIndex == COM_MODE_USB)
                    {
                        // A USB read is started without any readiness check.
                        gc_comstate = COM_STATE.RD;
                        WLANP_READ();
                    }
                }
                else if (gc_com_rq == COM_STATE.WR)
                {
                    gc_com_rq = COM_STATE.IDLE;
                    gc_comstate = COM_STATE.WR;
                    // The first queued part goes out here and is removed only when a transport
                    // accepted it; each reply then sends the next one.
                    if (SendSettings(usep_sett_wr_bytes[0]))
                    {
                        usep_sett_wr_bytes.RemoveAt(0);
                    }
                }
                else if (gc_com_rq == COM_STATE.COM)
                {
                    gc_com_rq = COM_STATE.IDLE;
                    gc_comstate = COM_STATE.COM;
                    // COM and FACTORY sends use gc_cmd_to as the timeout instead of the 2000
                    // passed by the one-argument SendSettings.
                    if (SendSettings(usep_sett_wr_bytes[0], gc_cmd_to))
                    {
                        usep_sett_wr_bytes.RemoveAt(0);
                    }
                }
                else if (gc_com_rq == COM_STATE.FACTORY)
                {
                    gc_com_rq = COM_STATE.IDLE;
                    if (usep_sett_wr_bytes != null)
                    {
                        gc_comstate = COM_STATE.FACTORY;
                        if (SendSettings(usep_sett_wr_bytes[0], gc_cmd_to))
                        {
                            usep_sett_wr_bytes.RemoveAt(0);
                        }
                    }
                }
                else if (gc_com_rq == COM_STATE.RD_INFO)
                {
                    gc_com_rq = COM_STATE.IDLE;
                    if (cbx_comm_mode.SelectedIndex == COM_MODE_RS)
                    {
                        gc_comstate = COM_STATE.RD_INFO;
                        // The info request payload lists every type from Getinfotypes through
                        // data_field.Apend with no value, so the GET_PAR names the fields wanted.
                        byte[] data = new byte[0];
                        foreach (ushort iv in Getinfotypes)
                        {
                            data = data_field.Apend(data, iv, null);
                        }
                        byte[] p = UP.getRqPacket(new List<u_pack>(new u_pack[] { new u_pack((ushort)RQ_TYPE.GET_PAR, data, 0, data.Length) }));
                        MyUartSend(p, 0, p.Length);
                        // Every info request over serial adds a try; after three unanswered tries
                        // the device is treated as disconnected. A device info reply resets the
                        // counter.
                        gc_conn_try++;
                        if (gc_conn_try > 2)
                        {
                            gc_dev_connected = false;
                        }
                    }
                    if (cbx_comm_mode.SelectedIndex == COM_MODE_WIFI && c.MyIpIf.ready)
                    {
                        // WiFi info requests are throttled to every fifth pass (scantickcounter 5,
                        // 10, 15 and so on), unless test mode, the log tab or modem-upgrade mode
                        // asks for one on every pass. On skipped passes gc_comstate stays IDLE.
                        scantickcounter++;
                        if (scantickcounter % 5 == 0 || c.gc_test_mode || c.gc_show_log_tab || c.gc_modem_upg_mode)
                        {
                            gc_comstate = COM_STATE.RD_INFO;
                            if (c.MyIpIf.GetInfo(Getinfotypes))
                            {
                                // Only requests that GetInfo accepted are counted; the count is
                                // shown in lb_info_rq_cnt.
                                gc_info_requested_cnt++;
                            }
                            pnl_tst_info_received.BackColor = Color.WhiteSmoke;
                            lb_info_rq_cnt.Text = gc_info_requested_cnt.ToString();
                        }
                    }
                    if (cbx_comm_mode.SelectedIndex == COM_MODE_USB)
                    {
                        gc_comstate = COM_STATE.RD_INFO;
                        WLANP_READ(Getinfotypes);
                    }
                }
                // While connected, RD_INFO is queued again after every idle pass, so info polling
                // continues between transfers. A later button request overwrites it.
                if (gc_dev_connected)
                {
                    gc_com_rq = COM_STATE.RD_INFO;
                }
            }

            if (cbx_comm_mode.SelectedIndex == COM_MODE_RS)
            {
                // While the port is open but no device answers, a GET_CONN packet is sent on every
                // tick.
                if (uart.IsOpen)
                {
                    gc_uart_open = true;
                    if (!gc_dev_connected)
                    {
                        byte[] q = UP.getRqPacket(new List<u_pack>(new u_pack[] { new u_pack((ushort)RQ_TYPE.GET_CONN, null, 0, 0) }));
                        MyUartSend(q, 0, q.Length);
                    }
                }
                else
                {
                    // The port list is rescanned only when the port was open on the previous tick
                    // or the list is empty; the device then counts as disconnected.
                    if (gc_uart_open || cbx_com.Items.Count == 0)
                    {
                        ScanForSerialPorts();
                    }
                    gc_uart_open = false;
                    gc_dev_connected = false;
                }
            }

            if (cbx_comm_mode.SelectedIndex == COM_MODE_WIFI)
            {
                // In WiFi mode the connected flag follows c.MyIpIf.connected on every tick.
                gc_dev_connected = c.MyIpIf.connected;
            }

            if (gc_comstate == COM_STATE.RD)
            {
                lb_status.Text = "Receiving..";
                if(cbx_comm_mode.SelectedIndex == COM_MODE_WIFI)
                {
                    lb_status.Text = "Receiving..     (part: " + c.MyIpIf.PartsReceived.ToString() + ")";
                }
                // In serial mode the status shows the part number of the last type recorded in
                // usep_types_prt, via USEP.GetPartNumber.
                if (cbx_comm_mode.SelectedIndex == COM_MODE_RS)
                {
                    if(usep_types_prt.Count != 0)
                        lb_status.Text = "Receiving..    (part: " + USEP.GetPartNumber(usep_types_prt[usep_types_prt.Count - 1]).ToString() + ")";
                }
            }
            // The flag is cleared before the two calls, so they run once each time the flag is
            // raised, and only after the form has loaded.
            if(gc_tm_get_operatoriai_ir_uzsakymai && c.gc_form_loaded)
            {
                gc_tm_get_operatoriai_ir_uzsakymai = false;
                AtnaujintiOperatorius();
                AtnaujintiLydrascius();
            }

            if(ticks < 3)
            {
                Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > tmr scan tick finish");
            }
            ticks++;
            tmr_scan.Enabled = true;
        }
        
        #region Reading and writing settings - btn
        /// <summary>
        /// Clears the part tracking (usep_types_prt, rx_sizes and its index) so a new read starts
        /// counting from zero. RD is queued only when the chosen transport is usable: serial needs
        /// an open port, WiFi needs c.MyIpIf.ready, and USB is always taken as ready.
        /// </summary>
        private void btn_rd_Click(object sender, EventArgs e)
        {
            usep_types_prt.Clear();
            rx_sizes_idx = 0;
            for (int i = 0; i < rx_sizes.Length; i++)
            {
                rx_sizes[i] = 0;
            }
            bool comtyperdy = false;
            if (cbx_comm_mode.SelectedIndex == COM_MODE_RS)
            {
                if (uart.IsOpen)
                {
                    comtyperdy = true;
                }
            }
            else if (cbx_comm_mode.SelectedIndex == COM_MODE_WIFI)
            {
                if (c.MyIpIf.ready)
                {
                    comtyperdy = true;
                }
            }
            else if (cbx_comm_mode.SelectedIndex == COM_MODE_USB)
            {
                comtyperdy = true;
            }

            // Controls are locked and the marquee starts at once. Clearing gc_read_completed hides
            // the tabs until ReloadIF sets it again.
            if (comtyperdy)
            {
                btn_rd.Enabled = false;
                cbx_comm_mode.Enabled = false;
                btn_save.Enabled = false;
                btn_set_default.Enabled = false;
                btn_tpl_load.Enabled = false;
                btn_tpl_save.Enabled = false;
                pb_rw.Value = 0;
                pb_rw.Style = ProgressBarStyle.Marquee;
                gc_com_rq = COM_STATE.RD;
                gc_read_completed = false;
            }
        }        
        /// <summary>
        /// Default timeout of 2000 for ordinary WR parts.
        /// </summary>
        private bool SendSettings(byte[] set)
        {
            return SendSettings(set, 2000);
        }
        /// <summary>
        /// Returns whether a transport accepted the part. Serial and USB always return true, WiFi
        /// only when ready, and false leaves the part queued in usep_sett_wr_bytes. Only serial
        /// wraps the data in a SET_PAR packet; WiFi and USB receive the raw bytes.
        /// </summary>
        private bool SendSettings(byte[] set, int to)
        {
            if (cbx_comm_mode.SelectedIndex == COM_MODE_RS)
            {
                #region RS MODE
                byte[] p = UP.getRqPacket(new List<u_pack>(new u_pack[] { new u_pack((ushort)RQ_TYPE.SET_PAR, set, 0, set.Length) }));
                MyUartSend(p, 0, p.Length, to);
                #endregion
                return true;
            }
            else if (cbx_comm_mode.SelectedIndex == COM_MODE_WIFI && c.MyIpIf.ready)
            {
                #region WIFI MODE
                c.MyIpIf.SetSettings(set);
                #endregion
                return true;
            }
            else if (cbx_comm_mode.SelectedIndex == COM_MODE_USB)
            {
                #region USB MODE
                WLANP_WRITE(set);
                #endregion
                return true;
            }
            return false;
        }

        private void btn_save_Click(object sender, EventArgs e)
        {
            // Saving requires every field to pass validation and device info to have been
            // received.
            if (validate() && gc_dev_info_received)
            {
                pb_rw.Value = 0;
                usep_sett_wr.Clear();
                List<Object> sp = new List<object>();
                // Each link adds its fields to sp through GetData; these become usep_sett_wr,
                // followed by clones of the CID fields.
                foreach (SettToIFLink item in link)
                {
                    item.GetData(ref sp, false);
                }
                foreach (object sa in sp)
                {
                    usep_sett_wr.Add((usep_field)sa);
                }

                List<usep_field> CIDuf = new List<usep_field>();//Need to make copy or can't do CRC more than once.
                foreach (usep_field upf in usep_sett_fil)
                {
                    CIDuf.Add(upf.Clone());
                }
                usep_sett_wr.AddRange(CIDuf);

                // Serial and WiFi parts leave 9 bytes of info_prt_max_size unused, while USB uses
                // the full size. For example, a maximum of 512 gives 503-byte parts, or 512 over
                // USB.
                int prt_len = info_prt_max_size - 9;
                if (cbx_comm_mode.SelectedIndex == COM_MODE_USB)
                {
                    prt_len = info_prt_max_size;
                }
                usep_sett_wr_bytes.Clear();
                usep_sett_wr_bytes = USEP.GetDataFromFields(usep_sett_wr, prt_len);//Set length to max for USB

                if (usep_sett_wr_bytes.Count != 0)
                {
                    pb_rw.Style = ProgressBarStyle.Blocks;
                    btn_rd.Enabled = false;
                    cbx_comm_mode.Enabled = false;
                    btn_save.Enabled = false;
                    btn_set_default.Enabled = false;
                    btn_tpl_load.Enabled = false;
                    btn_tpl_save.Enabled = false;
                    // gc_writing_prts keeps the total part count, while usep_sett_wr_bytes shrinks
                    // as parts are sent.
                    gc_writing_prts = usep_sett_wr_bytes.Count;
                    gc_com_rq = COM_STATE.WR;
                }
                else
                {
                    MessageBox.Show("No data to send.");
                }
            }
        }
        #endregion
        #region CheckBoxes events - chb
        /// <summary>
        /// The two DHCP boxes mirror each other. Setting the other box to the same value fires its
        /// handler once, and that handler's write back does not change the value, so CheckedChanged
        /// stops there.
        /// </summary>
        private void chb_dhcp_CheckedChanged(object sender, EventArgs e)
        {
            gbx_ip.Enabled = !chb_dhcp.Checked;
            chb_dhcp_dns.Checked = chb_dhcp.Checked;
        }

        private void chb_dhcp_dns_CheckedChanged(object sender, EventArgs e)
        {
            gbx_dns.Enabled = !chb_dhcp_dns.Checked;
            chb_dhcp.Checked = chb_dhcp_dns.Checked;
        }

        /// <summary>
        /// With both channels off, heartbeat is forced off; the same rule applies to channel 2
        /// below.
        /// </summary>
        private void chb_r_ch1_en_CheckedChanged(object sender, EventArgs e)
        {
            gbx_r_ch1.Enabled = chb_r_ch1_en.Checked;
            if (!chb_r_ch1_en.Checked && !chb_r_ch2_en.Checked) { chb_r_hb_en.Checked = false; }
        }

        private void chb_r_ch2_en_CheckedChanged(object sender, EventArgs e)
        {
            gbx_r_ch2.Enabled = chb_r_ch2_en.Checked;
            if (!chb_r_ch1_en.Checked && !chb_r_ch2_en.Checked) { chb_r_hb_en.Checked = false; }
        }

        private void chb_r_ch1_use_sys_acc_CheckedChanged(object sender, EventArgs e)
        {
            tb_r_ch1_acc.Enabled = !chb_r_ch1_use_sys_acc.Checked;
        }

        private void chb_r_ch2_use_sys_acc_CheckedChanged(object sender, EventArgs e)
        {
            tb_r_ch2_acc.Enabled = !chb_r_ch2_use_sys_acc.Checked;
        }

        private void chb_r_ch1_pass_CheckedChanged(object sender, EventArgs e)
        {
            tb_r_ch1_pass.Enabled = chb_r_ch1_pass.Checked;
        }

        private void chb_r_ch2_pass_CheckedChanged(object sender, EventArgs e)
        {
            tb_r_ch2_pass.Enabled = chb_r_ch2_pass.Checked;
        }

        /// <summary>
        /// Heartbeat cannot stay on without an enabled channel. Unchecking it here raises this
        /// handler again, which then disables gbx_r_hb.
        /// </summary>
        private void chb_hb_en_CheckedChanged(object sender, EventArgs e)
        {
            gbx_r_hb.Enabled = chb_r_hb_en.Checked;
            if (!chb_r_ch1_en.Checked && !chb_r_ch2_en.Checked) { chb_r_hb_en.Checked = false; }
        }

        private void chb_r_hb_ccid_CheckedChanged(object sender, EventArgs e)
        {
            tb_r_hb_ccid.Enabled = chb_r_hb_ccid.Checked;
        }
        #endregion
        #region Protocols
        /// <summary>
        /// Shared by both channels. Shows the TCP/UDP and password controls the selected protocol
        /// supports and moves the UDP button to item.udpx. An index outside protocols, such as -1,
        /// changes nothing.
        /// </summary>
        private void protocols_IF_setup(ComboBox cbx, RadioButton rb_tcp, RadioButton rb_udp, CheckBox chb_p, TextBox tb_p)
        {
            if (cbx.SelectedIndex >= 0 && cbx.SelectedIndex < protocols.Length)
            {
                CMSProtocol item = protocols[cbx.SelectedIndex];
                rb_tcp.Visible = item.tcp;
                rb_udp.Visible = item.udp;
                rb_udp.Location = new Point(item.udpx, rb_udp.Location.Y);
                chb_p.Visible = item.pass;
                tb_p.Visible = item.pass;
                chb_p.Enabled = item.pass;
                tb_p.Enabled = item.pass && chb_p.Checked;
                // Keeps a transport chosen: TCP is forced when UDP is unsupported, UDP when TCP is
                // unsupported, and TCP when neither is checked.
                if (!item.udp) { rb_tcp.Checked = true; }
                if (!item.tcp) { rb_udp.Checked = true; }
                if (!rb_tcp.Checked && !rb_udp.Checked) { rb_tcp.Checked = true; }
            }
        }
        private void cbx_r_ch1_prot_SelectedIndexChanged(object sender, EventArgs e)
        {
            protocols_IF_setup(sender as ComboBox, rb_r_ch1_tcp, rb_r_ch1_udp, chb_r_ch1_pass, tb_r_ch1_pass);
        }

        private void cbx_r_ch2_prot_SelectedIndexChanged(object sender, EventArgs e)
        {
            protocols_IF_setup(sender as ComboBox, rb_r_ch2_tcp, rb_r_ch2_udp, chb_r_ch2_pass, tb_r_ch2_pass);
        }
        #endregion
        #region WiFi controls
        private void chb_wifi_pass_show_CheckedChanged(object sender, EventArgs e)
        {
            // A PasswordChar of (char)0 shows the password as plain text.
            if ((sender as CheckBox).Checked)
            {
                tb_wifi_pass.PasswordChar = (char)0;
            }
            else
            {
                tb_wifi_pass.PasswordChar = '*';
            }
        }
        private void cbx_wifi_auth_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 or no selection hides the password controls; any higher index shows and
            // enables them.
            tb_wifi_pass.Visible = cbx_wifi_auth.SelectedIndex > 0;
            tb_wifi_pass.Enabled = cbx_wifi_auth.SelectedIndex > 0;
            chb_wifi_pass_show.Visible = cbx_wifi_auth.SelectedIndex > 0;
            lb_wifi_pass_t.Visible = cbx_wifi_auth.SelectedIndex > 0;
        }
        #endregion

        #region As_Events
        private void chb_as_ee_CheckedChanged(object sender, EventArgs e)
        {
            // When checked, the log combo is locked at its first entry. The catch covers an empty
            // list, where setting index 0 throws.
            if ((sender as CheckBox).Checked)
            {
                cbx_as_log.Enabled = false;
                try
                {
                    cbx_as_log.SelectedIndex = 0;
                }
                catch { }
            }
            else
            {
                cbx_as_log.Enabled = true;
            }
        }
        #endregion
        #region TCP Settings monitor

        private void chb_tcp_control_en_CheckedChanged(object sender, EventArgs e)
        {
            // The TCP server panel is shown only while its checkbox is checked.
            pnl_tcp_serv.Visible = (sender as CheckBox).Checked;
        }

#endregion

        private void btn_serial_scan_Click(object sender, EventArgs e)
        {
            ScanForSerialPorts();
        }

        private void rb_r_ch1_udp_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking UDP checks TCP, so one of the pair always stays selected; the same rule
            // applies to channel 2.
            if (!rb_r_ch1_udp.Checked) { rb_r_ch1_tcp.Checked = true; }
        }

        private void rb_r_ch2_udp_CheckedChanged(object sender, EventArgs e)
        {
            if (!rb_r_ch2_udp.Checked) { rb_r_ch2_tcp.Checked = true; }
        }

        private void lbx_wifi_scan_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (lbx_wifi_scan.SelectedItem != null)
            {
                // The SSID comes back from the first 32 characters of the line built in ReloadIF,
                // with padding trimmed. Authentication index: "Open" gives 0, PSK or WPA without
                // EAP gives 1, and EAP gives 3; anything else leaves -1. For example,
                // "Secured(WPA2/PSK)" gives 1.
                string ss = lbx_wifi_scan.SelectedItem.ToString();
                string ssid = ss.Substring(0, 32).Trim();
                tb_wifi_ssid.Text = ssid;
                tb_wifi_pass.Text = "";
                cbx_wifi_auth.SelectedIndex = -1;
                if (ss.Contains("Open"))
                {
                    cbx_wifi_auth.SelectedIndex = 0;
                }
                else if (ss.Contains("PSK") || (ss.Contains("WPA") && !ss.Contains("EAP")))
                {
                    cbx_wifi_auth.SelectedIndex = 1;
                }
                else if (ss.Contains("EAP"))
                {
                    cbx_wifi_auth.SelectedIndex = 3;
                }
            }
        }

        /// <summary>
        /// Switching transport hides both panels, marks the device disconnected and runs a tick at
        /// once, so port state and control locks follow the new mode. Serial mode then reopens the
        /// selected port.
        /// </summary>
        private void cbx_comm_mode_SelectedIndexChanged(object sender, EventArgs e)
        {
            pnl_wifi.Visible = false;
            pnl_rs.Visible = false;
            gc_dev_connected = false;

            tmr_scan_Tick(sender, e);
            switch (cbx_comm_mode.SelectedIndex)
            {
                case COM_MODE_WIFI:
                    if (!c.gc_test_mode && !c.gc_modem_upg_mode)
                    {
                        pnl_wifi.Visible = true;
                    }
                    break;
                case COM_MODE_RS:
                    if (!c.gc_test_mode && !c.gc_modem_upg_mode)
                    {
                        pnl_rs.Visible = true;
                        cbx_com_SelectedIndexChanged(sender, e);
                    }
                    break;
                case COM_MODE_USB:
                    SetConnectedUsbDev();
                    break;
                default: break;
            }
        }

        #region Wifi Dialogue
        private void wfd_ok(string rez)
        {
            // rez is the chosen index into c.wifis; indexes past the end return without
            // connecting.
            int choice = Convert.ToInt32(rez);

            if (choice >= c.wifis.Count)
            {
                return;
            }

            c.selectedWl800 = c.wifis[choice];
            
            // Worker argument layout: the chosen entry, a null address, then the port. The
            // direct-connect handlers pass null, the address, then the port.
            List<Object> l = new List<object>();
            l.Add(c.selectedWl800);
            l.Add(null);
            l.Add(c.gc_port);
            bw_waitForConnectionToWL800AP.RunWorkerAsync(l);
        }
        /// <summary>
        /// Re-enables both buttons, requests cancellation of any running worker, disconnects, and
        /// reconnects to c.lastConnected if it is set.
        /// </summary>
        private void wfd_cancel()
        {
            btn_wifiScan.Enabled = true;
            btn_direct_conn.Enabled = true;
            if (bw_wifiScan.IsBusy)
            {
                bw_wifiScan.CancelAsync();
            }
            if (bw_waitForConnectionToWL800AP.IsBusy)
            {
                bw_waitForConnectionToWL800AP.CancelAsync();
            }
            c.MyIpIf.Disconnect();
            if(c.lastConnected != null)
            {
                c.WifiConnect(c.lastConnected);
            }
        }
        /// <summary>
        /// With nothing selected the scan is repeated; otherwise the connection to the selected
        /// entry is retried.
        /// </summary>
        private void wfd_retry()
        {
            wfd.ShowRetry(false);
            c.MyIpIf.Disconnect();

            if (c.selectedWl800 == null)
            {
                wfd.ShowCustomLabel("Searching..");
                bw_wifiScan.RunWorkerAsync();
            }
            else
            {
                List<Object> l = new List<object>();
                l.Add(c.selectedWl800);
                l.Add(null);
                l.Add(c.gc_port);
                bw_waitForConnectionToWL800AP.RunWorkerAsync(l);
            }
        }
        /// <summary>
        /// A new dialogue is created on each click, with callbacks attached before Show. Both
        /// buttons stay disabled until wfd_cancel or wfd_cancel_dc re-enables them.
        /// </summary>
        private void btn_wifiScan_Click(object sender, EventArgs e)
        {
            wfd = new WifiDialogue();
            wfd.OKCallback += wfd_ok;
            wfd.CancelCallback += wfd_cancel;
            wfd.RetryCallback += wfd_retry;

            wfd.ShowRetry(false);
            wfd.ShowCustomLabel("Searching..");
            wfd.Show(this);
            btn_wifiScan.Enabled = false;
            btn_direct_conn.Enabled = false;
            bw_wifiScan.RunWorkerAsync();
        }

        #endregion
        #region Wifi Dialogue direct
        private void wfd_ok_dc(string rez)
        {
            // The entered address is stored through SaveSetting under "IP_ADDR_DIRECT:" before the
            // connection worker starts.
            c.gc_ip_addr_dc = rez;
            c.SaveSetting("IP_ADDR_DIRECT:", c.gc_ip_addr_dc);
            List<Object> l = new List<object>();
            l.Add(null);
            l.Add(c.gc_ip_addr_dc);
            l.Add(c.gc_port);
            bw_waitForConnectionToWL800AP.RunWorkerAsync(l);
        }
        /// <summary>
        /// Unlike wfd_cancel, this handler does not reconnect to a previous network.
        /// </summary>
        private void wfd_cancel_dc()
        {
            btn_wifiScan.Enabled = true;
            btn_direct_conn.Enabled = true;
            if (bw_waitForConnectionToWL800AP.IsBusy)
            {
                bw_waitForConnectionToWL800AP.CancelAsync();
            }
            c.MyIpIf.Disconnect();
        }
        /// <summary>
        /// The retry reuses the address saved by wfd_ok_dc.
        /// </summary>
        private void wfd_retry_dc()
        {
            List<Object> l = new List<object>();
            l.Add(null);
            l.Add(c.gc_ip_addr_dc);
            l.Add(c.gc_port);
            bw_waitForConnectionToWL800AP.RunWorkerAsync(l);
        }
        #endregion
    }

}
