/*
 * Turns a binary event log, received as records, into text lines. AddData stores raw records in a
 * 1024-byte circular buffer and drops the oldest whole records when space runs out. OutputData
 * later drains every stored record and splits each one into a channel number, an event code with a
 * continuation flag, and a payload. GetEilute looks the code up in a table the constructor fills
 * with text and a payload type, and gathers the payloads of continuing records. On the closing
 * record it puts the payload, rendered by GetForatedData, where the text has a '%'. Buffer
 * indexes, the free-byte count, the gathered payload and the last channel stay in the instance
 * between calls, so one instance must see the records in order.
 */
using System;
using System.Text;


namespace WL800_Loader
{
    /// <summary>
    /// A new instance starts with an empty store and no gathered payload, and the first record it
    /// drains is always preceded by a separator line.
    /// </summary>
    public class LanLog
    {
        /// <summary>
        /// Write position in Buffer, the index where AddData stores its next byte. It is masked
        /// with 0x3FF, so it stays in 0..1023 only while Buffer keeps its length of 1024.
        /// </summary>
        public int WrIdx = 0;
        /// <summary>
        /// Read position, the index of the length byte of the oldest stored record. AddData (when
        /// evicting) and OutputData (when draining) both move it forward by that record's length.
        /// </summary>
        public int RdIdx = 0;
        /// <summary>
        /// Circular store of raw records. Each record's first byte must be its total length in
        /// bytes, counting itself, because readers step from record to record using only that byte.
        /// </summary>
        public byte[] Buffer = new byte[1024];
        /// <summary>
        /// Count of unused bytes, where 1024 means empty. FreeMem plus the bytes stored equals 1024
        /// while AddData and OutputData are the only writers, and OutputData loops until it is back
        /// at 1024.
        /// </summary>
        public int FreeMem = 1024;

        /// <summary>
        /// Payload type codes stored with each table entry. GetForatedData switches on them to
        /// choose how the payload bytes are rendered, so the numbers only need to be distinct
        /// within this class.
        /// </summary>
        private const byte TypeNoData = 0;
        private const byte Type1B = 1;
        private const byte Type7B = 2;
        private const byte Type8B = 3;
        private const byte TypeWord = 4;
        private const byte TypeDword = 5;
        private const byte TypeWordDec = 6;
        private const byte Type1BDec = 7;
        private const byte Type4B_po_viena_skaiciu_be_tarpu = 8;
        private const byte TypeDwordDec = 9;
        private const byte TypeWordDecD1000 = 10;
        private const byte TypeIP = 11;
        private const byte TypeKrasAnsver = 12;
        private const byte TypeKrasMessage = 13;
        private const byte TypeLwIpErr = 14;
        private const byte TypeIP2 = 15;
        private const byte TypeLinkStatus = 16;
        private const byte Type8BWithConversion = 17;
        private const byte TypeRemoteServErr = 18;
        private const byte TypeAscii = 19;
        private const byte TypeIpZone = 20;

        /// <summary>
        /// Source of the user-visible strings, fetched by key with Get, both in the constructor and
        /// while formatting.
        /// </summary>
        private my_loc Loc;

        /// <summary>
        /// Lookup table of event code, text and payload type. Its size of 122 must match the number
        /// of slots the constructor fills, because GetEilute reads EvCode from every slot while
        /// searching.
        /// </summary>
        private LogTextStruc[] Aprasymai = new LogTextStruc[122];
        /// <summary>
        /// Used only by the keybus payload type, whose result is appended after "CID:".
        /// </summary>
        KbToCid Converter = new KbToCid();

        /// <summary>
        /// Payload bytes gathered from records flagged as continuing. They are kept between
        /// GetEilute calls until a closing record of a known code formats them and clears them.
        /// </summary>
        byte[] data_conc = new byte[0];
        /// <summary>
        /// Channel of the previous record drained by OutputData, kept between calls. It starts at
        /// 0xFF, which no 4-bit channel can equal, so the first record ever drained gets a
        /// separator line.
        /// </summary>
        byte chlast = 0xFF;

