/*
 * Holds the loader's shared settings and device links, and drives the WiFi-to-device connection.
 * ReadSettings fills the gc_ fields, the MyIpIf address and socket timeout, and Loc from a
 * line-based settings file. SetupLogging reads the log flags, so it must run after ReadSettings.
 * SaveSetting rewrites one key, reading from the same path as ReadSettings but writing to the path
 * GetSettingsWrPath picks. The WiFi steps need CreateWlanClient first and are skipped while client
 * is null. WifiScan and WifiCollectScaned fill wifis and lastConnected, and WifiConnectToDevice
 * joins a given network, opens the socket through MyIpIf and registers on the device.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Diagnostics;
using System.IO;
using System.ComponentModel;
using UsbLibrary;
using System.Text;
using System.Windows.Forms;


using NativeWifi;

using System.Threading;

using IPControl;

namespace WL800_Loader
{
	public class CoreFunc
	{
        public bool gc_save_log = false;
        public bool gc_save_all_to_tpl = false;
        public string gc_ip_addr_dc = "";
        public bool gc_show_tp_test = false;
        public string gc_default_com_port = "";
        public bool gc_test_mode = false;
        public string gc_test_module_name = "";
        /// <summary>
        /// Stored as twice the seconds given by TEST_MODE_SO_TO, so the default 30 corresponds to a
        /// file value of 15.
        /// </summary>
        public int gc_test_mode_so_to = 30;
        public bool gc_modem_upg_mode = false;
        public bool gc_no_wifi = false;
        public bool gc_wifi_access_denied = false;
        public bool gc_show_log_tab = false;
        public bool gc_save_module_log = false;
		public bool gc_use_clk_dat_as_io = false;
        public string gc_port = "10578";
        public bool gc_show_cms_tab = false;
        public bool gc_test_mode_force_start = false;
        public string gc_gvs_exe_path = "gvs\\gvsprintc.exe";
		public bool gc_show_advanced = false;
		/// <summary>
		/// The production server (operators, orders, work and test history) over HTTP.
		/// </summary>
		public string gc_db_host = "";
		public string gc_db_port = "80";
		public int gc_so_answer_timeout = 5;
		/// <summary>
		/// Only LOADER_SIMPLE:1 changes this, and it sets it to false.
		/// </summary>
		public bool gc_lounch_full_loader = true;
		public string[] gc_lang_codes = new string[0];
		public string gc_lang_code = "";
		public UsbHidPort gc_usb_wlanp = new UsbHidPort();
		public UsbHidPort gc_usb_lan800 = new UsbHidPort();
        public UsbHidPort gc_usb_h64 = new UsbHidPort();

		public bool gc_form_loaded = false;

        public StreamWriter module_log_writer = null;

        /// <summary>
        /// Stays null until CreateWlanClient runs; every WiFi method below checks it and skips the
        /// WLAN work while it is null.
        /// </summary>
        public WlanClient client = null;
        /// <summary>
        /// Set by WifiCollectScaned to the last network outside the SSID filter that reports both
        /// connected and a saved profile; a later scan with no such network does not clear it.
        /// </summary>
        public WifiNetwork lastConnected = null;
        public WifiNetwork selectedWl800 = null;

        /// <summary>
        /// Rebuilt by each WifiCollectScaned call; it holds only networks whose SSID contains the
        /// filter text, with duplicates under WifiNetwork.Compare merged.
        /// </summary>
        public List<WifiNetwork> wifis = new List<WifiNetwork>();
        public IPIF MyIpIf = null;
		/// <summary>
		/// jazykove mutace
		/// </summary>
		public my_loc Loc = null;

        public CoreFunc()
        {
            MyIpIf = new IPIF();
            client = null;

            // All three HID ports get the same vendor ID and differ only in product ID.
            gc_usb_lan800.ProductId = 0x4850;
            gc_usb_lan800.VendorId = 0x6B72;

            gc_usb_wlanp.ProductId = 0x4851;
            gc_usb_wlanp.VendorId = 0x6B72;

            gc_usb_h64.ProductId = 0x4836;
            gc_usb_h64.VendorId = 0x6B72;
		}
               
        public void CreateWlanClient()
        {
            client = new WlanClient();
        }

		/// <summary>
		/// Lookup order is settings_local.ini in the executable folder, then settings.ini in the
		/// common application data folder, then settings.ini in the executable folder. The last
		/// path is returned even if it does not exist, so callers must check.
		/// </summary>
		private string GetSettingsRdPath()
		{ 
			//nacist lokalni
			  string path = (Application.StartupPath + "\\" + "settings_local.ini");
			  if (System.IO.File.Exists(path))  // => nahraje z lokalniho instalacinho adresare settings.ini  - pro vyvoj
				  return path;

			  path = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + "WLAN Loader" + "\\" + "settings.ini";
			  if (!System.IO.File.Exists(path))  // nahraje velky ini ze shared storage
				  path = (Application.StartupPath + "\\" + "settings.ini"); //pokud nenajede velko ini, tka nahraje male ini

			  return path;
		}

		/// <summary>
		/// Unlike the read path, this never falls back to the executable folder. Without
		/// settings_local.ini, writes go to the common application data copy, which
		/// GetSettingsRdPath prefers from then on.
		/// </summary>
		private string GetSettingsWrPath()
		{
			  //nacist lokalni
			  string path = (Application.StartupPath + "\\" + "settings_local.ini");
			  if (System.IO.File.Exists(path))  // => nahraje z lokalniho instalacinho adresare settings.ini  - pro vyvoj
				  return path;

			  path = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + "WLAN Loader" + "\\" + "settings.ini";
			  // The folder may not exist yet when the settings were read from the executable folder.
			  System.IO.Directory.CreateDirectory(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + "WLAN Loader");
			
			  return path;
		}

        /// <summary>
        /// Each line is tested against every key by substring, so one line can set several fields.
        /// Flags are only ever switched to true (LOADER_SIMPLE to false), so a value of 0 keeps the
        /// default rather than clearing anything. All exceptions are swallowed.
        /// </summary>
        public void ReadSettings()
        {
            try
            {
                string path = GetSettingsRdPath();
				if (System.IO.File.Exists(path))
				{
					using (StreamReader sr = new StreamReader(path))
					{
						while (sr.Peek() >= 0)
						{
							string sett = sr.ReadLine();
                            // Everything from the first '/' on is dropped, and TrimEnd with an
                            // empty array trims whitespace: "SAVE_LOG:1   // note" becomes
                            // "SAVE_LOG:1". A value that contains '/' is cut at that point.
                            sett = sett.Split(new char[] {'/'})[0].TrimEnd(new char[] {});
							if (sett.Contains("SAVE_LOG:1")) { gc_save_log = true; }
							if (sett.Contains("SAVE_ALL_TO_TPL:1")) { gc_save_all_to_tpl = true; }
                            // The value is the text between the first and second colon:
                            // "DEFAULT_COM:COM3" gives "COM3". An empty value such as
                            // "IP_ADDR_DIRECT:" sets an empty string, unlike the keys that check
                            // Length first.
                            if (sett.Contains("IP_ADDR_DIRECT:")) { gc_ip_addr_dc = sett.Split(new char[] { ':' })[1]; }
                            if (sett.Contains("IP_ADDR_AP:") && sett.Split(new char[] { ':' })[1].Length > 0) { MyIpIf.ApAddress = sett.Split(new char[] { ':' })[1]; }
                            if (sett.Contains("SHOW_TEST_TAB:1")) { gc_show_tp_test = true; }
                            if (sett.Contains("DEFAULT_COM:")) { gc_default_com_port = sett.Split(new char[] { ':' })[1]; }
                            if (sett.Contains("TEST_MODE:1")) { gc_test_mode = true; }
                            if (sett.Contains("MODEM_UPG_MODE:1")) { gc_modem_upg_mode = true; }
                            if (sett.Contains("TEST_MODULE:")) { gc_test_module_name = sett.Split(new char[] { ':' })[1]; }
                            if (sett.Contains("TEST_MODE_SO_TO:")) 
                            { 
                                try
                                {
                                    // Example: "TEST_MODE_SO_TO:15" stores 30. A non-numeric value
                                    // throws inside this try and leaves the previous value.
                                    gc_test_mode_so_to = Convert.ToInt32(sett.Split(new char[] { ':' })[1]) * 2;    //do settings.ini zadavame v sekundach, my to delame x2, protoze nas delegat nejede po 500ms
                                }
                                catch{}
                            }
                            if (sett.Contains("NO_WIFI:1")) { gc_no_wifi = true; }
                            if (sett.Contains("SHOW_LOG_TAB:1")) { gc_show_log_tab = true; }
                            if (sett.Contains("SAVE_MODULE_LOG:1")) { gc_save_module_log = true; }
                            if (sett.Contains("TEST_MODE_GVS_PATH:") && sett.Split(new char[] { ':' })[1].Length > 0) {gc_gvs_exe_path = sett.Split(new char[] { ':' })[1];}
							if (sett.Contains("USE_CLK_DAT_AS_INPUT_OUTPUT:1")) { gc_use_clk_dat_as_io = true; }
							if (sett.Contains("PORT:")) { gc_port = sett.Split(new char[] { ':' })[1]; }
                            if (sett.Contains("SHOW_CMS_TAB:1")) { gc_show_cms_tab = true; }
                            if (sett.Contains("TEST_MODE_FORCE_START:1")) { gc_test_mode_force_start = true; }
                            if (sett.Contains("SO_ANSW_TO:"))
                            {
                                try
                                {
                                    MyIpIf.SocketTimeout = Convert.ToInt32(sett.Split(new char[] { ':' })[1]);   // nastaveni socket timeoutu dle nastaveni (je zde smysl)
                                }
                                catch { }
                            }
							if (sett.Contains("LOADER_SIMPLE:1")) { gc_lounch_full_loader = false; }
							// "LOADER_LNGS:cs,en" gives {"cs","en"}. Items are not trimmed, so
							// "cs, en" keeps the leading space in " en".
							if (sett.Contains("LOADER_LNGS:") && sett.Split(new char[] { ':' })[1].Length > 0) { gc_lang_codes = sett.Split(new char[] { ':' })[1].Split(new char[] { ',' }); }
							if (sett.Contains("LOADER_LNG:") && sett.Split(new char[] { ':' })[1].Length > 0) { gc_lang_code = sett.Split(new char[] { ':' })[1]; }
							if (sett.Contains("SHOW_ADVANCED:1")) { gc_show_advanced = true; }
							if (sett.Contains("DB_SERVER:")) { gc_db_host = sett.Split(new char[] { ':' })[1]; }
							if (sett.Contains("DB_SERVER_NR:")) { gc_db_port = sett.Split(new char[] { ':' })[1]; }
						}
					}
				}
				// Runs even when no file was found, and then uses the empty default code. An
				// exception earlier in the try skips it and leaves Loc null.
				Loc = new my_loc(gc_lang_code);
            }
            catch { }
        }

        // Method to overwrite a single setting
        public void SaveSetting(string key, string val)
        {
            string line;
            List<string> settings = new List<string>();

            // Read all settings
			string path = GetSettingsRdPath();
            // Uses the read path, so a file must exist there: StreamReader throws when it does
            // not, and this method has no catch.
            StreamReader file = new StreamReader(path);
            while ((line = file.ReadLine()) != null)
            {
                settings.Add(line);
            }
            file.Close();
            bool setting_found = false;

			string pathw = GetSettingsWrPath();

            for (int i = 0; i < settings.Count; i++)
            {
                if (settings[i].Length > 0)
                {
                    // key must include its separator, because the new line is key + val:
                    // SaveSetting("PORT:", "2000") turns "PORT:10578" into "PORT:2000". Only the
                    // first matching line is changed.
                    if (settings[i].StartsWith(key, StringComparison.Ordinal))
                    {
                        string[] settAndComment = settings[i].Split(new string[] { "//" }, StringSplitOptions.None); // if there are comments, store them first
                        string comment = "";
                        //udrzovani zarovnani komentaru
                        if (settAndComment.Length > 1)
                        {
                            string noKomentPart = settAndComment[0];
                            // t counts the tabs just before the "//", and the loop below re-emits
                            // them. For key "PORT:" and value "2000", "PORT:10578\t\t// note"
                            // becomes "PORT:2000\t\t// note".
                            int t=0;
                            for (t = 0; t < noKomentPart.Length; t++)
                            {
                                if (noKomentPart[noKomentPart.Length - 1 - t] != '\t')
                                {
                                    break;
                                }
                            }
                            while(t-- !=0)
                            {
                                comment+="\t";
                            }
                            comment += "//" + settAndComment[1];
                        }
                        settings[i] = key + val + comment; // overwrite
                        setting_found = true;
                        break;
                    }
                }
            }
            if (!setting_found)
            {
                // A new key is appended at the end of the file, with no comment or alignment.
                settings.Add(key + val); // does not exist, create new one
            }

            // Write new file
            StreamWriter newfile = new StreamWriter(pathw);
            foreach (string s in settings)
            {
                newfile.WriteLine(s);
            }
            newfile.Dispose();
            newfile.Close();
        }

        /// <summary>
        /// Each enabled log gets a new file named by the time to the second. FileMode.Create
        /// truncates an existing file of the same name, so two calls within one second share a
        /// file.
        /// </summary>
        public void SetupLogging()
        {
            string p = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + "WLAN Loader";
            if (gc_save_log)
            {
                System.IO.Directory.CreateDirectory(p + "\\logs\\loader");
                FileStream fs = new FileStream(p + "\\logs\\loader\\L_" + DateTime.Now.ToString("yy-MM-dd-HH-mm-ss") + "_log.txt", FileMode.Create);
                StreamWriter sw = new StreamWriter(fs);
                sw.AutoFlush = true;
                // From here on, every Console.WriteLine in the process goes to this file,
                // including the timestamped lines from this class and the socket code.
                Console.SetOut(sw);
                Console.SetError(sw);
            }

            if (gc_save_module_log)
            {
                System.IO.Directory.CreateDirectory(p + "\\logs\\module");
                FileStream fs = new FileStream(p + "\\logs\\module\\M_" + DateTime.Now.ToString("yy-MM-dd-HH-mm-ss") + "_log.txt", FileMode.Create);
                // AutoFlush, as for the program log, so each module log line reaches the disk at
                // once.
                module_log_writer = new StreamWriter(fs);
                module_log_writer.AutoFlush = true;
            }
        }

        private void OpenFolder(string folderPath)
        {
            // Returns silently if the folder is absent, for example before SetupLogging has
            // created any log folder.
            if (!Directory.Exists(folderPath)){return;}
            ProcessStartInfo startInfo = new ProcessStartInfo
            {
                Arguments = folderPath,
                FileName = "explorer.exe"
            };

            Process.Start(startInfo);
        }

        public void OpenLogsFolder()
        {
			OpenFolder(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WLAN Loader" + "\\logs");
        }

		public static string GetStringForSSID(Wlan.Dot11Ssid ssid)
		{
			// Decodes only the first SSIDLength bytes. ASCII maps any byte above 0x7F to '?', so
			// non-ASCII SSIDs do not round-trip.
			return Encoding.ASCII.GetString(ssid.SSID, 0, (int)ssid.SSIDLength);
		}

        public void WifiConnect(WifiNetwork wifitoConnect)
        {
            if(client !=null)
            {
                foreach (WlanClient.WlanInterface wlanIface in client.Interfaces)
                {
                    // If no interface has the network's interface name, nothing happens.
                    if (String.Compare(wlanIface.InterfaceName, wifitoConnect.wifiIFName) == 0)
                    {
                        foreach (Wlan.WlanProfileInfo profileInfo in wlanIface.GetProfiles())
                        {
                            string name = profileInfo.profileName; // this is typically the network's SSID
                            string profileXml = wlanIface.GetProfileXml(profileInfo.profileName);

                            // connect to known AP?
							if (String.Compare(name, wifitoConnect.profileName) == 0)
                            {
								// The saved profile's own XML is written back with overwrite
								// before connecting by that profile name.
								wlanIface.SetProfile(Wlan.WlanProfileFlags.AllUser, profileXml, true);
								wlanIface.Connect(Wlan.WlanConnectionMode.Profile, Wlan.Dot11BssType.Any, name);
                                return;
                            }
                        }

                            // .. or new ? (no saved profile has that name)
							string ssid = wifitoConnect.ssid;
							// With no saved profile of that name, an open profile with no
							// encryption is created under the SSID and used to connect. A secured
							// network without a saved profile is therefore tried as open.
							string openProfileXml = 
								string.Format("<?xml version=\"1.0\"?><WLANProfile xmlns=\"http://www.microsoft.com/networking/WLAN/profile/v1\"><name>{0}</name><SSIDConfig><SSID><name>{0}</name></SSID></SSIDConfig><connectionType>ESS</connectionType><MSM><security><authEncryption><authentication>open</authentication><encryption>none</encryption><useOneX>false</useOneX></authEncryption></security></MSM></WLANProfile>",
							ssid);
							wlanIface.SetProfile(Wlan.WlanProfileFlags.AllUser, openProfileXml, true);
							wlanIface.Connect(Wlan.WlanConnectionMode.Profile, Wlan.Dot11BssType.Any, ssid);
                    }
                }
            }
        }

        /// <summary>
        /// Waits for each interface's scan in turn. worker may be null, and then nothing can end
        /// the wait early; a pending cancellation returns before the remaining interfaces are
        /// scanned.
        /// </summary>
        public void WifiScan(BackgroundWorker worker)
        {
            Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > Scaning for wifi networks");
            if (client != null)
            {
                foreach (WlanClient.WlanInterface wlanIface in client.Interfaces)
                {
                    if (!wlanIface.scaning)
                    {
                        wlanIface.Scan();
                    }
                    while (wlanIface.scaning)
                    {
                        if (worker != null)
                        {
                            if (worker.CancellationPending)
                            {
                                return;
                            }
                        }
                    }
                }
            }
        }

        public void WifiCollectScaned()
        {
            // Cleared even when client is null, so a call without a client leaves the list empty.
            wifis.Clear();
            if (client != null)
            {
                foreach (WlanClient.WlanInterface wlanIface in client.Interfaces)
                {
                    // scan networks
                    Wlan.WlanAvailableNetwork[] networks = wlanIface.GetAvailableNetworkList(0);
                    foreach (Wlan.WlanAvailableNetwork network in networks)
                    {
                        bool conn = true;
                        bool prof = true;
                        bool sec = true;
                        if ((network.flags & Wlan.WlanAvailableNetworkFlags.Connected) == 0)
                        {
                            conn = false;
                        }

                        if ((network.flags & Wlan.WlanAvailableNetworkFlags.HasProfile) == 0)
                        {
                            prof = false;
                        }
                        if (!network.securityEnabled)
                        {
                            sec = false;
                        }
                        bool found = false;
                        WifiNetwork wifiofound = new WifiNetwork(wlanIface.InterfaceName, GetStringForSSID(network.dot11Ssid), conn, prof, sec, network.profileName);
                        
                        // Only SSIDs containing this text become device candidates; every other
                        // network is considered only for lastConnected.
                        if (wifiofound.ssid.Contains("Lanlenix"))
                        {
                            foreach (WifiNetwork w in wifis)
                            {
                                if (w.Compare(wifiofound))
                                {
                                    found = true;
                                    // When the same network appears again with a profile, only
                                    // profileName is copied onto the stored entry; its haveProfile
                                    // value is left as it was.
                                    if ((w.haveProfile == false) && (wifiofound.haveProfile == true))  //pokud ve vetvi foreach ve vypisu tohoto foreach jsme nasli prcnute SSID
                                    {
                                        w.profileName = wifiofound.profileName;                     //a scanovaci vec ma profil, tak jej uchovame
                                    }
                                }
                            }

                            if (!found)
                            {
                                wifis.Add(wifiofound);
                            }
                        }
                        else
                        {
                            if ((wifiofound.connected == true) && (wifiofound.haveProfile == true))
                            {
                                lastConnected = wifiofound;
                            }
                        }
                    }
                    // Reset on every interface pass, so any earlier selection is void after a
                    // rescan.
                    selectedWl800 = null;
                }
            }
        }
              
        /// <summary>
        /// Runs three stages on the worker thread: join the WiFi network, open the socket,
        /// register. It returns true only when registration sets MyIpIf.ready. worker is used
        /// directly and must not be null. Cancellation is checked in each wait loop and returns
        /// false.
        /// </summary>
        public bool WifiConnectToDevice(BackgroundWorker worker, WifiNetwork n, string direct_conn_ip, string port)
        {
            bool scan = false;

            bool wifi_ok = true;
            bool overal_ok = false;
            
            if (client != null)
            {
                if ((n != null))
                {
                    // The join stage runs only for a network not already marked connected.
                    // Otherwise wifi_ok stays true and control goes straight to the socket stage.
                    if (n.connected == false)
                    {
                        wifi_ok = false;
                                    
                        Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > Connecting to selected wifi AP");
                        worker.ReportProgress(0, "Connecting to WiFi AP..");

                        Thread.Sleep(3000);

                        WifiConnect(n);

						Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > Waiting connect to selected AP");
                        int count = 0;
						// Each pass rescans the network's interface and looks for its SSID with
						// the Connected flag. The fifth pass without a match ends the wait with
						// wifi_ok set anyway, so the socket attempt still follows.
						while (!scan)
                        {
                            foreach (WlanClient.WlanInterface wlanIface in client.Interfaces)
                            {
								if (String.Compare(n.wifiIFName, wlanIface.InterfaceName) == 0)
								{

									Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " >  scan:{0}", count.ToString());

									wlanIface.Scan();
									while (wlanIface.scaning)
									{
										Thread.Sleep(1);
										if (worker.CancellationPending)
										{
											return overal_ok;
										}
									}

									// scan networks
									Wlan.WlanAvailableNetwork[] networks = wlanIface.GetAvailableNetworkList(0);
									foreach (Wlan.WlanAvailableNetwork network in networks)
									{
										bool conn = true;
										if ((network.flags & Wlan.WlanAvailableNetworkFlags.Connected) == 0)
										{
											conn = false;
										}

										if ((String.Compare(n.wifiIFName, wlanIface.InterfaceName) == 0) && (String.Compare(n.ssid, GetStringForSSID(network.dot11Ssid)) == 0) && (conn == true))
										{
											wifi_ok = true;
											scan = true;
											n.connected = true;
											break;
										}
									}
								}
                            }
							// Counted per pass, so a pass that finds no such interface ends too.
							count++;
							if (count >= 5)
							{
								scan = true;
								wifi_ok = true;
								Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > Connecting to AP failed - ignoring it (in most cases it is connected but win do not indicate)");
							}
							

                        }

                    }
                }
            }

            if (wifi_ok)
            {
				Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > Connected to selected AP");

                if(MyIpIf.connected == false)
                {
                    Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > Connecting to socket");
                    worker.ReportProgress(0, "Connecting to device..");

                    Thread.Sleep(1000);

                    int connf = 0;
                    // A null direct_conn_ip selects the access point path, which uses n.ssid, so n
                    // must be set in that case.
                    if (direct_conn_ip == null)
                    {
                        MyIpIf.ConnectAP(port, n.ssid);
                    }
                    else
                    {
                        MyIpIf.ConnectDirect(direct_conn_ip, port);
                    }
                    
                    // Polls every 10 ms. connf counts polls, not attempts: five polls in which
                    // MyIpIf has failed or stopped connecting without being connected end the
                    // stage, about 50 ms after the first such poll.
                    while (!MyIpIf.connected)
                    {
                        Thread.Sleep(10);

                        if ((MyIpIf.connfailed == true) || (MyIpIf.connecting == false))
                        {
                            if (MyIpIf.connected == false)  //pri vnitrnim pokusu nebude null, potvrdi se uspech a objevi se AP modu
                            {
                                connf++;
                                if (connf >= 5)
                                {
                                    worker.ReportProgress(0, "Failed.");
                                    Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > Connection to socked failed . Connfailed=" + MyIpIf.connfailed +" connecting=" + MyIpIf.connecting);
                                    return overal_ok;
                                }
                            }
                        }
                        if (worker.CancellationPending)
                        {
                            return overal_ok;
                        }
                    }

                    Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > Socked connected");
                    Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > Waiting READY");

                    Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > READY received");
                }  //pokusomconnect
                else
                {
                    Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > Socket already connected and ready received");
                }

                //jsme online a ready, nyni chceme zaregistrovat 
                Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > Registering");
                worker.ReportProgress(0, "Registering on device..");

                // Register is sent even when the socket was already connected, so a repeat call
                // registers again.
                MyIpIf.Register();   
                   
                while (MyIpIf.ready == false)
                {
                    Thread.Sleep(1);

                    // Unlike the socket stage, a single poll that sees sending or connected false,
                    // while ready is still false, fails at once.
                    if ((MyIpIf.sending == false) || (MyIpIf.connected == false))
                    {
                        if (MyIpIf.ready == false)
                        {
 
                            worker.ReportProgress(0, "Failed.");

                            Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > Registration failed. Sending=" + MyIpIf.sending +" connected=" + MyIpIf.connected);
                            return overal_ok;
                        }
                    }
                    if (worker.CancellationPending)
                    {
                        return overal_ok;
                    }
                }
                
                    

                Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > Registered");
                overal_ok = true;
            }
            else
            {
                Console.WriteLine(DateTime.Now.ToString("HH-mm-ss") + " > Connection to AP failed");
                worker.ReportProgress(0, "Failed.");
            }
            return overal_ok;
        }
    }
}
