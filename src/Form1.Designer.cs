using System;
using System.Windows.Forms;

namespace WL800_Loader
{
    public partial class Form1 : Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.uart = new System.IO.Ports.SerialPort(this.components);
            this.tmr_uart_answ_to = new System.Windows.Forms.Timer(this.components);
            this.tmr_uart_received = new System.Windows.Forms.Timer(this.components);
            this.cbx_com = new System.Windows.Forms.ComboBox();
            this.lb_d_dev = new System.Windows.Forms.Label();
            this.lb_d_sn = new System.Windows.Forms.Label();
            this.tmr_scan = new System.Windows.Forms.Timer(this.components);
            this.btn_rd = new System.Windows.Forms.Button();
            this.tc_main = new System.Windows.Forms.TabControl();
            this.tp_wifi = new System.Windows.Forms.TabPage();
            this.gbx_wifi_scan = new System.Windows.Forms.GroupBox();
            this.lb_no_netw = new System.Windows.Forms.Label();
            this.lb_wifi_available_t = new System.Windows.Forms.Label();
            this.lbx_wifi_scan = new System.Windows.Forms.ListBox();
            this.gbx_wifi = new System.Windows.Forms.GroupBox();
            this.chb_wifi_pass_show = new System.Windows.Forms.CheckBox();
            this.cbx_wifi_auth = new System.Windows.Forms.ComboBox();
            this.tb_wifi_pass = new System.Windows.Forms.TextBox();
            this.tb_wifi_ssid = new System.Windows.Forms.TextBox();
            this.lb_wifi_auth_t = new System.Windows.Forms.Label();
            this.lb_wifi_pass_t = new System.Windows.Forms.Label();
            this.lb_wifi_ssid_t = new System.Windows.Forms.Label();
            this.tp_ip = new System.Windows.Forms.TabPage();
            this.chb_cusom_mac = new System.Windows.Forms.CheckBox();
            this.tb_custom_mac = new System.Windows.Forms.TextBox();
            this.lb_def_mac = new System.Windows.Forms.Label();
            this.gbx_dns = new System.Windows.Forms.GroupBox();
            this.tb_dns2 = new System.Windows.Forms.TextBox();
            this.tb_dns1 = new System.Windows.Forms.TextBox();
            this.lb_dns2_t = new System.Windows.Forms.Label();
            this.lb_dns1_t = new System.Windows.Forms.Label();
            this.chb_dhcp_dns = new System.Windows.Forms.CheckBox();
            this.gbx_ip = new System.Windows.Forms.GroupBox();
            this.tb_gw = new System.Windows.Forms.TextBox();
            this.tb_snm = new System.Windows.Forms.TextBox();
            this.tb_ip = new System.Windows.Forms.TextBox();
            this.lb_gw_t = new System.Windows.Forms.Label();
            this.lb_snm_t = new System.Windows.Forms.Label();
            this.lab_ip_t = new System.Windows.Forms.Label();
            this.chb_dhcp = new System.Windows.Forms.CheckBox();
            this.lb_def_mac_t = new System.Windows.Forms.Label();
            this.tp_cms = new System.Windows.Forms.TabPage();
            this.gbx_cid_f = new System.Windows.Forms.GroupBox();
            this.btn_cid_f_imp = new System.Windows.Forms.Button();
            this.btn_cid_f_exp = new System.Windows.Forms.Button();
            this.btn_cid_f_clr = new System.Windows.Forms.Button();
            this.lb_cid_f = new System.Windows.Forms.Label();
            this.lb_cid_f_t = new System.Windows.Forms.Label();
            this.gbx_r_hb = new System.Windows.Forms.GroupBox();
            this.tb_r_hb_ccid = new System.Windows.Forms.TextBox();
            this.chb_r_hb_ccid = new System.Windows.Forms.CheckBox();
            this.dt_r_hb = new System.Windows.Forms.DateTimePicker();
            this.lb_r_hb_t = new System.Windows.Forms.Label();
            this.chb_r_hb_en = new System.Windows.Forms.CheckBox();
            this.gbx_r_ch2 = new System.Windows.Forms.GroupBox();
            this.chb_r_ch2_pstn_bckp = new System.Windows.Forms.CheckBox();
            this.chb_r_ch2_ch1_bckp = new System.Windows.Forms.CheckBox();
            this.tb_r_ch2_pass = new System.Windows.Forms.TextBox();
            this.chb_r_ch2_pass = new System.Windows.Forms.CheckBox();
            this.rb_r_ch2_udp = new System.Windows.Forms.RadioButton();
            this.rb_r_ch2_tcp = new System.Windows.Forms.RadioButton();
            this.lb_r_ch2_pass_t = new System.Windows.Forms.Label();
            this.lb_r_ch2_trans_t = new System.Windows.Forms.Label();
            this.lb_r_ch2_prot_t = new System.Windows.Forms.Label();
            this.cbx_r_ch2_prot = new System.Windows.Forms.ComboBox();
            this.chb_r_ch2_use_sys_acc = new System.Windows.Forms.CheckBox();
            this.tb_r_ch2_acc = new System.Windows.Forms.TextBox();
            this.tb_r_ch2_port = new System.Windows.Forms.TextBox();
            this.tb_r_ch2_addr = new System.Windows.Forms.TextBox();
            this.lb_r_ch2_acc_t = new System.Windows.Forms.Label();
            this.lb_r_ch2_port_t = new System.Windows.Forms.Label();
            this.lb_r_ch2_addr_t = new System.Windows.Forms.Label();
            this.chb_r_ch2_en = new System.Windows.Forms.CheckBox();
            this.gbx_r_ch1 = new System.Windows.Forms.GroupBox();
            this.chb_r_ch1_pstn_bckp = new System.Windows.Forms.CheckBox();
            this.tb_r_ch1_pass = new System.Windows.Forms.TextBox();
            this.chb_r_ch1_pass = new System.Windows.Forms.CheckBox();
            this.rb_r_ch1_udp = new System.Windows.Forms.RadioButton();
            this.rb_r_ch1_tcp = new System.Windows.Forms.RadioButton();
            this.lb_r_ch1_pass_t = new System.Windows.Forms.Label();
            this.lb_r_ch1_trans_t = new System.Windows.Forms.Label();
            this.lb_r_ch1_prot_t = new System.Windows.Forms.Label();
            this.cbx_r_ch1_prot = new System.Windows.Forms.ComboBox();
            this.chb_r_ch1_use_sys_acc = new System.Windows.Forms.CheckBox();
            this.tb_r_ch1_acc = new System.Windows.Forms.TextBox();
            this.tb_r_ch1_port = new System.Windows.Forms.TextBox();
            this.tb_r_ch1_addr = new System.Windows.Forms.TextBox();
            this.lb_r_ch1_acc_t = new System.Windows.Forms.Label();
            this.lb_r_ch1_port_t = new System.Windows.Forms.Label();
            this.lb_r_ch1_addr_t = new System.Windows.Forms.Label();
            this.chb_r_ch1_en = new System.Windows.Forms.CheckBox();
            this.tp_as = new System.Windows.Forms.TabPage();
            this.btn_as_register = new System.Windows.Forms.Button();
            this.gbx_as = new System.Windows.Forms.GroupBox();
            this.lb_usr_reg_allowed = new System.Windows.Forms.Label();
            this.btn_allow_usr_reg = new System.Windows.Forms.Button();
            this.pnl_tcp_serv = new System.Windows.Forms.Panel();
            this.lb_tcp_control_en_t = new System.Windows.Forms.Label();
            this.chb_tcp_control_en = new System.Windows.Forms.CheckBox();
            this.lb_as_ping_t = new System.Windows.Forms.Label();
            this.lb_as_save_sn_t = new System.Windows.Forms.Label();
            this.lb_as_save_un_t = new System.Windows.Forms.Label();
            this.lb_as_save_log_t = new System.Windows.Forms.Label();
            this.lb_as_log_t = new System.Windows.Forms.Label();
            this.lb_as_ee_t = new System.Windows.Forms.Label();
            this.lb_as_mo_t = new System.Windows.Forms.Label();
            this.chb_as_save_sn = new System.Windows.Forms.CheckBox();
            this.chb_as_save_un = new System.Windows.Forms.CheckBox();
            this.chb_as_save_log = new System.Windows.Forms.CheckBox();
            this.cbx_as_log = new System.Windows.Forms.ComboBox();
            this.chb_as_ee = new System.Windows.Forms.CheckBox();
            this.cbx_as_mo = new System.Windows.Forms.ComboBox();
            this.cbx_as_tech = new System.Windows.Forms.ComboBox();
            this.cbx_as_ping = new System.Windows.Forms.ComboBox();
            this.cbx_as_PT = new System.Windows.Forms.ComboBox();
            this.tb_as_bi = new System.Windows.Forms.TextBox();
            this.lb_as_tech_t = new System.Windows.Forms.Label();
            this.lb_as_PT = new System.Windows.Forms.Label();
            this.lb_as_bi_t = new System.Windows.Forms.Label();
            this.tp_remote = new System.Windows.Forms.TabPage();
            this.gb_rs = new System.Windows.Forms.GroupBox();
            this.dt_rs_ping = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.tb_rs_port = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chb_rs_stay = new System.Windows.Forms.CheckBox();
            this.chb_rs_ev = new System.Windows.Forms.CheckBox();
            this.tb_rs_pass = new System.Windows.Forms.TextBox();
            this.chb_rs_enc = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tb_rs_acc = new System.Windows.Forms.TextBox();
            this.tb_rs_addr = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.chb_rs_en = new System.Windows.Forms.CheckBox();
            this.tp_io = new System.Windows.Forms.TabPage();
            this.lb_lanlenix_io = new System.Windows.Forms.Label();
            this.tp_names = new System.Windows.Forms.TabPage();
            this.lb_codepage = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.btn_dafault_names = new System.Windows.Forms.Button();
            this.pnl_o_n = new System.Windows.Forms.Panel();
            this.lb_pgms = new System.Windows.Forms.Label();
            this.lb_users = new System.Windows.Forms.Label();
            this.pnl_u_n = new System.Windows.Forms.Panel();
            this.lb_timers = new System.Windows.Forms.Label();
            this.lb_modules = new System.Windows.Forms.Label();
            this.lb_partitions = new System.Windows.Forms.Label();
            this.lb_zones = new System.Windows.Forms.Label();
            this.pnl_t_n = new System.Windows.Forms.Panel();
            this.pnl_m_n = new System.Windows.Forms.Panel();
            this.pnl_p_n = new System.Windows.Forms.Panel();
            this.pnl_z_n = new System.Windows.Forms.Panel();
            this.tp_test_auto = new System.Windows.Forms.TabPage();
            this.gbx_gamyba = new System.Windows.Forms.GroupBox();
            this.label37 = new System.Windows.Forms.Label();
            this.cbx_test_mode_gaminys = new System.Windows.Forms.ComboBox();
            this.btn_tst_auto_print_err = new System.Windows.Forms.Button();
            this.rtb_test_auto_db_err = new System.Windows.Forms.RichTextBox();
            this.chb_test_auto_lokaliai = new System.Windows.Forms.CheckBox();
            this.chb_test_auto_all_uzsak = new System.Windows.Forms.CheckBox();
            this.chbl_test_auto_uzsakymai = new System.Windows.Forms.CheckedListBox();
            this.lb_test_auto_operator_t = new System.Windows.Forms.Label();
            this.cbx_test_auto_operator = new System.Windows.Forms.ComboBox();
            this.btn_test_auto_un_select = new System.Windows.Forms.Button();
            this.btn_test_auto_print = new System.Windows.Forms.Button();
            this.rtb_test_auto = new System.Windows.Forms.RichTextBox();
            this.btn_tst_auto_stop = new System.Windows.Forms.Button();
            this.btn_tst_auto_start = new System.Windows.Forms.Button();
            this.tp_test = new System.Windows.Forms.TabPage();
            this.lb_info_rx_cnt = new System.Windows.Forms.Label();
            this.lb_info_rq_cnt = new System.Windows.Forms.Label();
            this.pnl_tst_info_received = new System.Windows.Forms.Panel();
            this.tb_console_tst = new System.Windows.Forms.TextBox();
            this.btn_test_auto_devinfo = new System.Windows.Forms.Button();
            this.rtb_test_auto_devinfo = new System.Windows.Forms.RichTextBox();
            this.btn_tst_com_close = new System.Windows.Forms.Button();
            this.lb_tst_t_com = new System.Windows.Forms.Label();
            this.btn_tst_com_open = new System.Windows.Forms.Button();
            this.btn_tst_cr2_out_deg_off = new System.Windows.Forms.Button();
            this.btn_tst_cr2_out_bag_off = new System.Windows.Forms.Button();
            this.btn_tst_cr2_out_komf_off = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.btn_tst_cr2_out_gam_off = new System.Windows.Forms.Button();
            this.btn_tst_cr2_out_dur_off = new System.Windows.Forms.Button();
            this.btn_tst_cr2_out_deg = new System.Windows.Forms.Button();
            this.btn_tst_cr2_out_bag = new System.Windows.Forms.Button();
            this.btn_tst_cr2_out_komf = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.btn_tst_cr2_out_gam = new System.Windows.Forms.Button();
            this.btn_tst_cr2_out_dur = new System.Windows.Forms.Button();
            this.lb_tst_cr2_volt = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lb_tst_cr2_in_lock = new System.Windows.Forms.Label();
            this.lb_tst_cr2_in_unl = new System.Windows.Forms.Label();
            this.lb_tst_cr2_name = new System.Windows.Forms.Label();
            this.pnl_tst_cr2_off = new System.Windows.Forms.Panel();
            this.pnl_tst_cr2_on = new System.Windows.Forms.Panel();
            this.btn_tst_cr2_stop = new System.Windows.Forms.Button();
            this.btn_tst_cr2_start = new System.Windows.Forms.Button();
            this.btn_tst_ap_off = new System.Windows.Forms.Button();
            this.lb_tst_t_ap = new System.Windows.Forms.Label();
            this.btn_tst_ap_on = new System.Windows.Forms.Button();
            this.pnl_tst_off = new System.Windows.Forms.Panel();
            this.pnl_tst_on_manual = new System.Windows.Forms.Panel();
            this.pnl_tst_on_auto = new System.Windows.Forms.Panel();
            this.btn_tst_vltcal2 = new System.Windows.Forms.Button();
            this.btn_tst_vltcal1 = new System.Windows.Forms.Button();
            this.btn_tst_vltcal = new System.Windows.Forms.Button();
            this.tb_tst_vltcal2 = new System.Windows.Forms.TextBox();
            this.tb_tst_vltcal1 = new System.Windows.Forms.TextBox();
            this.tb_tst_vltcal = new System.Windows.Forms.TextBox();
            this.lb_tst_voltage = new System.Windows.Forms.Label();
            this.btn_tst_led = new System.Windows.Forms.Button();
            this.btn_tst_dato = new System.Windows.Forms.Button();
            this.btn_tst_out1 = new System.Windows.Forms.Button();
            this.pnl_tst_i_clk = new System.Windows.Forms.Panel();
            this.pnl_tst_i_dati = new System.Windows.Forms.Panel();
            this.pnl_tst_i_mygt = new System.Windows.Forms.Panel();
            this.pnl_tst_i_in2 = new System.Windows.Forms.Panel();
            this.pnl_tst_i_in1 = new System.Windows.Forms.Panel();
            this.pnl_tst_o_led = new System.Windows.Forms.Panel();
            this.pnl_tst_o_dat = new System.Windows.Forms.Panel();
            this.pnl_tst_o_out1 = new System.Windows.Forms.Panel();
            this.lb_tst_t_volt = new System.Windows.Forms.Label();
            this.lb_tst_t_clk = new System.Windows.Forms.Label();
            this.lb_tst_t_dati = new System.Windows.Forms.Label();
            this.lb_tst_t_mygt = new System.Windows.Forms.Label();
            this.lb_tst_t_in2 = new System.Windows.Forms.Label();
            this.lb_tst_t_in1 = new System.Windows.Forms.Label();
            this.lb_tst_t_led = new System.Windows.Forms.Label();
            this.lb_tst_t_dato = new System.Windows.Forms.Label();
            this.lb_tst_t_out1 = new System.Windows.Forms.Label();
            this.btn_tst_stop = new System.Windows.Forms.Button();
            this.btn_tst_start_manual = new System.Windows.Forms.Button();
            this.btn_tst_start_auto = new System.Windows.Forms.Button();
            this.tp_log = new System.Windows.Forms.TabPage();
            this.btn_test_usep = new System.Windows.Forms.Button();
            this.tb_test_usep = new System.Windows.Forms.TextBox();
            this.chb_force_wifi = new System.Windows.Forms.CheckBox();
            this.tb_test_at_to = new System.Windows.Forms.TextBox();
            this.btn_test_at = new System.Windows.Forms.Button();
            this.tb_test_at = new System.Windows.Forms.TextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tp_log_rep = new System.Windows.Forms.TabPage();
            this.lb_log_clients = new System.Windows.Forms.Label();
            this.lb_log_clients_t = new System.Windows.Forms.Label();
            this.lb_log_lan_link = new System.Windows.Forms.Label();
            this.lb_log_lan_link_t = new System.Windows.Forms.Label();
            this.lb_log_ch1_msg_cnt_t = new System.Windows.Forms.Label();
            this.gbx_log_ch4 = new System.Windows.Forms.GroupBox();
            this.pnl_log_ch4f_sending = new System.Windows.Forms.Panel();
            this.lb_log_ch4f_sending_t = new System.Windows.Forms.Label();
            this.pnl_log_ch4f_connecting = new System.Windows.Forms.Panel();
            this.lb_log_ch4f_connecting_t = new System.Windows.Forms.Label();
            this.pnl_log_ch4f_connected = new System.Windows.Forms.Panel();
            this.lb_log_ch4f_connected_t = new System.Windows.Forms.Label();
            this.pnl_log_ch4f_busy = new System.Windows.Forms.Panel();
            this.lb_log_ch4f_busy_t = new System.Windows.Forms.Label();
            this.lb_log_ch2_msg_cnt_t = new System.Windows.Forms.Label();
            this.gbx_log_ch3 = new System.Windows.Forms.GroupBox();
            this.pnl_log_ch3f_sending = new System.Windows.Forms.Panel();
            this.lb_log_ch3f_sending_t = new System.Windows.Forms.Label();
            this.pnl_log_ch3f_connecting = new System.Windows.Forms.Panel();
            this.lb_log_ch3f_connecting_t = new System.Windows.Forms.Label();
            this.pnl_log_ch3f_connected = new System.Windows.Forms.Panel();
            this.lb_log_ch3f_connected_t = new System.Windows.Forms.Label();
            this.pnl_log_ch3f_busy = new System.Windows.Forms.Panel();
            this.lb_log_ch3f_busy_t = new System.Windows.Forms.Label();
            this.lb_log_ch3_msg_cnt_t = new System.Windows.Forms.Label();
            this.gbx_log_ch2 = new System.Windows.Forms.GroupBox();
            this.pnl_log_ch2f_sending = new System.Windows.Forms.Panel();
            this.lb_log_ch2f_sending_t = new System.Windows.Forms.Label();
            this.pnl_log_ch2f_connecting = new System.Windows.Forms.Panel();
            this.lb_log_ch2f_connecting_t = new System.Windows.Forms.Label();
            this.pnl_log_ch2f_connected = new System.Windows.Forms.Panel();
            this.lb_log_ch2f_connected_t = new System.Windows.Forms.Label();
            this.pnl_log_ch2f_busy = new System.Windows.Forms.Panel();
            this.lb_log_ch2f_busy_t = new System.Windows.Forms.Label();
            this.gbx_log_ch1 = new System.Windows.Forms.GroupBox();
            this.pnl_log_ch1f_sending = new System.Windows.Forms.Panel();
            this.lb_log_ch1f_sending_t = new System.Windows.Forms.Label();
            this.pnl_log_ch1f_connecting = new System.Windows.Forms.Panel();
            this.lb_log_ch1f_connecting_t = new System.Windows.Forms.Label();
            this.pnl_log_ch1f_connected = new System.Windows.Forms.Panel();
            this.lb_log_ch1f_connected_t = new System.Windows.Forms.Label();
            this.pnl_log_ch1f_busy = new System.Windows.Forms.Panel();
            this.lb_log_ch1f_busy_t = new System.Windows.Forms.Label();
            this.lb_log_ch1_msg_cnt = new System.Windows.Forms.Label();
            this.lb_log_wifisig = new System.Windows.Forms.Label();
            this.lb_log_ch4_msg_cnt = new System.Windows.Forms.Label();
            this.lb_log_wifisig_t = new System.Windows.Forms.Label();
            this.lb_log_ch2_msg_cnt = new System.Windows.Forms.Label();
            this.lb_log_ch3_msg_cnt = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tp_log_modem = new System.Windows.Forms.TabPage();
            this.lb_log_curr_so_idx_t = new System.Windows.Forms.Label();
            this.lb_log_curr_so_idx = new System.Windows.Forms.Label();
            this.gbx_log_ss2 = new System.Windows.Forms.GroupBox();
            this.pnl_log_sos2_checking = new System.Windows.Forms.Panel();
            this.label27 = new System.Windows.Forms.Label();
            this.pnl_log_sos2_connerr = new System.Windows.Forms.Panel();
            this.label28 = new System.Windows.Forms.Label();
            this.pnl_log_sos2_connected = new System.Windows.Forms.Panel();
            this.label29 = new System.Windows.Forms.Label();
            this.pnl_log_sos2_created = new System.Windows.Forms.Panel();
            this.label30 = new System.Windows.Forms.Label();
            this.pnl_log_sos2_tcp = new System.Windows.Forms.Panel();
            this.label31 = new System.Windows.Forms.Label();
            this.pnl_log_sos2_ackonsend = new System.Windows.Forms.Panel();
            this.label32 = new System.Windows.Forms.Label();
            this.pnl_log_sos2_send = new System.Windows.Forms.Panel();
            this.label33 = new System.Windows.Forms.Label();
            this.pnl_log_sos2_disconn = new System.Windows.Forms.Panel();
            this.label34 = new System.Windows.Forms.Label();
            this.pnl_log_sos2_connect = new System.Windows.Forms.Panel();
            this.label35 = new System.Windows.Forms.Label();
            this.gbx_log_s4 = new System.Windows.Forms.GroupBox();
            this.pnl_log_so4_checking = new System.Windows.Forms.Panel();
            this.label18 = new System.Windows.Forms.Label();
            this.pnl_log_so4_connerr = new System.Windows.Forms.Panel();
            this.label19 = new System.Windows.Forms.Label();
            this.pnl_log_so4_connected = new System.Windows.Forms.Panel();
            this.label20 = new System.Windows.Forms.Label();
            this.pnl_log_so4_created = new System.Windows.Forms.Panel();
            this.label21 = new System.Windows.Forms.Label();
            this.pnl_log_so4_tcp = new System.Windows.Forms.Panel();
            this.label22 = new System.Windows.Forms.Label();
            this.pnl_log_so4_ackonsend = new System.Windows.Forms.Panel();
            this.label23 = new System.Windows.Forms.Label();
            this.pnl_log_so4_send = new System.Windows.Forms.Panel();
            this.label24 = new System.Windows.Forms.Label();
            this.pnl_log_so4_disconn = new System.Windows.Forms.Panel();
            this.label25 = new System.Windows.Forms.Label();
            this.pnl_log_so4_connect = new System.Windows.Forms.Panel();
            this.label26 = new System.Windows.Forms.Label();
            this.gbx_log_s3 = new System.Windows.Forms.GroupBox();
            this.pnl_log_so3_checking = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.pnl_log_so3_connerr = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.pnl_log_so3_connected = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.pnl_log_so3_created = new System.Windows.Forms.Panel();
            this.label12 = new System.Windows.Forms.Label();
            this.pnl_log_so3_tcp = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.pnl_log_so3_ackonsend = new System.Windows.Forms.Panel();
            this.label14 = new System.Windows.Forms.Label();
            this.pnl_log_so3_send = new System.Windows.Forms.Panel();
            this.label15 = new System.Windows.Forms.Label();
            this.pnl_log_so3_disconn = new System.Windows.Forms.Panel();
            this.label16 = new System.Windows.Forms.Label();
            this.pnl_log_so3_connect = new System.Windows.Forms.Panel();
            this.label17 = new System.Windows.Forms.Label();
            this.gbx_log_ctrl = new System.Windows.Forms.GroupBox();
            this.pnl_log_cf_servstop = new System.Windows.Forms.Panel();
            this.lb_log_cf_servstop_t = new System.Windows.Forms.Label();
            this.pnl_log_cf_servgo = new System.Windows.Forms.Panel();
            this.lb_log_cf_servgo_t = new System.Windows.Forms.Label();
            this.pnl_log_cf_apstop = new System.Windows.Forms.Panel();
            this.lb_log_cf_apstop_t = new System.Windows.Forms.Label();
            this.pnl_log_cf_apgo = new System.Windows.Forms.Panel();
            this.lb_log_cf_apgo_t = new System.Windows.Forms.Label();
            this.pnl_log_cf_leaventw = new System.Windows.Forms.Panel();
            this.lb_log_cf_leaventw_t = new System.Windows.Forms.Label();
            this.pnl_log_cf_setntw = new System.Windows.Forms.Panel();
            this.lb_log_cf_setntw_t = new System.Windows.Forms.Label();
            this.pnl_log_cf_getntw = new System.Windows.Forms.Panel();
            this.lb_log_cf_getntw_t = new System.Windows.Forms.Label();
            this.pnl_log_cf_dbg = new System.Windows.Forms.Panel();
            this.lb_log_cf_dbg_t = new System.Windows.Forms.Label();
            this.pnl_log_cf_factory = new System.Windows.Forms.Panel();
            this.lb_log_cf_factory_t = new System.Windows.Forms.Label();
            this.pnl_log_cf_get = new System.Windows.Forms.Panel();
            this.lb_log_cf_get_t = new System.Windows.Forms.Label();
            this.pnl_log_cf_rst = new System.Windows.Forms.Panel();
            this.lb_log_cf_rst_t = new System.Windows.Forms.Label();
            this.pnl_log_cf_setup = new System.Windows.Forms.Panel();
            this.lb_log_cf_setup_t = new System.Windows.Forms.Label();
            this.gbx_log_stat = new System.Windows.Forms.GroupBox();
            this.pnl_log_pf_on = new System.Windows.Forms.Panel();
            this.lb_log_pf_on_t = new System.Windows.Forms.Label();
            this.pnl_log_pf_en = new System.Windows.Forms.Panel();
            this.lb_log_pf_en_t = new System.Windows.Forms.Label();
            this.pnl_log_sf_factory = new System.Windows.Forms.Panel();
            this.lb_log_sf_factory_t = new System.Windows.Forms.Label();
            this.pnl_log_sf_time = new System.Windows.Forms.Panel();
            this.lb_log_sf_time_t = new System.Windows.Forms.Label();
            this.pnl_log_sf_servup = new System.Windows.Forms.Panel();
            this.lb_log_sf_servup_t = new System.Windows.Forms.Label();
            this.pnl_log_sf_apup = new System.Windows.Forms.Panel();
            this.lb_log_sf_apup_t = new System.Windows.Forms.Label();
            this.pnl_log_sf_wifireg = new System.Windows.Forms.Panel();
            this.lb_log_sf_wifireg_t = new System.Windows.Forms.Label();
            this.pnl_log_sf_wifien = new System.Windows.Forms.Panel();
            this.lb_log_sf_wifien_t = new System.Windows.Forms.Label();
            this.pnl_log_sf_edm = new System.Windows.Forms.Panel();
            this.lb_log_sf_edm_t = new System.Windows.Forms.Label();
            this.pnl_log_sf_configured = new System.Windows.Forms.Panel();
            this.lb_log_sf_configured_t = new System.Windows.Forms.Label();
            this.pnl_log_sf_present = new System.Windows.Forms.Panel();
            this.lb_log_sf_present_t = new System.Windows.Forms.Label();
            this.gbx_log_s1 = new System.Windows.Forms.GroupBox();
            this.pnl_log_so1_checking = new System.Windows.Forms.Panel();
            this.lb_log_so1_checking_t = new System.Windows.Forms.Label();
            this.pnl_log_so1_connerr = new System.Windows.Forms.Panel();
            this.lb_log_so1_connerr_t = new System.Windows.Forms.Label();
            this.pnl_log_so1_connected = new System.Windows.Forms.Panel();
            this.lb_log_so1_connected_t = new System.Windows.Forms.Label();
            this.pnl_log_so1_created = new System.Windows.Forms.Panel();
            this.lb_log_so1_created_t = new System.Windows.Forms.Label();
            this.pnl_log_so1_tcp = new System.Windows.Forms.Panel();
            this.lb_log_so1_tcp_t = new System.Windows.Forms.Label();
            this.pnl_log_so1_ackonsend = new System.Windows.Forms.Panel();
            this.lb_log_so1_ackonsend_t = new System.Windows.Forms.Label();
            this.pnl_log_so1_send = new System.Windows.Forms.Panel();
            this.lb_log_so1_send_t = new System.Windows.Forms.Label();
            this.pnl_log_so1_disconn = new System.Windows.Forms.Panel();
            this.lb_log_so1_disconn_t = new System.Windows.Forms.Label();
            this.pnl_log_so1_connect = new System.Windows.Forms.Panel();
            this.lb_log_so1_connect_t = new System.Windows.Forms.Label();
            this.gbx_log_s2 = new System.Windows.Forms.GroupBox();
            this.pnl_log_so2_checking = new System.Windows.Forms.Panel();
            this.lb_log_so2_checking_t = new System.Windows.Forms.Label();
            this.pnl_log_so2_connerr = new System.Windows.Forms.Panel();
            this.lb_log_so2_connerr_t = new System.Windows.Forms.Label();
            this.pnl_log_so2_connected = new System.Windows.Forms.Panel();
            this.lb_log_so2_connected_t = new System.Windows.Forms.Label();
            this.pnl_log_so2_created = new System.Windows.Forms.Panel();
            this.lb_log_so2_created_t = new System.Windows.Forms.Label();
            this.pnl_log_so2_tcp = new System.Windows.Forms.Panel();
            this.lb_log_so2_tcp_t = new System.Windows.Forms.Label();
            this.pnl_log_so2_ackonsend = new System.Windows.Forms.Panel();
            this.lb_log_so2_ackonsend_t = new System.Windows.Forms.Label();
            this.pnl_log_so2_send = new System.Windows.Forms.Panel();
            this.lb_log_so2_send_t = new System.Windows.Forms.Label();
            this.pnl_log_so2_disconn = new System.Windows.Forms.Panel();
            this.lb_log_so2_disconn_t = new System.Windows.Forms.Label();
            this.pnl_log_so2_connect = new System.Windows.Forms.Panel();
            this.lb_log_so2_connect_t = new System.Windows.Forms.Label();
            this.gbx_log_ss = new System.Windows.Forms.GroupBox();
            this.pnl_log_sos_checking = new System.Windows.Forms.Panel();
            this.lb_log_sos_checking_t = new System.Windows.Forms.Label();
            this.pnl_log_sos_connerr = new System.Windows.Forms.Panel();
            this.lb_log_sos_connerr_t = new System.Windows.Forms.Label();
            this.pnl_log_sos_connected = new System.Windows.Forms.Panel();
            this.lb_log_sos_connected_t = new System.Windows.Forms.Label();
            this.pnl_log_sos_created = new System.Windows.Forms.Panel();
            this.lb_log_sos_created_t = new System.Windows.Forms.Label();
            this.pnl_log_sos_tcp = new System.Windows.Forms.Panel();
            this.lb_log_sos_tcp_t = new System.Windows.Forms.Label();
            this.pnl_log_sos_ackonsend = new System.Windows.Forms.Panel();
            this.lb_log_sos_ackonsend_t = new System.Windows.Forms.Label();
            this.pnl_log_sos_send = new System.Windows.Forms.Panel();
            this.lb_log_sos_send_t = new System.Windows.Forms.Label();
            this.pnl_log_sos_disconn = new System.Windows.Forms.Panel();
            this.lb_log_sos_disconn_t = new System.Windows.Forms.Label();
            this.pnl_log_sos_connect = new System.Windows.Forms.Panel();
            this.lb_log_sos_connect_t = new System.Windows.Forms.Label();
            this.chb_log_mod = new System.Windows.Forms.CheckBox();
            this.tb_log_search = new System.Windows.Forms.TextBox();
            this.chb_autoread = new System.Windows.Forms.CheckBox();
            this.btn_dbg = new System.Windows.Forms.Button();
            this.chb_log_zh = new System.Windows.Forms.CheckBox();
            this.chb_log_dat = new System.Windows.Forms.CheckBox();
            this.chb_log_mf = new System.Windows.Forms.CheckBox();
            this.chb_log_timupd = new System.Windows.Forms.CheckBox();
            this.chb_log_at = new System.Windows.Forms.CheckBox();
            this.chb_log_pause = new System.Windows.Forms.CheckBox();
            this.btn_log_clear = new System.Windows.Forms.Button();
            this.lbx_log = new System.Windows.Forms.ListBox();
            this.tp_modem_upg = new System.Windows.Forms.TabPage();
            this.lb_mod_upd_no_rst = new System.Windows.Forms.Label();
            this.lb_mod_upd_pwr = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.lb_mod_upd_on = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.btn_mod_upd_log_clr = new System.Windows.Forms.Button();
            this.tb_mod_upd_check_del = new System.Windows.Forms.TextBox();
            this.lb_mod_upg_status = new System.Windows.Forms.Label();
            this.rtb_log = new System.Windows.Forms.RichTextBox();
            this.btn_modem_upg_fin = new System.Windows.Forms.Button();
            this.btn_modem_upg_start = new System.Windows.Forms.Button();
            this.lb_port_t = new System.Windows.Forms.Label();
            this.btn_save = new System.Windows.Forms.Button();
            this.pb_rw = new System.Windows.Forms.ProgressBar();
            this.lb_cp_type_t = new System.Windows.Forms.Label();
            this.cbx_cp_type = new System.Windows.Forms.ComboBox();
            this.btn_serial_scan = new System.Windows.Forms.Button();
            this.pnl_rs = new System.Windows.Forms.Panel();
            this.pnl_wifi = new System.Windows.Forms.Panel();
            this.btn_direct_conn = new System.Windows.Forms.Button();
            this.btn_wifi_return_to_home = new System.Windows.Forms.Button();
            this.btn_wifiScan = new System.Windows.Forms.Button();
            this.bw_wifiScan = new System.ComponentModel.BackgroundWorker();
            this.bw_waitForConnectionToWL800AP = new System.ComponentModel.BackgroundWorker();
            this.lb_status = new System.Windows.Forms.Label();
            this.lb_conn_meth_t = new System.Windows.Forms.Label();
            this.pnl_pdx_settings = new System.Windows.Forms.Panel();
            this.lb_pdx_pc_pass_check = new System.Windows.Forms.Label();
            this.lb_pdx_pc_pass_descr = new System.Windows.Forms.Label();
            this.lb_pdx_sections_t = new System.Windows.Forms.Label();
            this.cbx_pdx_cp_type = new System.Windows.Forms.ComboBox();
            this.cbx_pdx_baud = new System.Windows.Forms.ComboBox();
            this.lb_pdx_bud_t = new System.Windows.Forms.Label();
            this.lb_pdx_panel_t = new System.Windows.Forms.Label();
            this.lb_pdx_pc_pass_t = new System.Windows.Forms.Label();
            this.btn_pdx_check_pc_pass = new System.Windows.Forms.Button();
            this.tb_pdx_pc_pass = new System.Windows.Forms.TextBox();
            this.pnl_dsc_settings = new System.Windows.Forms.Panel();
            this.lb_dsc_sett_pinarm_t = new System.Windows.Forms.Label();
            this.lb_dsc_sett_quickarm_t = new System.Windows.Forms.Label();
            this.rb_dsc_sett_pinarm = new System.Windows.Forms.RadioButton();
            this.rb_dsc_sett_quickarm = new System.Windows.Forms.RadioButton();
            this.btn_set_default = new System.Windows.Forms.Button();
            this.gbx_tpl = new System.Windows.Forms.GroupBox();
            this.btn_tpl_load = new System.Windows.Forms.Button();
            this.btn_tpl_save = new System.Windows.Forms.Button();
            this.tmr_usb_scan = new System.Windows.Forms.Timer(this.components);
            this.tmr_test = new System.Windows.Forms.Timer(this.components);
            this.chb_show_inz = new System.Windows.Forms.CheckBox();
            this.lb_d_modem = new System.Windows.Forms.Label();
            this.lb_d_online = new System.Windows.Forms.Label();
            this.link_logs = new System.Windows.Forms.LinkLabel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tmr_usb_answ_to = new System.Windows.Forms.Timer(this.components);
            this.cbx_comm_mode = new System.Windows.Forms.ComboBox();
            this.cpb_rd = new CircularProgressBar.CircularProgressBar();
            this.pnl_cp_sel = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.usb = new UsbLibrary.UsbHidPort(this.components);
            this.usb_wlanp = new UsbLibrary.UsbHidPort(this.components);
            this.tc_main.SuspendLayout();
            this.tp_wifi.SuspendLayout();
            this.gbx_wifi_scan.SuspendLayout();
            this.gbx_wifi.SuspendLayout();
            this.tp_ip.SuspendLayout();
            this.gbx_dns.SuspendLayout();
            this.gbx_ip.SuspendLayout();
            this.tp_cms.SuspendLayout();
            this.gbx_cid_f.SuspendLayout();
            this.gbx_r_hb.SuspendLayout();
            this.gbx_r_ch2.SuspendLayout();
            this.gbx_r_ch1.SuspendLayout();
            this.tp_as.SuspendLayout();
            this.gbx_as.SuspendLayout();
            this.tp_remote.SuspendLayout();
            this.gb_rs.SuspendLayout();
            this.tp_io.SuspendLayout();
            this.tp_names.SuspendLayout();
            this.tp_test_auto.SuspendLayout();
            this.gbx_gamyba.SuspendLayout();
            this.tp_test.SuspendLayout();
            this.tp_log.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tp_log_rep.SuspendLayout();
            this.gbx_log_ch4.SuspendLayout();
            this.gbx_log_ch3.SuspendLayout();
            this.gbx_log_ch2.SuspendLayout();
            this.gbx_log_ch1.SuspendLayout();
            this.tp_log_modem.SuspendLayout();
            this.gbx_log_ss2.SuspendLayout();
            this.gbx_log_s4.SuspendLayout();
            this.gbx_log_s3.SuspendLayout();
            this.gbx_log_ctrl.SuspendLayout();
            this.gbx_log_stat.SuspendLayout();
            this.gbx_log_s1.SuspendLayout();
            this.gbx_log_s2.SuspendLayout();
            this.gbx_log_ss.SuspendLayout();
            this.tp_modem_upg.SuspendLayout();
            this.pnl_rs.SuspendLayout();
            this.pnl_wifi.SuspendLayout();
            this.pnl_pdx_settings.SuspendLayout();
            this.pnl_dsc_settings.SuspendLayout();
            this.gbx_tpl.SuspendLayout();
            this.pnl_cp_sel.SuspendLayout();
            this.SuspendLayout();
            // 
            // uart
            // 
            this.uart.BaudRate = 115200;
            this.uart.ErrorReceived += new System.IO.Ports.SerialErrorReceivedEventHandler(this.uart_ErrorReceived);
            this.uart.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.uart_DataReceived);
            // 
            // tmr_uart_answ_to
            // 
            this.tmr_uart_answ_to.Interval = 2000;
            this.tmr_uart_answ_to.Tick += new System.EventHandler(this.tmr_uart_answ_to_Tick);
            // 
            // tmr_uart_received
            // 
            this.tmr_uart_received.Interval = 50;
            this.tmr_uart_received.Tick += new System.EventHandler(this.tmr_uart_received_Tick);
            // 
            // cbx_com
            // 
            this.cbx_com.FormattingEnabled = true;
            this.cbx_com.Location = new System.Drawing.Point(54, 4);
            this.cbx_com.Name = "cbx_com";
            this.cbx_com.Size = new System.Drawing.Size(99, 21);
            this.cbx_com.TabIndex = 0;
            this.cbx_com.SelectedIndexChanged += new System.EventHandler(this.cbx_com_SelectedIndexChanged);
            // 
            // lb_d_dev
            // 
            this.lb_d_dev.AutoSize = true;
            this.lb_d_dev.Location = new System.Drawing.Point(9, 9);
            this.lb_d_dev.Name = "lb_d_dev";
            this.lb_d_dev.Size = new System.Drawing.Size(10, 13);
            this.lb_d_dev.TabIndex = 1;
            this.lb_d_dev.Text = "-";
            // 
            // lb_d_sn
            // 
            this.lb_d_sn.AutoSize = true;
            this.lb_d_sn.Location = new System.Drawing.Point(9, 27);
            this.lb_d_sn.Name = "lb_d_sn";
            this.lb_d_sn.Size = new System.Drawing.Size(10, 13);
            this.lb_d_sn.TabIndex = 2;
            this.lb_d_sn.Text = "-";
            // 
            // tmr_scan
            // 
            this.tmr_scan.Interval = 1000;
            this.tmr_scan.Tick += new System.EventHandler(this.tmr_scan_Tick);
            // 
            // btn_rd
            // 
            this.btn_rd.Enabled = false;
            this.btn_rd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_rd.Location = new System.Drawing.Point(639, 597);
            this.btn_rd.Name = "btn_rd";
            this.btn_rd.Size = new System.Drawing.Size(157, 23);
            this.btn_rd.TabIndex = 3;
            this.btn_rd.Text = "Read settings";
            this.btn_rd.UseVisualStyleBackColor = true;
            this.btn_rd.Click += new System.EventHandler(this.btn_rd_Click);
            // 
            // tc_main
            // 
            this.tc_main.Controls.Add(this.tp_wifi);
            this.tc_main.Controls.Add(this.tp_ip);
            this.tc_main.Controls.Add(this.tp_cms);
            this.tc_main.Controls.Add(this.tp_as);
            this.tc_main.Controls.Add(this.tp_remote);
            this.tc_main.Controls.Add(this.tp_io);
            this.tc_main.Controls.Add(this.tp_names);
            this.tc_main.Controls.Add(this.tp_test_auto);
            this.tc_main.Controls.Add(this.tp_test);
            this.tc_main.Controls.Add(this.tp_log);
            this.tc_main.Controls.Add(this.tp_modem_upg);
            this.tc_main.Location = new System.Drawing.Point(209, 3);
            this.tc_main.Name = "tc_main";
            this.tc_main.SelectedIndex = 0;
            this.tc_main.Size = new System.Drawing.Size(760, 588);
            this.tc_main.TabIndex = 4;
            // 
            // tp_wifi
            // 
            this.tp_wifi.Controls.Add(this.gbx_wifi_scan);
            this.tp_wifi.Controls.Add(this.gbx_wifi);
            this.tp_wifi.Location = new System.Drawing.Point(4, 22);
            this.tp_wifi.Name = "tp_wifi";
            this.tp_wifi.Padding = new System.Windows.Forms.Padding(3);
            this.tp_wifi.Size = new System.Drawing.Size(752, 562);
            this.tp_wifi.TabIndex = 0;
            this.tp_wifi.Text = "Wireless network";
            this.tp_wifi.UseVisualStyleBackColor = true;
            // 
            // gbx_wifi_scan
            // 
            this.gbx_wifi_scan.Controls.Add(this.lb_no_netw);
            this.gbx_wifi_scan.Controls.Add(this.lb_wifi_available_t);
            this.gbx_wifi_scan.Controls.Add(this.lbx_wifi_scan);
            this.gbx_wifi_scan.Location = new System.Drawing.Point(16, 112);
            this.gbx_wifi_scan.Name = "gbx_wifi_scan";
            this.gbx_wifi_scan.Size = new System.Drawing.Size(720, 214);
            this.gbx_wifi_scan.TabIndex = 10;
            this.gbx_wifi_scan.TabStop = false;
            // 
            // lb_no_netw
            // 
            this.lb_no_netw.AutoSize = true;
            this.lb_no_netw.Location = new System.Drawing.Point(257, 109);
            this.lb_no_netw.Name = "lb_no_netw";
            this.lb_no_netw.Size = new System.Drawing.Size(114, 13);
            this.lb_no_netw.TabIndex = 11;
            this.lb_no_netw.Text = "No networks received.";
            this.lb_no_netw.Visible = false;
            // 
            // lb_wifi_available_t
            // 
            this.lb_wifi_available_t.AutoSize = true;
            this.lb_wifi_available_t.Location = new System.Drawing.Point(16, 16);
            this.lb_wifi_available_t.Name = "lb_wifi_available_t";
            this.lb_wifi_available_t.Size = new System.Drawing.Size(123, 13);
            this.lb_wifi_available_t.TabIndex = 2;
            this.lb_wifi_available_t.Text = "Available WiFi networks:";
            // 
            // lbx_wifi_scan
            // 
            this.lbx_wifi_scan.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.lbx_wifi_scan.FormattingEnabled = true;
            this.lbx_wifi_scan.ItemHeight = 14;
            this.lbx_wifi_scan.Location = new System.Drawing.Point(19, 34);
            this.lbx_wifi_scan.Name = "lbx_wifi_scan";
            this.lbx_wifi_scan.Size = new System.Drawing.Size(695, 172);
            this.lbx_wifi_scan.TabIndex = 0;
            this.lbx_wifi_scan.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbx_wifi_scan_MouseDoubleClick);
            // 
            // gbx_wifi
            // 
            this.gbx_wifi.Controls.Add(this.chb_wifi_pass_show);
            this.gbx_wifi.Controls.Add(this.cbx_wifi_auth);
            this.gbx_wifi.Controls.Add(this.tb_wifi_pass);
            this.gbx_wifi.Controls.Add(this.tb_wifi_ssid);
            this.gbx_wifi.Controls.Add(this.lb_wifi_auth_t);
            this.gbx_wifi.Controls.Add(this.lb_wifi_pass_t);
            this.gbx_wifi.Controls.Add(this.lb_wifi_ssid_t);
            this.gbx_wifi.Location = new System.Drawing.Point(16, 16);
            this.gbx_wifi.Name = "gbx_wifi";
            this.gbx_wifi.Size = new System.Drawing.Size(720, 90);
            this.gbx_wifi.TabIndex = 9;
            this.gbx_wifi.TabStop = false;
            // 
            // chb_wifi_pass_show
            // 
            this.chb_wifi_pass_show.AutoSize = true;
            this.chb_wifi_pass_show.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chb_wifi_pass_show.Location = new System.Drawing.Point(666, 57);
            this.chb_wifi_pass_show.Name = "chb_wifi_pass_show";
            this.chb_wifi_pass_show.Size = new System.Drawing.Size(48, 17);
            this.chb_wifi_pass_show.TabIndex = 10;
            this.chb_wifi_pass_show.Text = "show";
            this.chb_wifi_pass_show.UseVisualStyleBackColor = true;
            this.chb_wifi_pass_show.CheckedChanged += new System.EventHandler(this.chb_wifi_pass_show_CheckedChanged);
            // 
            // cbx_wifi_auth
            // 
            this.cbx_wifi_auth.FormattingEnabled = true;
            this.cbx_wifi_auth.Items.AddRange(new object[] {
            "Open",
            "WPA/WPA2 PSK",
            "PEAP",
            "EAP-TLS"});
            this.cbx_wifi_auth.Location = new System.Drawing.Point(515, 34);
            this.cbx_wifi_auth.Name = "cbx_wifi_auth";
            this.cbx_wifi_auth.Size = new System.Drawing.Size(199, 21);
            this.cbx_wifi_auth.TabIndex = 9;
            this.cbx_wifi_auth.SelectedIndexChanged += new System.EventHandler(this.cbx_wifi_auth_SelectedIndexChanged);
            // 
            // tb_wifi_pass
            // 
            this.tb_wifi_pass.Location = new System.Drawing.Point(515, 56);
            this.tb_wifi_pass.Name = "tb_wifi_pass";
            this.tb_wifi_pass.PasswordChar = '*';
            this.tb_wifi_pass.Size = new System.Drawing.Size(140, 20);
            this.tb_wifi_pass.TabIndex = 5;
            // 
            // tb_wifi_ssid
            // 
            this.tb_wifi_ssid.Location = new System.Drawing.Point(515, 13);
            this.tb_wifi_ssid.Name = "tb_wifi_ssid";
            this.tb_wifi_ssid.Size = new System.Drawing.Size(199, 20);
            this.tb_wifi_ssid.TabIndex = 4;
            // 
            // lb_wifi_auth_t
            // 
            this.lb_wifi_auth_t.AutoSize = true;
            this.lb_wifi_auth_t.Location = new System.Drawing.Point(16, 37);
            this.lb_wifi_auth_t.Name = "lb_wifi_auth_t";
            this.lb_wifi_auth_t.Size = new System.Drawing.Size(106, 13);
            this.lb_wifi_auth_t.TabIndex = 3;
            this.lb_wifi_auth_t.Text = "Authentification type:";
            // 
            // lb_wifi_pass_t
            // 
            this.lb_wifi_pass_t.AutoSize = true;
            this.lb_wifi_pass_t.Location = new System.Drawing.Point(16, 59);
            this.lb_wifi_pass_t.Name = "lb_wifi_pass_t";
            this.lb_wifi_pass_t.Size = new System.Drawing.Size(56, 13);
            this.lb_wifi_pass_t.TabIndex = 2;
            this.lb_wifi_pass_t.Text = "Password:";
            // 
            // lb_wifi_ssid_t
            // 
            this.lb_wifi_ssid_t.AutoSize = true;
            this.lb_wifi_ssid_t.Location = new System.Drawing.Point(16, 16);
            this.lb_wifi_ssid_t.Name = "lb_wifi_ssid_t";
            this.lb_wifi_ssid_t.Size = new System.Drawing.Size(35, 13);
            this.lb_wifi_ssid_t.TabIndex = 1;
            this.lb_wifi_ssid_t.Text = "SSID:";
            // 
            // tp_ip
            // 
            this.tp_ip.Controls.Add(this.chb_cusom_mac);
            this.tp_ip.Controls.Add(this.tb_custom_mac);
            this.tp_ip.Controls.Add(this.lb_def_mac);
            this.tp_ip.Controls.Add(this.gbx_dns);
            this.tp_ip.Controls.Add(this.chb_dhcp_dns);
            this.tp_ip.Controls.Add(this.gbx_ip);
            this.tp_ip.Controls.Add(this.chb_dhcp);
            this.tp_ip.Controls.Add(this.lb_def_mac_t);
            this.tp_ip.Location = new System.Drawing.Point(4, 22);
            this.tp_ip.Name = "tp_ip";
            this.tp_ip.Padding = new System.Windows.Forms.Padding(3);
            this.tp_ip.Size = new System.Drawing.Size(752, 562);
            this.tp_ip.TabIndex = 1;
            this.tp_ip.Text = "IP settings";
            this.tp_ip.UseVisualStyleBackColor = true;
            // 
            // chb_cusom_mac
            // 
            this.chb_cusom_mac.AutoSize = true;
            this.chb_cusom_mac.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chb_cusom_mac.Location = new System.Drawing.Point(16, 38);
            this.chb_cusom_mac.Name = "chb_cusom_mac";
            this.chb_cusom_mac.Size = new System.Drawing.Size(157, 17);
            this.chb_cusom_mac.TabIndex = 7;
            this.chb_cusom_mac.Text = "Use custom MAC (LAN only)";
            this.chb_cusom_mac.UseVisualStyleBackColor = true;
            this.chb_cusom_mac.CheckedChanged += new System.EventHandler(this.chb_cusom_mac_CheckedChanged);
            // 
            // tb_custom_mac
            // 
            this.tb_custom_mac.Enabled = false;
            this.tb_custom_mac.Location = new System.Drawing.Point(624, 37);
            this.tb_custom_mac.Name = "tb_custom_mac";
            this.tb_custom_mac.Size = new System.Drawing.Size(100, 20);
            this.tb_custom_mac.TabIndex = 6;
            // 
            // lb_def_mac
            // 
            this.lb_def_mac.AutoSize = true;
            this.lb_def_mac.Location = new System.Drawing.Point(621, 16);
            this.lb_def_mac.Name = "lb_def_mac";
            this.lb_def_mac.Size = new System.Drawing.Size(10, 13);
            this.lb_def_mac.TabIndex = 5;
            this.lb_def_mac.Text = "-";
            // 
            // gbx_dns
            // 
            this.gbx_dns.Controls.Add(this.tb_dns2);
            this.gbx_dns.Controls.Add(this.tb_dns1);
            this.gbx_dns.Controls.Add(this.lb_dns2_t);
            this.gbx_dns.Controls.Add(this.lb_dns1_t);
            this.gbx_dns.Location = new System.Drawing.Point(16, 189);
            this.gbx_dns.Name = "gbx_dns";
            this.gbx_dns.Size = new System.Drawing.Size(720, 60);
            this.gbx_dns.TabIndex = 4;
            this.gbx_dns.TabStop = false;
            // 
            // tb_dns2
            // 
            this.tb_dns2.Location = new System.Drawing.Point(608, 34);
            this.tb_dns2.Name = "tb_dns2";
            this.tb_dns2.Size = new System.Drawing.Size(100, 20);
            this.tb_dns2.TabIndex = 6;
            // 
            // tb_dns1
            // 
            this.tb_dns1.Location = new System.Drawing.Point(608, 13);
            this.tb_dns1.Name = "tb_dns1";
            this.tb_dns1.Size = new System.Drawing.Size(100, 20);
            this.tb_dns1.TabIndex = 5;
            // 
            // lb_dns2_t
            // 
            this.lb_dns2_t.AutoSize = true;
            this.lb_dns2_t.Location = new System.Drawing.Point(16, 37);
            this.lb_dns2_t.Name = "lb_dns2_t";
            this.lb_dns2_t.Size = new System.Drawing.Size(80, 13);
            this.lb_dns2_t.TabIndex = 3;
            this.lb_dns2_t.Text = "DNS server (2):";
            // 
            // lb_dns1_t
            // 
            this.lb_dns1_t.AutoSize = true;
            this.lb_dns1_t.Location = new System.Drawing.Point(16, 16);
            this.lb_dns1_t.Name = "lb_dns1_t";
            this.lb_dns1_t.Size = new System.Drawing.Size(80, 13);
            this.lb_dns1_t.TabIndex = 2;
            this.lb_dns1_t.Text = "DNS server (1):";
            // 
            // chb_dhcp_dns
            // 
            this.chb_dhcp_dns.AutoSize = true;
            this.chb_dhcp_dns.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chb_dhcp_dns.Location = new System.Drawing.Point(16, 175);
            this.chb_dhcp_dns.Name = "chb_dhcp_dns";
            this.chb_dhcp_dns.Size = new System.Drawing.Size(129, 17);
            this.chb_dhcp_dns.TabIndex = 3;
            this.chb_dhcp_dns.Text = "Automatic (use DHCP)";
            this.chb_dhcp_dns.UseVisualStyleBackColor = true;
            this.chb_dhcp_dns.CheckedChanged += new System.EventHandler(this.chb_dhcp_dns_CheckedChanged);
            // 
            // gbx_ip
            // 
            this.gbx_ip.Controls.Add(this.tb_gw);
            this.gbx_ip.Controls.Add(this.tb_snm);
            this.gbx_ip.Controls.Add(this.tb_ip);
            this.gbx_ip.Controls.Add(this.lb_gw_t);
            this.gbx_ip.Controls.Add(this.lb_snm_t);
            this.gbx_ip.Controls.Add(this.lab_ip_t);
            this.gbx_ip.Location = new System.Drawing.Point(16, 80);
            this.gbx_ip.Name = "gbx_ip";
            this.gbx_ip.Size = new System.Drawing.Size(720, 82);
            this.gbx_ip.TabIndex = 2;
            this.gbx_ip.TabStop = false;
            // 
            // tb_gw
            // 
            this.tb_gw.Location = new System.Drawing.Point(608, 55);
            this.tb_gw.Name = "tb_gw";
            this.tb_gw.Size = new System.Drawing.Size(100, 20);
            this.tb_gw.TabIndex = 6;
            // 
            // tb_snm
            // 
            this.tb_snm.Location = new System.Drawing.Point(608, 34);
            this.tb_snm.Name = "tb_snm";
            this.tb_snm.Size = new System.Drawing.Size(100, 20);
            this.tb_snm.TabIndex = 5;
            // 
            // tb_ip
            // 
            this.tb_ip.Location = new System.Drawing.Point(608, 13);
            this.tb_ip.Name = "tb_ip";
            this.tb_ip.Size = new System.Drawing.Size(100, 20);
            this.tb_ip.TabIndex = 4;
            // 
            // lb_gw_t
            // 
            this.lb_gw_t.AutoSize = true;
            this.lb_gw_t.Location = new System.Drawing.Point(16, 58);
            this.lb_gw_t.Name = "lb_gw_t";
            this.lb_gw_t.Size = new System.Drawing.Size(87, 13);
            this.lb_gw_t.TabIndex = 3;
            this.lb_gw_t.Text = "Default gateway:";
            // 
            // lb_snm_t
            // 
            this.lb_snm_t.AutoSize = true;
            this.lb_snm_t.Location = new System.Drawing.Point(16, 37);
            this.lb_snm_t.Name = "lb_snm_t";
            this.lb_snm_t.Size = new System.Drawing.Size(72, 13);
            this.lb_snm_t.TabIndex = 2;
            this.lb_snm_t.Text = "Subnet mask:";
            // 
            // lab_ip_t
            // 
            this.lab_ip_t.AutoSize = true;
            this.lab_ip_t.Location = new System.Drawing.Point(16, 16);
            this.lab_ip_t.Name = "lab_ip_t";
            this.lab_ip_t.Size = new System.Drawing.Size(60, 13);
            this.lab_ip_t.TabIndex = 1;
            this.lab_ip_t.Text = "IP address:";
            // 
            // chb_dhcp
            // 
            this.chb_dhcp.AutoSize = true;
            this.chb_dhcp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chb_dhcp.Location = new System.Drawing.Point(16, 66);
            this.chb_dhcp.Name = "chb_dhcp";
            this.chb_dhcp.Size = new System.Drawing.Size(129, 17);
            this.chb_dhcp.TabIndex = 1;
            this.chb_dhcp.Text = "Automatic (use DHCP)";
            this.chb_dhcp.UseVisualStyleBackColor = true;
            this.chb_dhcp.CheckedChanged += new System.EventHandler(this.chb_dhcp_CheckedChanged);
            // 
            // lb_def_mac_t
            // 
            this.lb_def_mac_t.AutoSize = true;
            this.lb_def_mac_t.Location = new System.Drawing.Point(13, 16);
            this.lb_def_mac_t.Name = "lb_def_mac_t";
            this.lb_def_mac_t.Size = new System.Drawing.Size(157, 13);
            this.lb_def_mac_t.TabIndex = 0;
            this.lb_def_mac_t.Text = "Default physical address (MAC):";
            // 
            // tp_cms
            // 
            this.tp_cms.Controls.Add(this.gbx_cid_f);
            this.tp_cms.Controls.Add(this.gbx_r_hb);
            this.tp_cms.Controls.Add(this.chb_r_hb_en);
            this.tp_cms.Controls.Add(this.gbx_r_ch2);
            this.tp_cms.Controls.Add(this.chb_r_ch2_en);
            this.tp_cms.Controls.Add(this.gbx_r_ch1);
            this.tp_cms.Controls.Add(this.chb_r_ch1_en);
            this.tp_cms.Location = new System.Drawing.Point(4, 22);
            this.tp_cms.Name = "tp_cms";
            this.tp_cms.Size = new System.Drawing.Size(752, 562);
            this.tp_cms.TabIndex = 2;
            this.tp_cms.Text = "Reporting to CMS";
            this.tp_cms.UseVisualStyleBackColor = true;
            // 
            // gbx_cid_f
            // 
            this.gbx_cid_f.Controls.Add(this.btn_cid_f_imp);
            this.gbx_cid_f.Controls.Add(this.btn_cid_f_exp);
            this.gbx_cid_f.Controls.Add(this.btn_cid_f_clr);
            this.gbx_cid_f.Controls.Add(this.lb_cid_f);
            this.gbx_cid_f.Controls.Add(this.lb_cid_f_t);
            this.gbx_cid_f.Location = new System.Drawing.Point(16, 515);
            this.gbx_cid_f.Name = "gbx_cid_f";
            this.gbx_cid_f.Size = new System.Drawing.Size(720, 41);
            this.gbx_cid_f.TabIndex = 23;
            this.gbx_cid_f.TabStop = false;
            // 
            // btn_cid_f_imp
            // 
            this.btn_cid_f_imp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_cid_f_imp.Location = new System.Drawing.Point(617, 11);
            this.btn_cid_f_imp.Name = "btn_cid_f_imp";
            this.btn_cid_f_imp.Size = new System.Drawing.Size(91, 23);
            this.btn_cid_f_imp.TabIndex = 5;
            this.btn_cid_f_imp.Text = "Import from file";
            this.btn_cid_f_imp.UseVisualStyleBackColor = true;
            this.btn_cid_f_imp.Click += new System.EventHandler(this.btn_cid_f_imp_Click);
            // 
            // btn_cid_f_exp
            // 
            this.btn_cid_f_exp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_cid_f_exp.Location = new System.Drawing.Point(520, 11);
            this.btn_cid_f_exp.Name = "btn_cid_f_exp";
            this.btn_cid_f_exp.Size = new System.Drawing.Size(91, 23);
            this.btn_cid_f_exp.TabIndex = 4;
            this.btn_cid_f_exp.Text = "Export to file";
            this.btn_cid_f_exp.UseVisualStyleBackColor = true;
            this.btn_cid_f_exp.Click += new System.EventHandler(this.btn_cid_f_exp_Click);
            // 
            // btn_cid_f_clr
            // 
            this.btn_cid_f_clr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_cid_f_clr.Location = new System.Drawing.Point(423, 11);
            this.btn_cid_f_clr.Name = "btn_cid_f_clr";
            this.btn_cid_f_clr.Size = new System.Drawing.Size(91, 23);
            this.btn_cid_f_clr.TabIndex = 3;
            this.btn_cid_f_clr.Text = "Clear all";
            this.btn_cid_f_clr.UseVisualStyleBackColor = true;
            this.btn_cid_f_clr.Click += new System.EventHandler(this.btn_cid_f_clr_Click);
            // 
            // lb_cid_f
            // 
            this.lb_cid_f.AutoSize = true;
            this.lb_cid_f.Location = new System.Drawing.Point(110, 16);
            this.lb_cid_f.Name = "lb_cid_f";
            this.lb_cid_f.Size = new System.Drawing.Size(50, 13);
            this.lb_cid_f.TabIndex = 2;
            this.lb_cid_f.Text = "Not used";
            // 
            // lb_cid_f_t
            // 
            this.lb_cid_f_t.AutoSize = true;
            this.lb_cid_f_t.Location = new System.Drawing.Point(16, 16);
            this.lb_cid_f_t.Name = "lb_cid_f_t";
            this.lb_cid_f_t.Size = new System.Drawing.Size(88, 13);
            this.lb_cid_f_t.TabIndex = 1;
            this.lb_cid_f_t.Text = "Active CID filters:";
            // 
            // gbx_r_hb
            // 
            this.gbx_r_hb.Controls.Add(this.tb_r_hb_ccid);
            this.gbx_r_hb.Controls.Add(this.chb_r_hb_ccid);
            this.gbx_r_hb.Controls.Add(this.dt_r_hb);
            this.gbx_r_hb.Controls.Add(this.lb_r_hb_t);
            this.gbx_r_hb.Enabled = false;
            this.gbx_r_hb.Location = new System.Drawing.Point(16, 467);
            this.gbx_r_hb.Name = "gbx_r_hb";
            this.gbx_r_hb.Size = new System.Drawing.Size(720, 41);
            this.gbx_r_hb.TabIndex = 22;
            this.gbx_r_hb.TabStop = false;
            // 
            // tb_r_hb_ccid
            // 
            this.tb_r_hb_ccid.Enabled = false;
            this.tb_r_hb_ccid.Location = new System.Drawing.Point(658, 13);
            this.tb_r_hb_ccid.Name = "tb_r_hb_ccid";
            this.tb_r_hb_ccid.Size = new System.Drawing.Size(50, 20);
            this.tb_r_hb_ccid.TabIndex = 21;
            // 
            // chb_r_hb_ccid
            // 
            this.chb_r_hb_ccid.AutoSize = true;
            this.chb_r_hb_ccid.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chb_r_hb_ccid.Location = new System.Drawing.Point(520, 15);
            this.chb_r_hb_ccid.Name = "chb_r_hb_ccid";
            this.chb_r_hb_ccid.Size = new System.Drawing.Size(127, 17);
            this.chb_r_hb_ccid.TabIndex = 21;
            this.chb_r_hb_ccid.Text = "Use custom CID code";
            this.chb_r_hb_ccid.UseVisualStyleBackColor = true;
            this.chb_r_hb_ccid.CheckedChanged += new System.EventHandler(this.chb_r_hb_ccid_CheckedChanged);
            // 
            // dt_r_hb
            // 
            this.dt_r_hb.CustomFormat = "HH:mm:ss";
            this.dt_r_hb.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dt_r_hb.Location = new System.Drawing.Point(423, 13);
            this.dt_r_hb.Name = "dt_r_hb";
            this.dt_r_hb.ShowUpDown = true;
            this.dt_r_hb.Size = new System.Drawing.Size(74, 20);
            this.dt_r_hb.TabIndex = 10;
            this.dt_r_hb.Value = new System.DateTime(2021, 2, 4, 0, 0, 0, 0);
            // 
            // lb_r_hb_t
            // 
            this.lb_r_hb_t.AutoSize = true;
            this.lb_r_hb_t.Location = new System.Drawing.Point(16, 16);
            this.lb_r_hb_t.Name = "lb_r_hb_t";
            this.lb_r_hb_t.Size = new System.Drawing.Size(143, 13);
            this.lb_r_hb_t.TabIndex = 1;
            this.lb_r_hb_t.Text = "Heart Beat every (hh:mm:ss):";
            // 
            // chb_r_hb_en
            // 
            this.chb_r_hb_en.AutoSize = true;
            this.chb_r_hb_en.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chb_r_hb_en.Location = new System.Drawing.Point(16, 453);
            this.chb_r_hb_en.Name = "chb_r_hb_en";
            this.chb_r_hb_en.Size = new System.Drawing.Size(110, 17);
            this.chb_r_hb_en.TabIndex = 21;
            this.chb_r_hb_en.Text = "Enable Heart Beat";
            this.chb_r_hb_en.UseVisualStyleBackColor = true;
            this.chb_r_hb_en.CheckedChanged += new System.EventHandler(this.chb_hb_en_CheckedChanged);
            // 
            // gbx_r_ch2
            // 
            this.gbx_r_ch2.Controls.Add(this.chb_r_ch2_pstn_bckp);
            this.gbx_r_ch2.Controls.Add(this.chb_r_ch2_ch1_bckp);
            this.gbx_r_ch2.Controls.Add(this.tb_r_ch2_pass);
            this.gbx_r_ch2.Controls.Add(this.chb_r_ch2_pass);
            this.gbx_r_ch2.Controls.Add(this.rb_r_ch2_udp);
            this.gbx_r_ch2.Controls.Add(this.rb_r_ch2_tcp);
            this.gbx_r_ch2.Controls.Add(this.lb_r_ch2_pass_t);
            this.gbx_r_ch2.Controls.Add(this.lb_r_ch2_trans_t);
            this.InitializeSettingsTabs();
            this.InitializeTestAndLogTabs();
            this.InitializeLogLamps();
            this.InitializeModemUpgradeAndPanels();
        }
    }
}