        /// <summary>
        /// Fills the code table. loc must be usable here, because each table text is fetched from
        /// it once and stored in its entry.
        /// </summary>
        public LanLog(my_loc loc)
        {
            Loc = loc;
            // Clears the store to zeros. The buffer counts as empty because FreeMem is 1024, not
            // because of these zeros.
            for (int i = 0; i < Buffer.Length; i++)
                Buffer[i] = 0;

            // For entries 0 to 89 the array index equals the event code. GetEilute's search
            // compares EvCode and does not rely on this.
            Aprasymai[0] = new LogTextStruc(0, Loc.Get("str_serial_bits_received"), Type1BDec);
            Aprasymai[1] = new LogTextStruc(1, Loc.Get("str_pstn"), Type7B);
            Aprasymai[2] = new LogTextStruc(2, Loc.Get("str_serial"), Type7B);
            Aprasymai[3] = new LogTextStruc(3, Loc.Get("str_usart"), Type8B);
            Aprasymai[4] = new LogTextStruc(4, Loc.Get("str_serial_wrong_report_id_must_be_or"), TypeNoData);
            Aprasymai[5] = new LogTextStruc(5, Loc.Get("str_serial_previous_still_pending_canceling_this_one"), TypeNoData);
            Aprasymai[6] = new LogTextStruc(6, Loc.Get("str_serial_only_part_of_report_received"), Type7B);
            Aprasymai[7] = new LogTextStruc(7, Loc.Get("str_renewing_system_account_by_report_data"), TypeWord);
            Aprasymai[8] = new LogTextStruc(8, Loc.Get("str_heartbeat"), TypeNoData);
            Aprasymai[9] = new LogTextStruc(9, Loc.Get("str_need_to_disconnect_starting_ms_delay"), TypeWordDec);
            Aprasymai[10] = new LogTextStruc(10, Loc.Get("str_disconnected_connection_lost"), TypeNoData);
            Aprasymai[11] = new LogTextStruc(11, Loc.Get("str_ch_obtaining_receiver_ip_address_dns_request"), Type1BDec);
            Aprasymai[12] = new LogTextStruc(12, Loc.Get("str_try_no"), Type1BDec);
            Aprasymai[13] = new LogTextStruc(13, Loc.Get("str_error_buffer_underflow_send"), Type1BDec);
            Aprasymai[14] = new LogTextStruc(14, Loc.Get("str_error_buffer_underflow_messages_in_buffer"), Type1BDec);
            Aprasymai[15] = new LogTextStruc(15, Loc.Get("str_send_successful"), TypeNoData);
            Aprasymai[16] = new LogTextStruc(16, Loc.Get("str_sending_report_report_lenght"), TypeWordDec);
            Aprasymai[17] = new LogTextStruc(17, Loc.Get("str_sending_report_account"), Type4B_po_viena_skaiciu_be_tarpu);
            Aprasymai[18] = new LogTextStruc(18, Loc.Get("str_sending_report_reports_in_buffer"), Type1BDec);
            Aprasymai[19] = new LogTextStruc(19, Loc.Get("str_error_tcp_output_err_buf_packet_undelivered_reports_in_buffer"), Type1BDec);
            Aprasymai[20] = new LogTextStruc(20, Loc.Get("str_error_tcp_write_err_mem_can_send_reports_in_buffer"), Type1BDec);
            Aprasymai[21] = new LogTextStruc(21, Loc.Get("str_error_tcp_write_conn_lost_can_not_send_reports_in_buffer"), Type1BDec);
            Aprasymai[22] = new LogTextStruc(22, Loc.Get("str_error_tcp_write_buf_null_can_send_reports_in_buffer"), Type1BDec);
            Aprasymai[23] = new LogTextStruc(23, Loc.Get("str_error_incorrect_protocol_setting_impossible_to_report"), TypeNoData);
            Aprasymai[24] = new LogTextStruc(24, Loc.Get("str_error_no_buffer_buf_impossible_to_report"), TypeNoData);
            Aprasymai[25] = new LogTextStruc(25, Loc.Get("str_wrong_ack_ending_sesion"), TypeNoData);
            Aprasymai[26] = new LogTextStruc(26, Loc.Get("str_ack_is_not_received_ending_sesion"), TypeNoData);
            Aprasymai[27] = new LogTextStruc(27, Loc.Get("str_data_sending_failed_ending_sesion"), TypeNoData);
            Aprasymai[28] = new LogTextStruc(28, Loc.Get("str_wrong_ack_retrying"), TypeDwordDec);
            Aprasymai[29] = new LogTextStruc(29, Loc.Get("str_ack_is_not_received_retrying"), TypeDwordDec);
            Aprasymai[30] = new LogTextStruc(30, Loc.Get("str_data_sending_failed_retrying"), TypeDwordDec);
            Aprasymai[31] = new LogTextStruc(31, Loc.Get("str_error_connection_init_faied"), TypeDwordDec);
            Aprasymai[32] = new LogTextStruc(32, Loc.Get("str_connection_time_out"), TypeDwordDec);
            Aprasymai[33] = new LogTextStruc(33, Loc.Get("str_dns_time_out"), TypeDwordDec);
            Aprasymai[34] = new LogTextStruc(34, Loc.Get("str_need_to_disconnect_after_sec_will_try_again"), TypeWordDecD1000);
            Aprasymai[35] = new LogTextStruc(35, Loc.Get("str_error_ch_buffer_overrun"), TypeNoData);
            Aprasymai[36] = new LogTextStruc(36, Loc.Get("str_error_ch_buffer_overrun1"), TypeNoData);
            Aprasymai[37] = new LogTextStruc(37, Loc.Get("str_error_ch_buffer_overrun2"), TypeNoData);
            Aprasymai[38] = new LogTextStruc(38, Loc.Get("str_lan_starting_up"), TypeNoData);
            Aprasymai[39] = new LogTextStruc(39, Loc.Get("str_ethernet_init_completed_initializing_ip_stack"), TypeNoData);
            Aprasymai[40] = new LogTextStruc(40, Loc.Get("str_ethernet_init_failed_retrying"), TypeNoData);
            Aprasymai[41] = new LogTextStruc(41, Loc.Get("str_lan_cabel_plugged"), TypeNoData);
            Aprasymai[42] = new LogTextStruc(42, Loc.Get("str_lan_cabel_unplugged"), TypeNoData);
            Aprasymai[43] = new LogTextStruc(43, Loc.Get("str_loading_parameters_startup"), TypeNoData);
            Aprasymai[44] = new LogTextStruc(44, Loc.Get("str_loading_parameters_usb"), TypeNoData);
            Aprasymai[45] = new LogTextStruc(45, Loc.Get("str_loading_parameters_krbus"), TypeNoData);
            Aprasymai[46] = new LogTextStruc(46, Loc.Get("str_mac_address_changed_lan_will_restart_in_seconds"), TypeNoData);
            Aprasymai[47] = new LogTextStruc(47, Loc.Get("str_obtaining_ip_address_from_dhcp_server"), TypeNoData);
            Aprasymai[48] = new LogTextStruc(48, Loc.Get("str_krbus_ok_cp_id"), Type1B);
            Aprasymai[49] = new LogTextStruc(49, Loc.Get("str_cp_doesn_support_serial_switching_to_slow"), TypeNoData);
            Aprasymai[50] = new LogTextStruc(50, Loc.Get("str_eeprom_read_failed"), TypeNoData);
            Aprasymai[51] = new LogTextStruc(51, Loc.Get("str_ip_assigned_automaticaly"), TypeIP);
            Aprasymai[52] = new LogTextStruc(52, Loc.Get("str_static_ip_assigned"), TypeIP);
            Aprasymai[53] = new LogTextStruc(53, Loc.Get("str_subnetmask"), TypeIP);
            Aprasymai[54] = new LogTextStruc(54, Loc.Get("str_gateway"), TypeIP);
            Aprasymai[55] = new LogTextStruc(55, Loc.Get("str_auto_dns"), TypeIP);
            Aprasymai[56] = new LogTextStruc(56, Loc.Get("str_auto_dns1"), TypeIP);
            Aprasymai[57] = new LogTextStruc(57, Loc.Get("str_manual_dns"), TypeIP);
            Aprasymai[58] = new LogTextStruc(58, Loc.Get("str_manual_dns1"), TypeIP);
            Aprasymai[59] = new LogTextStruc(59, Loc.Get("str_lan_ready_waiting_for_reports"), TypeNoData);
            Aprasymai[60] = new LogTextStruc(60, Loc.Get("str_dhcp_failed_to_obtain_ip_address_trying_again"), TypeNoData);
            Aprasymai[61] = new LogTextStruc(61, Loc.Get("str_usart_previous_report_still_pending_can_take_this_one_sending_ack"), TypeNoData);
            Aprasymai[62] = new LogTextStruc(62, Loc.Get("str_already_disconnected"), TypeNoData);
            Aprasymai[63] = new LogTextStruc(63, Loc.Get("str_err_on_disconnecting"), TypeLwIpErr);
            Aprasymai[64] = new LogTextStruc(64, Loc.Get("str_disconnected"), TypeNoData);
            Aprasymai[65] = new LogTextStruc(65, Loc.Get("str_receiver_ip"), TypeIP);
            Aprasymai[66] = new LogTextStruc(66, Loc.Get("str_receiver_port"), TypeWordDec);
            Aprasymai[67] = new LogTextStruc(67, Loc.Get("str_error_tcp_connect_can_initiate_connection"), TypeNoData);
            Aprasymai[68] = new LogTextStruc(68, Loc.Get("str_error_local_ip_already_in_use_can_initiate_connection"), TypeNoData);
            Aprasymai[69] = new LogTextStruc(69, Loc.Get("str_error_not_enough_of_memory_can_crate_socket_pcb"), TypeNoData);
            Aprasymai[70] = new LogTextStruc(70, Loc.Get("str_connected"), TypeNoData);
            Aprasymai[71] = new LogTextStruc(71, Loc.Get("str_error_connected_but_wrong_pcb"), TypeNoData);
            Aprasymai[72] = new LogTextStruc(72, Loc.Get("str_error_dns"), TypeNoData);
            Aprasymai[73] = new LogTextStruc(73, Loc.Get("str_receiving_from_tcp"), TypeNoData);
            Aprasymai[74] = new LogTextStruc(74, Loc.Get("str_sended"), TypeWordDec);
            Aprasymai[75] = new LogTextStruc(75, Loc.Get("str_error_sended_unknown_pcb"), TypeWordDec);
            Aprasymai[76] = new LogTextStruc(76, Loc.Get("str_error_reporting_connection_aborted"), TypeNoData);
            Aprasymai[77] = new LogTextStruc(77, Loc.Get("str_error_unknown_connection_aborted"), TypeNoData);
            Aprasymai[78] = new LogTextStruc(78, Loc.Get("str_receiving_from_udp"), TypeNoData);
            Aprasymai[79] = new LogTextStruc(79, Loc.Get("str_error_receiving_from_udp_wrong_pcb"), TypeNoData);
            Aprasymai[80] = new LogTextStruc(80, Loc.Get("str_error_receiving_from_udp_null_buffer"), TypeNoData);
            Aprasymai[81] = new LogTextStruc(81, Loc.Get("str_error_can_add_ip_and_port_to_socket_pcb_udp"), TypeNoData);
            Aprasymai[82] = new LogTextStruc(82, Loc.Get("str_error_out_of_memory_can_crate_socket_pcb"), TypeNoData);
            Aprasymai[83] = new LogTextStruc(83, Loc.Get("str_error_udp_repoting_socket_still_in_use"), TypeNoData);
            Aprasymai[84] = new LogTextStruc(84, Loc.Get("str_udp_packet_send_waiting_for_ack"), TypeNoData);
            Aprasymai[85] = new LogTextStruc(85, Loc.Get("str_error_udp_sending_failed"), TypeNoData);
            Aprasymai[86] = new LogTextStruc(86, Loc.Get("str_error_out_of_memory_can_crate_buffer"), TypeNoData);
            Aprasymai[87] = new LogTextStruc(87, Loc.Get("str_error_udp_socket_already_closed_can_send_report"), TypeNoData);
            // The payload is a 16-bit command code, which GetForatedData turns into a command text
            // followed by its hex value.
            Aprasymai[88] = new LogTextStruc(88, Loc.Get("str_server_ansver"), TypeKrasAnsver);
            Aprasymai[89] = new LogTextStruc(89, Loc.Get("str_sending_report_to_alarmserver_type"), TypeKrasMessage);

            // From here on, the event code is the index plus six. Codes 90 to 95 have no entry and
            // produce the unknown-code line.
            Aprasymai[90] = new LogTextStruc(96, Loc.Get("str_usart_wrong_checksum"), Type8B);
            Aprasymai[91] = new LogTextStruc(97, Loc.Get("str_error2"), TypeLwIpErr);
            Aprasymai[92] = new LogTextStruc(98, Loc.Get("str_tcp_serv_starting"), TypeWordDec);
            Aprasymai[93] = new LogTextStruc(99, Loc.Get("str_tcp_serv_ready"), TypeNoData);
            Aprasymai[94] = new LogTextStruc(100, Loc.Get("str_tcp_serv_failed"), TypeNoData);
            Aprasymai[95] = new LogTextStruc(101, Loc.Get("str_tcp_serv_err"), TypeLwIpErr);
            Aprasymai[96] = new LogTextStruc(102, Loc.Get("str_tcp_serv_connected"), TypeIP2);
            Aprasymai[97] = new LogTextStruc(103, Loc.Get("str_tcp_serv_received"), TypeIP2);
            Aprasymai[98] = new LogTextStruc(104, Loc.Get("str_tcp_serv_received_cnt"), TypeWordDec);
            Aprasymai[99] = new LogTextStruc(105, Loc.Get("str_tcp_serv_sending"), TypeIP2);
            Aprasymai[100] = new LogTextStruc(106, Loc.Get("str_tcp_serv_sending_cnt"), TypeWordDec);
            Aprasymai[101] = new LogTextStruc(107, Loc.Get("str_tcp_serv_sent"), TypeIP2);
            Aprasymai[102] = new LogTextStruc(108, Loc.Get("str_tcp_serv_sent_cnt"), TypeWordDec);
            Aprasymai[103] = new LogTextStruc(109, Loc.Get("str_tcp_serv_diconn"), TypeIP2);
            Aprasymai[104] = new LogTextStruc(110, Loc.Get("str_tcp_serv_send_failed"), TypeLwIpErr);
            Aprasymai[105] = new LogTextStruc(111, Loc.Get("str_tcp_serv_command"), TypeKrasAnsver);
            Aprasymai[106] = new LogTextStruc(112, Loc.Get("str_tcp_serv_encription"), Type1B);
            Aprasymai[107] = new LogTextStruc(113, Loc.Get("str_tcp_serv_sqid"), TypeWord);
            // Literal text with no '%', so GetEilute shows the text alone and the word payload is
            // not printed.
            Aprasymai[108] = new LogTextStruc(114, ">------------------------------------------------------<", TypeWord);
            Aprasymai[109] = new LogTextStruc(115, Loc.Get("str_keybus"), Type8BWithConversion);
            Aprasymai[110] = new LogTextStruc(116, Loc.Get("str_alarm_serv_answer_err"), TypeDword);
            // Literal text whose '%' receives the payload as eight hex digits. For example, bytes
            // 78 56 34 12 give "ETH_REG: 12345678".
            Aprasymai[111] = new LogTextStruc(117, "ETH_REG: %", TypeDword);
            Aprasymai[112] = new LogTextStruc(118, Loc.Get("str_link_status"), TypeLinkStatus);
            Aprasymai[113] = new LogTextStruc(119, Loc.Get("str_error_receiving_from_tcp_wrong_pcb"), TypeNoData);
            Aprasymai[114] = new LogTextStruc(120, Loc.Get("str_server_message"), TypeKrasAnsver);
            Aprasymai[115] = new LogTextStruc(121, Loc.Get("str_dns_ip_from_local_table"), TypeNoData);
            Aprasymai[116] = new LogTextStruc(122, Loc.Get("str_dns_ip_from_server"), TypeNoData);

            // The payload is shown as ASCII text in full, whatever its length.
            Aprasymai[117] = new LogTextStruc(123, Loc.Get("str_remote_server_received"), TypeAscii);
            Aprasymai[118] = new LogTextStruc(124, Loc.Get("str_remote_server_err"), TypeRemoteServErr);
            Aprasymai[119] = new LogTextStruc(125, Loc.Get("str_ip_zone_periodic"), TypeIpZone);
            Aprasymai[120] = new LogTextStruc(126, Loc.Get("str_ip_zone_trigger"), TypeIpZone);

            // Code 257 (0x101) fits within the 11-bit code mask 0x07FF, so it can arrive in a
            // record header like any other code.
            Aprasymai[121] = new LogTextStruc(257, Loc.Get("str_1min_ts"), TypeNoData);
        }

