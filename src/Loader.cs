/*
 * Declares parts of Form1: the transport choices with their combo box positions, the communication
 * states, ADC channel names, UI delegates and TestStep, which holds a step's limits, flags and
 * callbacks. Beside the form sit a hex-printing extension for byte arrays, my_loc that loads
 * localized strings from a resx file chosen by language code, plain containers for operator and
 * batch lists, and TestProfile with per-profile interface and I/O flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Threading;
using System.IO;
using System.Diagnostics.Eventing.Reader;
using System.Drawing.Printing;
using System.Xml;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Utilities;
using System.Reflection.Emit;
using System.Net.NetworkInformation;

namespace WL800_Loader
{
    public partial class Form1 : Form
    {
        private enum COM_MODE
        {
            WIFI,
            DONGLE,
            USB
        }
        // Positions of the transports in cbx_comm_mode.
        const int COM_MODE_WIFI = (int)COM_MODE.WIFI;
        const int COM_MODE_RS = (int)COM_MODE.DONGLE;
        const int COM_MODE_USB = (int)COM_MODE.USB;
        private enum COM_STATE
        {
            IDLE,
            RD,
            WR,
            RD_INFO,
            FACTORY,
            COM
        }
        private enum adcnr
		{
			UP,
			S_MYG,
			TEMP,
			INREF,
			LAMP_I,
			LOCK_I,
			UNLOCK_I
		}
        public delegate void UpdLogUIDelegate();
        public delegate void ReloadIFDelegate();
        public delegate void FailedHandlerDelegate(string err);
        public delegate void SetProgressDelegate(int prog);
        public delegate void UpdInfoUIDelegate(string dev, string sn, string pdx_pc_pass_status, string bi );
        public delegate void WLANP_DATA_RECEIVED_Delegate(byte[] InReport);

        /// <summary>
        /// Settings and callbacks of a single step; the three constructors fill different subsets
        /// and leave the rest at the initializer defaults: 3 tries, timeout 10, no delay, tag -1.
        /// </summary>
        private class TestStep
        {
            public int               TryCnt;
            public int               TryMaxCnt = 3;
            public int               Timeout = 10;
            public int               Time = 0;
            public int               DelayBeforeStart = 0;
            public int               Delay = 0;
            public int               Tag = -1;
            public Boolean           Started = false;
            public Boolean           Current = false;
            public Boolean           Passed = false;
            public Boolean           Aborted = false;
            public Func<Boolean>     ConditionCheckRutine = null;
            public Func<int>         DoneRutine = null;
            public Func<int>         StartRutine = null;
            public Func<int>         TimeoutRutine = null;
            public String            Text = "";
            public String            TextAdditional = "";
            public string            Name { get; set; }
            public int               RetryCount;

            /// <summary>
            /// With RetryCount 0 or less it allows a retry on every call. Otherwise it records
            /// RetryCount in the form's retry list once and allows a retry only when the form's
            /// delay is a multiple of it; with RetryCount 3, delays 0, 3 and 6 pass and 4 does not.
            /// </summary>
            public bool RetryNow(Form1 f)
            {
                if (RetryCount <= 0)
                    return true;
                if (!f.retry.Contains(RetryCount))
                    f.retry.Add(RetryCount);
                return (f.delay % RetryCount) == 0;
            }

            public TestStep(string name, int retry_cnt)
            {
                Name = name;
                RetryCount = retry_cnt;
                Reset();
            }

            public void Reset()
            {
                Current = false;
                Passed = false;
                Aborted = false;
            }

            /// <summary>
            /// Keeps every other field at its initializer default.
            /// </summary>
            public TestStep(String text, Func<Boolean> ok_cond, Func<int> rutine)
            {
                this.Text = text;
                this.ConditionCheckRutine = ok_cond;
                this.StartRutine = rutine;
            }
            /// <summary>
            /// delay goes to DelayBeforeStart; Delay keeps its default of 0.
            /// </summary>
            public TestStep(String stepText, Func<Boolean> stepOkCondition, Func<int> stepRutine, Func<int> stepAfterOkRutine, Func<int> timeoutRutine, int tryMaxCnt, int timeout, int delay, int tag)
            {
                this.TryMaxCnt = tryMaxCnt;
                this.Timeout   = timeout;
                this.ConditionCheckRutine = stepOkCondition;
                this.DoneRutine     = stepAfterOkRutine;
                this.StartRutine    = stepRutine;
                this.TimeoutRutine  = timeoutRutine;
                this.Text = stepText;
                this.DelayBeforeStart = delay;
                this.Tag = tag;
            }
        }
    }
    public static class ByteArrayExtentions
    { 
      /// <summary>
      /// Two uppercase hex digits and a space per byte, so {0x0A, 0xFF} gives "0A FF " with a
      /// trailing space; an empty array gives "".
      /// </summary>
      public static string PrintHex(this byte[] b)
      { 
          string s = ""; 
          foreach(byte bt in b) 
              s += bt.ToString("X2") + " "; 
          return s; 
      } 
    }

    internal class my_loc_item
    {
        public string key;
        public string text;
        public my_loc_item(string k, string t)
        {
            key = k;
            text = t;
        }
    }

    public class my_loc
    {
        List<my_loc_item> items = new List<my_loc_item>();
        /// <summary>
        /// Reads lng\res.&lt;code&gt;.resx under the application folder; without that file the list
        /// stays empty and Get falls back to the key or null.
        /// </summary>
        public my_loc(string lng_code)
        {
            items.Clear();
            if(!System.IO.File.Exists(Application.StartupPath + "\\lng\\res." + lng_code + ".resx")) return;
            XmlDocument doc = new XmlDocument();
            // No external resources are fetched while the file loads.
            doc.XmlResolver = null;
            doc.Load(Application.StartupPath + "\\lng\\res." + lng_code + ".resx");
            // Only data elements directly under the root are read.
            XmlNodeList nodes = doc.DocumentElement.SelectNodes("data");
            foreach (XmlNode node in nodes)
            {
                // Null when a data element has no name attribute; such an entry can only match a
                // null key.
                string key =  node.Attributes["name"]?.InnerText;
                // Only the value element counts, not a translator comment beside it. Line breaks
                // and spaces around the value are trimmed; tabs are kept.
                string val = (node["value"] ?? node).InnerText.Trim(new char[] { '\n', '\r', ' ' });
                items.Add(new my_loc_item(key, val));
            }
        }
        public string Get(string key) { return Get(key, true); }
        public string Get(string key, bool key_if_null)
        {
            // With duplicate keys the first entry in file order wins.
            my_loc_item item = items.FirstOrDefault(o => o.key == key);
            if (item != null) return item.text;
            if (key_if_null) return key;
            return null;
        }
    }

    public class Operatoriai
    {
        public IList<Operatorius> DarbList { get; set; }
    }

    public class Operatorius
    {
        public int tstNr { get; set; }
        public string darb { get; set; }
    }

    public class Lydrasciai
    {
        public IList<Lydrastis> gamPlamList { get; set; }
    }

    public class Lydrastis
    {
        public string lydNr { get; set; }
        public string gamName { get; set; }
        public int likesKiekis { get; set; }
        public int serNum { get; set; }
        public string uzsakovas { get; set; }
        public int lydkiekis { get; set; }
    }

    public class TestProfile
    {
        public string name;
        
        public bool usb;
        public bool uart;
        public bool lan;
        public bool wifi;
        
        public string modem_name;
        public bool useAP;

        public string template_name;

        public bool clk_in;
        public bool dat_in;
        public bool dat_out;
        public bool in1;
        public bool in2;
        public bool out1;
        public bool jumper;
        public bool button;
        public bool pmodule;
    }
}
