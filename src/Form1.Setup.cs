/*
 * Builds the main window's runtime state from a shared CoreFunc object. The constructor wires the
 * same USB and IP interface handlers, fills the name panels and loads CID descriptions from a
 * tab-separated file. It then builds the link table that ties settings addresses to controls,
 * trims tabs by mode flags and snapshots the tabs that remain. After that it checks WiFi state,
 * trims the info types, groups the log panels and creates the input and output panels. Order
 * matters: names and CIDS are filled before the input panels that take them, and field
 * initializers such as protocols run before the constructor body.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using UsbLibrary;
using System.Security.Cryptography;
using Newtonsoft.Json;
using System.Reflection;
using System.IO;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using WinFormAnimation;
using System.Diagnostics.Eventing.Reader;


namespace WL800_Loader
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Three byte-array lists that start empty; nothing in the constructor adds to them.
        /// </summary>
        private List<byte[]> usep_prt_usb = new List<byte[]>();
        private List<byte[]> usep_prt_usb_raw = new List<byte[]>();
        private List<byte[]> usb_inrep_raw = new List<byte[]>();

        /// <summary>
        /// Starts at 0xFF, the top of the byte range, rather than at zero; the constructor never
        /// changes it.
        /// </summary>
        private byte log_idx = 0xFF;
        private string last_dev_name = "";

        /// <summary>
        /// Separate from Getinfotypes, which the constructor trims; this list starts empty and the
        /// constructor leaves it alone.
        /// </summary>
        private List<ushort> infotypes = new List<ushort>();


        /// <summary>
        /// Starts at -1, a value no zero-based position can equal; test_failed_msg starts empty
        /// alongside it.
        /// </summary>
        private int test_step_failed = -1;
        private string test_failed_msg = "";

        /// <summary>
        /// Two fixed product profiles built with object initializers, so any member a profile
        /// doesn't name keeps TestProfile's default. WL800 sets no modem_name, jumper or pmodule,
        /// while WLANP sets no in1, in2, out1 or button. Both enable dat_in, dat_out and clk_in,
        /// and each names its own template file.
        /// </summary>
        List<TestProfile> TestProfiles = new List<TestProfile>(new TestProfile[] {
            new TestProfile{name="WL800", wifi=true, lan=false, useAP=true, usb=false, uart=true, template_name="test_wl800.tpl",
                dat_in=true, dat_out=true, clk_in=true, in1=true, in2=true, out1=true, button=true},
            new TestProfile{name="WLANP", wifi=true, modem_name="ESP8266", lan=true, useAP=false, usb=true, uart=false, template_name="test_wlanp.tpl",
                dat_in=true, dat_out=true, clk_in=true, jumper=true, pmodule=true}
        });

        /// <summary>
        /// adc and adcf are both sized at 11 entries, so indexes 0 to 10 are valid in each;
        /// changing one size without the other would break index-for-index use.
        /// </summary>
        ushort[] adc = new ushort[11];
        float[] adcf = new float[11];

        /// <summary>
        /// Four strings that differ only in their last character (-, /, -, \), giving a
        /// rotating-bar sequence when shown one after another.
        /// </summary>
        string[] prog = new string[] { " - -", " - /", " - -", " - \\" };
        string prog_txt = "";

        List<int> retry = new List<int>();

        List<TestStep> test_steps = new List<TestStep>();

        /// <summary>
        /// Filled once at the end of tab setup with the tabs left after mode-based removal, so it
        /// reflects CoreFunc's mode flags rather than every tab designed on tc_main.
        /// </summary>
        List<TabPage> all_my_tabs = new List<TabPage>();

        string gc_err_msg = "";

        bool gc_read_when_dev_connected = true;

        int gc_test_mode_step = -1;


        string info_modem = "";
        /// <summary>
        /// Fixed-size buffers: two bytes each for info_min_v and info_v, six for info_prod_date;
        /// writers must stay within those lengths or hit IndexOutOfRangeException.
        /// </summary>
        byte[] info_min_v = new byte[2];
        byte[] info_v = new byte[2];
        byte[] info_prod_date = new byte[6];
        string info_boot_v = "";
        string info_name = "";
        string info_pdx_pc_pass_status = "";
        /// <summary>
        /// Three output flags (indexes 0 to 2) and five input flags (indexes 0 to 4).
        /// </summary>
        bool[] info_tst_outs = new bool[3];
        bool[] info_tst_ins = new bool[5];
        string info_tst_voltage = "";
        string info_tst_cr2_name = "";

        /// <summary>
        /// Five entries each, indexes 0 to 4.
        /// </summary>
        ushort[] info_log_SoF = new ushort[5];
        ushort[] info_log_SoServF = new ushort[5];


        List<object> module_log = new List<object>();
        List<string> module_log_str = new List<string>();
        /// <summary>
        /// Starts at a fixed instant in the past rather than DateTime.MinValue, so comparisons with
        /// DateTime.Now always see it as older.
        /// </summary>
        DateTime module_log_ts = new DateTime(2000, 1, 1, 0, 0, 0);

        /// <summary>
        /// Seven lists of settings fields and raw byte arrays; all start empty and none is touched
        /// by the constructor.
        /// </summary>
        List<usep_field> usep_types = new List<usep_field>();
        List<usep_field> usep_supported_types = new List<usep_field>();
        List<usep_field> usep_sett = new List<usep_field>();
        List<usep_field> usep_sett_wr = new List<usep_field>();
        List<usep_field> usep_sett_fil = new List<usep_field>();
        List<byte[]> usep_sett_wr_bytes = new List<byte[]>();
        List<byte[]> usep_types_prt = new List<byte[]>();

        /// <summary>
        /// Takes the shared CoreFunc; every stage below reads flags, devices or interfaces through
        /// c. Each stage has its own try/catch, and Application.Exit returns normally, so after a
        /// failure the constructor still runs the later stages.
        /// </summary>
        public Form1(CoreFunc cf)
        {
            // Timestamps use HH-mm-ss with hyphens and no date, giving lines such as "14-05-09 >
            // Main form startup".
            Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > Main form startup");
            // Must run first: it creates tc_main, the panels, combo boxes and text boxes that
            // every later stage references.
            InitializeComponent();
            Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > Main component init done");

            c = cf;


            //Setup event handlers
            c.gc_usb_wlanp.OnDeviceArrived += usb_wlanp_OnDeviceArrived;
            // Handlers are added once per Form1 instance; building a second form on the same
            // CoreFunc would subscribe a second set to the same device objects.
            c.gc_usb_wlanp.OnDeviceRemoved += usb_wlanp_OnDeviceRemoved;
            c.gc_usb_wlanp.OnSpecifiedDeviceArrived += usb_wlanp_OnSpecifiedDeviceArrived;
            c.gc_usb_wlanp.OnSpecifiedDeviceRemoved += usb_wlanp_OnSpecifiedDeviceRemoved;
            // The explicit DataRecievedEventHandler wrapper subscribes the same way as the plain
            // method-group form on the neighbouring lines.
            c.gc_usb_wlanp.OnDataRecieved += new DataRecievedEventHandler(usb_wlanp_OnDataRecieved);
            c.gc_usb_wlanp.OnDataSend += usb_wlanp_OnDataSend;
            // gc_usb_lan800 and gc_usb_h64 subscribe the very same six handlers as gc_usb_wlanp,
            // so any per-device difference has to be decided inside those shared handlers.
            c.gc_usb_lan800.OnDeviceArrived += usb_wlanp_OnDeviceArrived;
            c.gc_usb_lan800.OnDeviceRemoved += usb_wlanp_OnDeviceRemoved;
            c.gc_usb_lan800.OnSpecifiedDeviceArrived += usb_wlanp_OnSpecifiedDeviceArrived;
            c.gc_usb_lan800.OnSpecifiedDeviceRemoved += usb_wlanp_OnSpecifiedDeviceRemoved;
            c.gc_usb_lan800.OnDataRecieved += new DataRecievedEventHandler(usb_wlanp_OnDataRecieved);
            c.gc_usb_lan800.OnDataSend += usb_wlanp_OnDataSend;
            c.gc_usb_h64.OnDeviceArrived += usb_wlanp_OnDeviceArrived;
            c.gc_usb_h64.OnDeviceRemoved += usb_wlanp_OnDeviceRemoved;
            c.gc_usb_h64.OnSpecifiedDeviceArrived += usb_wlanp_OnSpecifiedDeviceArrived;
            c.gc_usb_h64.OnSpecifiedDeviceRemoved += usb_wlanp_OnSpecifiedDeviceRemoved;
            c.gc_usb_h64.OnDataRecieved += new DataRecievedEventHandler(usb_wlanp_OnDataRecieved);
            c.gc_usb_h64.OnDataSend += usb_wlanp_OnDataSend;

            // tc_main and pnl_cp_sel start hidden; nothing in this constructor shows them again.
            tc_main.Visible = false;
            pnl_cp_sel.Visible = false;

            try
            {
                //Setup names
                sys_names = new List<List<object>> { z_names, o_names, m_names, u_names, p_names, t_names };
                // sys_names, the panels and the labels are parallel by position with
                // sys_names_idx_ofset, sys_names_cnt, sys_names_default and sys_names_type, in the
                // order z, o, m, u, p, t. sys_names holds the z_names, o_names and other field
                // lists themselves, so filling sys_names[i] fills the lists the tp_names link
                // chains use. Adding a group means extending every one of these lists at the same
                // position.
                sys_names_panels = new List<Panel> { pnl_z_n, pnl_o_n, pnl_m_n, pnl_u_n, pnl_p_n, pnl_t_n };
                sys_names_labels = new List<Label> { lb_zones, lb_pgms, lb_modules, lb_users, lb_partitions, lb_timers };

                for (int i = 0; i < sys_names.Count; i++)
                {
                    // For zones (i = 0) the count is 64 and the offset 1, so j runs 0 to 63,
                    // numbers format as "01" to "64" and the last entry gets 63 * 21 = 1323.
                    // Modules (i = 2) have offset 0 and get "00" to "15". In all, 64+16+16+64+8+16
                    // = 184 ParamPairs are created.
                    for (int j = 0; j < sys_names_cnt[i]; j++)
                    {
                        sys_names[i].Add(new ParamPair(sys_names_default[i], sys_names_type[i], (j + sys_names_idx_ofset[i]).ToString("D2"), sys_names_panels[i], j * 21));
                    }
                }
            }
            catch (Exception e)
            {
                // A failure logs the exception text with the stage name and asks the user to check
                // the log; the same pattern ends every stage below.
                Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > names setup  " + e.ToString());
                MessageBox.Show("Application failed to start see log for details");
                Application.Exit();
            }

            Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > names setup done");

            try
            {
                //Setup cid names
                CIDS.Clear();
                // Without the file CIDS stays empty and startup continues; that empty list is
                // still handed to every InputsPnl further down.
                if (File.Exists(Application.StartupPath + "\\CID_Descriptions.txt"))
                {
                    using (StreamReader cid_file = new StreamReader(Application.StartupPath + "\\CID_Descriptions.txt"))
                    {
                        // Peek() >= 0 keeps the loop going until end of stream, so ReadLine inside
                        // the loop always has a line to return.
                        while (cid_file.Peek() >= 0)
                        {
                            string cid_line = cid_file.ReadLine();
                            // Blank lines and lines whose first character is '/' are skipped
                            // before splitting, so "//" comment lines in the file never reach the
                            // parser.
                            if (cid_line.Length == 0) continue;
                            if (cid_line[0] == '/') continue;
                            // The per-line try lets a malformed line drop out on its own, for
                            // example one with a non-hex number or an empty flag field, while the
                            // rest of the file still loads. Only errors outside this block, such
                            // as failing to open the file, reach the outer catch.
                            try
                            {
                                // Expected tab-separated layout: description, a group digit joined
                                // to a hex number, two GZType names, then two flag fields. Lines
                                // with fewer than seven fields are ignored silently, although only
                                // fields 0 to 5 are read.
                                string[] cid_ent = cid_line.Split(new char[] { '\t' });
                                if (cid_ent.Length >= 7)
                                {
                                    string desc = cid_ent[0];
                                    // Field 1 is split by position: its first character is parsed
                                    // as a decimal byte and the rest as hexadecimal. For example
                                    // "2A3F" gives gr = 2 and num = 0xA3F (2623).
                                    byte gr = Convert.ToByte(cid_ent[1].Substring(0, 1));
                                    ushort num = Convert.ToUInt16(cid_ent[1].Substring(1), 16);
                                    CID_Entry.GZType type_add = CID_Entry.GetGZType(cid_ent[2]);
                                    CID_Entry.GZType type_rst = CID_Entry.GetGZType(cid_ent[3]);
                                    // Only the first character of each flag field is checked, so
                                    // "1" or "1x" give true and anything else gives false; an
                                    // empty field throws into the per-line catch.
                                    bool app_test = cid_ent[4][0] == '1';
                                    bool glb_1 = cid_ent[5][0] == '1';
                                    CID_Entry cid = new CID_Entry(desc, gr, num, type_add, type_rst, app_test, glb_1);
                                    // No duplicate check is made: two lines with the same group
                                    // and number add two entries.
                                    CIDS.Add(cid);
                                }
                            }
                            catch { }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > CIDS " + e.ToString());
                MessageBox.Show("Application failed to start see log for details");
                Application.Exit();
            }
            Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > cid init done");


            try
            {
                // The title becomes two spaces, the assembly name, "v", the major version and the
                // minor version padded to two digits, so version 3.7 shows as "  Name v3.07".
                // Build and revision numbers are left out.
                AssemblyName assemblyName = Assembly.GetExecutingAssembly().GetName();
                if (assemblyName != null)
                    this.Text = "  " + assemblyName.Name + " v" + assemblyName.Version.Major.ToString() + "." + assemblyName.Version.Minor.ToString("D2");
            }
            catch (Exception e)
            {
                Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > get assembly name  " + e.ToString());
                MessageBox.Show("Application failed to start see log for details");
                Application.Exit();
            }


            //IP Settings read / write callbacks
            try
            {
                // The three IP interface events route back to this form's handlers; like the USB
                // events, they are added once per form instance.
                c.MyIpIf.SettingsReceivedCallback += new IPIF.IPIFCallbackEventHandlerSettingsReceived(ReceivedFromIP);
                c.MyIpIf.CommandSendTimeout += new IPIF.IPIFCallbackEventHandlerTimeout(IPIFTimeout);
                c.MyIpIf.SettingsSaved += new IPIF.IPIFCallbackEventHandlerSettingsSaved(IPIFSettingsSet);
            }
            catch (Exception e)
            {
                Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > myIpIf callbacks setup  " + e.ToString());
                MessageBox.Show("Application failed to start see log for details");
                Application.Exit();
            }

            Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > myIpIf callbacks setup done");


            try
            {
                // Protocol names go into both channel combos in array order, so a combo index
                // equals the index into protocols (E2 at 0, SIA at 3). The 0x05 link entries for
                // these combos use protocols.Length as their upper bound, which is 4 here.
                foreach (CMSProtocol p in protocols)
                {
                    cbx_r_ch1_prot.Items.Add(p.name);
                    cbx_r_ch2_prot.Items.Add(p.name);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " >cms protocols setup  " + e.ToString());
                MessageBox.Show("Application failed to start see log for details");
                Application.Exit();
            }

            Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > cms protocols setup done");


            // Each link entry is a chain of SettToIFLink objects. The outer one carries the
            // top-level address, nested ones carry sub-indexes, and the innermost holds the
            // control and its ConversionType; tb_ip, for example, sits at 0x80, then 0x00, then
            // 0x02. Entries are appended in a fixed order and nothing here sorts them, so 0x010c
            // ends up before 0x010b.
            try
            {
                //Setup links
                link.Clear();
                //tab network / IP settings
                link.Add(new SettToIFLink(0x80, true, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, true, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x0C, true, false, lb_def_mac, SettToIFLink.ConversionType.mac
                        ))));

                // chb_cusom_mac uses tbool_inverted while every other checkbox here uses tbool;
                // the MAC text box that follows shares the same parent path 0x80/0x00 at sub-index
                // 0x00.
                link.Add(new SettToIFLink(0x80, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x01, false, false, chb_cusom_mac, SettToIFLink.ConversionType.tbool_inverted))));

                link.Add(new SettToIFLink(0x80, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x00, false, false, tb_custom_mac, SettToIFLink.ConversionType.mac, false,
                            new V(0, 0, V.Type.mac)))));

                // The network entries at sub-indexes 0x02 to 0x08 under 0x80/0x00 share one outer
                // pattern; only the sub-index, control, conversion and V arguments change. The
                // IP-style boxes all use ip conversion with an ip-type V.
                link.Add(new SettToIFLink(0x80, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x02, false, false, tb_ip, SettToIFLink.ConversionType.ip, false,
                            new V(0, 0, V.Type.ip)))));

                link.Add(new SettToIFLink(0x80, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x03, false, false, tb_snm, SettToIFLink.ConversionType.ip, false,
                            new V(0, 0, V.Type.ip)))));

                link.Add(new SettToIFLink(0x80, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x04, false, false, tb_gw, SettToIFLink.ConversionType.ip, false,
                            new V(0, 0, V.Type.ip)))));

                link.Add(new SettToIFLink(0x80, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x05, false, false, tb_dns1, SettToIFLink.ConversionType.ip, false,
                            new V(0, 0, V.Type.ip)))));

                link.Add(new SettToIFLink(0x80, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x06, false, false, tb_dns2, SettToIFLink.ConversionType.ip, false,
                            new V(0, 0, V.Type.ip)))));

                link.Add(new SettToIFLink(0x80, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x07, false, false, chb_dhcp, SettToIFLink.ConversionType.tbool))));

                link.Add(new SettToIFLink(0x80, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x08, false, false, chb_dhcp_dns, SettToIFLink.ConversionType.tbool))));


                //tp_wifi
                link.Add(new SettToIFLink(0x81, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x00, false, false, tb_wifi_ssid, SettToIFLink.ConversionType.ascii, false,
                            new V(0, 32, V.Type.str), null, "tp_wifi"))));

                // The trailing "tp_wifi" string matches the key of the WiFi tab that test and
                // modem-upgrade modes remove further down; the I/O chains carry "tp_io" the same
                // way.
                link.Add(new SettToIFLink(0x81, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x01, false, false, tb_wifi_pass, SettToIFLink.ConversionType.ascii, false,
                            new V(0, 64, V.Type.str), null, "tp_wifi"))));

                // cbx_wifi_auth passes null for V, unlike the SSID box (bounds 0 and 32) and the
                // password box (bounds 0 and 64) before it.
                link.Add(new SettToIFLink(0x81, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x02, false, false, cbx_wifi_auth, SettToIFLink.ConversionType.auth, false,
                            null, null, "tp_wifi"))));



                //cms
                //channel 1
                link.Add(new SettToIFLink(0xC0, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x00, false, false, chb_r_ch1_en, SettToIFLink.ConversionType.tbool))));

                // Channel 1 lives under 0xC0/0x00 and channel 2 under 0xC0/0x01 with matching
                // sub-indexes, except that 0x08 (chb_r_ch2_ch1_bckp) exists only for channel 2.
                link.Add(new SettToIFLink(0xC0, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x01, false, false, tb_r_ch1_addr, SettToIFLink.ConversionType.ascii, false,
                            new V(0, 50, V.Type.str)))));

                // Port boxes use u16 conversion with bounds 0 and 65535, the full unsigned 16-bit
                // range.
                link.Add(new SettToIFLink(0xC0, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x02, false, false, tb_r_ch1_port, SettToIFLink.ConversionType.u16, false,
                            new V(0, 65535, V.Type.number)))));

                link.Add(new SettToIFLink(0xC0, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x03, false, false, tb_r_ch1_acc, SettToIFLink.ConversionType.ascii, false,
                            new V(4, 4, V.Type.hexstr)))));

                // The password box uses hexstr conversion with equal bounds of 32. The account box
                // at 0x03 uses ascii conversion with a hexstr V whose bounds are both 4.
                link.Add(new SettToIFLink(0xC0, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x04, false, false, tb_r_ch1_pass, SettToIFLink.ConversionType.hexstr, false,
                            new V(32, 32, V.Type.hexstr)))));

                // The protocol bound is read from protocols.Length, so adding a CMSProtocol to the
                // array widens it for both channels.
                link.Add(new SettToIFLink(0xC0, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x05, false, false, cbx_r_ch1_prot, SettToIFLink.ConversionType.idx_nuo_1, false,
                            new V(0, protocols.Length, V.Type.number)))));

                link.Add(new SettToIFLink(0xC0, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x06, false, false, chb_r_ch1_use_sys_acc, SettToIFLink.ConversionType.tbool))));

                link.Add(new SettToIFLink(0xC0, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x07, false, false, chb_r_ch1_pstn_bckp, SettToIFLink.ConversionType.tbool))));

                link.Add(new SettToIFLink(0xC0, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x09, false, false, chb_r_ch1_pass, SettToIFLink.ConversionType.tbool))));

                link.Add(new SettToIFLink(0xC0, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x0a, false, false, rb_r_ch1_udp, SettToIFLink.ConversionType.tbool))));



                //channel 2
                link.Add(new SettToIFLink(0xC0, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x01, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x00, false, false, chb_r_ch2_en, SettToIFLink.ConversionType.tbool))));

                link.Add(new SettToIFLink(0xC0, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x01, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x01, false, false, tb_r_ch2_addr, SettToIFLink.ConversionType.ascii, false,
                            new V(0, 50, V.Type.str)))));

                link.Add(new SettToIFLink(0xC0, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x01, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x02, false, false, tb_r_ch2_port, SettToIFLink.ConversionType.u16, false,
                            new V(0, 65535, V.Type.number)))));

                link.Add(new SettToIFLink(0xC0, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x01, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x03, false, false, tb_r_ch2_acc, SettToIFLink.ConversionType.ascii, false,
                            new V(4, 4, V.Type.hexstr)))));

                link.Add(new SettToIFLink(0xC0, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x01, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x04, false, false, tb_r_ch2_pass, SettToIFLink.ConversionType.hexstr, false,
                            new V(32, 32, V.Type.hexstr)))));

                link.Add(new SettToIFLink(0xC0, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x01, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x05, false, false, cbx_r_ch2_prot, SettToIFLink.ConversionType.idx_nuo_1, false,
                            new V(0, protocols.Length, V.Type.number)))));

                link.Add(new SettToIFLink(0xC0, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x01, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x06, false, false, chb_r_ch2_use_sys_acc, SettToIFLink.ConversionType.tbool))));

                link.Add(new SettToIFLink(0xC0, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x01, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x07, false, false, chb_r_ch2_pstn_bckp, SettToIFLink.ConversionType.tbool))));

                link.Add(new SettToIFLink(0xC0, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x01, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x08, false, false, chb_r_ch2_ch1_bckp, SettToIFLink.ConversionType.tbool))));

                link.Add(new SettToIFLink(0xC0, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x01, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x09, false, false, chb_r_ch2_pass, SettToIFLink.ConversionType.tbool))));

                link.Add(new SettToIFLink(0xC0, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x01, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x0a, false, false, rb_r_ch2_udp, SettToIFLink.ConversionType.tbool))));


                //heartbeat
                link.Add(new SettToIFLink(0xC1, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x00, false, false, dt_r_hb, SettToIFLink.ConversionType.idx16))));

                // tb_r_hb_ccid uses ascii conversion but a number-type V with bounds 0 and 999.
                link.Add(new SettToIFLink(0xC1, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x01, false, false, tb_r_hb_ccid, SettToIFLink.ConversionType.ascii, false,
                            new V(0, 999, V.Type.number)))));

                link.Add(new SettToIFLink(0xC1, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x02, false, false, chb_r_hb_en, SettToIFLink.ConversionType.tbool))));

                link.Add(new SettToIFLink(0xC1, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        new SettToIFLink(0x03, false, false, chb_r_hb_ccid, SettToIFLink.ConversionType.tbool))));


                //tp_as

                link.Add(new SettToIFLink(0x08, true, false, tb_as_bi, SettToIFLink.ConversionType.u32_10digits));
                // These are single-level entries: the address carries no nested sub-index.
                // Addresses 0x0102 to 0x0109 are added in order, then 0x010c ahead of 0x010b.
                link.Add(new SettToIFLink(0x0102, false, false, chb_as_save_un, SettToIFLink.ConversionType.tbool));
                link.Add(new SettToIFLink(0x0103, false, false, chb_as_save_sn, SettToIFLink.ConversionType.tbool));
                link.Add(new SettToIFLink(0x0104, false, false, chb_as_save_log, SettToIFLink.ConversionType.tbool));
                link.Add(new SettToIFLink(0x0105, false, false, cbx_as_tech, SettToIFLink.ConversionType.idx));
                link.Add(new SettToIFLink(0x0106, false, false, cbx_as_log, SettToIFLink.ConversionType.idx));
                link.Add(new SettToIFLink(0x0107, false, false, cbx_as_mo, SettToIFLink.ConversionType.idx));
                link.Add(new SettToIFLink(0x0108, false, false, chb_as_ee, SettToIFLink.ConversionType.tbool));
                link.Add(new SettToIFLink(0x0109, false, false, cbx_as_PT, SettToIFLink.ConversionType.idx));
                link.Add(new SettToIFLink(0x010c, false, false, cbx_as_ping, SettToIFLink.ConversionType.idx));
                link.Add(new SettToIFLink(0x010b, false, false, chb_tcp_control_en, SettToIFLink.ConversionType.tbool));



                //tcp user
                link.Add(new SettToIFLink(0x200, true, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        //pnl
                        new SettToIFLink(0x00, true, false, TcpUserPanels, SettToIFLink.ConversionType.tbool, true, null,
                            new SettToIFLink(0x00, true, false, null, SettToIFLink.ConversionType.hexstr))));


                // The three TCP user chains share the path 0x200/0x00 with TcpUserPanels as a list
                // target (sixth argument true). Their innermost sub-indexes 0x00, 0x01 and 0x02
                // use hexstr, unicodeBE and tbool conversions.
                link.Add(new SettToIFLink(0x200, true, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        //pnl
                        new SettToIFLink(0x00, true, false, TcpUserPanels, SettToIFLink.ConversionType.tbool, true, null,
                            new SettToIFLink(0x01, true, false, null, SettToIFLink.ConversionType.unicodeBE))));

                link.Add(new SettToIFLink(0x200, true, false, null, SettToIFLink.ConversionType.tbool, false, null,
                        //pnl
                        new SettToIFLink(0x00, true, false, TcpUserPanels, SettToIFLink.ConversionType.tbool, true, null,
                            new SettToIFLink(0x02, true, false, null, SettToIFLink.ConversionType.tbool))));

                // Same path as the previous entry, 0x200/0x00/0x02, but with the second flag false
                // and the third flag true throughout the chain, so the list holds two entries for
                // that path. No other chain passes true as its third argument.
                link.Add(new SettToIFLink(0x200, false, true, null, SettToIFLink.ConversionType.tbool, false, null,
                        //pnl
                        new SettToIFLink(0x00, false, true, TcpUserPanels, SettToIFLink.ConversionType.tbool, true, null,
                            new SettToIFLink(0x02, false, true, null, SettToIFLink.ConversionType.tbool))));



                //tp_sms
                link.Add(new SettToIFLink(0x241, false, false, tb_rs_pass, SettToIFLink.ConversionType.hexstr, false,
                    new V(32, 32, V.Type.hexstr)));
                // Addresses 0x241 to 0x249 are consecutive single-level entries. tb_rs_acc has
                // hexstr bounds 1 and 6, and tb_rs_addr has str bounds 0 and 44.
                link.Add(new SettToIFLink(0x242, false, false, chb_rs_en, SettToIFLink.ConversionType.tbool));
                link.Add(new SettToIFLink(0x243, false, false, chb_rs_stay, SettToIFLink.ConversionType.tbool));
                link.Add(new SettToIFLink(0x244, false, false, chb_rs_ev, SettToIFLink.ConversionType.tbool));
                link.Add(new SettToIFLink(0x245, false, false, chb_rs_enc, SettToIFLink.ConversionType.tbool));
                link.Add(new SettToIFLink(0x246, false, false, dt_rs_ping, SettToIFLink.ConversionType.idx16, false,
                    new V(0, 65535, V.Type.number)));
                link.Add(new SettToIFLink(0x247, false, false, tb_rs_acc, SettToIFLink.ConversionType.ascii, false,
                    new V(1, 6, V.Type.hexstr)));
                link.Add(new SettToIFLink(0x248, false, false, tb_rs_addr, SettToIFLink.ConversionType.ascii, false,
                    new V(0, 44, V.Type.str)));
                link.Add(new SettToIFLink(0x249, false, false, tb_rs_port, SettToIFLink.ConversionType.u16, false,
                    new V(0, 65535, V.Type.number)));




                //pdx
                link.Add(new SettToIFLink(0x401, false, false, cbx_cp_type, SettToIFLink.ConversionType.idx));


                //tp_io
                link.Add(new SettToIFLink(0x404, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, OutputsPanels, SettToIFLink.ConversionType.tbool, true, null,
                        new SettToIFLink(0x00, false, false, null, SettToIFLink.ConversionType.out_f, false, null,
                        null, "tp_io"))));

                // Output settings sit under 0x404/0x00 with OutputsPanels as the list target;
                // sub-indexes 0x00 to 0x03 use the out_ conversions. OutputsPanels is still empty
                // here and only gets its panels near the end of the constructor, so at this point
                // the chains receive just the list object.
                link.Add(new SettToIFLink(0x404, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, OutputsPanels, SettToIFLink.ConversionType.tbool, true, null,
                        new SettToIFLink(0x01, false, false, null, SettToIFLink.ConversionType.out_inv, false, null,
                        null, "tp_io"))));

                link.Add(new SettToIFLink(0x404, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, OutputsPanels, SettToIFLink.ConversionType.tbool, true, null,
                        new SettToIFLink(0x02, false, false, null, SettToIFLink.ConversionType.out_pulse, false, null,
                        null, "tp_io"))));

                link.Add(new SettToIFLink(0x404, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, OutputsPanels, SettToIFLink.ConversionType.tbool, true, null,
                        new SettToIFLink(0x03, false, false, null, SettToIFLink.ConversionType.out_pulseLen, false, null,
                        null, "tp_io"))));




                // Input settings follow the same pattern under 0x405, with sub-indexes 0x00 to
                // 0x06 and the in_ conversions. They target InputsPanels, which gets its four
                // panels later in the constructor.
                link.Add(new SettToIFLink(0x405, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, InputsPanels, SettToIFLink.ConversionType.tbool, true, null,
                        new SettToIFLink(0x00, false, false, null, SettToIFLink.ConversionType.in_f, false, null,
                        null, "tp_io"))));

                link.Add(new SettToIFLink(0x405, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, InputsPanels, SettToIFLink.ConversionType.tbool, true, null,
                        new SettToIFLink(0x01, false, false, null, SettToIFLink.ConversionType.in_lt, false, null,
                        null, "tp_io"))));

                link.Add(new SettToIFLink(0x405, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, InputsPanels, SettToIFLink.ConversionType.tbool, true, null,
                        new SettToIFLink(0x02, false, false, null, SettToIFLink.ConversionType.in_rst, false, null,
                        null, "tp_io"))));

                link.Add(new SettToIFLink(0x405, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, InputsPanels, SettToIFLink.ConversionType.tbool, true, null,
                        new SettToIFLink(0x03, false, false, null, SettToIFLink.ConversionType.in_sens, false, null,
                        null, "tp_io"))));

                link.Add(new SettToIFLink(0x405, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, InputsPanels, SettToIFLink.ConversionType.tbool, true, null,
                        new SettToIFLink(0x04, false, false, null, SettToIFLink.ConversionType.in_no_react, false, null,
                        null, "tp_io"))));

                link.Add(new SettToIFLink(0x405, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, InputsPanels, SettToIFLink.ConversionType.tbool, true, null,
                        new SettToIFLink(0x05, false, false, null, SettToIFLink.ConversionType.in_max_trg, false, null,
                        null, "tp_io"))));

                link.Add(new SettToIFLink(0x405, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, InputsPanels, SettToIFLink.ConversionType.tbool, true, null,
                        new SettToIFLink(0x06, false, false, null, SettToIFLink.ConversionType.in_cid, false, null,
                        null, "tp_io"))));


                //tp_names
                link.Add(new SettToIFLink(0x380, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, z_names, SettToIFLink.ConversionType.tbool, true, null,
                        new SettToIFLink(0x1e, false, false, null, SettToIFLink.ConversionType.unicodeBE))));

                // Each name group's address is 0x380 plus its position in sys_names: zones 0x380,
                // PGMs 0x381, modules 0x382, users 0x383, partitions 0x384, timers 0x385. Each
                // group has one unicodeBE entry and one tbool entry, with sub-indexes that differ
                // per group.
                link.Add(new SettToIFLink(0x380, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, z_names, SettToIFLink.ConversionType.tbool, true, null,
                        new SettToIFLink(0x06, false, false, null, SettToIFLink.ConversionType.tbool))));


                link.Add(new SettToIFLink(0x381, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, o_names, SettToIFLink.ConversionType.tbool, true, null,
                        new SettToIFLink(0x10, false, false, null, SettToIFLink.ConversionType.unicodeBE))));

                link.Add(new SettToIFLink(0x381, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, o_names, SettToIFLink.ConversionType.tbool, true, null,
                        new SettToIFLink(0x09, false, false, null, SettToIFLink.ConversionType.tbool))));


                link.Add(new SettToIFLink(0x382, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, m_names, SettToIFLink.ConversionType.tbool, true, null,
                        new SettToIFLink(0x05, false, false, null, SettToIFLink.ConversionType.unicodeBE))));

                link.Add(new SettToIFLink(0x382, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, m_names, SettToIFLink.ConversionType.tbool, true, null,
                        new SettToIFLink(0x06, false, false, null, SettToIFLink.ConversionType.tbool))));


                link.Add(new SettToIFLink(0x383, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, u_names, SettToIFLink.ConversionType.tbool, true, null,
                        new SettToIFLink(0x12, false, false, null, SettToIFLink.ConversionType.unicodeBE))));

                link.Add(new SettToIFLink(0x383, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, u_names, SettToIFLink.ConversionType.tbool, true, null,
                        new SettToIFLink(0x01, false, false, null, SettToIFLink.ConversionType.tbool))));


                link.Add(new SettToIFLink(0x384, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, p_names, SettToIFLink.ConversionType.tbool, true, null,
                        new SettToIFLink(0x06, false, false, null, SettToIFLink.ConversionType.unicodeBE))));

                link.Add(new SettToIFLink(0x384, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, p_names, SettToIFLink.ConversionType.tbool, true, null,
                        new SettToIFLink(0x07, false, false, null, SettToIFLink.ConversionType.tbool))));


                link.Add(new SettToIFLink(0x385, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, t_names, SettToIFLink.ConversionType.tbool, true, null,
                        new SettToIFLink(0x0e, false, false, null, SettToIFLink.ConversionType.unicodeBE))));

                link.Add(new SettToIFLink(0x385, false, false, null, SettToIFLink.ConversionType.tbool, false, null,
                    new SettToIFLink(0x00, false, false, t_names, SettToIFLink.ConversionType.tbool, true, null,
                        new SettToIFLink(0x0f, false, false, null, SettToIFLink.ConversionType.tbool))));


                //dsc
                link.Add(new SettToIFLink(0x410, false, false, tb_pdx_pc_pass, SettToIFLink.ConversionType.u16hex, false,
                    new V(0, 9999, V.Type.number)));
                link.Add(new SettToIFLink(0x411, false, false, cbx_pdx_cp_type, SettToIFLink.ConversionType.idx));
                // cbx_pdx_baud uses idxByVal, while the other combo boxes in these single-level
                // entries use idx.
                link.Add(new SettToIFLink(0x412, false, false, cbx_pdx_baud, SettToIFLink.ConversionType.idxByVal));
                link.Add(new SettToIFLink(0x420, false, false, rb_dsc_sett_quickarm, SettToIFLink.ConversionType.tbool));
                // lb_codepage passes true as its second argument; so do lb_def_mac, tb_as_bi and
                // the first three TCP user chains. Every other entry passes false.
                link.Add(new SettToIFLink(0x13, true, false, lb_codepage, SettToIFLink.ConversionType.idx));

            }
            catch (Exception e)
            {
                Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " >usep links setup  " + e.ToString());
                MessageBox.Show("Application failed to start see log for details");
                Application.Exit();
            }

            Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > usep links setup done");

            try
            {
                //Setup tab vissibility and remember already visible tabs
                if (!c.gc_show_tp_test) tc_main.TabPages.RemoveByKey("tp_test");


                // Test mode and modem-upgrade mode both strip the settings tabs and hide the
                // connection, panel-type, template and read/save controls. RemoveByKey does
                // nothing when the key is absent, so tp_cms can be removed here and again by the
                // gc_show_cms_tab check without error.
                if (c.gc_test_mode || c.gc_modem_upg_mode)
                {
                    tc_main.TabPages.RemoveByKey("tp_wifi");
                    tc_main.TabPages.RemoveByKey("tp_ip");
                    tc_main.TabPages.RemoveByKey("tp_cms");
                    tc_main.TabPages.RemoveByKey("tp_as");
                    tc_main.TabPages.RemoveByKey("tp_names");
                    tc_main.TabPages.RemoveByKey("tp_io");
                    tc_main.TabPages.RemoveByKey("tp_remote");

                    lb_conn_meth_t.Visible = false;
                    cbx_comm_mode.Visible = false;
                    pnl_wifi.Visible = false;
                    pnl_rs.Visible = false;
                    lb_cp_type_t.Visible = false;
                    cbx_cp_type.Visible = false;
                    pnl_pdx_settings.Visible = false;
                    pnl_dsc_settings.Visible = false;
                    gbx_tpl.Visible = false;
                    btn_set_default.Visible = false;
                    btn_rd.Visible = false;
                    btn_save.Visible = false;
                    link_logs.Visible = false;
                    // chb_show_inz is made visible only when the test tab itself is hidden.
                    if (!c.gc_show_tp_test) chb_show_inz.Visible = true;
                    lb_d_online.Visible = false;
                    rtb_test_auto_db_err.Text = "";

                    gc_tm_get_operatoriai_ir_uzsakymai = true;

                    // Preselects the product whose combo item text equals gc_test_module_name
                    // exactly (case-sensitive). The first match wins; with no match, or an empty
                    // name, the selection is left unchanged.
                    if (c.gc_test_module_name.Length > 0)
                    {
                        for (int i = 0; i < cbx_test_mode_gaminys.Items.Count; i++)
                        {
                            if ((string)cbx_test_mode_gaminys.Items[i] == c.gc_test_module_name)
                            {
                                cbx_test_mode_gaminys.SelectedIndex = i;
                                break;
                            }
                        }
                    }


                }
                // tp_test_auto stays only in test mode and tp_modem_upg only in modem-upgrade
                // mode; with both flags set, both tabs stay.
                if (!c.gc_test_mode)
                    tc_main.TabPages.RemoveByKey("tp_test_auto");
                if (!c.gc_modem_upg_mode)
                    tc_main.TabPages.RemoveByKey("tp_modem_upg");

                if (!c.gc_show_log_tab) tc_main.TabPages.RemoveByKey("tp_log");
                if (!c.gc_show_cms_tab) tc_main.TabPages.RemoveByKey("tp_cms");


                // The snapshot is taken after every removal, so all_my_tabs lists exactly the tabs
                // the mode flags allow. A RemoveByKey moved below this loop would leave that tab
                // in the snapshot.
                foreach (TabPage tb in tc_main.TabPages)
                    all_my_tabs.Add(tb);
            }
            catch (Exception e)
            {
                Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " >tabs setup  " + e.ToString());
                MessageBox.Show("Application failed to start see log for details");
                Application.Exit();
            }

            Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > tabs setup done");


            try
            {
                // Four outcomes: a present client clears gc_no_wifi; a missing client with
                // gc_no_wifi already set stays silent. Otherwise gc_wifi_access_denied chooses
                // between the location-permission message and the generic one.
                if (c.client == null)
                {
                    if (!c.gc_no_wifi)
                    {
                        if (c.gc_wifi_access_denied)
                        {
                            MessageBox.Show("WiFi adapter access is denied, check if location access is enabled for desktop aplications on Settings > Privacy & security > Location");
                        }
                        else
                        {
                            MessageBox.Show("Can't access WiFi adapter on this PC");
                        }
                    }
                }
                else
                {
                    c.gc_no_wifi = false;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " >wifi adapter setup  " + e.ToString());
                MessageBox.Show("Application failed to start see log for details");
                Application.Exit();
            }

            Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > wifi adapter setup done");


            try
            {
                //remove GetModuleLog from info types if loger / module log / modem upgrade is not enabled
                if (!c.gc_show_log_tab && !c.gc_save_module_log && !c.gc_modem_upg_mode)
                {
                    for (int i = 0; i < Getinfotypes.Count; i++)
                    {
                        // The break matters because RemoveAt shifts later items down; with 0x601
                        // at index 9 of 11, 0x600 moves to index 9 and the list shrinks to 10.
                        // Only the first match is removed.
                        if (Getinfotypes[i] == 0x601)
                        {
                            Getinfotypes.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " >info types  " + e.ToString());
                MessageBox.Show("Application failed to start see log for details");
                Application.Exit();
            }

            Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > info types setup done");


            //Put log event panels into lists to simplify work with them
            try
            {
                // Panels are grouped in fixed position order: Log_pnl_CF gets 12 panels,
                // Log_pnl_SF 9 and Log_pnl_PwrF 2.
                Log_pnl_CF.AddRange(new List<Panel> {pnl_log_cf_setup, pnl_log_cf_rst, pnl_log_cf_get, pnl_log_cf_factory, pnl_log_cf_dbg, pnl_log_cf_getntw,
                    pnl_log_cf_setntw, pnl_log_cf_leaventw, pnl_log_cf_apgo, pnl_log_cf_apstop, pnl_log_cf_servgo, pnl_log_cf_servstop});
                Log_pnl_SF.AddRange(new List<Panel> {pnl_log_sf_present, pnl_log_sf_configured, pnl_log_sf_edm, pnl_log_sf_wifien, pnl_log_sf_wifireg, pnl_log_sf_apup, pnl_log_sf_servup,
                    pnl_log_sf_time, pnl_log_sf_factory});
                Log_pnl_PwrF.AddRange(new List<Panel> { pnl_log_pf_on, pnl_log_pf_en });
                // Four inner lists of nine panels each, all in the same order from connect to
                // checking, so one position selects the same kind of panel in every group.
                // Log_pnl_SoServF below uses the same order with two groups.
                Log_pnl_So1F.AddRange(new List<List<Panel>> {
                    new List<Panel> { pnl_log_so1_connect, pnl_log_so1_disconn, pnl_log_so1_send, pnl_log_so1_ackonsend, pnl_log_so1_tcp, pnl_log_so1_created, pnl_log_so1_connected, pnl_log_so1_connerr, pnl_log_so1_checking },
                    new List<Panel> { pnl_log_so2_connect, pnl_log_so2_disconn, pnl_log_so2_send, pnl_log_so2_ackonsend, pnl_log_so2_tcp, pnl_log_so2_created, pnl_log_so2_connected, pnl_log_so2_connerr, pnl_log_so2_checking },
                    new List<Panel> { pnl_log_so3_connect, pnl_log_so3_disconn, pnl_log_so3_send, pnl_log_so3_ackonsend, pnl_log_so3_tcp, pnl_log_so3_created, pnl_log_so3_connected, pnl_log_so3_connerr, pnl_log_so3_checking },
                    new List<Panel> { pnl_log_so4_connect, pnl_log_so4_disconn, pnl_log_so4_send, pnl_log_so4_ackonsend, pnl_log_so4_tcp, pnl_log_so4_created, pnl_log_so4_connected, pnl_log_so4_connerr, pnl_log_so4_checking }
                });
                Log_pnl_SoServF.AddRange(new List<List<Panel>> {
                    new List<Panel> { pnl_log_sos_connect, pnl_log_sos_disconn, pnl_log_sos_send, pnl_log_sos_ackonsend, pnl_log_sos_tcp, pnl_log_sos_created, pnl_log_sos_connected, pnl_log_sos_connerr, pnl_log_sos_checking },
                    new List<Panel> { pnl_log_sos2_connect, pnl_log_sos2_disconn, pnl_log_sos2_send, pnl_log_sos2_ackonsend, pnl_log_sos2_tcp, pnl_log_sos2_created, pnl_log_sos2_connected, pnl_log_sos2_connerr, pnl_log_sos2_checking }
                });
                // Each of the four channel lists holds busy, connected, connecting and sending
                // panels, in that order.
                Log_pnl_Ch1F.AddRange(new List<Panel> { pnl_log_ch1f_busy, pnl_log_ch1f_connected, pnl_log_ch1f_connecting, pnl_log_ch1f_sending });
                Log_pnl_Ch2F.AddRange(new List<Panel> { pnl_log_ch2f_busy, pnl_log_ch2f_connected, pnl_log_ch2f_connecting, pnl_log_ch2f_sending });
                Log_pnl_Ch3F.AddRange(new List<Panel> { pnl_log_ch3f_busy, pnl_log_ch3f_connected, pnl_log_ch3f_connecting, pnl_log_ch3f_sending });
                Log_pnl_Ch4F.AddRange(new List<Panel> { pnl_log_ch4f_busy, pnl_log_ch4f_connected, pnl_log_ch4f_connecting, pnl_log_ch4f_sending });
            }
            catch (Exception e)
            {
                Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " >log panels setup  " + e.ToString());
                MessageBox.Show("Application failed to start see log for details");
                Application.Exit();
            }

            Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > log panels setup done");


            //Make input and output control bars
            try
            {
                // Four inputs and two outputs are created; each panel's index i matches its
                // position in InputsPanels or OutputsPanels, the lists the 0x405 and 0x404 link
                // chains target. CIDS and sys_names must already be filled, as they are by the
                // earlier stages.
                string[] input_names = new string[] { "IN1", "IN2", "CLK IN", "DAT IN (external, 1-10K pull-up resitor required)" };
                for (int i = 0; i < input_names.Length; i++)
                {
                    // All inputs share Point(6, 21) and all outputs Point(6, 345), and every panel
                    // starts disabled and hidden, so they overlap at one spot. Nothing here shows
                    // or enables them.
                    InputsPnl input = new InputsPnl(new Point(6, 21), i, input_names[i], CIDS);
                    input.SetSysNames(sys_names);
                    input.Enabled = false;
                    input.Visible = false;

                    tp_io.Controls.Add(input);
                    InputsPanels.Add(input);
                }

                string[] output_names = new string[] { "OUT", "DAT OUT (external, 1-10K pull-up resitor required)" };
                for (int i = 0; i < output_names.Length; i++)
                {
                    OutputsPnl output = new OutputsPnl(new Point(6, 345), i, output_names[i]);
                    output.Enabled = false;
                    output.Visible = false;

                    tp_io.Controls.Add(output);
                    OutputsPanels.Add(output);
                }

            }
            catch (Exception e)
            {
                Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " >inputs outputs setup  " + e.ToString());
                MessageBox.Show("Application failed to start see log for details");
                Application.Exit();
            }

            Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > inputs outputs setup done");

            try
            {
                // Built from c.Loc after everything else in CoreFunc has been read.
                Logas = new LanLog(c.Loc);
            }
            catch (Exception e)
            {
                Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " >lan logas setup  " + e.ToString());
                MessageBox.Show("Application failed to start see log for details");
                Application.Exit();
            }

            Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > lan logas setup done");

            // This line sits outside any try, so an exception here leaves the constructor; that
            // covers an index past the combo's items or an error thrown by a SelectedIndexChanged
            // handler. Setting SelectedIndex raises SelectedIndexChanged whenever the index
            // actually changes.
            cbx_comm_mode.SelectedIndex = COM_MODE_WIFI;
            
            Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > Main custom init done");
        }

        //CMS protocols
        CMSProtocol[] protocols = new CMSProtocol[] {
            new CMSProtocol("E2", true, true, false, 509, 560),
            new CMSProtocol("CSV IP", true, false, false, 509, 560),
            new CMSProtocol("Fibro", false, true, true, 509, 509),
            new CMSProtocol("SIA", true, false, true, 509, 560)
        };

        /// <summary>
        /// One hundred counters, indexes 0 to 99; the constructor does not touch them.
        /// </summary>
        int[] rx_sizes = new int[100];


        //USEP controls
        List<SettToIFLink> link = new List<SettToIFLink>();

        /// <summary>
        /// TcpUserPanels, InputsPanels and OutputsPanels are passed to link chains before they hold
        /// any panels; only InputsPanels and OutputsPanels get filled in this constructor.
        /// </summary>
        List<object> TcpUserPanels = new List<object>();
        List<object> InputsPanels = new List<object>();
        List<object> OutputsPanels = new List<object>();

        /// <summary>
        /// These six lists are the same objects gathered into sys_names and passed to the tp_names
        /// link chains, so one fill reaches both uses.
        /// </summary>
        List<object> z_names = new List<object>();
        List<object> u_names = new List<object>();
        List<object> o_names = new List<object>();
        List<object> m_names = new List<object>();
        List<object> p_names = new List<object>();
        List<object> t_names = new List<object>();
        List<List<object>> sys_names = new List<List<object>>();
        /// <summary>
        /// These lists are parallel to sys_names by position (z, o, m, u, p, t) and hold each
        /// group's numbering offset, entry count, default label and type letter. Zones, PGMs,
        /// partitions and timers number from 1; modules and users number from 0.
        /// </summary>
        List<int> sys_names_idx_ofset = new List<int> { 1, 1, 0, 0, 1, 1 };
        List<int> sys_names_cnt = new List<int> { 64, 16, 16, 64, 8, 16 };
        List<string> sys_names_default = new List<string> { "Zone", "PGM", "Module", "User", "Partition", "Timer" };
        List<string> sys_names_type = new List<string> { "z", "o", "m", "u", "p", "t" };
        /// <summary>
        /// Four rows of six flags; the column count equals the number of name groups. Rows 1 and 2
        /// are false in their last column, and every other cell is true.
        /// </summary>
        bool[,] sys_names_pnl_for_cp = new bool[,] {
                { true, true, true, true, true, true },
                { true, true, true, true, true, false },
                { true, true, true, true, true, false},
                { true, true, true, true, true, true}
        };

        /// <summary>
        /// Filled in the constructor's log-panel stage; each list starts empty.
        /// </summary>
        List<Panel> Log_pnl_CF = new List<Panel>();
        List<Panel> Log_pnl_SF = new List<Panel>();
        List<List<Panel>> Log_pnl_So1F = new List<List<Panel>>();
        List<List<Panel>> Log_pnl_SoServF = new List<List<Panel>>();
        List<Panel> Log_pnl_PwrF = new List<Panel>();
        List<Panel> Log_pnl_Ch1F = new List<Panel>();
        List<Panel> Log_pnl_Ch2F = new List<Panel>();
        List<Panel> Log_pnl_Ch3F = new List<Panel>();
        List<Panel> Log_pnl_Ch4F = new List<Panel>();

        //CIDs
        List<CID_Entry> CIDS = new List<CID_Entry>();


        //Get infotypes
        List<ushort> Getinfotypes = new List<ushort>
        {
            0x2,
            0x3,
            0x4,
            0x7,
            0x8,
            0x9,
            0xA,
            0x203,
            0x413,
            0x601,
            0x600
        };

        /// <summary>
        /// Several prefixes overlap: "&gt; " begins "&gt; Data, " and "&gt; Get connected", and
        /// "&lt; " begins "&lt;&lt; ", "&lt; Connected, ", "&lt; Data, " and "&lt; Modem startup".
        /// Code that tells them apart by leading text has to test the longer ones first.
        /// </summary>
        string log_id_atout = "> ";
        string log_id_atin = "< ";
        string log_id_urc = "<< ";
        string log_id_connected = "< Connected, ";
        string log_id_disconnected = "< Disconnected, ";
        string log_id_dataout = "> Data, ";
        string log_id_datain = "< Data, ";
        string log_id_getconnected = "> Get connected";
        string log_id_startup = "< Modem startup";
        string log_id_timestamp = "  Timestamp: ";
        string log_id_mf = "  Flags. ";
        string log_id_timeupdate = "  1s time update";
        string log_id_dscpdx = "  ###### ";

        //  Brushes
        SolidBrush reportsForegroundBrushSelected = new SolidBrush(Color.White);
        /// <summary>
        /// Selected rows use white text on the system highlight colour; the remaining brushes are
        /// background colours. reportsBackgroundBrushDefault, AtOut, AtIn and GetConn are all plain
        /// white.
        /// </summary>
        SolidBrush reportsForegroundBrush = new SolidBrush(Color.Black);
        SolidBrush reportsBackgroundBrushSelected = new SolidBrush(Color.FromKnownColor(KnownColor.Highlight));
        SolidBrush reportsBackgroundBrushDefault = new SolidBrush(Color.White);
        SolidBrush reportsBackgroundBrushAtOut = new SolidBrush(Color.White);
        SolidBrush reportsBackgroundBrushAtIn = new SolidBrush(Color.White);
        SolidBrush reportsBackgroundBrushUrc = new SolidBrush(Color.LightSeaGreen);
        SolidBrush reportsBackgroundBrushConnected = new SolidBrush(Color.LightGreen);
        SolidBrush reportsBackgroundBrushDisconnected = new SolidBrush(Color.LightPink);
        SolidBrush reportsBackgroundBrushDataOut = new SolidBrush(Color.LightBlue);
        SolidBrush reportsBackgroundBrushDataIn = new SolidBrush(Color.LightSkyBlue);
        SolidBrush reportsBackgroundBrushGetConn = new SolidBrush(Color.White);
        SolidBrush reportsBackgroundBrushStart = new SolidBrush(Color.Green);
        SolidBrush reportsBackgroundBrushTS = new SolidBrush(Color.LightYellow);
        SolidBrush reportsBackgroundBrushMF = new SolidBrush(Color.LightGray);
        SolidBrush reportsBackgroundBrushTU = new SolidBrush(Color.LightYellow);
        SolidBrush reportsBackgroundBrushZH = new SolidBrush(Color.LightCyan);
        SolidBrush reportsBackgroundBrushIPZ = new SolidBrush(Color.LightGoldenrodYellow);
        /// <summary>
        /// SolidBrush wraps a GDI+ object and implements IDisposable; these fields are created once
        /// per form instance.
        /// </summary>
        SolidBrush reportsBackgroundBrushError = new SolidBrush(Color.Red);
        SolidBrush reportsBackgroundBrushSearch = new SolidBrush(Color.Yellow);

    }

}