        /// <summary>
        /// Returns a new array holding first followed by second and leaves the inputs as they are.
        /// For example, {1,2} and {3} give {1,2,3}. GetEilute uses it to grow the gathered payload.
        /// </summary>
        public static byte[] Combine(byte[] first, byte[] second)
        {
            byte[] ret = new byte[first.Length + second.Length];
            System.Buffer.BlockCopy(first, 0, ret, 0, first.Length);
            System.Buffer.BlockCopy(second, 0, ret, first.Length, second.Length);
            return ret;
        }
        /// <summary>
        /// Returns the text line for one record, or an empty string while a payload spread over
        /// several records is still being gathered. evCode carries the continuation flag in bit
        /// 0x0800 and the code in its low 11 bits, and data is that record's payload. For example,
        /// record 0x0801 with four bytes returns "", then record 0x0001 with three bytes returns
        /// the code 1 text with all seven bytes in hex. The closing record's type decides how the
        /// whole gathered payload is read.
        /// </summary>
        public string GetEilute(UInt16 evCode, byte[] data)
            {
                string str = "";
                string[] lines;
                // A final record (no continuation flag) ends the report, known code or not.
                bool End = (evCode & 0x0800) != 0;
                // Stays null when no table entry matches the code.
                LogTextStruc atradimas = null;

                // Linear search in which the first entry with a matching code wins. The flag and
                // any bits above 0x07FF are masked off before comparing.
                foreach (LogTextStruc teksts_ir_tipas in Aprasymai)
                {
                    if (teksts_ir_tipas.EvCode == (evCode & 0x07FF))
                    {
                        // Every known-code record adds its payload, whether it continues or
                        // closes, so the closing record's bytes end up last.
                        data_conc = Combine(data_conc, data);
                        atradimas = teksts_ir_tipas;

                        if ((evCode & 0x0800) != 0) // continues report
                        {
                            break; 
                        }
                        else
                        {
                            // A closing record of a known code clears End so that the text is
                            // produced below. When the flag is set, End keeps the true value it
                            // took from the flag, and nothing is returned yet.
                            End = false;
                            break;
                        }
                    }
                }
                // Formatting happens only after a final record. A final record of an unknown code
                // gives the unknown-code line.
                if (!End)
                {
                    if (atradimas != null)
                    {
                        // The text is split at '%' into the piece before the marker and the piece
                        // after it, with the formatted payload placed between them.
                        lines = atradimas.Text.Split('%');

                        // Only the first two pieces are used, so any text after a second '%' would
                        // not appear.
                        if (lines.Length > 1)
                            str = str + lines[0] + GetForatedData(data_conc, atradimas.Type) + lines[1];
                        else
                            str += atradimas.Text;
                        // Clears the gathered payload so the next report starts empty. This
                        // happens only on this path, so a record with an unknown code leaves
                        // earlier gathered bytes in place.
                        data_conc = new byte[0];
                    }
                    else
                        str = str + Loc.Get("str_unknown_event_code") + string.Format("{0:X4}", evCode);
                }
                // The result is empty for a continuing record of any code. OutputData drops empty
                // results instead of printing them.
                return str;
            }

