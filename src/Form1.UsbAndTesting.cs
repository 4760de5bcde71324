/*
 * Handles the USB and serial links, the reader's measurements and the automatic test controls for
 * the form. Reports from the module are dispatched on their type byte. Types 0x70 and 0x71 collect
 * multi-part USEP data in usep_prt_usb until the last part arrives. Type 0x72 acknowledges a write
 * and sends the next queued chunk, and type 0x73 carries log data. Every module send goes through
 * WLANP_USB_WR, which stamps an incrementing rep_idx and arms tmr_usb_answ_to, whose tick reports
 * failure if no answer clears it. A second USB port (usb) is polled by tmr_usb_scan, and the ADC
 * readings it returns are shown by tmr_test_Tick and checked before a test starts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using UsbLibrary;
using CircularProgressBar;



using System.Net.NetworkInformation;
using Microsoft.Win32;

using WinFormAnimation;


namespace WL800_Loader
{
    public partial class Form1 : Form
    {
        #region usb

        /// <summary>
        /// Checks the three module ports in this fixed order and takes the first that has both a
        /// specified device and a product string. It then fills the labels, marks the device
        /// connected and switches the comm mode to USB. gc_read_when_dev_connected is set only when
        /// the product name differs from last_dev_name, so reconnecting the same product does not
        /// request a new read. If no port qualifies, nothing is changed here.
        /// </summary>
        public void SetConnectedUsbDev()
        {
            List<UsbHidPort> devs = new List<UsbHidPort>();
            devs.Add(c.gc_usb_wlanp);
            devs.Add(c.gc_usb_lan800);
            devs.Add(c.gc_usb_h64);

            foreach (UsbHidPort d in devs)
                if (d.SpecifiedDevice != null && d.Product_String != null )
                {
                    lb_d_dev.Text = d.Product_String;
                    lb_d_sn.Text = "SN: " + d.SerialNumber_String;
                    gc_dev_connected = true;
                    gc_conn_try = 0;
                    gc_dev_info_received = true;
                    if (last_dev_name != d.Product_String)
                        gc_read_when_dev_connected = true;
                    last_dev_name = d.Product_String;
                    cbx_comm_mode.SelectedIndex = COM_MODE_USB;
                    return;
                }
        }

        #region wlanp

        public void usb_wlanp_OnSpecifiedDeviceArrived(object sender, EventArgs e)
        {
            WLANP_CONNECTED();
        }

        public void usb_wlanp_OnSpecifiedDeviceRemoved(object sender, EventArgs e)
        {
            WLANP_DISCONNECTED();
        }

        /// <summary>
        /// Passes the raw report bytes on; moving the work to the UI thread is done in
        /// WLANP_DATA_RECEIVED.
        /// </summary>
        public void usb_wlanp_OnDataRecieved(object sender, DataRecievedEventArgs args)
        {
            WLANP_DATA_RECEIVED(args.data);  
        }

        private void usb_wlanp_OnDataSend(object sender, EventArgs e)
        {
        }

        private void usb_wlanp_OnDeviceArrived(object sender, EventArgs e)
        {
        }

        private void usb_wlanp_OnDeviceRemoved(object sender, EventArgs e)
        {
        }

        public void WLANP_CONNECTED()
        {
            SetConnectedUsbDev();
        }

        /// <summary>
        /// Clears any half-collected multi-part message so that the next device does not continue
        /// it. It also stops the answer timeout so that removal itself does not raise
        /// FailedHandler. gc_dev_connected is cleared first because SetConnectedUsbDev only ever
        /// sets it back to true, and only when another module port still has a device.
        /// </summary>
        public void WLANP_DISCONNECTED()
        {
            gc_dev_connected = false;
            usep_prt_usb.Clear();
            usep_prt_usb_raw.Clear();
           
            tmr_usb_answ_to.Enabled = false;
     
            SetConnectedUsbDev();
        }

        public void WLANP_DATA_RECEIVED(byte[] InReport)
        {
            // USB events can arrive off the UI thread, so the same call is repeated through Invoke
            // before any control or shared list is touched. If Invoke throws, the exception is
            // only written to the console and the report is dropped.
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new WLANP_DATA_RECEIVED_Delegate(WLANP_DATA_RECEIVED), new object[] { InReport });
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }
            }
            else
            {
                // Reports are ignored while the serial mode is selected, so a USB module cannot
                // disturb an RS session.
                if (cbx_comm_mode.SelectedIndex != COM_MODE_USB)
                    return;

                // Incoming layout as used below: byte 1 is the report type, byte 2 a sequence
                // index and data starts at byte 3.
                switch (InReport[1])
                {
                    // Supported-type answers are collected whatever gc_comstate is. A first part
                    // clears the buffers, so an unfinished earlier message is dropped rather than
                    // merged.
                    case 0x70:
                        {
                            byte[] byte2 = data_field.Convert1BTo2BFormat(InReport, 3);

                            if (USEP.IsThisFirstDataPart(byte2))
                            {
                                usep_prt_usb.Clear();
                                usep_prt_usb_raw.Clear();
                            }

                            usep_prt_usb.Add(byte2);
                            usep_prt_usb_raw.Add(InReport);
                            
                            if (USEP.IsThisLastDataPart(byte2))
                            {
                                string err_msg = "";
                                List<byte[]> usep_ch_data = USEP.ExtractDataParts(usep_prt_usb, ref err_msg);
                                // A null result means the parts could not be assembled; err_msg is
                                // not shown, and the collected parts stay in the buffers until the
                                // next first part.
                                if (usep_ch_data == null)
                                {
                                    return;

                                }

                                usep_types = USEP.GetSupportedFromData(usep_ch_data);

                                string txt = "";
                                foreach (usep_field ut in usep_types)
                                {
                                    txt += ut.print("\t");
                                }
                            }

                        }
                        break;
                    // Read answers are only accepted while a full read (RD) or an info read
                    // (RD_INFO) is in progress.
                    case 0x71:
                        {
                            if ((gc_comstate == COM_STATE.RD || gc_comstate == COM_STATE.RD_INFO))
                            {
                                byte[] byte2 = data_field.Convert1BTo2BFormat(InReport, 3);

                                if (USEP.IsThisFirstDataPart(byte2))
                                {
                                    usep_prt_usb.Clear();
                                    usep_prt_usb_raw.Clear();
                                }

                                // The timeout is restarted only for a part number not yet held, so
                                // a repeated part does not extend the wait. Switching Enabled off
                                // and on restarts the timer's interval. The part is added to the
                                // lists in either case.
                                if (!USEP.HaveThisPart(byte2, usep_prt_usb))
                                {
                                    tmr_usb_answ_to.Enabled = false;
                                    tmr_usb_answ_to.Enabled = true;
                                }

                                usep_prt_usb.Add(byte2);
                                usep_prt_usb_raw.Add(InReport);

                                // Progress text is shown only for a full read, not for the info
                                // read.
                                if (gc_comstate == COM_STATE.RD)
                                    lb_status.Text = "Receiving..    (part: " + USEP.GetPartNumber(byte2) + ")";

                                if (USEP.IsThisLastDataPart(byte2))
                                {
                                    string err_msg = "";
                                    List<byte[]> usep_ch_data = USEP.ExtractDataParts(usep_prt_usb, ref err_msg);

                                    // On a failed extraction, the state and the running timeout
                                    // are left as they are, so the timeout tick will later report
                                    // the failure.
                                    if (usep_ch_data == null)
                                    {
                                        return;

                                    }

                                    // A full read replaces usep_sett and reloads the interface,
                                    // while an info read hands its fields to InfoReceivedFromIP
                                    // instead.
                                    if (gc_comstate == COM_STATE.RD)
                                    {
                                        usep_sett = USEP.GetFieldsFromData(usep_ch_data);
                                        ReloadIF();

                                        pb_rw.Value = 100;
                                        pb_rw.Style = ProgressBarStyle.Blocks;
                                    }

                                    if (gc_comstate == COM_STATE.RD_INFO)
                                    {
                                        InfoReceivedFromIP(USEP.GetFieldsFromData(usep_ch_data));
                                    }


                                    // Only after a successful last part is the timeout stopped and
                                    // the state returned to IDLE.
                                    tmr_usb_answ_to.Enabled = false;
                                    gc_comstate = COM_STATE.IDLE;
                                }

                            }
                        }
                        break;
                    case 0x72:
                        {
                            // An acknowledgement counts only if its index equals rep_idx, the
                            // index of the most recent send. An older or duplicate acknowledgement
                            // is therefore ignored.
                            if (rep_idx != InReport[2])
                                return;

                            usb_inrep_raw.Add(InReport);
                            tmr_usb_answ_to.Enabled = false;
                            tmr_usb_answ_to.Enabled = true;

                            if (gc_comstate == COM_STATE.WR || gc_comstate == COM_STATE.COM)
                            {
                                // Progress is computed before the next chunk is sent. For example,
                                // with gc_writing_prts = 4 and 3 chunks still queued, (4-3)/4*100
                                // gives 25. Sending the chunk increments rep_idx, so the next 0x72
                                // must carry the new index.
                                if (usep_sett_wr_bytes.Count > 0)
                                {
                                    SetProgress((int)((float)(gc_writing_prts - usep_sett_wr_bytes.Count) 
                                        / gc_writing_prts * 100));

                                    WLANP_WRITE(usep_sett_wr_bytes[0]);
                                    usep_sett_wr_bytes.RemoveAt(0);
                                }
                                else
                                {
                                    // Reached when the acknowledged chunk was the last one queued,
                                    // which finishes the write.
                                    SetProgress(100);
                                    tmr_usb_answ_to.Enabled = false;
                                    gc_comstate = COM_STATE.IDLE;
                                    usb_inrep_raw.Clear();
                                }
                            }

                            // A factory command finishes on its acknowledgement and asks for the
                            // settings to be read again.
                            if (gc_comstate == COM_STATE.FACTORY)
                            {
                                gc_comstate = COM_STATE.IDLE;
                                gc_read_when_dev_connected = true;
                            }

                        }
                        break;
                    case 0x73:
                        {
                            // Log reports are processed once per index: a report repeating the
                            // previous log_idx is skipped. The 62 data bytes are copied from
                            // offset 3, so the report must be at least 65 bytes long, and they are
                            // parsed as a single part.
                            if (log_idx != InReport[2])
                            {
                                log_idx = InReport[2];
                                byte[] byte2 = new byte[62];
                                Array.Copy(InReport, 3, byte2, 0, 62);
                                LogReceived(USEP.GetFieldsFromData(new List<byte[]> { byte2 }));
                            }
                        }
                        break;
                    default:
                        break;
                }

            }

        }

        /// <summary>
        /// Builds a 0x71 read request listing type codes. infotypes keeps the whole requested list,
        /// including codes left out of the request. Code 0x0601 is never sent.
        /// </summary>
        private void WLANP_READ(List<ushort> rq)
        {
            byte[] prev_usep = new byte[0];
            infotypes.Clear();
            infotypes.AddRange(rq);
            foreach (ushort tc in rq)
            {
                // The length is checked before each append, and appending stops once the list
                // reaches 60 bytes (64 minus the three header bytes, minus one).
                if (prev_usep.Length >= (64 - 3 - 1))
                    break;

                if (tc == 0x0601)
                    continue;

                prev_usep = data_field.Apend(prev_usep, tc);
            }
            // After WLANP_USB_WR shifts this by one byte, the type lands at buffer[1], the length
            // at buffer[3] and the codes from buffer[4]. rpt_b[1] is overwritten there by rep_idx.
            byte[] rpt_b = new byte[64];
            Array.Clear(rpt_b, 0, 64);
            rpt_b[0] = 0x71;
            rpt_b[2] = (byte)prev_usep.Length;
            Array.Copy(prev_usep, 0, rpt_b, 3, prev_usep.Length);
            WLANP_USB_WR(rpt_b);
        }

        /// <summary>
        /// Sends only the 0x71 type byte, with no type list.
        /// </summary>
        private void WLANP_READ()
        {
            byte[] rpt_b = new byte[1];
            rpt_b[0] = 0x71;
            WLANP_USB_WR(rpt_b);
        }

        /// <summary>
        /// Wraps one queued write chunk in a 0x72 report. The data must be at most 61 bytes, or
        /// Array.Copy throws here before anything is sent.
        /// </summary>
        private void WLANP_WRITE(byte[] data)
        {
            byte[] rpt_b = new byte[64];
            Array.Clear(rpt_b, 0, 64);
            rpt_b[0] = 0x72;
            rpt_b[2] = (byte)data.Length;
            Array.Copy(data, 0, rpt_b, 3, data.Length);
            WLANP_USB_WR(rpt_b);
        }

        /// <summary>
        /// Sends to the first module port that has a specified device, in the same order as
        /// SetConnectedUsbDev, so only one device receives the report.
        /// </summary>
        private void WLANP_USB_WR(byte[] bytes)
        {
            try
            {
                List<UsbHidPort> devs = new List<UsbHidPort>();
                devs.Add(c.gc_usb_wlanp);
                devs.Add(c.gc_usb_lan800);
                devs.Add(c.gc_usb_h64);
                // ok stays true only when no port had a device, and it then triggers the warning
                // below.
                bool ok = true;

                foreach (UsbHidPort u in devs)
                    if (u.SpecifiedDevice != null)
                    {
                        byte[] _reportBuffer = new byte[u.SpecifiedDevice.OutputReportLength];
                        for (byte iii = 0; iii < u.SpecifiedDevice.OutputReportLength; iii++)
                        {
                            _reportBuffer[iii] = 0;
                        }
                        // The caller's bytes are shifted by one so that byte 0 of the report stays
                        // zero.
                        Array.Copy(bytes, 0, _reportBuffer, 1, bytes.Length);
                        // rep_idx is a byte and wraps from 255 to 0. It is written at position 2,
                        // replacing whatever the caller placed at its index 1, and the 0x72
                        // handler compares acknowledgements against it.
                        rep_idx++;
                        _reportBuffer[2] = rep_idx;
                        u.SpecifiedDevice.SendData(_reportBuffer);
                        // Each send arms the answer timeout and restarts the factory tick counter.
                        tmr_usb_answ_to.Enabled = true;
                        factory_to_ticks = 0;
                        ok = false;
                        break;
                    }

                // With no module port available, the reader polling timer is stopped along with
                // the warning.
                if (ok)
                {
                    tmr_usb_scan.Enabled = false;
                    MessageBox.Show("Module not connected to USB");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        #endregion

        /// <summary>
        /// Fires when no answer has arrived in time. In FACTORY state the counter, which is reset
        /// by every send, lets ticks 1 to 4 pass, so the failure comes on the fifth tick. Every
        /// other state fails on the first tick.
        /// </summary>
        private void tmr_usb_answ_to_Tick(object sender, EventArgs e)
        {
            if (gc_comstate == COM_STATE.FACTORY)
            {
                factory_to_ticks++;
                if (factory_to_ticks < 5) return;
            }

            tmr_usb_answ_to.Enabled = false;
            FailedHandler("");
        }

        #endregion


        #region ini




        #endregion
   
        #region event_handlers

        /// <summary>
        /// The three mode commands differ only in their last byte: 01 for auto, 02 for manual and
        /// 00 for stop.
        /// </summary>
        private void btn_tst_start_auto_Click(object sender, EventArgs e)
        {
            SendCmd("0600 0000 01");
        }

        private void btn_tst_start_manual_Click(object sender, EventArgs e)
        {
            SendCmd("0600 0000 02");
        }

        private void btn_tst_stop_Click(object sender, EventArgs e)
        {
            SendCmd("0600 0000 00");
        }

        /// <summary>
        /// Sends the opposite of the state held in info_tst_outs[0], so the button switches that
        /// output over. The same pattern with indexes 1 and 2 is used by the next two buttons.
        /// </summary>
        private void btn_tst_out1_Click(object sender, EventArgs e)
        {
            if (info_tst_outs[0])
                SendCmd("0600 0001 0000 0000 00");
            else
                SendCmd("0600 0001 0000 0000 01");
        }

        private void btn_tst_dato_Click(object sender, EventArgs e)
        {
            if (info_tst_outs[1])
                SendCmd("0600 0001 0001 0000 00");
            else
                SendCmd("0600 0001 0001 0000 01");
        }

        private void btn_tst_led_Click(object sender, EventArgs e)
        {
            if (info_tst_outs[2])
                SendCmd("0600 0001 0002 0000 00");
            else
                SendCmd("0600 0001 0002 0000 01");
        }

        #region vltcalv

        /// <summary>
        /// Converts "12,3" to tenths of a volt as two hex digits: 12*10+3 = 123, sent as "7B". A
        /// result above 255 wraps because of the byte cast. Returns null on bad input, and the
        /// caller then sends nothing.
        /// </summary>
        private string voltage_calibration_cmd_append(string input)
        {
            string[] sveik_dal = input.Split(',');
            if (sveik_dal.Length != 2)
            {
                MessageBox.Show("Enter current voltage in format: 12,0");
                return null;
            }
            byte val;
            try
            {
                // Convert.ToByte throws on non-numbers and on parts outside 0 to 255. The decimal
                // part is not limited to one digit: "12,35" gives 12*10+35 = 155, sent as "9B".
                val = (byte)(Convert.ToByte(sveik_dal[0]) * 10 + Convert.ToByte(sveik_dal[1]));
            }
            catch
            {
                MessageBox.Show("Enter current voltage in format: 12,0");
                return null;
            }

            return val.ToString("X2");
        }

        /// <summary>
        /// Sends a calibration command with the typed voltage; a badly typed one sends nothing.
        /// </summary>
        private void SendVoltageCalibration(string cmd, string input)
        {
            string val = voltage_calibration_cmd_append(input);
            if (val != null)
                SendCmd(cmd + val);
        }

        private void btn_tst_vltcal_Click(object sender, EventArgs e)
        {
            // The three calibration buttons differ only in the channel word (0000, 0001, 0002) and
            // in the text box they read.
            SendVoltageCalibration("0600 0003 0000 ", tb_tst_vltcal.Text);
        }

        private void btn_tst_vltcal1_Click(object sender, EventArgs e)
        {
            SendVoltageCalibration("0600 0003 0001 ", tb_tst_vltcal1.Text);
        }

        private void btn_tst_vltcal2_Click(object sender, EventArgs e)
        {
            SendVoltageCalibration("0600 0003 0002 ", tb_tst_vltcal2.Text);
        }

        #endregion

        /// <summary>
        /// AP on and off differ only in the last byte, 01 or 00.
        /// </summary>
        private void btn_tst_ap_on_Click(object sender, EventArgs e)
        {
            SendCmd("0600 0006 01");
        }

        private void btn_tst_ap_off_Click(object sender, EventArgs e)
        {
            SendCmd("0600 0006 00");
        }
        
        #endregion

        #region reader2

        private void usb_OnDeviceArrived(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Moves the call onto the UI thread; on either thread it does nothing further.
        /// </summary>
        private void usb_OnDeviceRemoved(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler(this.usb_OnDeviceRemoved), new object[] { sender, e });
            }
        }

        /// <summary>
        /// Once the reader reports a product string, an info request (0x40 0x34) is sent, its name
        /// is stored for tmr_test_Tick to show, and polling starts.
        /// </summary>
        private void usb_OnSpecifiedDeviceArrived(object sender, EventArgs e)
        {
            if (usb.Product_String != null)
            {
                
                WR_USB(new byte[] { 0x40, 0x34 });
                
                info_tst_cr2_name = usb.Product_String + "  SN:" + usb.SerialNumber_String;

                tmr_usb_scan.Enabled = true;
            }
        }

        /// <summary>
        /// Runs on the UI thread. It marks the reader off, clears its name and stops polling.
        /// </summary>
        private void usb_OnSpecifiedDeviceRemoved(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler(this.usb_OnSpecifiedDeviceRemoved), new object[] { sender, e });
            }
            else
            {
                info_tst_cr2_on = false;
                info_tst_cr2_name = "";
                tmr_usb_scan.Enabled = false;
            }
        }

        /// <summary>
        /// Answers from the reader mirror its requests. Since WR_USB shifts requests by one, byte 1
        /// is the 0x40 group, byte 2 the command and byte 3 a status, where 0x64 means success.
        /// </summary>
        private void usb_OnDataRecieved(object sender, DataRecievedEventArgs args)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new DataRecievedEventHandler(this.usb_OnDataRecieved), new object[] { sender, args });
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }
            }
            else
            {
                byte[] bytes = args.data;
                if (bytes[1] == 0x40)
                {
                    // This sets a default on-state from a generic check; the command cases below
                    // then override it.
                    if (bytes[2] == 0x3D || bytes[3] == 0x64)
                        info_tst_cr2_on = true;
                    else
                        info_tst_cr2_on = false;

                    switch (bytes[2])
                    {
                        case 0x10: //CMD_ON_OFF
                            info_tst_cr2_on = false;
                            if (bytes[3] != 0x64)
                                break;
                            info_tst_cr2_on = true;
                            break;

                        case 0x12:
                            {
                                if (bytes[3] != 0x64) // Checking status
                                    break;

                                // Seven big-endian 16-bit readings come from bytes 4 to 17. For
                                // example, bytes 0x0F and 0xA0 give 4000.
                                for (byte i = 0; i < 7; i++)
                                {
                                    adc[i] = (ushort)((bytes[4 + i * 2] << 8) | (bytes[5 + i * 2]));
                                }

                                float mcu_v = 3.0f;

                                try {
                                    // Chooses the supply voltage used for scaling from adc[INREF].
                                    // A raw value of 1489 gives 4915.2/1489 = 3.30, which is above
                                    // 3.14, so 3.3 V is used. A value of 1638 gives 3.00, so 3.0 V
                                    // is used. If the raw value is 0, the division gives infinity,
                                    // the decimal cast throws, and mcu_v stays 3.0.
                                    if ((float)(Math.Round((decimal)(4915.2f / adc[(int)adcnr.INREF]), 2, MidpointRounding.AwayFromZero)) > 3.14)
                                    {
                                        mcu_v = 3.3f;
                                    }
                                    else
                                    {
                                        mcu_v = 3.0f;
                                    }
                                }
                                catch
                                { }

                                info_tst_cr2_in_mcuvolt = mcu_v;

                                try {
                                    // Scales the UP channel to volts over 4096 counts, then
                                    // multiplies by 77/15 and rounds to one decimal. With mcu_v =
                                    // 3.3 and raw 3000: 3.3*3000/4096 = 2.417, times 77/15 is
                                    // 12.407, shown as 12.4. btn_tst_auto_start_Click checks this
                                    // value against its 12.5 to 13.5 V window.
                                    float volt = mcu_v * adc[(int)adcnr.UP] / 4096;

                                    volt = (volt * 77) / 15;

                                    volt = (float)(Math.Round((decimal)volt, 1, MidpointRounding.AwayFromZero));

                                    info_tst_cr2_in_volt = volt;
                                } catch{}

                                try
                                {
                                    // adcf gets every channel in volts to two decimals, using the
                                    // same scaling as AdcToString. The loop runs over adc.Length,
                                    // so adcf must be at least that long.
                                    for (int i = 0; i < adc.Length; i++)
                                    {
                                        float v = mcu_v * adc[i] / 4096;
                                        v = (float)(Math.Round((decimal)v, 2, MidpointRounding.AwayFromZero));
                                        adcf[i] = v;
                                    }
                                    
                                }
                                catch
                                { 
                                }
                            }
                            break;


                        // An info answer with a non-zero status marks the reader on; a zero status
                        // leaves it off.
                        case 0x34:	//info
                            info_tst_cr2_on = false;
                            if (bytes[3] != 0x00)
                                info_tst_cr2_on = true;
                            else	
                                break;

                            break;

                        default:
                            break;
                    }
                }

            }
        }

        /// <summary>
        /// Converts one stored reading to volts for display. Any exception, such as an index
        /// outside adc, shows "-" instead.
        /// </summary>
        private string AdcToString(int adc_nr, float mcuV)
        {
            string ret;
            try
            {
                float v = mcuV * adc[adc_nr] / 4096;
                v = (float)(Math.Round((decimal)v, 2, MidpointRounding.AwayFromZero));
                ret = v.ToString() + "V";
            }
            catch
            {
                ret = "-";
            }
            return ret;
        }

        private void usb_OnDataSend(object sender, EventArgs e)
        {
        }

        private void WR_USB(byte komanda)
        {
            byte[] bytes = new byte[1];
            bytes[0] = komanda;
            WR_USB(bytes);
        }

        /// <summary>
        /// The first parameter becomes the second byte sent, and komanda is placed first.
        /// </summary>
        private void WR_USB(byte bytes, byte komanda)
        {
            byte[] bytes2 = new byte[2];
            bytes2[0] = komanda;
            bytes2[1] = bytes;
            WR_USB(bytes2);
        }

        /// <summary>
        /// Puts komanda in front of the given bytes.
        /// </summary>
        private void WR_USB(byte[] bytes, byte komanda)
        {
            byte[] bytes2 = new byte[bytes.Length + 1];
            Array.Copy(bytes, 0, bytes2, 1, bytes.Length);
            bytes2[0] = komanda;
            WR_USB(bytes2);
        }

        /// <summary>
        /// Sends to the reader port only. Unlike WLANP_USB_WR, no sequence index is added, and the
        /// bytes start at offset 1 with byte 0 left zero.
        /// </summary>
        private void WR_USB(byte[] bytes)
        {
            try
            {
                if (usb.SpecifiedDevice != null)
                {
                    byte[] _reportBuffer = new byte[usb.SpecifiedDevice.OutputReportLength];
                    for (byte iii = 0; iii < usb.SpecifiedDevice.OutputReportLength; iii++)
                    {
                        _reportBuffer[iii] = 0;
                    }
                    Array.Copy(bytes, 0, _reportBuffer, 1, bytes.Length);
                    usb.SpecifiedDevice.SendData(_reportBuffer);
                }
                else
                {
                    tmr_usb_scan.Enabled = false;
                    MessageBox.Show("CANREADER2 neprijungtas!! ");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        #region test

        /// <summary>
        /// Start and stop send command 0x10 with 01 or 00, the same start command that tmr_usb_scan
        /// repeats while the reader is off.
        /// </summary>
        private void btn_tst_cr2_start_Click(object sender, EventArgs e)
        {
            WR_USB(new byte[] { 0x40, 0x10, 0x01 });
        }

        private void btn_tst_cr2_stop_Click(object sender, EventArgs e)
        {
            WR_USB(new byte[] { 0x40, 0x10, 0x00 });
        }

        private void btn_tst_cr2_out_dur_Click(object sender, EventArgs e)
        {
            // Output buttons send command 0x13 with an output number from 1 to 5. Each on/off pair
            // shares the output byte and ends with 01 for on or 00 for off.
            WR_USB(new byte[] { 0x40, 0x13, 0x02, 0x01 });
        }

        private void btn_tst_cr2_out_gam_Click(object sender, EventArgs e)
        {
            WR_USB(new byte[] { 0x40, 0x13, 0x04, 0x01 });
        }

        private void btn_tst_cr2_out_komf_Click(object sender, EventArgs e)
        {
            WR_USB(new byte[] { 0x40, 0x13, 0x05, 0x01 });
        }

        private void btn_tst_cr2_out_bag_Click(object sender, EventArgs e)
        {
            WR_USB(new byte[] { 0x40, 0x13, 0x03, 0x01 });
        }

        private void btn_tst_cr2_out_deg_Click(object sender, EventArgs e)
        {
            WR_USB(new byte[] { 0x40, 0x13, 0x01, 0x01 });
        }

        private void btn_tst_cr2_out_dur_off_Click(object sender, EventArgs e)
        {
            WR_USB(new byte[] { 0x40, 0x13, 0x02, 0x00 });
        }

        private void btn_tst_cr2_out_gam_off_Click(object sender, EventArgs e)
        {
            WR_USB(new byte[] { 0x40, 0x13, 0x04, 0x00 });
        }

        private void btn_tst_cr2_out_komf_off_Click(object sender, EventArgs e)
        {
            WR_USB(new byte[] { 0x40, 0x13, 0x05, 0x00 });
        }

        private void btn_tst_cr2_out_bag_off_Click(object sender, EventArgs e)
        {
            WR_USB(new byte[] { 0x40, 0x13, 0x03, 0x00 });
        }

        private void btn_tst_cr2_out_deg_off_Click(object sender, EventArgs e)
        {
            WR_USB(new byte[] { 0x40, 0x13, 0x01, 0x00 });
        }

        /// <summary>
        /// While the reader is not on, each tick repeats the start command. Once it is on, each
        /// tick requests a measurement (0x12), whose answer refills adc and the voltages.
        /// </summary>
        private void tmr_usb_scan_Tick(object sender, EventArgs e)
        {
            if (!info_tst_cr2_on)
            {
                WR_USB(new byte[] { 0x40, 0x10, 0x01 });
            }
            else
            {
               
                WR_USB(new byte[] { 0x40, 0x12,0x00 });
            }
           
        }
        #endregion
        #endregion

        #region lan800wl800

        /// <summary>
        /// The port is closed before PortName is changed, because SerialPort does not allow a name
        /// change while open. Any failure while opening is reported only with a message.
        /// </summary>
        private void OpenCom()
        {
            try
            {
                cbx_comm_mode.SelectedIndex = COM_MODE_RS;
                if (uart.IsOpen)
                {
                    uart.Close();
                }
                uart.PortName = c.gc_default_com_port;
                uart.Open();
            }
            catch
            {
                MessageBox.Show("Prijunkite USB-SERIAL adapteri arba patikslinkite COM porto numeri settings.ini faile");
            }
        }

        #endregion
        #region serial

        private void btn_tst_com_open_Click(object sender, EventArgs e)
        {
            OpenCom();
        }

        private void btn_tst_com_close_Click(object sender, EventArgs e)
        {
            if(uart.IsOpen)
                uart.Close();
        }

        #endregion

        #region tst_auto

        /// <summary>
        /// Setting gc_test_mode_step to -1 stops tmr_test_Tick from calling TestProcess. Error
        /// printing is enabled, and USB profiles return to USB mode.
        /// </summary>
        private void TestFailedNew(string msg)
        {
            test_steps.Clear();
            gc_test_mode_step = -1;
            test_failed_msg = msg;
            
            btn_tst_auto_print_err.Enabled = true;
            
            rtb_test_auto.BackColor = Color.Salmon;

            if (TProf.usb)
                cbx_comm_mode.SelectedIndex = COM_MODE_USB;
        }



        /// <summary>
        /// On a pass, the label is printed unless local mode is checked, work and history records
        /// are inserted, and the IP and serial links are closed. Local mode is then cleared, so
        /// every run has to choose it again.
        /// </summary>
        private void TestPassedNew()
        {
            test_steps.Clear();
            gc_test_mode_step = -1;
            rtb_test_auto.BackColor = Color.LawnGreen;

            if (!chb_test_auto_lokaliai.Checked)
                SpauzdintiLipduka();

            InsertWork();
           
            InsertHistory();

            c.MyIpIf.Disconnect();


            if (uart.IsOpen)
                uart.Close();

            chb_test_auto_lokaliai.Checked = false;

            btn_test_auto_print.Enabled = true;

            if (TProf.usb)
                cbx_comm_mode.SelectedIndex = COM_MODE_USB;
        }

        #endregion


        /// <summary>
        /// Answering "no" marks the current step aborted, if there is one.
        /// </summary>
        private void wfd_led_no()
        {
            ledoff = true;
            if (GetCurrentTestStep() != null)
                GetCurrentTestStep().Aborted = true;
        }

        private void wfd_led_yes()
        {
            ledon = true;
            wfd.Close();
        }

        private void wfd_mygt_cancel()
        {
            mygtfail = true;
            if (GetCurrentTestStep() != null)
                GetCurrentTestStep().Aborted = true;
        }

        /// <summary>
        /// Returns true unless either the current state or the requested state is WR, COM or
        /// FACTORY. The read states count as idle here.
        /// </summary>
        private bool ComStateIDLE()
        {
            return (gc_comstate != COM_STATE.WR
                && gc_comstate != COM_STATE.COM
                && gc_comstate != COM_STATE.FACTORY
                && gc_com_rq != COM_STATE.WR
                && gc_com_rq != COM_STATE.COM
                && gc_com_rq != COM_STATE.FACTORY
                );
        }

        #region test

        /// <summary>
        /// delay and delay2 count ticks and act as the test's time base. The start button is
        /// enabled on every tick and disabled again while a test runs.
        /// </summary>
        private void tmr_test_Tick(object sender, EventArgs e)
        {
            delay++;
            delay2++;

            lb_tst_cr2_name.Text = info_tst_cr2_name;

            if (info_tst_cr2_on)
            {
                pnl_tst_cr2_on.BackColor = Color.LawnGreen;
                pnl_tst_cr2_off.BackColor = Color.WhiteSmoke;
            }
            else
            {
                pnl_tst_cr2_on.BackColor = Color.WhiteSmoke;
                pnl_tst_cr2_off.BackColor = Color.LawnGreen;
            }

            lb_tst_cr2_in_lock.Text = AdcToString((int)adcnr.LOCK_I, info_tst_cr2_in_mcuvolt);
            lb_tst_cr2_in_unl.Text = AdcToString((int)adcnr.UNLOCK_I, info_tst_cr2_in_mcuvolt);
            lb_tst_cr2_volt.Text = info_tst_cr2_in_volt.ToString() + "V";

            btn_tst_auto_start.Enabled = true;

            if (gc_test_mode_step != -1)
            {
                btn_tst_auto_start.Enabled = false;

                // Runs one step per tick and appends any text it returns to the log kept in
                // prog_txt.
                string ret = TestProcess();
                if (ret.Length > 0)
                {
                    prog_txt += ret;   
                }

                rtb_test_auto.Text = prog_txt;
                // While the test is still running, one of four characters from prog is appended in
                // turn (progi & 0x03), giving a moving indicator.
                if (gc_test_mode_step != -1)
                    rtb_test_auto.Text += prog[progi++ & 0x03];

                rtb_test_auto.SelectionStart = rtb_test_auto.Text.Length;
                rtb_test_auto.ScrollToCaret();
            }
        }
        #endregion
        #region tst_control

        /// <summary>
        /// Shows or hides tp_test, adding it only if no page with that name is present, so it never
        /// appears twice.
        /// </summary>
        private void chb_show_inz_CheckedChanged(object sender, EventArgs e)
        {
            if (chb_show_inz.Checked)
            {
                foreach (Object tpo in tc_main.TabPages)
                {
                    if (((TabPage)tpo).Name == "tp_test")
                        return;
                }
                tc_main.TabPages.Add(tp_test);
            }
            else
            {
                foreach (Object tpo in tc_main.TabPages)
                {
                    if (((TabPage)tpo).Name == "tp_test")
                        tc_main.TabPages.RemoveByKey("tp_test");
                }
            }
        }

       #region tst_auto

        private void btn_test_auto_devinfo_Click(object sender, EventArgs e)
        {
            rtb_test_auto_devinfo.Text = "Vykdoma..";
            string cons_out;

            // With an empty console box, the label routine runs and its output is shown. Otherwise
            // the text is passed to Run together with c.gc_gvs_exe_path.
            if (tb_console_tst.Text.Length == 0)
                cons_out = SpauzdintiLipduka();
            else
                cons_out = Run(c.gc_gvs_exe_path, tb_console_tst.Text);

            rtb_test_auto_devinfo.Text = cons_out;
        }

        /// <summary>
        /// Lydrascius are refreshed on every click; operators are loaded only while the list is
        /// still empty.
        /// </summary>
        private void btn_test_auto_un_select_Click(object sender, EventArgs e)
        {
            rtb_test_auto_db_err.Text = "";
            AtnaujintiLydrascius();
            if (cbx_test_auto_operator.Items.Count == 0)
            {
                AtnaujintiOperatorius();
            }
        }

        private void chb_test_auto_all_uzsak_CheckedChanged(object sender, EventArgs e)
        {
            CheckState cs = CheckState.Unchecked;
            if (chb_test_auto_all_uzsak.Checked)
                cs = CheckState.Checked;

            for(int i = 0; i <chbl_test_auto_uzsakymai.Items.Count;i++)
                chbl_test_auto_uzsakymai.SetItemCheckState(i, cs);
        }

        /// <summary>
        /// Local mode unchecks and locks the order list. The start check then accepts no selected
        /// orders, and TestPassedNew skips label printing.
        /// </summary>
        private void chb_test_auto_lokaliai_CheckedChanged(object sender, EventArgs e)
        {
            if (chb_test_auto_lokaliai.Checked)
            {
                for (int i = 0; i < chbl_test_auto_uzsakymai.Items.Count; i++)
                    chbl_test_auto_uzsakymai.SetItemChecked(i, false);
            }
            chbl_test_auto_uzsakymai.Enabled = !chb_test_auto_lokaliai.Checked;
        }


        /// <summary>
        /// When c.gc_test_mode_force_start is set, the reader, operator, order and voltage checks
        /// are skipped. The profile lookup by module name is still required.
        /// </summary>
        private void btn_tst_auto_start_Click(object sender, EventArgs e)
        {
            if (!c.gc_test_mode_force_start)
            {
                if (!info_tst_cr2_on)
                {
                    MessageBox.Show("Prijunkite CANREADER2");
                    return;
                }

                if (cbx_test_auto_operator.SelectedIndex == -1)
                {
                    MessageBox.Show("Pasirinkite operatoriu");
                    return;
                }

                if (chbl_test_auto_uzsakymai.CheckedItems.Count == 0 && !chb_test_auto_lokaliai.Checked)
                {
                    MessageBox.Show("Pasirinkite uzsakyma");
                    return;
                }

                if (info_tst_cr2_in_volt < 12.5f || info_tst_cr2_in_volt > 13.5f)
                {
                    MessageBox.Show("Nustatykite saltinio itampa nuo 12,5V iki 13,5V");
                    return;
                }
            }

            TProf = TestProfiles.FirstOrDefault(i => i.name == c.gc_test_module_name);
            if (TProf == null)
            {
                MessageBox.Show("Pasirinktam moduliui nera testavimo profilio");
                return;
            }

            // A UART profile takes precedence over USB when both flags are set. It opens the port
            // the same way OpenCom does, but returns on failure so the test does not start.
            if (TProf.uart)
            {
                try
                {
                    cbx_comm_mode.SelectedIndex = COM_MODE_RS;
                    if (uart.IsOpen)
                        uart.Close();

                    uart.PortName = c.gc_default_com_port;
                    uart.Open();
                }
                catch
                {
                    MessageBox.Show("Prijunkite USB-SERIAL adapteri arba patikslinkite COM porto numeri settings.ini faile");
                    return;
                }
            }
            else if (TProf.usb)
            {
                // A USB profile needs a connected module and a non-zero info_prt_max_size.
                if (!gc_dev_connected || info_prt_max_size == 0)
                {
                    MessageBox.Show("Prijunkite " + TProf.name + " prie USB");
                    return;
                }
            }




            btn_tst_auto_print_err.Enabled = false;
            btn_test_auto_print.Enabled = false;

            rtb_test_auto_db_err.Text = "";

            // The step stays -1 while the background wait is cancelled and the IP link is reset.
            // Only after retry, delay and the log are reset does step 0 let tmr_test_Tick start
            // calling TestProcess. retry starts with a single 0 entry.
            gc_test_mode_step = -1;

            if (bw_waitForConnectionToWL800AP.IsBusy)
                bw_waitForConnectionToWL800AP.CancelAsync();

            c.MyIpIf.Disconnect();
            delay = 0;
            retry.Clear();
            retry.Add(0);
            gc_test_mode_step = 0;
            rtb_test_auto.BackColor = Color.WhiteSmoke;
            rtb_test_auto_devinfo.Text = "";
            prog_txt = "";

            TestInit();
        }

        /// <summary>
        /// Closes the links and marks the current step aborted, rather than clearing the step list.
        /// </summary>
        private void btn_tst_auto_stop_Click(object sender, EventArgs e)
        {
            if (bw_waitForConnectionToWL800AP.IsBusy)
                bw_waitForConnectionToWL800AP.CancelAsync();
            
            c.MyIpIf.Disconnect();
            
            if (uart.IsOpen)
                uart.Close();   

            if (GetCurrentTestStep() != null)
                GetCurrentTestStep().Aborted = true;
        }

        /// <summary>
        /// Returns the first step that is current and not yet passed, or null if the list is empty
        /// or no step matches.
        /// </summary>
        private TestStep GetCurrentTestStep()
        {
            for(int i = 0; i<test_steps.Count;i++)
            {
                if (test_steps[i].Current && !test_steps[i].Passed)
                    return test_steps[i];
            }
            return null;
        }

        #endregion
        #endregion
    }
}
