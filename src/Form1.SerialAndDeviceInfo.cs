/*
 * Handles a device over a serial port and takes in device data that arrives over UDP. MyUartSend
 * arms a reply timeout and writes a request. uart_DataReceived stops that timeout and restarts a
 * short receive timer, so tmr_uart_received_Tick reads the port only once the bytes stop coming.
 * It then checks the packet and handles each response field by type, updating gc_comstate, the
 * progress bar and the info_ fields, or sends the next queued setting. Time-outs and device error
 * codes go to FailedHandler, which re-enables the buttons and returns the state to IDLE.
 * InfoReceivedFromIP decodes a field table into the info_ fields and UpdInfoUI paints them onto
 * the form.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Text;
using System.Collections.Generic;
using UsbLibrary;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace WL800_Loader
{
  public partial class Form1 : Form
  {
    //таймер ответа
    private void tmr_uart_answ_to_Tick(object sender, EventArgs e)
    {
      // The timer is switched off first so one armed timeout gives one failure. The empty string
      // makes FailedHandler show its "Answer time out" text.
      tmr_uart_answ_to.Enabled=false;
      FailedHandler("");
    }


    //обработчик добавления или удаления устройства.
    protected override void OnHandleCreated(EventArgs e)
    {
      base.OnHandleCreated(e);

      // Each USB object gets the form's window handle. WndProc below then hands every window
      // message to the same objects.
      usb_wlanp.RegisterHandle(Handle);
      usb.RegisterHandle(Handle);
      c.gc_usb_wlanp.RegisterHandle(Handle);
      c.gc_usb_lan800.RegisterHandle(Handle);
      c.gc_usb_h64.RegisterHandle(Handle);
    }



    protected override void WndProc(ref Message m)
    {
      // All five USB objects see every message, in this order, before the form's own processing in
      // base.WndProc.
      usb_wlanp.ParseMessages(ref m);
      usb.ParseMessages(ref m);
      c.gc_usb_wlanp.ParseMessages(ref m);
      c.gc_usb_lan800.ParseMessages(ref m);
      c.gc_usb_h64.ParseMessages(ref m);
      base.WndProc(ref m);
    }


    //обработчик появления данных в порте
    private void uart_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
    {
      // DataReceived is raised off the UI thread, so the timer changes are posted to the UI thread
      // with the non-blocking BeginInvoke.
      BeginInvoke(new MethodInvoker(
      delegate ()
      {

        // Switching off the reply timeout here is what stops a time-out failure once data arrives.
        // Stop then Start restarts the receive timer's countdown on each chunk, so a packet that
        // arrives in several pieces is read in one go after a quiet gap.
        tmr_uart_answ_to.Enabled=false;
        tmr_uart_received.Enabled=true;

        tmr_uart_received.Stop();
        tmr_uart_received.Start();

      }));
    }

    //обработчик ошибок
    private void uart_ErrorReceived(object sender, System.IO.Ports.SerialErrorReceivedEventArgs e)
    { 
    }

    //отправка в UART
    private void MyUartSend(byte[] data, int offset, int len)
    {
      // Without an explicit timeout, the reply timeout is 2000 ms.
      MyUartSend(data, offset, len, 2000);
    }

    //отправка в UART
    private void MyUartSend(byte[] data, int offset, int len, int to)
    {
      try
      {
        // Every send arms the reply timeout, before writing so that a failed write ends the
        // same way. Its Tick reports a time-out failure unless data arrives first, because the
        // data handler stops the timer.
        tmr_uart_answ_to.Interval=to;
        tmr_uart_answ_to.Enabled=true;
        // If Write throws, for example because the port was closed or removed, the catch marks the
        // port as not open and rebuilds the port list.
        uart.Write(data, offset, len);
      }
      catch { gc_uart_open=false; ScanForSerialPorts(); }
    }


    /// <summary>
    /// Сканирование доступных портов
    /// </summary>
    private void ScanForSerialPorts()
    {
      // The list is rebuilt from scratch. index stays -1 unless a port name matches
      // c.gc_default_com_port.
      cbx_com.Items.Clear();

      int i = 0;

      int index = -1;

      string[] arrayComPortsNames = System.IO.Ports.SerialPort.GetPortNames();
      Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > serial ports count: " + arrayComPortsNames.Length.ToString());

      //Защита от слишком большого массива названий портов
      if (arrayComPortsNames.Length < 100)
      {
        //Добавляем в комбобокс
        foreach (string p in arrayComPortsNames)
        {
          Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > serial port: " + p);

          //проверяем, не является ли порт портом по умолчанию
          if (String.Compare(c.gc_default_com_port, p) == 0)
          {
            // String.Compare here is case-sensitive, and if the same name were listed twice the
            // later position would win.
            index = i;
          }

          cbx_com.Items.Add(p);
          i++;
        }
      }

      // With index -1 (no default port found, or 100 or more names so nothing was added), the
      // combo box is left with no selection.
      cbx_com.SelectedIndex = index;
    }


    /// <summary>
    /// Обработчик ошибки обмена
    /// </summary>
    /// <param name="err"></param>
    public void FailedHandler(string err)
    {
      // Calls from other threads re-enter through a blocking Invoke, so all UI and state changes
      // below run on the UI thread.
      if (btn_rd.InvokeRequired || btn_save.InvokeRequired || pb_rw.InvokeRequired)
      {
        Invoke(new FailedHandlerDelegate(FailedHandler), err);
        return;
      }

      // A message box appears only for a read or write in progress, and not in test or
      // modem-upgrade mode. An empty err means the reply timer ran out.
      if (gc_comstate == COM_STATE.RD || gc_comstate == COM_STATE.WR)
      {
        if (!c.gc_test_mode && !c.gc_modem_upg_mode)
        {
          if (err.Length == 0)
          {
            MessageBox.Show("Failed. Answer time out.");
          }
          else
          {
            MessageBox.Show("Failed. " + err);
          }
        }
      }

      if (gc_comstate == COM_STATE.RD)
      {
        // A failed read throws away any partly loaded settings, so the buttons that depend on
        // usep_sett are disabled below.
        usep_sett.Clear();
      }

      // gc_err_cnt counts failures in a row; the SUCCESS branch in tmr_uart_received_Tick sets it
      // back to 0.
      gc_err_cnt++;

      btn_rd.Enabled = true;
      cbx_comm_mode.Enabled = true;
      // Save, default and template actions need a loaded settings table, so they are enabled only
      // when usep_sett has entries.
      btn_save.Enabled = usep_sett.Count != 0;
      btn_set_default.Enabled = usep_sett.Count != 0;
      btn_tpl_load.Enabled = usep_sett.Count != 0;
      btn_tpl_save.Enabled = usep_sett.Count != 0;

      // Whatever the operation was, a failure always leaves the exchange IDLE and the progress bar
      // in block style.
      gc_comstate = COM_STATE.IDLE;
      pb_rw.Style = ProgressBarStyle.Blocks;
    }

    /// <summary>
    /// Обработчик принятых данных
    /// </summary>
    private void tmr_uart_received_Tick(object sender, EventArgs e)
    {
      // The tick handles one burst; uart_DataReceived switches the timer back on when more data
      // comes.
      tmr_uart_received.Enabled = false;

      int receivedCnt = 0;
      ushort count = 0;
      bool update_ui = false;

      byte[] receiveBuf = new byte[16 * 1024];
      try
      {
        // BytesToRead is stored in the rx_sizes ring before reading, so each burst size is
        // recorded.
        receivedCnt = uart.BytesToRead;

        // rx_sizes is a ring of recent read sizes. The index wraps to 0 once it reaches the array
        // length, so old entries are overwritten and the index stays in range.
        if (rx_sizes_idx >= rx_sizes.Length) rx_sizes_idx = 0;
        rx_sizes[rx_sizes_idx] = receivedCnt;
        rx_sizes_idx++;

        if (receivedCnt > receiveBuf.Length)
        {
          uart.DiscardInBuffer();
        }
        uart.Read(receiveBuf, 0, receivedCnt);

        // The first two bytes are read in machine byte order (little-endian on x86/x64) as the
        // packet length without that header. For example, 0x0A 0x00 gives count 10, so
        // getRspFields below parses 12 bytes.
        count = BitConverter.ToUInt16(receiveBuf, 0);
      }
      catch { receivedCnt = 0; }

      // receivedCnt is 0 when the port had nothing to read or when the read threw, and then
      // nothing is parsed.
      if (receivedCnt != 0)
      {
        // Only packets that UP.validate accepts are parsed, and their response fields are handled
        // one by one by type.
        if (UP.validate(receiveBuf, receivedCnt))
        {
          List<u_pack> rsp = UP.getRspFields(receiveBuf, 0, count + 2);
          for (int p = 0; p < rsp.Count; p++)
          {
            switch (rsp[p].type)
            {
              case 0x0002:
                {
                  // For the error field, the first data byte picks the text. Codes outside 1..12
                  // show in hex, for example 31 becomes "CODE 0x1F".
                  switch (rsp[p].data[0])
                  {
                    case 01: gc_err_msg = "CHECK SUM"; break;
                    case 02: gc_err_msg = "DATA PACKET CORRUPTED"; break;
                    case 03: gc_err_msg = "UNKNOWN COMMAND"; break;
                    case 04: gc_err_msg = "WRITE FAILED"; break;
                    case 05: gc_err_msg = "VERIFY FAILED"; break;
                    case 06: gc_err_msg = "TABLE TO DEEP"; break;
                    case 07: gc_err_msg = "OUT OF MEM"; break;
                    case 08: gc_err_msg = "SETTING NOT FOUND"; break;
                    case 09: gc_err_msg = "NOT ALL SETTINGS SET"; break;
                    case 10: gc_err_msg = "SERVICE MODE NOT ALLOWED"; break;
                    case 11: gc_err_msg = "USER HAVE NO RIGHT TO SET THE SETTING"; break;
                    case 12: gc_err_msg = "UNKNOWN ERROR"; break;
                    default: gc_err_msg = "CODE 0x" + rsp[p].data[0].ToString("X2"); break;
                  }

                  FailedHandler("Error: " + gc_err_msg);
                }
                break;


              case 0x0001: //SUCCESS
                {
                  gc_err_cnt=0;

                  if (gc_comstate == COM_STATE.WR)
                  {
                    // During a write, each SUCCESS reply sends the next queued setting. When the
                    // queue is empty, the write is complete.
                    if (usep_sett_wr_bytes.Count == 0)
                    {
                      pb_rw.Value=100;
                      gc_comstate=COM_STATE.IDLE;
                    }
                    else
                    {
                      // The float cast avoids integer division. For example, with 10 parts and 4
                      // still queued, (10-4)/10*100 gives 60.
                      pb_rw.Value = (int)(((float)(gc_writing_prts - usep_sett_wr_bytes.Count) / gc_writing_prts) * 100.0f);

                      // The head of the queue is sent before it is removed. MyUartSend re-arms the
                      // reply timeout, so the next reply or a time-out drives the chain on.
                      byte[] outdata = UP.getRqPacket(new List<u_pack>() { new u_pack((ushort)RQ_TYPE.SET_PAR, usep_sett_wr_bytes[0], 0, usep_sett_wr_bytes[0].Length) });
                      MyUartSend(outdata, 0, outdata.Length);
                      usep_sett_wr_bytes.RemoveAt(0);
                    }
                  }
                  else if (gc_comstate == COM_STATE.FACTORY)
                  {
                    gc_comstate=COM_STATE.IDLE;
                    gc_read_when_dev_connected=true;
                  }
                  else
                  {
                    gc_comstate=COM_STATE.IDLE;
                  }

                }
                break;


              case 0x0003: //получили информацию об устройстве
                {
                  List<u_pack> fdt = UP.getFields(rsp[p].data, 0, rsp[p].data.Length);

                  // Each device-info field is taken only when its length matches. Otherwise the
                  // previous info_ value stays, so a malformed field keeps stale data.
                  List<u_pack> upf = UP.getFieldsOfType((ushort)USEP_ID.sn, rsp[p].data, 0, rsp[p].data.Length);
                  if (upf.Count != 0)
                  {
                    if (upf[0].data.Length == 4)
                    {
                      info_sn = BitConverter.ToUInt32(upf[0].data, 0);
                    }
                  }

                  upf = UP.getFieldsOfType((ushort)USEP_ID.minfw_version, rsp[p].data, 0, rsp[p].data.Length);
                  if (upf.Count != 0)
                  {
                    if (upf[0].data.Length == 2)
                    {
                      Array.Copy(upf[0].data, info_min_v, 2);
                    }
                  }

                  upf = UP.getFieldsOfType((ushort)USEP_ID.boot_loader_version, rsp[p].data, 0, rsp[p].data.Length);
                  if (upf.Count != 0)
                  {
                    if (upf[0].data.Length != 0)
                    {
                      // Encoding.Default decodes with the system's default code page.
                      info_boot_v = Encoding.Default.GetString(upf[0].data);
                    }
                  }

                  upf = UP.getFieldsOfType((ushort)USEP_ID.dev_name, rsp[p].data, 0, rsp[p].data.Length);
                  if (upf.Count != 0)
                  {
                    if (upf[0].data.Length != 0)
                    {
                      // Trailing NUL padding in the name is removed before display.
                      info_name = Encoding.Default.GetString(upf[0].data).Replace("\0", string.Empty);
                    }
                  }


                  upf = UP.getFieldsOfType((ushort)USEP_ID.prod_data, rsp[p].data, 0, rsp[p].data.Length);
                  if (upf.Count != 0)
                  {
                    // Up to 6 bytes of the date are copied. A shorter field overwrites only its
                    // leading bytes of info_prod_date.
                    if (upf[0].data.Length <= 6)
                    {
                      Array.Copy(upf[0].data, info_prod_date, upf[0].data.Length);
                    }
                  }

                  upf = UP.getFieldsOfType((ushort)USEP_ID.flash_start_addr, rsp[p].data, 0, rsp[p].data.Length);
                  if (upf.Count != 0)
                  {
                    if (upf[0].data.Length == 4)
                    {
                      info_f_start = BitConverter.ToUInt32(upf[0].data, 0);
                    }
                  }

                  upf = UP.getFieldsOfType((ushort)USEP_ID.flash_end_addr, rsp[p].data, 0, rsp[p].data.Length);
                  if (upf.Count != 0)
                  {
                    if (upf[0].data.Length == 4)
                    {
                      info_f_end = BitConverter.ToUInt32(upf[0].data, 0);
                    }
                  }

                  upf = UP.getFieldsOfType((ushort)USEP_ID.page_size, rsp[p].data, 0, rsp[p].data.Length);
                  if (upf.Count != 0)
                  {
                    if (upf[0].data.Length == 2)
                    {
                      info_page_size = BitConverter.ToUInt16(upf[0].data, 0);
                    }
                  }

                  upf = UP.getFieldsOfType((ushort)USEP_ID.prt_size, rsp[p].data, 0, rsp[p].data.Length);
                  if (upf.Count != 0)
                  {
                    if (upf[0].data.Length == 2)
                    {
                      info_prt_size = BitConverter.ToUInt16(upf[0].data, 0);
                    }
                  }

                  upf = UP.getFieldsOfType((ushort)USEP_ID.fw_version, rsp[p].data, 0, rsp[p].data.Length);
                  if (upf.Count != 0)
                  {
                    if (upf[0].data.Length == 2)
                    {
                      Array.Copy(upf[0].data, info_v, 2);
                    }
                  }


                  upf = UP.getFieldsOfType((ushort)USEP_ID.prt_max_size, rsp[p].data, 0, rsp[p].data.Length);
                  if (upf.Count != 0)
                  {
                    if (upf[0].data.Length == 2)
                    {
                      info_prt_max_size = BitConverter.ToUInt16(upf[0].data, 0);
                    }
                  }


                  // The minor version is padded to two digits and the first three date bytes are
                  // joined with dots. For example, name "X", info_v {1,5} and date {12,3,20} give
                  // "X v1.05 (12.3.20)".
                  lb_d_dev.Text = info_name + " v" + info_v[0].ToString() + "." + info_v[1].ToString("D2") + " ("
                    + info_prod_date[0].ToString() + "."
                    + info_prod_date[1].ToString() + "."
                    + info_prod_date[2].ToString() + ")";

                  lb_d_sn.Text = "SN: " + info_sn.ToString();

                  // A parsed device-info reply marks the device as connected and resets the
                  // connection-try counter.
                  gc_dev_connected=true;
                  gc_conn_try=0;
                  gc_dev_info_received=true;
                }
                break;


              case 0x0008: //получение списка типов от устройства
                {
                  List<byte[]> data = new List<byte[]>();
                  data.Add(rsp[p].data);
                  // Here the whole type list comes in one field; the 0x0009 branch below builds it
                  // from parts.
                  usep_types = USEP.GetSupportedFromData(data);

                  pb_rw.Value = 100;
                  gc_comstate = COM_STATE.IDLE;
                  pb_rw.Style = ProgressBarStyle.Blocks;
                }
                break;


              case 0x0009: //получение частями списка типов от устройства
                {
                  // Parts pile up in usep_types_prt until USEP.LastDataPartReceived says the set
                  // is complete.
                  usep_types_prt.Add(rsp[p].data);

                  if (USEP.LastDataPartReceived(usep_types_prt))
                  {
                    string str = "";
                    List<byte[]> data = USEP.ExtractDataParts(usep_types_prt, ref str);
                    // If ExtractDataParts returns null, usep_types keeps its previous value, but
                    // the operation still ends as IDLE.
                    if (data != null)
                    {
                      usep_types = USEP.GetSupportedFromData(data);
                    }

                    pb_rw.Value = 100;
                    gc_comstate = COM_STATE.IDLE;
                    pb_rw.Style = ProgressBarStyle.Blocks;
                    usep_types_prt.Clear();
                  }
                  else
                  {
                    // Switching the reply timeout back on gives the next part the last interval
                    // set through MyUartSend, since the data handler switched it off.
                    tmr_uart_answ_to.Enabled = true;
                  }
                }
                break;

              case 0x0a: //получение таблицы устройства через IP
                {
                  List<byte[]> data = new List<byte[]>();
                  data.Add(rsp[p].data);

                  pb_rw.Value = 100;
                  pb_rw.Style = ProgressBarStyle.Blocks;

                  // The single-part table is used only for an info request. In any other state it
                  // is dropped, but the state still goes to IDLE.
                  if (gc_comstate == COM_STATE.RD_INFO)
                  {
                    InfoReceivedFromIP(USEP.GetFieldsFromData(data));
                    gc_conn_try = 0;
                  }
                  gc_comstate = COM_STATE.IDLE;
                }
                break;

              case 0x0b: //получение частями таблицы устройства через IP
                {
                  usep_types_prt.Add(rsp[p].data);


                  if (gc_comstate == COM_STATE.RD)
                  {
                    // During a settings read, the status line shows the part number of the part
                    // just received.
                    lb_status.Text = "Receiving..    (part: " + USEP.GetPartNumber(usep_types_prt[usep_types_prt.Count - 1]).ToString() + ")";
                  }


                  if (USEP.LastDataPartReceived(usep_types_prt))
                  {
                    string str = "";
                    List<byte[]> data = USEP.ExtractDataParts(usep_types_prt, ref str);

                    if (gc_comstate == COM_STATE.RD)
                    {
                      if (data != null)
                      {
                        // update_ui defers ReloadIF until every field of this packet has been
                        // handled.
                        usep_sett = USEP.GetFieldsFromData(data);
                        update_ui = true;
                      }
                      else
                      {
                        // A null result from ExtractDataParts means the part set was incomplete.
                        MessageBox.Show("Reading failed, not all parts received.");
                      }
                    }


                    if (gc_comstate == COM_STATE.RD_INFO)
                    {
                      if (data != null)
                      {
                        InfoReceivedFromIP(USEP.GetFieldsFromData(data));
                        gc_conn_try = 0;
                      }
                    }

                    pb_rw.Value = 100;
                    pb_rw.Style = ProgressBarStyle.Blocks;
                    gc_comstate = COM_STATE.IDLE;
                    // The part list is cleared only once the set is complete, so the next transfer
                    // starts empty, as in the 0x09 branch above.
                    usep_types_prt.Clear();
                  }
                  else
                  {
                    tmr_uart_answ_to.Enabled = true;
                  }
                }
                break;
            }
          }
        }
      }

      if (update_ui)
      {
        // The UI is reloaded once, after the loop, and only when a full settings table was read.
        ReloadIF();
      }
    }


    #region "Обработка данных от устройства"

    /// <summary>
    /// A UDP table goes to the settings or the info handler depending on gc_comstate. The RD branch
    /// sets IDLE, so one call never reaches both branches.
    /// </summary>
    public void ReceivedFromIP(List<usep_field> sett)
    {
      //обработка таблицы из UDP
      if (gc_comstate == COM_STATE.RD)
      {
        //мы ждали
        SettingsReceivedFromIP(sett);

        gc_comstate = COM_STATE.IDLE;
      }

      //обработка таблицы из UDP c IP сборщика
      if (gc_comstate == COM_STATE.RD_INFO)
      {
        //мы ждали
        InfoReceivedFromIP(sett);

        gc_comstate = COM_STATE.IDLE;
      }
    }


    /// <summary>
    /// Получен пакет из UDP - информация
    /// </summary>
    /// <param name="sett"></param>
    public void InfoReceivedFromIP(List<usep_field> sett)
    {
      // These fields are reset so values missing from this packet do not linger. info_v,
      // info_prod_date and the info_tst_ values are not reset and keep earlier values when absent.
      info_prt_max_size = 0;
      info_name="";
      info_bi = 0;
      info_sn = 0;
      info_modem="";
      info_online = false;
      info_online_received=false;
      info_pdx_pc_pass_status = "";
      info_force_wifi_active = false;


      foreach (usep_field uf in sett)
      {
        if (uf.data.Count != 0)
        {
          // Only the first data item is taken as raw bytes; the as cast gives null if it is not a
          // byte array.
          byte[] b = uf.data[0] as byte[];

          if (uf.type == (ushort)USEP_ID.prt_max_size)
          {
            // The version and date copies below take fixed counts of 2 and 3 bytes, while other
            // fields are decoded from byte 0 without a length check.
            info_prt_max_size = BitConverter.ToUInt16(b, 0);
          }

          if (uf.type == (ushort)USEP_ID.fw_version)
          {
            Array.Copy(b, info_v, 2);
          }

          if (uf.type == (ushort)USEP_ID.prod_data)
          {
            Array.Copy(b, info_prod_date, 3);
          }

          if (uf.type == (ushort)USEP_ID.dev_name)
          {
            info_name=Encoding.ASCII.GetString(b);
          }

          if (uf.type == 8)
          {
            info_bi=BitConverter.ToUInt32(b, 0);
          }

          if (uf.type == (ushort)USEP_ID.sn)
          {
            info_sn = BitConverter.ToUInt32(b, 0);
          }

          if (uf.type == 10)
          {
            info_modem = Encoding.ASCII.GetString(b).Replace("\"", "");
          }

          // info_online_received records that the field was present. info_online is true only when
          // the first byte is exactly 1.
          if (uf.type == 0x203)
          {
            info_online = false;
            info_online_received = true;

            if (b[0] == 1)
            {
              info_online = true;
            }
          }

          // Only the values 0, 1 and 2 give a status text; any other value leaves the empty string
          // set above.
          if (uf.type == 0x413)
          {
            if (b[0] == 0)
            {
              info_pdx_pc_pass_status = "Checking PC password, it may take about 1 min..";
            }

            if (b[0] == 1)
            {
              info_pdx_pc_pass_status = "PC password is OK";
            }

            if (b[0] == 2)
            {
              info_pdx_pc_pass_status = "PC password is wrong";
            }
          }


          //если есть данные о тестировании
          if (uf.type == 1536)
          {
            // The data items of this field are nested usep_field records, and the sub-type of each
            // one picks what it fills in.
            foreach (usep_field test_data_field in uf.data)
            {
              if (test_data_field.type == 0)
              {//mode

                byte[] test_data_field_b = test_data_field.getBytes();
                if (test_data_field_b.Length != 0)
                {
                  info_tst_mode = test_data_field_b[0];
                }
              }

              if (test_data_field.type == 1)
              {//outs
                // All outputs are cleared first. Then each child whose type is a valid index is
                // set on when its type-0 item has a non-zero first byte; if several type-0 items
                // exist, the last one wins.
                for (int i =0 ; i < info_tst_outs.Length; i++)
                {
                  info_tst_outs[i] = false;
                }

                foreach (usep_field uf_out in test_data_field.data)
                {
                  if (uf_out.type < info_tst_outs.Length)
                  {
                    byte out_state = 0;

                    foreach (usep_field uf_out_item in uf_out.data)
                    {
                      if (uf_out_item.type == 0 && uf_out_item.getBytes().Length != 0)
                      {
                        out_state = uf_out_item.getBytes()[0];
                      }
                    }

                    if (out_state != 0)
                    {
                      info_tst_outs[uf_out.type] = true;
                    }

                  }
                }

              }


              if (test_data_field.type == 2)
              {//inps
                // Inputs follow the same rule as outputs: clear all, then set by index from each
                // child's last type-0 byte.
                for (int i = 0; i < info_tst_ins.Length; i++)
                {
                  info_tst_ins[i] = false;
                }

                foreach (usep_field uf_out in test_data_field.data)
                {
                  if (uf_out.type < info_tst_ins.Length)
                  {
                    byte ins_state = 0;

                    foreach (usep_field uf_ins_item in uf_out.data)
                    {
                      if (uf_ins_item.type == 0 && uf_ins_item.getBytes().Length != 0)
                      {
                        ins_state = uf_ins_item.getBytes()[0];
                      }
                    }

                    if (ins_state != 0)
                    {
                      info_tst_ins[uf_out.type] = true;
                    }

                  }
                }

              }


              if (test_data_field.type == 3)
              {//voltage

                foreach (usep_field uf_v in test_data_field.data)
                {
                  if (uf_v.type == 0)
                  {
                    byte ins_state = 0;

                    if (uf_v.getBytes().Length != 0)
                    {
                      ins_state = uf_v.getBytes()[0];
                    }

                    // The byte is in tenths of a volt, with a comma as the decimal mark. For
                    // example, 123 gives "12,3V" and 12.3f, and an empty field gives "0,0V".
                    info_tst_voltage = (ins_state / 10).ToString() + ","
                        + (ins_state % 10).ToString() + "V";

                    info_tst_voltage_f = ins_state / 10.0f;
                  }
                }

              }


              if (test_data_field.type == 6)
              {//ap_active

                byte[] temp = test_data_field.getBytes();

                // The flag is true only for a non-empty value with a non-zero first byte. An empty
                // value gives false.
                info_ap_active = false;
                if (temp.Length != 0)
                {
                  if (temp[0] != 0)
                  {
                    info_ap_active = true;
                  }
                }
              }


              if (test_data_field.type == 9)
              {//force_wifi

                byte[] temp = test_data_field.getBytes();

                // This flag is decided the same way: a non-empty value with a non-zero first byte.
                info_force_wifi_active = false;
                if (temp.Length != 0)
                {
                  if (temp[0] != 0)
                  {
                    info_force_wifi_active = true;
                  }
                }
              }


            }
          }


          //если есть данные лога (отладка)
          if (uf.type == 1537)
          {
            try
            {
              // All data items of the log field are appended to module_log, and any exception is
              // ignored.
              module_log.AddRange(uf.data);
            }
            catch
            {

            }
          }

        }

      }

      try
      {
        // If anything in this block throws, the connected flags and the UI update are all skipped.
        string dev = info_name + " v" + info_v[0].ToString() + "." + info_v[1].ToString("D2") + " ("
                       + info_prod_date[0].ToString() + "."
                       + info_prod_date[1].ToString() + "."
                       + info_prod_date[2].ToString() + ")";

        string sn = "SN: " + info_sn.ToString();

        gc_dev_connected=true;
        gc_conn_try=0;
        gc_dev_info_received=true;

        // The number is zero-padded to ten digits, for example 42 becomes "0000000042".
        UpdInfoUI(dev, sn, info_pdx_pc_pass_status, info_bi.ToString("D10"));
      }
      catch
      {

      }
    }


    /// <summary>
    /// Получен пакет из UDP - лог
    /// </summary>
    /// <param name="sett"></param>
    public void LogReceived(List<usep_field> sett)
    {
      // Only log fields are used here, with the same append-and-ignore handling as in
      // InfoReceivedFromIP.
      foreach (usep_field uf in sett)
      {
        if (uf.data.Count != 0)
        {
          byte[] b = uf.data[0] as byte[];


          //если есть данные лога (отладка)
          if (uf.type == 1537)
          {
            try
            {
              module_log.AddRange(uf.data);
            }
            catch
            {

            }
          }

        }

      }

      try
      {
        // Exceptions from the log refresh are ignored, so a log packet never breaks the caller.
        UpdLogUI();
      }
      catch
      {

      }
    }



    public void UpdInfoUI(string dev, string sn, string pdx_pc_pass_status, string bi)
    {
      if (InvokeRequired)
      {
        // Calls from other threads are passed to the UI thread with a blocking Invoke and then
        // return, so the else branch runs only on the UI thread.
        Invoke(new UpdInfoUIDelegate(UpdInfoUI), dev, sn, pdx_pc_pass_status, bi);
      }
      else
      {

        lb_d_dev.Text = dev;

        lb_d_sn.Text = sn;

        lb_pdx_pc_pass_check.Text = pdx_pc_pass_status;

        tb_as_bi.Text = bi;


        lb_d_modem.Text="";
        if (info_modem.Length > 0)
        {
          lb_d_modem.Text="MODEM: " + info_modem;
        }

        // Each painted info update raises the received count and lights the indicator green.
        gc_info_received_cnt++;
        lb_info_rx_cnt.Text = gc_info_received_cnt.ToString();
        pnl_tst_info_received.BackColor = System.Drawing.Color.LawnGreen;


        pnl_tst_off.BackColor = System.Drawing.Color.WhiteSmoke;
        pnl_tst_on_auto.BackColor = System.Drawing.Color.WhiteSmoke;
        pnl_tst_on_manual.BackColor = System.Drawing.Color.WhiteSmoke;

        // Mode 0, 1 or 2 lights one panel; any other value leaves all three neutral.
        if (info_tst_mode == 0)
        {
          pnl_tst_off.BackColor = System.Drawing.Color.LawnGreen;
        }

        if (info_tst_mode == 1)
        {
          pnl_tst_on_auto.BackColor = System.Drawing.Color.LawnGreen;
        }

        if (info_tst_mode == 2)
        {
          pnl_tst_on_manual.BackColor = System.Drawing.Color.LawnGreen;
        }

        // Output index i maps to pnl_out[i] in this order. Outputs beyond the three panels are not
        // shown.
        Panel[] pnl_out = { pnl_tst_o_out1, pnl_tst_o_dat, pnl_tst_o_led };

        foreach(Panel pnl in pnl_out)
        {
          pnl.BackColor=System.Drawing.Color.WhiteSmoke;
        }

        for (int i = 0; i < info_tst_outs.Length; i++)
        {
          if (i < pnl_out.Length)
          {
            if (info_tst_outs[i])
            {
              pnl_out[i].BackColor = System.Drawing.Color.LawnGreen;
            }
          }
        }

        // Input index i maps to pnl_inp[i] in this order. Inputs beyond the five panels are not
        // shown.
        Panel[] pnl_inp = { pnl_tst_i_in1, pnl_tst_i_in2, pnl_tst_i_mygt, pnl_tst_i_dati, pnl_tst_i_clk };

        foreach (Panel pnl in pnl_inp)
        {
          pnl.BackColor=System.Drawing.Color.WhiteSmoke;
        }

        for (int i = 0; i < info_tst_ins.Length; i++)
        {
          if (i < pnl_inp.Length)
          {
            if (info_tst_ins[i])
            {
              pnl_inp[i].BackColor = System.Drawing.Color.LawnGreen;
            }
          }
        }

        lb_tst_voltage.Text = info_tst_voltage;

        if (info_online)
        {
          lb_d_online.Text = "Online";
          lb_d_online.ForeColor = System.Drawing.Color.Green;
        }
        else
        {
          lb_d_online.Text = "Offline";
          lb_d_online.ForeColor = System.Drawing.Color.Red;
        }

        // The log view is refreshed with every info update as well.
        UpdLogUI();
      }
    }



    #endregion
  }
}
