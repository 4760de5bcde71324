/*
 * Drains the records queued in module_log, turns each into one timestamped text line by its type
 * code, and shows and saves those lines. UpdLogUI does this on the UI thread and owns the running
 * clock module_log_ts, which timestamp and time-update records reset or advance for every later
 * line. Status records also fill the info_log_* fields and repaint the flag panels and labels on
 * the log tab. Finished lines wait in module_log_str until logging is unpaused, then go to
 * lbx_log, which my_lbx_log_DrawItem colours by the label each line carries. The remaining
 * callbacks step a chunked settings write with its progress bar and pick the direct-connection IP
 * address out of received settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using IPControl;
using WinFormAnimation;

namespace WL800_Loader
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Decodes every pending record, keeps the lines that the filter checkboxes allow, and
        /// flushes them to the list box and the upgrade log; may be called from any thread.
        /// </summary>
        public void UpdLogUI()
        {
            // Invoke is synchronous, so a background caller waits until the UI thread has finished
            // the whole pass; the return stops the body running a second time on the calling
            // thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdLogUIDelegate(UpdLogUI));
                return;
            }

            // Each record is handled inside its own try, so one bad record adds an error line and
            // the loop goes on with the next.
            for (int t = 0; t < this.module_log.Count; t++)
            {
                try
                {
                    // Only records whose data list holds exactly one inner field are decoded; any
                    // other record adds no line at all and is simply discarded by the Clear after
                    // the loop.
                    usep_field it = (usep_field)this.module_log[t];
                    string t_str = "";
                    // The prefix uses the clock as it stands before this record, so a timestamp or
                    // time-update record shows the old time in front and only changes the prefix
                    // of later lines.
                    t_str += this.module_log_ts.ToString("HH:mm:ss") + " ";
                    if (it.data.Count == 1)
                    {
                        usep_field tt = (usep_field)it.data[0];
                        byte[] ba = tt.getBytes();

                        // Starts true and is ANDed with the checkbox for the record's kind; a type
                        // with no case below keeps it true and so shows a line made of the time
                        // prefix alone.
                        bool saveThis = true;

                        // Each case appends its label field, then the decoded payload, then
                        // narrows saveThis with the matching filter checkbox.
                        switch (tt.type)
                        {
                            // The payload is shown as text in the system default encoding; an
                            // empty payload shows the placeholder text instead.
                            case 0x44:
                                t_str += this.log_id_atout;
                                try
                                {
                                    if (ba.Length != 0)
                                    {
                                        t_str += Encoding.Default.GetString(ba);
                                    }
                                    else
                                    {
                                        t_str += "Nera AT komandos duomenu!";
                                    }
                                }
                                catch
                                {
                                    // If decoding throws, the payload is shown as two hex digits
                                    // per byte with no separator, so bytes 0x41 0x0D give 410D.
                                    foreach (byte b in ba)
                                    {
                                        t_str += b.ToString("X2");
                                    }
                                }

                                // This checkbox only decides whether the line joins the on-screen
                                // list; the decoding above is done either way.
                                saveThis &= chb_log_at.Checked;

                                break;
                            // Handled exactly like the case above, differing only in the label
                            // used for colouring.
                            case 0x45:
                                t_str += this.log_id_atin;
                                try
                                {
                                    if (ba.Length != 0)
                                    {
                                        t_str += Encoding.Default.GetString(ba);
                                    }
                                    else
                                    {
                                        t_str += "Nera AT komandos duomenu!";
                                    }
                                }
                                catch
                                {
                                    foreach (byte b in ba)
                                    {
                                        t_str += b.ToString("X2");
                                    }
                                }

                                saveThis &= chb_log_at.Checked;

                                break;
                            // Same text decoding again, under the label that my_lbx_log_DrawItem
                            // checks before any other label.
                            case 0x41:
                                t_str += this.log_id_urc;
                                try
                                {
                                    if (ba.Length != 0)
                                    {
                                        t_str += Encoding.Default.GetString(ba);
                                    }
                                    else
                                    {
                                        t_str += "Nera AT komandos duomenu!";
                                    }
                                }
                                catch
                                {
                                    foreach (byte b in ba)
                                    {
                                        t_str += b.ToString("X2");
                                    }
                                }

                                saveThis &= chb_log_at.Checked;

                                break;
                            // Byte 1 picks the link kind; only kind 2 carries a detailed layout,
                            // and kinds 1 and 3 show just a name.
                            case 0x11:
                                t_str += this.log_id_connected;
                                // A one-byte or empty payload cannot hold the kind byte and is
                                // reported with its length.
                                if (ba.Length > 1)
                                {
                                    if (ba[1] == 1)
                                    {
                                        t_str += "bluetooth";
                                    }
                                    else if (ba[1] == 3)
                                    {
                                        t_str += "IPv6";
                                    }
                                    else if (ba[1] == 2)
                                    {
                                        // The detailed form must be exactly 15 bytes: channel id,
                                        // kind, protocol, remote IPv4 and port, then local IPv4
                                        // and port.
                                        if (ba.Length == 15)
                                        {
                                            t_str += "chid:" + ba[0];
                                            t_str += " IPv4 ";
                                            // Protocol byte 0 is shown as TCP, 1 as UDP, and
                                            // anything else as question marks.
                                            if (ba[2] == 0) t_str += "TCP ";
                                            else if (ba[2] == 1) t_str += "UDP ";
                                            else t_str += "?? ";
                                            // Ports are big-endian, high byte first: bytes 0x1F
                                            // and 0x90 give (0x1F << 8) | 0x90 = 8080.
                                            t_str += "rem:" + ba[3] + "." + ba[4] + "." + ba[5] + "." + ba[6] + ":" + ((ba[7] << 8) | ba[8]);
                                            t_str += " loc:" + ba[9] + "." + ba[10] + "." + ba[11] + "." + ba[12] + ":" + ((ba[13] << 8) | ba[14]);
                                        }
                                        else
                                        {
                                            // A kind-2 payload of any length other than 15 shows
                                            // only its length, so a 14-byte payload gives the
                                            // label followed by length 14.
                                            t_str += "blogas ilgis: " + ba.Length;
                                        }
                                    }
                                    else
                                    {
                                        t_str += "nepalaikomas tipas";
                                    }
                                }
                                else
                                {
                                    t_str += "blogas ilgis: " + ba.Length;
                                }

                                saveThis &= chb_log_at.Checked;

                                break;
                            // The channel id is the first byte when present; an empty payload
                            // leaves only the label.
                            case 0x21:
                                t_str += this.log_id_disconnected;
                                if (ba.Length != 0)
                                {
                                    t_str += "chid:" + ba[0];
                                }

                                saveThis &= chb_log_at.Checked;

                                break;
                            // Exactly three bytes are decoded: channel id, then a little-endian
                            // length; other sizes show just the label.
                            case 0x36:
                                t_str += this.log_id_dataout;
                                if (ba.Length == 3)
                                {
                                    t_str += "chid:" + ba[0];
                                    // Unlike the ports above, the length is low byte first: {2,
                                    // 0x10, 0x01} gives chid:2 and (0x01 << 8) | 0x10 = 272.
                                    t_str += " ilgis:" + ((ba[2] << 8) | ba[1]);
                                }

                                // Data-transfer lines have their own checkbox, separate from the
                                // one that filters the AT and connection lines.
                                saveThis &= chb_log_dat.Checked;

                                break;
                            case 0x31:
                                t_str += this.log_id_datain;
                                if (ba.Length == 3)
                                {
                                    t_str += "chid:" + ba[0];
                                    t_str += " ilgis:" + ((ba[2] << 8) | ba[1]);
                                }

                                saveThis &= chb_log_dat.Checked;

                                break;
                            // Carries no payload decoding; only the label is shown.
                            case 0x56:
                                t_str += this.log_id_getconnected;

                                saveThis &= chb_log_at.Checked;

                                break;
                            // Startup lines have no filter checkbox, so they are always shown.
                            case 0x71:
                                t_str += this.log_id_startup;
                                break;
                            // Resets the running clock from four bytes: hour, minute, second and a
                            // flag byte; any other length leaves the clock unchanged and shows
                            // just the label.
                            case 0x01:
                                t_str += this.log_id_timestamp;
                                // The null check matters here because ba.Length is read before the
                                // try.
                                if (ba != null && ba.Length == 4)
                                {
                                    try
                                    {
                                        // Only hour, minute and second come from the module; the
                                        // date is the PC's UTC date.
                                        this.module_log_ts = new DateTime
                                            (DateTime.UtcNow.Year, DateTime.UtcNow.Month, DateTime.UtcNow.Day, 
                                             ba[0], ba[1], ba[2]);
                                        // With bit 0x40 set in the flag byte, the time is
                                        // converted to local time; the DateTime built above has
                                        // unspecified kind, which ToLocalTime treats as UTC, so
                                        // 10:00:00 becomes 12:00:00 in a UTC+2 zone.
                                        if ((ba[3] & 0x40) != 0x00)
                                            this.module_log_ts = this.module_log_ts.ToLocalTime();
                                        // The new time is printed after the label, while the
                                        // line's own prefix still shows the old clock.
                                        t_str += this.module_log_ts.ToString("HH:mm:ss");
                                    }
                                    catch
                                    {
                                        // An hour above 23 or a minute or second above 59 makes
                                        // the DateTime constructor throw, and the raw bytes are
                                        // shown as dash-separated hex, such as 18-3C-00-40.
                                        t_str += "corrupted (" + BitConverter.ToString(ba) + ")";
                                    }
                                }
                                break;
                            // Plain text records are decoded as UTF-8, not the default encoding,
                            // and get two spaces of indent instead of a label.
                            case 0x02:
                                t_str += "  ";
                                try
                                {
                                    if (ba.Length != 0)
                                    {
                                        t_str += Encoding.UTF8.GetString(ba);
                                    }
                                    else
                                    {
                                        t_str += "Nera string duomenu!";
                                    }
                                }
                                catch
                                {
                                    foreach (byte b in ba)
                                    {
                                        t_str += b.ToString("X2");
                                    }
                                }

                                // These lines are filtered by the AT checkbox only when the device
                                // name contains WLANP; otherwise they are always shown.
                                if (this.info_name != null && this.info_name.Contains("WLANP"))
                                {
                                    saveThis &= chb_log_at.Checked;
                                }

                                break;

                            // Status record: the fields decoded below are kept in the info_log_*
                            // fields, and the same values drive the text, the panels and the
                            // labels.
                            case 0x03:
                                t_str += this.log_id_mf;
                                // Payloads shorter than 16 bytes leave every info_log_* field and
                                // panel as it was and show only the label.
                                if(ba.Length >= 16)
                                {
                                    // The payload is copied into a zeroed 128-byte buffer, so
                                    // every field past the end of a short payload reads as zero; a
                                    // payload longer than 128 bytes makes Array.Copy throw and
                                    // ends in the parsing-failed line.
                                    byte[] tmp = new byte[128];
                                    System.Array.Copy(ba, tmp, ba.Length);

                                    // Multi-byte fields are read with BitConverter, which uses the
                                    // machine's byte order; on a little-endian PC bytes 0x34 0x12
                                    // at offset 2 give CF = 0x1234.
                                    this.info_log_PwrF = tmp[0];
                                    this.info_log_SoIdx = tmp[1];
                                    this.info_log_CF = BitConverter.ToUInt16(tmp, 2);
                                    this.info_log_SF = BitConverter.ToUInt16(tmp, 4);
                                    this.info_log_SoF[0] = BitConverter.ToUInt16(tmp, 6);
                                    this.info_log_SoF[1] = BitConverter.ToUInt16(tmp, 8);
                                    this.info_log_SoServF[0] = BitConverter.ToUInt16(tmp, 10);
                                    this.info_log_Ch1MsgCnt = tmp[12];
                                    this.info_log_Ch2MsgCnt = tmp[13];
                                    this.info_log_Ch3MsgCnt = tmp[14];
                                    this.info_log_WifiSig = tmp[15];
                                    if(tmp.Length >= 17)
                                    {
                                        this.info_log_Ch4MsgCnt = tmp[16];
                                    }
                                    if(tmp.Length >= 18)
                                    {
                                        this.info_log_eth_link = tmp[17];
                                    }
                                    if(tmp.Length >= 19)
                                    {
                                        this.info_log_Ch1_flg = tmp[18];
                                    }
                                    if(tmp.Length >= 20)
                                    {
                                        this.info_log_Ch2_flg = tmp[19];
                                    }
                                    if(tmp.Length >= 21)
                                    {
                                        this.info_log_Ch3_flg = tmp[20];
                                    }
                                    if(tmp.Length >= 22)
                                    {
                                        this.info_log_Ch4_flg = tmp[21];
                                    }
                                    if (tmp.Length >= 23)
                                    {
                                        this.info_log_ServClientCnt = tmp[22];
                                    }
                                    // The extra socket words sit after the single-byte fields;
                                    // with a 16-byte payload they all read as zero from the
                                    // padding.
                                    this.info_log_SoF[2] = BitConverter.ToUInt16(tmp, 23);
                                    this.info_log_SoF[3] = BitConverter.ToUInt16(tmp, 25);
                                    this.info_log_SoF[4] = BitConverter.ToUInt16(tmp, 27);
                                    this.info_log_SoServF[1] = BitConverter.ToUInt16(tmp, 29);
                                    this.info_log_SoServF[2] = BitConverter.ToUInt16(tmp, 31);
                                    this.info_log_SoServF[3] = BitConverter.ToUInt16(tmp, 33);
                                    this.info_log_SoServF[4] = BitConverter.ToUInt16(tmp, 35);

                                    // Flag words are printed as fixed-width hex: two digits for
                                    // the byte field and four for each ushort.
                                    t_str += "P=0x" + this.info_log_PwrF.ToString("X2") + " ";
                                    t_str += "C=0x" + this.info_log_CF.ToString("X4") + " ";
                                    t_str += "S=0x" + this.info_log_SF.ToString("X4") + " ";
                                    t_str += "So_0=0x" + this.info_log_SoF[0].ToString("X4") + " ";
                                    t_str += "So_1=0x" + this.info_log_SoF[1].ToString("X4") + " ";
                                    t_str += "So_2=0x" + this.info_log_SoF[2].ToString("X4") + " ";
                                    t_str += "So_3=0x" + this.info_log_SoF[3].ToString("X4") + " ";
                                    t_str += "So_4=0x" + this.info_log_SoF[4].ToString("X4") + " ";
                                    t_str += "So_S0=0x" + this.info_log_SoServF[0].ToString("X4") + " ";
                                    t_str += "So_S1=0x" + this.info_log_SoServF[1].ToString("X4") + " ";
                                    t_str += "So_S2=0x" + this.info_log_SoServF[2].ToString("X4") + " ";
                                    t_str += "So_S3=0x" + this.info_log_SoServF[3].ToString("X4") + " ";
                                    t_str += "So_S4=0x" + this.info_log_SoServF[4].ToString("X4") + " ";
                                    t_str += "signal=" + this.info_log_WifiSig.ToString() + "% ";
                                    t_str += "So_idx=" + this.info_log_SoIdx.ToString() + " ";
                                    t_str += "Msg_1=" + this.info_log_Ch1MsgCnt.ToString() + " ";
                                    t_str += "Msg_2=" + this.info_log_Ch2MsgCnt.ToString() + " ";
                                    t_str += "Msg_3=" + this.info_log_Ch3MsgCnt.ToString() + " ";
                                    t_str += "Msg_4=" + this.info_log_Ch4MsgCnt.ToString() + " ";

                                    // Bits 0, 1 and 2 of the link byte give link up, duplex and
                                    // speed.
                                    bool eth_link_up = (this.info_log_eth_link & 0x01) != 0;
                                    bool eth_link_dx = (this.info_log_eth_link & 0x02) != 0;
                                    bool eth_link_sp = (this.info_log_eth_link & 0x04) != 0;
                                    // The link is DOWN whenever bit 0 is clear, whatever the other
                                    // bits say: 0x07 gives FD/100Mbps, 0x01 gives HD/10Mbps and
                                    // 0x06 gives DOWN.
                                    string link_str = eth_link_up ? ((eth_link_dx ? "FD" : "HD") + (eth_link_sp ? "/100Mbps" : "/10Mbps")) : "DOWN";

                                    t_str += "Eth link=" + link_str + " ";
                                    
                                    t_str += "Ch1F=" + this.info_log_Ch1_flg.ToString("X2") + " ";
                                    t_str += "Ch2F=" + this.info_log_Ch2_flg.ToString("X2") + " ";
                                    t_str += "Ch3F=" + this.info_log_Ch3_flg.ToString("X2") + " ";
                                    t_str += "Ch4F=" + this.info_log_Ch4_flg.ToString("X2") + " ";
                                    
                                    t_str += "SerCliCnt=" + this.info_log_ServClientCnt.ToString() + " ";

                                    // Panel n is green when bit n of the flag word is set; with CF
                                    // = 0x0005, panels 0 and 2 are green and the rest are
                                    // WhiteSmoke.
                                    for (int el_nr = 0; (el_nr < Log_pnl_CF.Count); el_nr++)
                                    {
                                        if ((this.info_log_CF & (1 << el_nr)) != 0x0000)
                                        {
                                            Log_pnl_CF[el_nr].BackColor = System.Drawing.Color.LawnGreen;
                                        }
                                        else
                                        {
                                            Log_pnl_CF[el_nr].BackColor = System.Drawing.Color.WhiteSmoke;
                                        }
                                    }

                                    for (int el_nr = 0; (el_nr < Log_pnl_SF.Count); el_nr++)
                                    {
                                        if ((this.info_log_SF & (1 << el_nr)) != 0x0000)
                                        {
                                            Log_pnl_SF[el_nr].BackColor = System.Drawing.Color.LawnGreen;
                                        }
                                        else
                                        {
                                            Log_pnl_SF[el_nr].BackColor = System.Drawing.Color.WhiteSmoke;
                                        }
                                    }

                                    for (int el_nr = 0; (el_nr < Log_pnl_PwrF.Count); el_nr++)
                                    {
                                        if ((this.info_log_PwrF & (1 << el_nr)) != 0x00)
                                        {
                                            Log_pnl_PwrF[el_nr].BackColor = System.Drawing.Color.LawnGreen;
                                        }
                                        else
                                        {
                                            Log_pnl_PwrF[el_nr].BackColor = System.Drawing.Color.WhiteSmoke;
                                        }
                                    }
                                    
                                    // Row r of panel_groups is painted from flags[r], bit i of it
                                    // going to panel i of that row.
                                    void PaintSocketPanels(List<List<Panel>> panel_groups, ushort[] flags)
                                    {
                                        for (int row = 0; row < panel_groups.Count; row++)
                                        {
                                            List<Panel> grp = panel_groups[row];
                                            for (int ind = 0; ind < grp.Count; ind++)
                                            {
                                                if ((flags[row] & (1 << ind)) != 0x0000)
                                                {
                                                    grp[ind].BackColor = System.Drawing.Color.LawnGreen;
                                                }
                                                else
                                                {
                                                    grp[ind].BackColor = System.Drawing.Color.WhiteSmoke;
                                                }
                                            }
                                        }
                                    }

                                    // Both socket flag arrays hold five words, filled above from
                                    // offsets 6, 8 and 23 to 27 and from offsets 10 and 29 to 35.
                                    PaintSocketPanels(Log_pnl_So1F, this.info_log_SoF);
                                    PaintSocketPanels(Log_pnl_SoServF, this.info_log_SoServF);

                                    // Paint LOG info panel
                                    this.lb_log_curr_so_idx.Text = "-";
                                    // An index of 255 leaves the dash in place instead of a
                                    // number.
                                    if(this.info_log_SoIdx != 255)
                                    {
                                        this.lb_log_curr_so_idx.Text = this.info_log_SoIdx.ToString();
                                    }
                                    this.lb_log_wifisig.Text = this.info_log_WifiSig.ToString() + "%";
                                    this.lb_log_ch1_msg_cnt.Text = this.info_log_Ch1MsgCnt.ToString();
                                    this.lb_log_ch2_msg_cnt.Text = this.info_log_Ch2MsgCnt.ToString();
                                    this.lb_log_ch3_msg_cnt.Text = this.info_log_Ch3MsgCnt.ToString();
                                    this.lb_log_ch4_msg_cnt.Text = this.info_log_Ch4MsgCnt.ToString();
                                    this.lb_log_lan_link.Text = link_str;
                                    this.lb_log_clients.Text = this.info_log_ServClientCnt.ToString();

                                    for (int el_nr = 0; (el_nr < Log_pnl_Ch1F.Count); el_nr++)
                                    {
                                        if ((this.info_log_Ch1_flg & (1 << el_nr)) != 0x00)
                                        {
                                            Log_pnl_Ch1F[el_nr].BackColor = System.Drawing.Color.LawnGreen;
                                        }
                                        else
                                        {
                                            Log_pnl_Ch1F[el_nr].BackColor = System.Drawing.Color.WhiteSmoke;
                                        }
                                    }

                                    for (int el_nr = 0; (el_nr < Log_pnl_Ch2F.Count); el_nr++)
                                    {
                                        if ((this.info_log_Ch2_flg & (1 << el_nr)) != 0x00)
                                        {
                                            Log_pnl_Ch2F[el_nr].BackColor = System.Drawing.Color.LawnGreen;
                                        }
                                        else
                                        {
                                            Log_pnl_Ch2F[el_nr].BackColor = System.Drawing.Color.WhiteSmoke;
                                        }
                                    }

                                    for (int el_nr = 0; (el_nr < Log_pnl_Ch3F.Count); el_nr++)
                                    {
                                        if ((this.info_log_Ch3_flg & (1 << el_nr)) != 0x00)
                                        {
                                            Log_pnl_Ch3F[el_nr].BackColor = System.Drawing.Color.LawnGreen;
                                        }
                                        else
                                        {
                                            Log_pnl_Ch3F[el_nr].BackColor = System.Drawing.Color.WhiteSmoke;
                                        }
                                    }

                                    for (int el_nr = 0; (el_nr < Log_pnl_Ch4F.Count); el_nr++)
                                    {
                                        if ((this.info_log_Ch4_flg & (1 << el_nr)) != 0x00)
                                        {
                                            Log_pnl_Ch4F[el_nr].BackColor = System.Drawing.Color.LawnGreen;
                                        }
                                        else
                                        {
                                            Log_pnl_Ch4F[el_nr].BackColor = System.Drawing.Color.WhiteSmoke;
                                        }
                                    }

                                    // All three labels are first reset to ne, so a flag that
                                    // clears between status records is shown as cleared.
                                    this.lb_mod_upd_on.Text = "ne";
                                    this.lb_mod_upd_pwr.Text = "ne";
                                    this.lb_mod_upd_no_rst.Text = "ne";

                                    // Each label turns to taip only while its bit is set in the
                                    // stored flags: bit 0x2000 of CF, then bits 0x04 and 0x08 of
                                    // PwrF.
                                    if ((this.info_log_CF & 0x2000) != 0x00)
                                    {
                                        this.lb_mod_upd_on.Text = "taip";
                                    }
                                    if((this.info_log_PwrF & 0x04) != 0x00)
                                    {
                                        this.lb_mod_upd_pwr.Text = "taip";
                                    }
                                    if ((this.info_log_PwrF & 0x08) != 0x00)
                                    {
                                        this.lb_mod_upd_no_rst.Text = "taip";
                                    }
                                }

                                // The status checkbox gates only the text line; the panels and
                                // labels above are updated whether or not it is checked.
                                saveThis &= chb_log_mf.Checked;

                                break;
                            // Advances the running clock by one second with no payload, so the
                            // next record's prefix moves on; the time-update record's own line
                            // still shows the time from before the tick.
                            case 0x04:
                                t_str += this.log_id_timeupdate;
                                this.module_log_ts = this.module_log_ts.AddSeconds(1);

                                saveThis &= chb_log_timupd.Checked;

                                break;
                            // Byte 0 picks the message group and byte 1 refines it; {0x22, 0x37}
                            // gives DSC SERVICE ON followed by the raw bytes.
                            case 0x05:
                                t_str += this.log_id_dscpdx;
                                try
                                {
                                    // A payload shorter than the bytes a case reads makes the
                                    // indexing throw, which the catch below turns into the failure
                                    // text; a byte 0 with no case adds nothing here.
                                    switch (ba[0])
                                    {
                                        // In this group an unknown byte 1 falls back to TECH INFO.
                                        case 0x22:
                                            switch (ba[1])
                                            {
                                                case 0x37:
                                                    t_str += "DSC SERVICE ON";
                                                    break;
                                                case 0x38:
                                                    t_str += "PARADOX SERVICE ON";
                                                    break;
                                                case 0x3a:
                                                    t_str += "DSC SERVICE OFF";
                                                    break;
                                                case 0x3b:
                                                    t_str += "PARADOX SERVICE OFF";
                                                    break;
                                                default:
                                                    t_str += "TECH INFO";
                                                    break;
                                            }
                                            break;
                                        // In this group an unknown byte 1 shows UNKN after the
                                        // group prefix.
                                        case 0x28:
                                            t_str += "PARADOX INFO: ";
                                            switch (ba[1])
                                            {
                                                case 0x01:
                                                    t_str += "SEND START COMM";
                                                    break;
                                                case 0x02:
                                                    t_str += "SEND START COMM EVO";
                                                    break;
                                                case 0x03:
                                                    t_str += "SEND INIT";
                                                    break;
                                                case 0x04:
                                                    t_str += "SEND INIT EVO";
                                                    break;
                                                case 0x05:
                                                    t_str += "SEND DISCONNECT";
                                                    break;
                                                case 0x06:
                                                    t_str += "GET STATUS";
                                                    break;
                                                case 0x07:
                                                    t_str += "GET STATUS EVO";
                                                    break;
                                                case 0x08:
                                                    t_str += "WRONG PASS EVO";
                                                    break;
                                                case 0x09:
                                                    t_str += "CONNECTED";
                                                    break;
                                                case 0x0A:
                                                    t_str += "WRONG PASS";
                                                    break;
                                                case 0x0B:
                                                    t_str += "CANNOT CONNECT";
                                                    break;
                                                default:
                                                    t_str += "UNKN";
                                                    break;
                                            }
                                            break;
                                        // The groups from here on are named by byte 0 alone, and
                                        // any second byte is left to the raw dump below.
                                        case 0x29:
                                            t_str += "PARADOX ACTION";
                                            break;
                                        case 0x2A:
                                            t_str += "PARADOX EVENT";
                                            break;
                                        case 0x2B:
                                            t_str += "PARADOX EVENT CID";
                                            break;
                                        case 0x2C:
                                            t_str += "PARADOX EVENT EVO";
                                            break;
                                        case 0x2D:
                                            t_str += "PARADOX EVENT CID EVO";
                                            break;
                                        case 0x2E:
                                            t_str += "PARADOX REC PACKET EVO";
                                            break;
                                        case 0x2F:
                                            t_str += "PARADOX REC PACKET";
                                            break;
                                        case 0x3e:
                                            t_str += "PARADOX ARM/DISARM";
                                            break;
                                        case 0x3f:
                                            t_str += "PARADOX ARM/DISARM EVO";
                                            break;
                                        case 0x40:
                                            t_str += "PARADOX BYPASS";
                                            break;
                                        case 0x41:
                                            t_str += "PARADOX BYPASS EVO";
                                            break;
                                        case 0x42:
                                            t_str += "PARADOX UNBYPASS";
                                            break;
                                        case 0x43:
                                            t_str += "PARADOX UNBYPASS EVO";
                                            break;
                                        case 0x47:
                                            t_str += "PARADOX CONFIGURATION";
                                            break;
                                        case 0x48:
                                            t_str += "PARADOX FF";
                                            break;
                                    }
                                }
                                catch
                                {
                                    // The raw dump below is still appended after a failure, so the
                                    // bytes remain visible.
                                    t_str += "ZH parsing failed";
                                }
                                // The raw payload follows in parentheses in the form
                                // IPControl.KRBP.ByteArrayToString returns.
                                if ((ba != null) && (ba.Length != 0))
                                {
                                    t_str += " (" + IPControl.KRBP.ByteArrayToString(ba) + ")";
                                }

                                // These lines have their own checkbox.
                                saveThis &= chb_log_zh.Checked;

                                break;
                            // Debug records are handed to Logas only while chb_log_mod is checked;
                            // otherwise they are dropped from both screen and file.
                            case 0x06:
                                if (this.chb_log_mod.Checked)
                                {
                                    // Each payload is given to Logas, and OutputData may return no
                                    // lines, one line or several for each call.
                                    this.Logas.AddData(ba.Length, ba);
                                    string[] logs = this.Logas.OutputData(false);
                                    if (logs != null)
                                    {
                                        for (int j = 0; j < logs.Length; j++)
                                        {
                                            // Each returned line gets the time prefix and goes
                                            // straight to the display queue and the file,
                                            // bypassing the CR/LF stripping below.
                                            module_log_str.Add(t_str + logs[j]);
                                            if (c.gc_save_module_log)
                                                c.module_log_writer.WriteLine(t_str + logs[j]);
                                        }
                                    }
                                }
                                // Forced false so the bare prefix is not added as another line
                                // after the lines above.
                                saveThis = false;
                                break;
                        }
                        // Carriage returns and line feeds are removed so a record always stays one
                        // list box row and one file line.
                        t_str = t_str.Replace("\r", "").Replace("\n", "");
                        // Filtered lines are dropped from the screen only.
                        if (saveThis)
                        {
                            module_log_str.Add(t_str);
                        }
                        // The file copy ignores the display checkboxes and pause, so it gets every
                        // decoded record; debug records went to it above as their decoded lines.
                        if(c.gc_save_module_log && tt.type != 0x06)
                        {
                            c.module_log_writer.WriteLine(t_str);
                        }
                    }
                }
                catch (Exception exp)
                {
                    // Whatever was built for the failed record is lost; only this message is
                    // queued for the screen, and nothing is written to the file.
                    module_log_str.Add("log line parsing failed " + exp.Message);
                }
            }
            // The queue is cleared after every pass, so each record is decoded once even if its
            // line was filtered out.
            module_log.Clear();

            // While paused, decoded lines keep piling up in module_log_str, and the first pass
            // after unpausing shows them all at once.
            if (!chb_log_pause.Checked && module_log_str.Count != 0)
            {
                foreach (string s in this.module_log_str)
                {
                    // Lines go into lbx_log only when the log tab is enabled, though they still
                    // feed the upgrade view and the width measure below.
                    if (this.c.gc_show_log_tab)
                        this.lbx_log.Items.Add(s);

                    // In modem-upgrade mode the lines also drive the upgrade view and its
                    // no-answer retry logic.
                    if(this.c.gc_modem_upg_mode)
                    {
                        // Lines containing DBG: are left out of the upgrade text box; each
                        // appended line scrolls the box to its end.
                        if (!s.Contains("DBG:"))
                        {
                            this.rtb_log.Text += s + "\n";
                            this.rtb_log.SelectionStart = this.rtb_log.Text.Length;
                            this.rtb_log.ScrollToCaret();
                        }

                        // A line containing ESP8266 marks the upgrade as done and clears
                        // modem_upg_tikrinam, which turns off the retry branch below.
                        if(s.Contains("ESP8266"))
                        {
                            this.lb_mod_upg_status.Text = "ATNAUJINTA SEKMINGAI: " + s;
                            this.lb_mod_upg_status.ForeColor = Color.Green;
                            this.modem_upg_tikrinam = false;
                        }
                        // Each line ending in " AT" counts one unanswered AT, and any line
                        // containing AT+ resets the count.
                        if(s.EndsWith(" AT"))
                        {
                            this.at_no_answ_cnt++;
                            // On the third unanswered AT the 02 command is sent once; the fourth
                            // and fifth do nothing more.
                            if (this.at_no_answ_cnt == 3)
                            {
                                this.SendCmd(new string[] { "0600 000A 02" });
                            }
                            else if(this.at_no_answ_cnt > 5 && this.modem_upg_tikrinam)
                            {
                                // From the sixth on, and only while modem_upg_tikrinam is set, the
                                // 01 command is sent and the count restarts at zero, so the cycle
                                // can repeat.
                                this.SendCmd(new string[] { "0600 000A 01" });
                                this.at_no_answ_cnt = 0;
                                this.rtb_log.Text += "modemas neatsako, darome " + this.tb_mod_upd_check_del.Text + "s pauze \n";
                                // The pause is the text box value in seconds times 1000, so 30
                                // gives 30000 ms; text that is not a number keeps the 40000 ms
                                // default.
                                int pause = 40000;
                                try
                                {
                                    pause = Convert.ToInt32(this.tb_mod_upd_check_del.Text) * 1000;
                                }
                                catch
                                {
                                    ;
                                }
                                // This timer is used once: it is not kept in a field, and its
                                // handler stops and disposes it after the first tick.
                                System.Timers.Timer timer = new System.Timers.Timer
                                {
                                    Interval = pause
                                };
                                // The Elapsed handler runs on a thread-pool thread, not the UI
                                // thread, and after the pause it sends the 02 command.
                                timer.Elapsed += (object sender, System.Timers.ElapsedEventArgs e) =>
                                {
                                    this.SendCmd(new string[] { "0600 000A 02" });
                                    timer.Stop();
                                    timer.Dispose();
                                };
                                timer.Start();
                            }
                        }
                        // Checked after the counting above, so a line that both ends in " AT" and
                        // contains AT+ leaves the count at zero.
                        if (s.Contains("AT+"))
                        {
                            this.at_no_answ_cnt = 0;
                        }
                    }

                    // Widths are measured for every flushed line, and the maximum only grows, so
                    // the scroll extent fits the widest line seen so far.
                    int tmp_int = TextRenderer.MeasureText(s, this.lbx_log.Font).Width;
                    if (tmp_int > this.lbx_log_item_max_width)
                        this.lbx_log_item_max_width = tmp_int;
                }
                // Cleared only inside this branch, which keeps queued lines while paused.
                this.module_log_str.Clear();
                // Scrolls so the newest item is at the top of the view.
                this.lbx_log.TopIndex = this.lbx_log.Items.Count - 1;
            }
            // Set on every call, even when nothing was flushed, so the horizontal scrollbar always
            // matches the stored maximum width.
            this.lbx_log.HorizontalExtent = this.lbx_log_item_max_width;
        }
        /// <summary>
        /// Owner-draw handler for lbx_log: paints each row's background by the first label its text
        /// contains, then draws the text over it.
        /// </summary>
        void my_lbx_log_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            bool Selected = ((e.State & DrawItemState.Selected) == DrawItemState.Selected);
            int Index = e.Index;
            // The index is checked because the handler can be called with -1 or a stale index, and
            // then only the background and focus box are drawn.
            if (Index >= 0 && Index < ((ListBox)sender).Items.Count)
            {
                string ItemText = ((ListBox)sender).Items[Index].ToString();

                Graphics g = e.Graphics;

                SolidBrush backgroundBrush;

                // Selection wins over every label; after it the first match in this fixed order is
                // used, so a line containing both ERROR and the AT-out label gets the error brush.
                if (Selected)
                {
                    backgroundBrush = this.reportsBackgroundBrushSelected;
                }
                else if (ItemText.Contains(log_id_urc))
                {
                    backgroundBrush = reportsBackgroundBrushUrc;
                }
                else if (ItemText.Contains(log_id_connected))
                {
                    backgroundBrush = reportsBackgroundBrushConnected;
                }
                else if (ItemText.Contains(log_id_disconnected))
                {
                    backgroundBrush = reportsBackgroundBrushDisconnected;
                }
                else if (ItemText.Contains(log_id_dataout))
                {
                    backgroundBrush = reportsBackgroundBrushDataOut;
                }
                else if (ItemText.Contains(log_id_datain))
                {
                    backgroundBrush = reportsBackgroundBrushDataIn;
                }
                else if (ItemText.Contains(log_id_getconnected))
                {
                    backgroundBrush = reportsBackgroundBrushGetConn;
                }
                else if (ItemText.Contains(log_id_startup))
                {
                    backgroundBrush = reportsBackgroundBrushStart;
                }
                else if (ItemText.Contains(log_id_timestamp))
                {
                    backgroundBrush = reportsBackgroundBrushTS;
                }
                else if (ItemText.Contains(log_id_mf))
                {
                    backgroundBrush = reportsBackgroundBrushMF;
                }
                else if (ItemText.Contains(log_id_timeupdate))
                {
                    backgroundBrush = reportsBackgroundBrushTU;
                }
                else if (ItemText.Contains(this.log_id_dscpdx))
                {
                    backgroundBrush = reportsBackgroundBrushZH;
                }
                else if (ItemText.Contains(this.tb_log_search.Text) && this.tb_log_search.Text.Length > 2)
                {
                    backgroundBrush = reportsBackgroundBrushSearch;
                }
                else if (ItemText.Contains("IP Z:"))
                {
                    backgroundBrush = reportsBackgroundBrushIPZ;
                }
                else if (ItemText.Contains("ERROR"))
                {
                    backgroundBrush = reportsBackgroundBrushError;
                }
                else if (ItemText.Contains(log_id_atout))
                {
                    backgroundBrush = reportsBackgroundBrushAtOut;
                }
                else if (ItemText.Contains(log_id_atin))
                {
                    backgroundBrush = reportsBackgroundBrushAtIn;
                }
                else
                {
                    backgroundBrush = reportsBackgroundBrushDefault;
                }

                // The background fills the item bounds, and the text is drawn at the item's
                // rectangle from GetItemRectangle.
                g.FillRectangle(backgroundBrush, e.Bounds);

                SolidBrush foregroundBrush = Selected ? reportsForegroundBrushSelected : reportsForegroundBrush;
                // Selected rows use a separate foreground brush so the text stays readable on the
                // selection background.
                g.DrawString(ItemText, e.Font, foregroundBrush,  ((ListBox)sender).GetItemRectangle(Index).Location);
            }
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// A timeout from the IP interface is passed to FailedHandler with its message.
        /// </summary>
        public void IPIFTimeout(string err)
        {
            this.FailedHandler(err);
        }
        
        /// <summary>
        /// Called after each settings block is accepted, it sends the next one, so a write moves
        /// ahead one block per callback until the list is empty.
        /// </summary>
        public void IPIFSettingsSet()
        {
            if (this.gc_comstate == COM_STATE.WR)
            {
                // Blocks are taken from the front of usep_sett_wr_bytes in order and removed after
                // they are sent.
                if (this.usep_sett_wr_bytes.Count != 0)
                {
                    // Progress is counted before the send, as blocks already sent over the total,
                    // in float so it is not truncated to zero: with gc_writing_prts = 4 the sends
                    // show 0, 25, 50 and 75.
                    SetProgress((int)((float)(gc_writing_prts - this.usep_sett_wr_bytes.Count) / gc_writing_prts * 100));
                    this.c.MyIpIf.SetSettings(this.usep_sett_wr_bytes[0]);
                    this.usep_sett_wr_bytes.RemoveAt(0);
                }
                else
                {
                    SetProgress(100);
                    this.gc_comstate = COM_STATE.IDLE;
                }
            }
            else if (this.gc_comstate == COM_STATE.FACTORY)
            {
                // After a factory reset, gc_read_when_dev_connected is set and the state returns
                // to idle.
                this.gc_comstate = COM_STATE.IDLE;
                this.gc_read_when_dev_connected = true;
            }
            else
            {
                this.gc_comstate = COM_STATE.IDLE;
            }
        }

        /// <summary>
        /// Sets the read/write progress bar; calls from another thread are re-run on the UI thread
        /// through Invoke.
        /// </summary>
        public void SetProgress(int prog)
        {
            // Invoke blocks until the UI thread has set the value.
            if (this.pb_rw.InvokeRequired)
            {
                this.Invoke(new SetProgressDelegate(SetProgress), prog);
                return;
            }

            this.pb_rw.Value = prog;
        }

        /// <summary>
        /// Stores the received settings tree, takes the direct-connection IP from it when present,
        /// then reloads the interface.
        /// </summary>
        public void SettingsReceivedFromIP(List<usep_field> sett)
        {
            this.usep_sett = sett;

            //direct connection IP
            List<ushort> path = new List<ushort>();
            // The key path is looked up in each top-level field until one returns data.
            path.Add((ushort)SETTINGS.USETH_DHCP_ENA);
            path.Add((ushort)SETTINGS.USETH_DHCP_1_UNIT);
            path.Add((ushort)SETTINGS.USETH_DHCP_1_IF_ID);

            // The first field giving exactly four bytes wins; a result of any other length is
            // skipped, and if none matches the address stays as it was.
            foreach (usep_field f in this.usep_sett)
            {
                byte[] res = f.GetData(path);
                if (res != null)
                {
                    if (res.Length == 4)
                    {
                        // The bytes are stored lowest octet first, so the string is built
                        // backwards: {100, 1, 168, 192} gives 192.168.1.100.
                        this.c.gc_ip_addr_dc = res[3].ToString() + "." + res[2].ToString() + "." + res[1].ToString() + "." + res[0].ToString();
                        this.c.SaveSetting("IP_ADDR_DIRECT:", this.c.gc_ip_addr_dc);
                        break;
                    }
                }
            }
            
            // Called whether or not an address was found.
            this.ReloadIF();
        }
    }
}
