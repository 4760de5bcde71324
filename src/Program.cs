using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WL800_Loader
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(CreateMainForm());
        }

        /// <summary>
        /// Reads the settings, starts the logs and the Wi-Fi client and builds the main window.
        /// </summary>
        internal static Form1 CreateMainForm()
        {
            CoreFunc cf = new CoreFunc();
            // Read before the form: it takes its texts from cf.Loc.
            cf.ReadSettings();
            cf.SetupLogging();
            try
            {
                cf.CreateWlanClient();
            }
            catch (Win32Exception e)
            {
                // 5 = access denied (location access off for desktop programs); any other error
                // means no usable adapter.
                cf.gc_wifi_access_denied = e.NativeErrorCode == 5;
            }
            return new Form1(cf);
        }
    }
}