        /// <summary>
        /// Renders payload bytes according to Tipas. Multi-byte numbers are little-endian, so
        /// data[0] is the lowest byte. Any exception raised inside the try, such as an index past
        /// the end of a payload too short for its type, is caught, and the result becomes a line
        /// giving the length and a hex dump of the bytes.
        /// </summary>
        public string GetForatedData(byte[] data, byte Tipas)
        {
            string str = "";
            byte i;
            int tempint;

            try
            {
                switch (Tipas)
                {
                    // No payload is shown, and any bytes passed are ignored.
                    case TypeNoData:
                        str = "";
                        break;
                    case Type1B:
                        // One byte as two hex digits. For example, 0x0A gives "0A".
                        str = string.Format("{0:X2}", data[0]);
                        break;
                    case Type7B:
                        {
                            // Up to seven bytes, each preceded by a space. For example,
                            // {0x01,0xAB} gives " 01 AB". The length check makes a shorter payload
                            // print fewer bytes rather than throw, and bytes after the seventh are
                            // not shown.
                            for (i = 0; i < 7 && i < data.Length; i++)
                                str = str + " " + string.Format("{0:X2}", data[i]);
                        }
                        break;
                    case Type8B:
                        {
                            // The same as the seven-byte case, with up to eight bytes.
                            for (i = 0; i < 8 && i < data.Length; i++)
                                str = str + " " + string.Format("{0:X2}", data[i]);
                        }
                        break;
                    case Type8BWithConversion:
                        {
                            for (i = 0; i < 8 && i < data.Length; i++)
                                str = str + " " + string.Format("{0:X2}", data[i]);
                            // The hex bytes are followed by the converter's text, which is built
                            // from the whole payload, not only its first eight bytes.
                            str = str + "  CID: " + Converter.GetString(data);
                        }
                        break;
                    case TypeWord:
                        {
                            // Two bytes, low byte first. For example, {0x34,0x12} gives 0x1234,
                            // shown as "1234".
                            tempint = (data[1] << 8) | (data[0]);
                            str = string.Format("{0:X4}", tempint);
                        }
                        break;
                    case TypeWordDec:
                        {
                            // The same 16-bit value shown in decimal. For example, {0x34,0x12}
                            // gives "4660".
                            tempint = (data[1] << 8) | (data[0]);
                            str = string.Format("{0}", tempint);
                        }
                        break;
                    case Type1BDec:
                        {
                            // One byte in decimal, from 0 to 255.
                            str = string.Format("{0}", data[0]);
                        }
                        break;
                    case Type4B_po_viena_skaiciu_be_tarpu:
                        {
                            // Up to four bytes as hex with no separator. X1 sets only a minimum
                            // width, so there are no leading zeros: {0x01,0x0A,0x12,0x00} gives
                            // "1A120".
                            for (i = 0; i < 4 && i < data.Length; i++)
                                str = str + string.Format("{0:X1}", data[i]);
                        }
                        break;
                    case TypeDword:
                        {
                            // Four bytes, low byte first, as eight hex digits. For example,
                            // {0x78,0x56,0x34,0x12} gives "12345678".
                            tempint = (data[3] << 24) | (data[2] << 16) | (data[1] << 8) | (data[0]);
                            str = string.Format("{0:X8}", tempint);
                        }
                        break;
                    case TypeDwordDec:
                        {
                            // The same four-byte value in decimal. For example, {0x10,0x27,0,0}
                            // gives "10000".
                            tempint = (data[3] << 24) | (data[2] << 16) | (data[1] << 8) | (data[0]);
                            str = string.Format("{0}", tempint);
                        }
                        break;
                    case TypeWordDecD1000:
                        {
                            // Integer division drops the remainder. For example, {0xC4,0x09} is
                            // 2500 and gives "2".
                            tempint = ((data[1] << 8) | (data[0])) / 1000;
                            str = string.Format("{0}", tempint);
                        }
                        break;
                    case TypeIP:
                        {
                            str = string.Format("{0}.{1}.{2}.{3}", data[3], data[2], data[1], data[0]);
                        }
                        break;
                    case TypeIP2:
                        {
                            str = string.Format("{0}.{1}.{2}.{3}", data[0], data[1], data[2], data[3]);
                        }
                        break;
                    case TypeLinkStatus:
                        {
                            str = "";
                            // Only data[0] is read. Bit 0 selects the speed and bit 1 the duplex,
                            // and each part ends with '/'.
                            if ((data[0] & 0x01) > 0)
                                str += "100Mbs/";
                            else
                                str += "10Mbs/";

                            if ((data[0] & 0x02) > 0)
                                str += "FD/";
                            else
                                str += "HD/";

                            // Bits 4 and 5 give a link quality word. When both are clear nothing
                            // is added, so the text ends in '/'. For example, 0x13 gives
                            // "100Mbs/FD/Link good".
                            tempint = data[0] & 0x30;
                            switch (tempint)
                            {
                                case 0:
                                    str = str + "";
                                    break;
                                case 0x10:
                                    str += "Link good";
                                    break;
                                case 0x20:
                                    str += "Link medium";
                                    break;
                                case 0x30:
                                    str += "Link poor";
                                    break;
                            }
                        }
                        break;
                    case TypeKrasAnsver:
                        {
                            // A 16-bit command code, low byte first, mapped to a text. Several
                            // codes share one text; for example, 62, 87 and 91 all give the same
                            // one.
                            tempint = (data[1] << 8) | (data[0]);
                            switch (tempint)
                            {
                                case 0x19:
                                    str = Loc.Get("str_sys_status"); //"System Status";
                                    break;
                                case 0x22:
                                    str = Loc.Get("str_contact_id_events"); //"Contact ID events";
                                    break;
                                case 2:
                                    str = Loc.Get("str_start_sending");
                                    break;
                                case 3:
                                    str = Loc.Get("str_stop_sending");
                                    break;
                                case 0x25:
                                    str = Loc.Get("str_sending_names"); //"Sending names";
                                    break;
                                case 0x23:
                                    str = Loc.Get("str_technical_information"); //"Technical Info";
                                    break;
                                case 16:
                                    str = Loc.Get("str_sending_project"); //"Sending project";
                                    break;
                                case 0x26:
                                    str = Loc.Get("str_sending_module_info"); //"Sending module Info";
                                    break;
                                case 0x24:
                                    str = Loc.Get("str_set_cms"); //"Set CMS receivers";
                                    break;
                                case 0:
                                    str = Loc.Get("str_what_up");
                                    break;
                                case 17:
                                    str = Loc.Get("str_get_project"); //"Get Project";
                                    break;
                                case 18:
                                    str = Loc.Get("str_get_project_status");
                                    break;
                                case 20:
                                    str = Loc.Get("str_get_project_send_error");
                                    break;
                                case 0x27:
                                    str = Loc.Get("str_event_log"); //"Event log";
                                    break;
                                case 49:
                                    str = Loc.Get("str_phone_numbers"); //Phone numbers
                                    break;
                                case 56:
                                    str = Loc.Get("str_as_debug_info"); //"Accounting server debug info";
                                    break;
                                case 57:
                                    str = Loc.Get("str_live_monitoring"); //"Live monitoring";
                                    break;
                                case 0x21:
                                    str = Loc.Get("str_sending_events");
                                    break;
                                case 68:
                                    str = Loc.Get("str_sending_tcp_users");
                                    break;
                                case 69:
                                    str = Loc.Get("str_time_request");
                                    break;
                                case 62:
                                    str = Loc.Get("str_as_settings");
                                    break;
                                case 70:
                                    str = Loc.Get("str_sending_ip_info");
                                    break;
                                case 73:
                                    str = Loc.Get("str_sending_signatures");
                                    break;
                                case 83:
                                    str = Loc.Get("str_sending_wl_info");
                                    break;
                                case 0x51:
                                    str = Loc.Get("str_sending_transit");
                                    break;
                                case 0x54:
                                    str = Loc.Get("str_sending_allow_tunnel");
                                    break;
                                case 87:
                                    str = Loc.Get("str_as_settings");
                                    break;
                                case 90:
                                    str = Loc.Get("str_as_settings_rq_answ");
                                    break;
                                case 91:
                                    str = Loc.Get("str_as_settings");
                                    break;
                                case 96:
                                    str = Loc.Get("str_as_sys_info"); //"Accounting server system info request";
                                    break;
                                case 97:
                                    str = Loc.Get("str_phone_numbers"); //Phone numbers
                                    break;
                                case 103:
                                    str = Loc.Get("str_as_unregister"); //"Accounting server unregister request";
                                    break;
                                // Codes from 256 upward need the high byte to be 1. For example,
                                // {0x01,0x01} is 257.
                                case 256:
                                    str = Loc.Get("str_tcp_serv_cmd_ready");
                                    break;
                                case 257:
                                    str = Loc.Get("str_tcp_serv_cmd_control");
                                    break;
                                case 258:
                                    str = Loc.Get("str_tcp_serv_cmd_names");
                                    break;
                                case 259:
                                    str = Loc.Get("str_tcp_serv_cmd_status");
                                    break;
                                case 260:
                                    str = Loc.Get("str_tcp_serv_cmd_techinfo");
                                    break;
                                case 261:
                                    str = Loc.Get("str_tcp_serv_cmd_eventlog");
                                    break;
                                case 262:
                                    str = Loc.Get("str_tcp_serv_cmd_register");
                                    break;
                                case 263:
                                    str = Loc.Get("str_tcp_serv_cmd_userlist");
                                    break;
                                case 264:
                                    str = Loc.Get("str_tcp_serv_cmd_userremove");
                                    break;
                                case 265:
                                    str = Loc.Get("str_tcp_serv_cmd_notify");
                                    break;
                                case 266:
                                    str = Loc.Get("str_tcp_serv_cmd_getkrassett");
                                    break;
                                case 267:
                                    str = Loc.Get("str_tcp_serv_cmd_setkrassett");
                                    break;
                                case 268:
                                    str = Loc.Get("str_tcp_serv_cmd_are_you_ready");
                                    break;
                                case 271:
                                    str = Loc.Get("str_tcp_serv_cmd_get_kras_sett2");
                                    break;
                                case 272:
                                    str = Loc.Get("str_tcp_serv_cmd_set_kras_sett2");
                                    break;
                                case 273:
                                    str = Loc.Get("str_tcp_serv_cmd_update_uid");
                                    break;
                                case 274:
                                    str = Loc.Get("str_tcp_serv_cmd_get_zone_viol_ts");
                                    break;

                                // Matched as the whole 16-bit value, which is the bytes
                                // {0x00,0xFF}.
                                case 0xff00:
                                    str = Loc.Get("str_serv_msg_ping_not_accepted");
                                    break;

                                default:
                                    str = Loc.Get("str_unknown_server_ansver");
                                    break;
                            }
                            // The raw code is always appended in hex, whether known or not. For
                            // example, {0x19,0x00} gives the status text followed by " (0x0019)".
                            str = str + " (0x" + string.Format("{0:X4}", (data[1] << 8) | (data[0])) + ")";
                        }
                        break;
                    case TypeKrasMessage:
                        {
                            // A single type byte mapped to a text. Types 6 and 7 share the same
                            // text.
                            switch (data[0])
                            {
                                case 6:
                                case 7:
                                    str = Loc.Get("str_contact_id"); //"Contact ID";
                                    break;
                                case 4:
                                    str = Loc.Get("str_names"); //"Names";
                                    break;
                                case 5:
                                    str = Loc.Get("str_tech_info"); //"Technical Info";
                                    break;
                                case 3:
                                    str = Loc.Get("str_module_info");
                                    break;
                                case 8:
                                    str = Loc.Get("str_project"); //"Project";
                                    break;
                                case 2:
                                    str = Loc.Get("str_set_cms1");
                                    break;
                                case 9:
                                    str = Loc.Get("str_what_up1");
                                    break;
                                case 10:
                                    str = Loc.Get("str_project_request");
                                    break;
                                case 11:
                                    str = Loc.Get("str_set_project_status");
                                    break;
                                case 12:
                                    str = Loc.Get("str_set_project_send_error");
                                    break;
                                case 14:
                                    str = Loc.Get("str_periodic_test");
                                    break;
                                case 15:
                                    str = Loc.Get("str_event_log"); //"Event log";
                                    break;
                                case 16:
                                    str = Loc.Get("str_phone_numbers"); //"Phone numbers";
                                    break;
                                case 17:
                                    str = Loc.Get("str_live_monitoring"); //"Live monitoring";
                                    break;
                                case 18:
                                    str = Loc.Get("str_sending_tcp_users");
                                    break;
                                case 19:
                                    str = Loc.Get("str_time_request");
                                    break;
                                case 20:
                                    str = Loc.Get("str_as_settings");
                                    break;
                                case 21:
                                    str = Loc.Get("str_sending_ip_info");
                                    break;
                                case 22:
                                    str = Loc.Get("str_sending_signatures");
                                    break;
                                case 23:
                                    str = Loc.Get("str_sending_event");
                                    break;
                                case 24:
                                    str = Loc.Get("str_sending_wl_data");
                                    break;
                                case 25:
                                    str = Loc.Get("str_sending_wl_status");
                                    break;
                                case 26:
                                    str = Loc.Get("str_sending_sys_status");
                                    break;
                                case 27:
                                    str = Loc.Get("str_send_allow_tunnel");
                                    break;
                                case 28:
                                    str = Loc.Get("str_sending_transit");
                                    break;
                                case 29:
                                    str = Loc.Get("str_sending_ping");
                                    break;
                                case 30:
                                    str = Loc.Get("str_as_settings_rq");
                                    break;
                                case 31:
                                    str = Loc.Get("str_as_sys_info"); //"Accounting server system info request";
                                    break;
                                case 32:
                                    str = Loc.Get("str_as_unregister"); //"Accounting server unregister request";
                                    break;
                                case 33:
                                    str = Loc.Get("str_as_debug_info"); //"Accounting server debug info";
                                    break;

                                default:
                                    str = Loc.Get("str_unknown_type");
                                    break;
                            }
                            // The type number is appended in decimal. For example, type 14 gives "
                            // (T14)".
                            str = str + " (T" + data[0] + ")";
                        }
                        break;

                    case TypeLwIpErr:
                        {
                            // The byte is read as signed so that it can match the negative enum
                            // values. For example, 0xFF is -1 (ERR_MEM) and 0xF3 is -13
                            // (ERR_ABRT).
                            switch ((sbyte)data[0])
                            {
                                case (sbyte)lwip_err_t.ERR_OK:
                                    str = Loc.Get("str_no_error_everything_is_ok");
                                    break;
                                case (sbyte)lwip_err_t.ERR_MEM:
                                    str = Loc.Get("str_out_of_memory_error");
                                    break;
                                case (sbyte)lwip_err_t.ERR_BUF:
                                    str = Loc.Get("str_buffer_error");
                                    break;
                                case (sbyte)lwip_err_t.ERR_TIMEOUT:
                                    str = Loc.Get("str_timeout");
                                    break;
                                case (sbyte)lwip_err_t.ERR_RTE:
                                    str = Loc.Get("str_routing_problem");
                                    break;
                                case (sbyte)lwip_err_t.ERR_INPROGRESS:
                                    str = Loc.Get("str_operation_in_progress");
                                    break;
                                case (sbyte)lwip_err_t.ERR_VAL:
                                    str = Loc.Get("str_illegal_value");
                                    break;
                                case (sbyte)lwip_err_t.ERR_WOULDBLOCK:
                                    str = Loc.Get("str_operation_would_block");
                                    break;
                                case (sbyte)lwip_err_t.ERR_USE:
                                    str = Loc.Get("str_address_in_use");
                                    break;
                                case (sbyte)lwip_err_t.ERR_ALREADY:
                                    str = Loc.Get("str_already_connecting");
                                    break;
                                case (sbyte)lwip_err_t.ERR_ISCONN:
                                    str = Loc.Get("str_already_connected");
                                    break;
                                case (sbyte)lwip_err_t.ERR_CONN:
                                    str = Loc.Get("str_not_connected");
                                    break;
                                case (sbyte)lwip_err_t.ERR_IF:
                                    str = Loc.Get("str_low_level_netif_error");
                                    break;
                                case (sbyte)lwip_err_t.ERR_ABRT:
                                    str = Loc.Get("str_connection_aborted");
                                    break;
                                case (sbyte)lwip_err_t.ERR_RST:
                                    str = Loc.Get("str_connection_reset");
                                    break;
                                case (sbyte)lwip_err_t.ERR_CLSD:
                                    str = Loc.Get("str_connection_closed");
                                    break;
                                case (sbyte)lwip_err_t.ERR_ARG:
                                    str = Loc.Get("str_illegal_argument");
                                    break;
                                default:
                                    str = Loc.Get("str_unknown_error");
                                    break;
                            }

                        }
                        break;
                    case TypeRemoteServErr: // remote server error
                        {
                            // A 16-bit status, low byte first. Values 0 to 10 have their own texts
                            // and all others get the generic one, and the raw value then follows
                            // in hex, as for command codes.
                            tempint = (data[1] << 8) | (data[0]);
                            switch (tempint)
                            {
                                case 0:
                                    str = Loc.Get("str_rem_serv_ok");
                                    break;
                                case 1:
                                    str = Loc.Get("str_rem_serv_err_bad_parameter");
                                    break;
                                case 2:
                                    str = Loc.Get("str_rem_serv_err_bad_start");
                                    break;
                                case 3:
                                    str = Loc.Get("str_rem_serv_err_bad_end");
                                    break;
                                case 4:
                                    str = Loc.Get("str_rem_serv_err_bad_crc");
                                    break;
                                case 5:
                                    str = Loc.Get("str_rem_serv_err_bad_len");
                                    break;
                                case 6:
                                    str = Loc.Get("str_rem_serv_err_bad_tag");
                                    break;
                                case 7:
                                    str = Loc.Get("str_rem_serv_err_bad_sq");
                                    break;
                                case 8:
                                    str = Loc.Get("str_rem_serv_err_no_data_start");
                                    break;
                                case 9:
                                    str = Loc.Get("str_rem_serv_err_no_data_end");
                                    break;
                                case 10:
                                    str = Loc.Get("str_rem_serv_err_bad_enc_key");
                                    break;
                                default:
                                    str = Loc.Get("str_rem_serv_unkn_err");
                                    break;
                            }
                            str = str + " (0x" + string.Format("{0:X4}", (data[1] << 8) | (data[0])) + ")";
                        }
                        break;
                    case TypeAscii:
                        {
                            // The whole payload is decoded as ASCII, so an empty payload gives an
                            // empty string.
                            str = Encoding.ASCII.GetString(data);
                        }
                        break;
                    case TypeIpZone: // ip zone conf info
                        {
                            // Byte 1 equal to 0xFF marks the zone as not linked. Otherwise bytes 0
                            // and 1 form an address. A payload shorter than two bytes throws here
                            // and ends in the catch below.
                            if (data[1] == 0xFF)
                            {
                                str = Loc.Get("str_ip_zone_not_linked");
                            }
                            else
                            {
                                // Byte 1 is shown plus one, with two digits. For example,
                                // {3,4,...} gives "3_05".
                                str = Loc.Get("str_ip_zone_address") + ": " + data[0] + "_" + (data[1] + 1).ToString("D2");
                            }
                            // Bytes from index 2 onward are read as UTF-8 text. Exactly two bytes
                            // give an empty text after the comma.
                            str += ", " + Encoding.UTF8.GetString(data, 2, data.Length - 2);
                        }
                        break;
                    // A Tipas with no case here gives the unknown-type text and ignores the data.
                    default:
                        str = Loc.Get("str_unknown_data_type");
                        break;
                }
            }
            catch
            {
                // Whatever failed, the result names the payload length and dumps every byte in
                // hex, ending with a quote. For example, a one-byte payload of 0x05 passed with a
                // word type lists " 05".
                str = Loc.Get("str_invalid_data_passed_data_lenght") + data.Length.ToString() + Loc.Get("str_data");
                for (i = 0; i < data.Length; i++)
                    str = str + " " + string.Format("{0:X2}", data[i]);
                str += "'";
            }
            return str;
        }
        /// <summary>
        /// Appends one raw record of len bytes taken from data. The record's first byte must equal
        /// len, since eviction and draining use it as the step to the next record, and len must not
        /// exceed 1024.
        /// </summary>
        public void AddData(int len, byte[] data)
        {
            int dataCount;
            // Drops whole oldest records until the new one fits. For example, with FreeMem at 4,
            // len 10 and an 8-byte oldest record, one record is dropped, FreeMem becomes 12 and
            // RdIdx moves eight bytes on.
            while (FreeMem < len)  // overwrite earlier data if buffer is full
            {
                byte packageLen = Buffer[RdIdx];
                FreeMem += packageLen;
                RdIdx += packageLen;
                RdIdx &= 0x3FF;
            }
            // Copies byte by byte, wrapping past the end. For example, WrIdx 1022 with len 5 fills
            // positions 1022, 1023, 0, 1 and 2, and leaves WrIdx at 3.
            for (dataCount = 0; dataCount < len; dataCount++)
            {
                Buffer[WrIdx] = data[dataCount];
                WrIdx++;
                FreeMem--;
                WrIdx &= 0x3FF;
            }
        }
        /// <summary>
        /// Drains every stored record and returns the resulting lines, which leaves the buffer
        /// empty. With add_time set, each line starts with the time of this call; otherwise the
        /// prefix is empty and lines start with "&gt; ".
        /// </summary>
        public string[] OutputData(bool add_time)
        {
            string[] lines = new string[0];
            // A single 24-hour hours:minutes:seconds timestamp, taken once and shared by all lines
            // of this call.
            string buvo = string.Format("{0:HH:mm:ss}", System.DateTime.Now);

            if (add_time == false)
                buvo = "";

            // Each pass consumes one record, so the loop ends when FreeMem is back at 1024.
            while (FreeMem < 1024) // for all data
            {
                // Record layout: a length byte, two header bytes, then Len - 3 payload bytes, all
                // at positions wrapped with 0x3FF.
                byte Len = Buffer[RdIdx];
                byte[] data = new byte[Len - 3];
                // The header is big-endian, unlike payload numbers. For example, bytes 0x28 and
                // 0x05 give 0x2805, which is channel 2 with the continuation flag 0x0800 set and
                // event code 5.
                UInt16 tempint = (UInt16)(Buffer[(RdIdx + 1) & 0x3FF] << 8 | Buffer[(RdIdx + 2) & 0x03FF]);
                // The top four bits are the channel, from 0 to 15.
                byte ch = (byte)(tempint >> 12);
                string ch_str = "";

                for (int i = 0; i < data.Length; i++)
                    data[i] = Buffer[(RdIdx + 3 + i) & 0x3FF];

                // Channel 0 gets no channel prefix. Other channels get the channel text followed
                // by, for example, ":2 ".
                if (ch > 0)
                    ch_str = Loc.Get("str_ch") + ":" + ch.ToString() + " ";

                // A separator line starts each run of records from one channel. It is added even
                // when the record's own text turns out empty.
                if (ch != chlast)
                {
                    Array.Resize(ref lines, lines.Length + 1);
                    lines[lines.Length - 1] = "-------------------------------";
                }

                chlast = ch;

                // The mask 0x0FFF drops only the channel and keeps the continuation flag that
                // GetEilute reads.
                string temp = GetEilute((UInt16)(tempint & 0x0FFF), data);
                // Continuing records return an empty string and add no line.
                if (temp.Length != 0)
                {
                    Array.Resize(ref lines, lines.Length + 1);
                    lines[lines.Length - 1] = buvo + "> " + ch_str + temp;
                }
                // The record's bytes are decoded before they are counted as free and the read
                // position moves past them.
                FreeMem += Len;
                RdIdx += Len;
                RdIdx &= 0x3FF;
            }
            return lines;
        }

        /// <summary>
        /// Error codes matched against a payload byte read as signed. The values follow lwIP's
        /// negative err_t numbers.
        /// </summary>
        private enum lwip_err_t
        {
            ERR_OK = 0, 	// No error, everything OK. 
            ERR_MEM = -1, 	// Out of memory error. 
            ERR_BUF = -2, 	// Buffer error. 
            ERR_TIMEOUT = -3, 	// Timeout. 
            ERR_RTE = -4, 	// Routing problem. 
            ERR_INPROGRESS = -5, // Operation in progress 
            ERR_VAL = -6, 	// Illegal value. 
            ERR_WOULDBLOCK = -7, 	// Operation would block. 
            ERR_USE = -8, 	// Address in use. 
            ERR_ALREADY = -9, 	// Already connecting. 
            ERR_ISCONN = -10, 	// Conn already established.
            ERR_CONN = -11, 	// Not connected. 
            ERR_IF = -12, 	// Low-level netif error 
            ERR_ABRT = -13, 	// Connection aborted. 
            ERR_RST = -14, 	// Connection reset. 
            ERR_CLSD = -15, 	// Connection closed. 
            ERR_ARG = -16 	// Illegal argument. 

        }

    }
}
