using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net.NetworkInformation; //ppingui
using System.Net.Sockets;
using System.Security.Cryptography;

using WinFormAnimation;

using UsbLibrary;

using Newtonsoft.Json;


namespace WL800_Loader
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// As a byte, this index holds 0 to 255 and wraps back to 0 if incremented past 255 without
        /// a check.
        /// </summary>
        byte rep_idx;

        int factory_to_ticks;

        /// <summary>
        /// This field is null until assigned, so any use before assignment throws
        /// NullReferenceException.
        /// </summary>
        Operatoriai KR_operatoriai;
        
        Lydrasciai WL_lydrasciai;
        TestProfile TProf;

        /// <summary>
        /// As a byte, this holds 0 to 255, so a count or percentage kept here wraps when
        /// incremented past 255.
        /// </summary>
        byte progi;

        /// <summary>
        /// Both delay counters start at 0 when the form is constructed, because fields take their
        /// default values.
        /// </summary>
        int delay; //test vairantas auto
        int delay2;//test vairantas auto

        /// <summary>
        /// The last voltage starts at 0.0f, so the first comparison against a real reading always
        /// sees a change unless the reading is exactly zero.
        /// </summary>
        float voltlast;
        /// <summary>
        /// The LED and button flags start false, so a test result read before any update reports
        /// neither LED state seen and no button fault.
        /// </summary>
        bool ledon;
        bool ledoff;
        bool mygtfail;

              

        /// <summary>
        /// This starts false, so serial, USB or Wi-Fi state is assumed until it is set.
        /// </summary>
        bool connected_over_ip_for_test;

        CoreFunc c;
        /// <summary>
        /// The current and requested communication states both start at the enum's zero value until
        /// assigned.
        /// </summary>
        COM_STATE gc_comstate;
        COM_STATE gc_com_rq;

        /// <summary>
        /// This width starts at 0, so a maximum-width comparison against it succeeds on the first
        /// item.
        /// </summary>
        int lbx_log_item_max_width;

        //global CID components
        bool gc_uart_open;
        /// <summary>
        /// Connection and read-progress flags start false and counters start at 0 each time a Form1
        /// instance is created, not once per process.
        /// </summary>
        bool gc_dev_connected;
        int gc_conn_try;
        bool gc_dev_info_received;
        int gc_err_cnt;
        /// <summary>
        /// This is a signed int, so a part counter here can go negative if decremented below 0.
        /// </summary>
        int gc_writing_prts;
        /// <summary>
        /// Reply timeout in ms of the command SendCmd queued last.
        /// </summary>
        int gc_cmd_to = 2000;
        bool gc_read_completed;
        /// <summary>
        /// The received and requested info counters are separate ints, and their difference only
        /// means something while both are updated for the same requests.
        /// </summary>
        int gc_info_received_cnt;
        int gc_info_requested_cnt;
        bool gc_tm_get_operatoriai_ir_uzsakymai;


        //visiem irenginiam
        uint info_sn;//serial
        /// <summary>
        /// As a uint, this identifier cannot hold negative values, so any signed value stored here
        /// must be cast and will wrap.
        /// </summary>
        uint info_bi;//branduolio identifikatorius modem -3
        /// <summary>
        /// The flash start and end addresses are uint, so end minus start underflows to a large
        /// number if end is below start.
        /// </summary>
        uint info_f_start;
        uint info_f_end;
        /// <summary>
        /// Page size and part sizes are ushort, limited to 0 to 65535; a size of 0 gives a
        /// divide-by-zero if used as a divisor.
        /// </summary>
        ushort info_page_size;
        ushort info_prt_size;
        ushort info_prt_max_size;

        /// <summary>
        /// The test voltage is a float, so exact equality checks on it are unreliable; compare
        /// within a tolerance.
        /// </summary>
        float info_tst_voltage_f;
        byte info_tst_mode;

        /// <summary>
        /// The access point, forced Wi-Fi and online flags start false until device info sets them.
        /// </summary>
        bool info_ap_active;
        bool info_force_wifi_active;
        bool info_online;
        /// <summary>
        /// This flag is kept apart from the online flag, so a false online value can be told apart
        /// from one never received.
        /// </summary>
        bool info_online_received;

        //test 7
        int info_fil_cnt_max;
        /// <summary>
        /// The test 7 voltages start at 0.0f and the CR2 output flag starts false before the first
        /// reading.
        /// </summary>
        float info_tst_cr2_in_volt; //test7
        float info_tst_cr2_in_mcuvolt; //test7
        bool info_tst_cr2_on;//test7

        /// <summary>
        /// These two ushort fields hold 16 bits each, and the power field holds 8.
        /// </summary>
        ushort info_log_CF;
        ushort info_log_SF;
        byte info_log_PwrF;
        byte info_log_WifiSig;

        /// <summary>
        /// Message counters per channel are bytes, so they wrap from 255 to 0, and a difference
        /// taken across a wrap needs modular arithmetic.
        /// </summary>
        byte info_log_Ch1MsgCnt;
        byte info_log_Ch2MsgCnt;
        byte info_log_Ch3MsgCnt;
        byte info_log_Ch4MsgCnt; //v2.2.0
        byte info_log_SoIdx;
        byte info_log_eth_link;

        /// <summary>
        /// There is one flag byte per channel, matching the four channel message counters above.
        /// </summary>
        byte info_log_Ch1_flg;
        byte info_log_Ch2_flg;
        byte info_log_Ch3_flg;
        byte info_log_Ch4_flg;

        /// <summary>
        /// As a byte, the client count holds at most 255.
        /// </summary>
        byte info_log_ServClientCnt;

        LanLog Logas;

         //labeliu paneliu sarasai
        List<Panel> sys_names_panels;
        List<Label> sys_names_labels;
        

        int rx_sizes_idx;
        /// <summary>
        /// The COM open attempt and scan tick counters are ints starting at 0; any retry limit
        /// applied to them is not set here.
        /// </summary>
        int com_open_tries;
        int scantickcounter; //skenuje kol connected  devicei

        WifiDialogue wfd;
                

        int at_no_answ_cnt;
        bool modem_upg_naujinam;
        bool modem_upg_tikrinam;

        /// <summary>
        /// This is the designer container that owns components added through the designer.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.IO.Ports.SerialPort uart;
        private System.Windows.Forms.Timer tmr_uart_answ_to;
        private System.Windows.Forms.Timer tmr_uart_received;
        private ComboBox cbx_com;
        private Label lb_d_dev;
        private Label lb_d_sn;
        private Button btn_rd;
        private TabControl tc_main;
        private TabPage tp_wifi;
        private TabPage tp_ip;
        private Label lb_def_mac;
        private GroupBox gbx_dns;
        private TextBox tb_dns2;
        private TextBox tb_dns1;
        private Label lb_dns2_t;
        private Label lb_dns1_t;
        private CheckBox chb_dhcp_dns;
        private GroupBox gbx_ip;
        private TextBox tb_gw;
        private TextBox tb_snm;
        private TextBox tb_ip;
        private Label lb_gw_t;
        private Label lb_snm_t;
        private Label lab_ip_t;
        private CheckBox chb_dhcp;
        private Label lb_def_mac_t;
        private TabPage tp_cms;
        private TabPage tp_as;
        private GroupBox gbx_r_ch1;
        private CheckBox chb_r_ch1_pstn_bckp;
        private TextBox tb_r_ch1_pass;
        private CheckBox chb_r_ch1_pass;
        private RadioButton rb_r_ch1_udp;
        private RadioButton rb_r_ch1_tcp;
        private Label lb_r_ch1_pass_t;
        private Label lb_r_ch1_trans_t;
        private Label lb_r_ch1_prot_t;
        private ComboBox cbx_r_ch1_prot;
        private CheckBox chb_r_ch1_use_sys_acc;
        private TextBox tb_r_ch1_acc;
        private TextBox tb_r_ch1_port;
        private TextBox tb_r_ch1_addr;
        private Label lb_r_ch1_acc_t;
        private Label lb_r_ch1_port_t;
        private Label lb_r_ch1_addr_t;
        private CheckBox chb_r_ch1_en;
        private GroupBox gbx_r_ch2;
        private CheckBox chb_r_ch2_ch1_bckp;
        private TextBox tb_r_ch2_pass;
        private CheckBox chb_r_ch2_pass;
        private RadioButton rb_r_ch2_udp;
        private RadioButton rb_r_ch2_tcp;
        private Label lb_r_ch2_pass_t;
        private Label lb_r_ch2_trans_t;
        private Label lb_r_ch2_prot_t;
        private ComboBox cbx_r_ch2_prot;
        private CheckBox chb_r_ch2_use_sys_acc;
        private TextBox tb_r_ch2_acc;
        private TextBox tb_r_ch2_port;
        private TextBox tb_r_ch2_addr;
        private Label lb_r_ch2_acc_t;
        private Label lb_r_ch2_port_t;
        private Label lb_r_ch2_addr_t;
        private CheckBox chb_r_ch2_en;
        private CheckBox chb_r_ch2_pstn_bckp;
        private GroupBox gbx_r_hb;
        private DateTimePicker dt_r_hb;
        private Label lb_r_hb_t;
        private CheckBox chb_r_hb_en;
        private GroupBox gbx_cid_f;
        private Button btn_cid_f_imp;
        private Button btn_cid_f_exp;
        private Button btn_cid_f_clr;
        private Label lb_cid_f;
        private Label lb_cid_f_t;
        private TextBox tb_r_hb_ccid;
        private CheckBox chb_r_hb_ccid;
        private GroupBox gbx_wifi;
        private ComboBox cbx_wifi_auth;
        private TextBox tb_wifi_pass;
        private TextBox tb_wifi_ssid;
        private Label lb_wifi_auth_t;
        private Label lb_wifi_pass_t;
        private Label lb_wifi_ssid_t;
        private CheckBox chb_wifi_pass_show;
        private GroupBox gbx_as;
        private Label lb_as_ping_t;
        private Label lb_as_save_sn_t;
        private Label lb_as_save_un_t;
        private Label lb_as_save_log_t;
        private Label lb_as_log_t;
        private Label lb_as_ee_t;
        private Label lb_as_mo_t;
        private CheckBox chb_as_save_sn;
        private CheckBox chb_as_save_un;
        private CheckBox chb_as_save_log;
        private ComboBox cbx_as_log;
        private CheckBox chb_as_ee;
        private ComboBox cbx_as_mo;
        private ComboBox cbx_as_tech;
        private ComboBox cbx_as_ping;
        private ComboBox cbx_as_PT;
        private TextBox tb_as_bi;
        private Label lb_as_tech_t;
        private Label lb_as_PT;
        private Label lb_as_bi_t;
        private Button btn_as_register;
        private Label lb_port_t;
        private Button btn_save;
        private ProgressBar pb_rw;
        private Label lb_cp_type_t;
        private ComboBox cbx_cp_type;
        private Button btn_serial_scan;
        private GroupBox gbx_wifi_scan;
        private Label lb_wifi_available_t;
        private ListBox lbx_wifi_scan;
        private Panel pnl_rs;
        private Panel pnl_wifi;
        private Button btn_wifiScan;
        private System.ComponentModel.BackgroundWorker bw_wifiScan;
        private Button btn_wifi_return_to_home;
        private System.ComponentModel.BackgroundWorker bw_waitForConnectionToWL800AP;
        private TabPage tp_names;
        private Panel pnl_o_n;
        private Label lb_pgms;
        private Label lb_users;
        private Panel pnl_u_n;
        private Label lb_timers;
        private Label lb_modules;
        private Label lb_partitions;
        private Label lb_zones;
        private Panel pnl_t_n;
        private Panel pnl_m_n;
        private Panel pnl_p_n;
        private Panel pnl_z_n;
        private Label lb_status;
        private Label lb_conn_meth_t;
        private Panel pnl_pdx_settings;
        private ComboBox cbx_pdx_baud;
        private Label lb_pdx_bud_t;
        private Label lb_pdx_panel_t;
        private Label lb_pdx_pc_pass_t;
        private Button btn_pdx_check_pc_pass;
        private TextBox tb_pdx_pc_pass;
        private Panel pnl_tcp_serv;
        private Label lb_usr_reg_allowed;
        private Button btn_allow_usr_reg;
        private CheckBox chb_tcp_control_en;
        private Label lb_tcp_control_en_t;
        private ComboBox cbx_pdx_cp_type;
        private Label lb_pdx_pc_pass_descr;
        private Label lb_pdx_sections_t;
        private Label lb_pdx_pc_pass_check;
        private Button btn_dafault_names;
        private TabPage tp_test;
        private Label lb_tst_voltage;
        private Button btn_tst_led;
        private Button btn_tst_dato;
        private Button btn_tst_out1;
        private Panel pnl_tst_i_clk;
        private Panel pnl_tst_i_dati;
        private Panel pnl_tst_i_mygt;
        private Panel pnl_tst_i_in2;
        private Panel pnl_tst_i_in1;
        private Panel pnl_tst_o_led;
        private Panel pnl_tst_o_dat;
        private Panel pnl_tst_o_out1;
        private Label lb_tst_t_volt;
        private Label lb_tst_t_clk;
        private Label lb_tst_t_dati;
        private Label lb_tst_t_mygt;
        private Label lb_tst_t_in2;
        private Label lb_tst_t_in1;
        private Label lb_tst_t_led;
        private Label lb_tst_t_dato;
        private Label lb_tst_t_out1;
        private Button btn_tst_stop;
        private Button btn_tst_start_manual;
        private Button btn_tst_start_auto;
        private Panel pnl_tst_off;
        private Panel pnl_tst_on_manual;
        private Panel pnl_tst_on_auto;
        private Button btn_tst_vltcal2;
        private Button btn_tst_vltcal1;
        private Button btn_tst_vltcal;
        private TextBox tb_tst_vltcal2;
        private TextBox tb_tst_vltcal1;
        private TextBox tb_tst_vltcal;
        private Button btn_set_default;
        private GroupBox gbx_tpl;
        private Button btn_tpl_load;
        private Button btn_tpl_save;
        private Button btn_direct_conn;
        private Button btn_tst_ap_off;
        private Label lb_tst_t_ap;
        private Button btn_tst_ap_on;
        /// <summary>
        /// Two separate UsbHidPort instances exist, so a USB device event must be routed to the
        /// port it belongs to.
        /// </summary>
        private UsbHidPort usb;
        private Button btn_tst_cr2_out_deg;
        private Button btn_tst_cr2_out_bag;
        private Button btn_tst_cr2_out_komf;
        private Button button5;
        private Button btn_tst_cr2_out_gam;
        private Button btn_tst_cr2_out_dur;
        private Label lb_tst_cr2_volt;
        private Label label4;
        private Label lb_tst_cr2_in_lock;
        private Label lb_tst_cr2_in_unl;
        private Label lb_tst_cr2_name;
        private Panel pnl_tst_cr2_off;
        private Panel pnl_tst_cr2_on;
        private Button btn_tst_cr2_stop;
        private Button btn_tst_cr2_start;
        private Button btn_tst_cr2_out_deg_off;
        private Button btn_tst_cr2_out_bag_off;
        private Button btn_tst_cr2_out_komf_off;
        private Button button4;
        private Button btn_tst_cr2_out_gam_off;
        private Button btn_tst_cr2_out_dur_off;
        private System.Windows.Forms.Timer tmr_usb_scan;
        private TabPage tp_test_auto;
        private Button btn_tst_auto_stop;
        private Button btn_tst_auto_start;
        private RichTextBox rtb_test_auto;
        private CheckBox chb_show_inz;
        private TabPage tp_log;
        private CheckBox chb_log_pause;
        private Button btn_log_clear;
        private ListBox lbx_log;
        private Label lb_d_modem;
        private GroupBox gbx_log_stat;
        private Panel pnl_log_sf_factory;
        private Label lb_log_sf_factory_t;
        private Panel pnl_log_sf_time;
        private Label lb_log_sf_time_t;
        private Panel pnl_log_sf_servup;
        private Label lb_log_sf_servup_t;
        private Panel pnl_log_sf_apup;
        private Label lb_log_sf_apup_t;
        private Panel pnl_log_sf_wifireg;
        private Label lb_log_sf_wifireg_t;
        private Panel pnl_log_sf_wifien;
        private Label lb_log_sf_wifien_t;
        private Panel pnl_log_sf_edm;
        private Label lb_log_sf_edm_t;
        private Panel pnl_log_sf_configured;
        private Label lb_log_sf_configured_t;
        private Panel pnl_log_sf_present;
        private Label lb_log_sf_present_t;
        private GroupBox gbx_log_ctrl;
        private Panel pnl_log_cf_servstop;
        private Label lb_log_cf_servstop_t;
        private Panel pnl_log_cf_servgo;
        private Label lb_log_cf_servgo_t;
        private Panel pnl_log_cf_apstop;
        private Label lb_log_cf_apstop_t;
        private Panel pnl_log_cf_apgo;
        private Label lb_log_cf_apgo_t;
        private Panel pnl_log_cf_leaventw;
        private Label lb_log_cf_leaventw_t;
        private Panel pnl_log_cf_setntw;
        private Label lb_log_cf_setntw_t;
        private Panel pnl_log_cf_getntw;
        private Label lb_log_cf_getntw_t;
        private Panel pnl_log_cf_dbg;
        private Label lb_log_cf_dbg_t;
        private Panel pnl_log_cf_factory;
        private Label lb_log_cf_factory_t;
        private Panel pnl_log_cf_get;
        private Label lb_log_cf_get_t;
        private Panel pnl_log_cf_rst;
        private Label lb_log_cf_rst_t;
        private Panel pnl_log_cf_setup;
        private Label lb_log_cf_setup_t;
        private Label lb_log_wifisig;
        private Label lb_log_wifisig_t;
        private Label lb_log_ch3_msg_cnt;
        private Label lb_log_ch2_msg_cnt;
        private Label lb_log_ch1_msg_cnt;
        private Label lb_log_curr_so_idx;
        private Label lb_log_ch3_msg_cnt_t;
        private Label lb_log_ch2_msg_cnt_t;
        private Label lb_log_ch1_msg_cnt_t;
        private Label lb_log_curr_so_idx_t;
        private GroupBox gbx_log_ss;
        private Panel pnl_log_sos_checking;
        private Label lb_log_sos_checking_t;
        private Panel pnl_log_sos_connerr;
        private Label lb_log_sos_connerr_t;
        private Panel pnl_log_sos_connected;
        private Label lb_log_sos_connected_t;
        private Panel pnl_log_sos_created;
        private Label lb_log_sos_created_t;
        private Panel pnl_log_sos_tcp;
        private Label lb_log_sos_tcp_t;
        private Panel pnl_log_sos_ackonsend;
        private Label lb_log_sos_ackonsend_t;
        private Panel pnl_log_sos_send;
        private Label lb_log_sos_send_t;
        private Panel pnl_log_sos_disconn;
        private Label lb_log_sos_disconn_t;
        private Panel pnl_log_sos_connect;
        private Label lb_log_sos_connect_t;
        private GroupBox gbx_log_s2;
        private Panel pnl_log_so2_checking;
        private Label lb_log_so2_checking_t;
        private Panel pnl_log_so2_connerr;
        private Label lb_log_so2_connerr_t;
        private Panel pnl_log_so2_connected;
        private Label lb_log_so2_connected_t;
        private Panel pnl_log_so2_created;
        private Label lb_log_so2_created_t;
        private Panel pnl_log_so2_tcp;
        private Label lb_log_so2_tcp_t;
        private Panel pnl_log_so2_ackonsend;
        private Label lb_log_so2_ackonsend_t;
        private Panel pnl_log_so2_send;
        private Label lb_log_so2_send_t;
        private Panel pnl_log_so2_disconn;
        private Label lb_log_so2_disconn_t;
        private Panel pnl_log_so2_connect;
        private Label lb_log_so2_connect_t;
        private GroupBox gbx_log_s1;
        private Panel pnl_log_so1_checking;
        private Label lb_log_so1_checking_t;
        private Panel pnl_log_so1_connerr;
        private Label lb_log_so1_connerr_t;
        private Panel pnl_log_so1_connected;
        private Label lb_log_so1_connected_t;
        private Panel pnl_log_so1_created;
        private Label lb_log_so1_created_t;
        private Panel pnl_log_so1_tcp;
        private Label lb_log_so1_tcp_t;
        private Panel pnl_log_so1_ackonsend;
        private Label lb_log_so1_ackonsend_t;
        private Panel pnl_log_so1_send;
        private Label lb_log_so1_send_t;
        private Panel pnl_log_so1_disconn;
        private Label lb_log_so1_disconn_t;
        private Panel pnl_log_so1_connect;
        private Label lb_log_so1_connect_t;
        private Panel pnl_log_pf_on;
        private Label lb_log_pf_on_t;
        private Panel pnl_log_pf_en;
        private Label lb_log_pf_en_t;
        private Button btn_tst_com_close;
        private Label lb_tst_t_com;
        private Button btn_tst_com_open;
        private Label lb_d_online;
        private GroupBox gbx_gamyba;
        private Button btn_test_auto_print;
        private TextBox tb_console_tst;
        private Button btn_test_auto_devinfo;
        private RichTextBox rtb_test_auto_devinfo;
        private Label lb_test_auto_operator_t;
        private ComboBox cbx_test_auto_operator;
        private Button btn_test_auto_un_select;
        private CheckedListBox chbl_test_auto_uzsakymai;
        private CheckBox chb_test_auto_lokaliai;
        private CheckBox chb_test_auto_all_uzsak;
        private RichTextBox rtb_test_auto_db_err;
        private Button btn_tst_auto_print_err;
        private Panel pnl_dsc_settings;
        private Label lb_dsc_sett_pinarm_t;
        private Label lb_dsc_sett_quickarm_t;
        private RadioButton rb_dsc_sett_pinarm;
        private RadioButton rb_dsc_sett_quickarm;
        private TabPage tp_io;
        private Label lb_lanlenix_io;
        private Panel pnl_tst_info_received;
        private Label lb_info_rx_cnt;
        private Label lb_info_rq_cnt;
        /// <summary>
        /// These two timers are public, unlike the other controls, so code outside Form1 can start
        /// or stop them.
        /// </summary>
        public System.Windows.Forms.Timer tmr_scan;
        public System.Windows.Forms.Timer tmr_test;
        private CheckBox chb_log_timupd;
        private CheckBox chb_log_at;
        private CheckBox chb_log_zh;
        private CheckBox chb_log_dat;
        private CheckBox chb_log_mf;
        private TabPage tp_remote;
        private GroupBox gb_rs;
        private DateTimePicker dt_rs_ping;
        private Label label3;
        private TextBox tb_rs_port;
        private Label label2;
        private CheckBox chb_rs_stay;
        private CheckBox chb_rs_ev;
        private TextBox tb_rs_pass;
        private CheckBox chb_rs_enc;
        private Label label1;
        private TextBox tb_rs_acc;
        private TextBox tb_rs_addr;
        private Label label5;
        private Label label7;
        private CheckBox chb_rs_en;
        private Label lb_log_ch4_msg_cnt;
        private Label label8;
        private Button btn_dbg;
        private Label lb_no_netw;
        private CheckBox chb_autoread;
        private LinkLabel link_logs;
        private TextBox tb_log_search;
        private ImageList imageList1;
        private UsbHidPort usb_wlanp;
        private System.Windows.Forms.Timer tmr_usb_answ_to;
        private ComboBox cbx_comm_mode;
        private CircularProgressBar.CircularProgressBar cpb_rd;
        private Panel pnl_cp_sel;
        private Label label6;
        private ComboBox comboBox1;
        private CheckBox chb_log_mod;
        private CheckBox chb_cusom_mac;
        private TextBox tb_custom_mac;
        private TabControl tabControl1;
        private TabPage tp_log_modem;
        private TabPage tp_log_rep;
        private GroupBox gbx_log_ch1;
        private Panel pnl_log_ch1f_sending;
        private Label lb_log_ch1f_sending_t;
        private Panel pnl_log_ch1f_connecting;
        private Label lb_log_ch1f_connecting_t;
        private Panel pnl_log_ch1f_connected;
        private Label lb_log_ch1f_connected_t;
        private Panel pnl_log_ch1f_busy;
        private Label lb_log_ch1f_busy_t;
        private GroupBox gbx_log_ch4;
        private Panel pnl_log_ch4f_sending;
        private Label lb_log_ch4f_sending_t;
        private Panel pnl_log_ch4f_connecting;
        private Label lb_log_ch4f_connecting_t;
        private Panel pnl_log_ch4f_connected;
        private Label lb_log_ch4f_connected_t;
        private Panel pnl_log_ch4f_busy;
        private Label lb_log_ch4f_busy_t;
        private GroupBox gbx_log_ch3;
        private Panel pnl_log_ch3f_sending;
        private Label lb_log_ch3f_sending_t;
        private Panel pnl_log_ch3f_connecting;
        private Label lb_log_ch3f_connecting_t;
        private Panel pnl_log_ch3f_connected;
        private Label lb_log_ch3f_connected_t;
        private Panel pnl_log_ch3f_busy;
        private Label lb_log_ch3f_busy_t;
        private GroupBox gbx_log_ch2;
        private Panel pnl_log_ch2f_sending;
        private Label lb_log_ch2f_sending_t;
        private Panel pnl_log_ch2f_connecting;
        private Label lb_log_ch2f_connecting_t;
        private Panel pnl_log_ch2f_connected;
        private Label lb_log_ch2f_connected_t;
        private Panel pnl_log_ch2f_busy;
        private Label lb_log_ch2f_busy_t;
        private Label lb_log_lan_link;
        private Label lb_log_lan_link_t;
        private Label lb_log_clients;
        private Label lb_log_clients_t;
        private TextBox tb_test_at;
        private Button btn_test_at;
        private TextBox tb_test_at_to;
        private CheckBox chb_force_wifi;
        private GroupBox gbx_log_ss2;
        private Panel pnl_log_sos2_checking;
        private Label label27;
        private Panel pnl_log_sos2_connerr;
        private Label label28;
        private Panel pnl_log_sos2_connected;
        private Label label29;
        private Panel pnl_log_sos2_created;
        private Label label30;
        private Panel pnl_log_sos2_tcp;
        private Label label31;
        private Panel pnl_log_sos2_ackonsend;
        private Label label32;
        private Panel pnl_log_sos2_send;
        private Label label33;
        private Panel pnl_log_sos2_disconn;
        private Label label34;
        private Panel pnl_log_sos2_connect;
        private Label label35;
        private GroupBox gbx_log_s4;
        private Panel pnl_log_so4_checking;
        private Label label18;
        private Panel pnl_log_so4_connerr;
        private Label label19;
        private Panel pnl_log_so4_connected;
        private Label label20;
        private Panel pnl_log_so4_created;
        private Label label21;
        private Panel pnl_log_so4_tcp;
        private Label label22;
        private Panel pnl_log_so4_ackonsend;
        private Label label23;
        private Panel pnl_log_so4_send;
        private Label label24;
        private Panel pnl_log_so4_disconn;
        private Label label25;
        private Panel pnl_log_so4_connect;
        private Label label26;
        private GroupBox gbx_log_s3;
        private Panel pnl_log_so3_checking;
        private Label label9;
        private Panel pnl_log_so3_connerr;
        private Label label10;
        private Panel pnl_log_so3_connected;
        private Label label11;
        private Panel pnl_log_so3_created;
        private Label label12;
        private Panel pnl_log_so3_tcp;
        private Label label13;
        private Panel pnl_log_so3_ackonsend;
        private Label label14;
        private Panel pnl_log_so3_send;
        private Label label15;
        private Panel pnl_log_so3_disconn;
        private Label label16;
        private Panel pnl_log_so3_connect;
        private Label label17;
        private Button btn_test_usep;
        private TextBox tb_test_usep;
        private Label label36;
        private Label lb_codepage;
        private Label label37;
        private ComboBox cbx_test_mode_gaminys;
        private TabPage tp_modem_upg;
        private Button btn_modem_upg_start;
        private Button btn_modem_upg_fin;
        private RichTextBox rtb_log;
        private Label lb_mod_upg_status;
        private TextBox tb_mod_upd_check_del;
        private Button btn_mod_upd_log_clr;
        private Label lb_mod_upd_on;
        private Label label38;
        private Label lb_mod_upd_no_rst;
        private Label lb_mod_upd_pwr;
        private Label label40;
        private Label label39;
    }
}
