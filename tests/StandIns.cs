using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace WL800_Loader.Tests
{
    /// <summary>
    /// Starts the device stand-in (stubs/Device) on free loopback ports for one test.
    /// </summary>
    sealed class DeviceProcess : IDisposable
    {
        public readonly int Port, UsbPort;
        readonly Process p;

        public DeviceProcess(string args = "")
        {
            TcpListener a = new TcpListener(IPAddress.Loopback, 0), b = new TcpListener(IPAddress.Loopback, 0);
            a.Start();
            b.Start();
            Port = ((IPEndPoint)a.LocalEndpoint).Port;
            UsbPort = ((IPEndPoint)b.LocalEndpoint).Port;
            a.Stop();
            b.Stop();
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/Device/bin/Debug/net48/Device.exe"));
            p = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" --port " + Port + " --usb " + UsbPort + " " + args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            p.StandardOutput.ReadLine();
            Environment.SetEnvironmentVariable("USB_HID_HOST", "127.0.0.1:" + UsbPort);
        }

        public void Dispose()
        {
            if (!p.HasExited) p.Kill();
            p.WaitForExit();
        }
    }

    /// <summary>
    /// Starts the production server stand-in (stubs/ProdServer) on a free loopback port and
    /// keeps what it prints.
    /// </summary>
    sealed class ProdServerProcess : IDisposable
    {
        public readonly int Port;
        public readonly System.Collections.Generic.List<string> Lines = new System.Collections.Generic.List<string>();
        readonly Process p;

        public ProdServerProcess()
        {
            Port = Pump.FreePort();
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/ProdServer/bin/Debug/net48/ProdServer.exe"));
            p = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" --port " + Port) { UseShellExecute = false, RedirectStandardOutput = true });
            p.StandardOutput.ReadLine();
            new Thread(() =>
            {
                string l;
                while ((l = p.StandardOutput.ReadLine()) != null)
                    lock (Lines) Lines.Add(l);
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            if (!p.HasExited) p.Kill();
            p.WaitForExit();
        }
    }

    static class Pump
    {
        /// <summary>
        /// A loopback port that nothing listens on now.
        /// </summary>
        public static int FreePort()
        {
            TcpListener a = new TcpListener(IPAddress.Loopback, 0);
            a.Start();
            int port = ((IPEndPoint)a.LocalEndpoint).Port;
            a.Stop();
            return port;
        }

        /// <summary>
        /// Runs the message loop until the condition holds; false after the timeout.
        /// </summary>
        public static bool Until(Func<bool> cond, int ms = 15000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!cond())
            {
                if (sw.ElapsedMilliseconds > ms) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }
    }
}

namespace WL800_Loader.Tests
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// The program's main window as Program builds it, from a settings file written beside the
    /// program; message boxes are answered with OK and their texts kept in Messages.
    /// </summary>
    sealed class App : IDisposable
    {
        public readonly Form1 Form;
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// The file name the next open or save dialog is answered with.
        /// </summary>
        public string NextFile;
        readonly System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
        // Under Mono the window puts its synchronization context on every thread that touches
        // it, pool threads too (the program's modem timer does), and Mono's web requests then
        // wait on a thread that never takes them up; the program itself uses no such context.
        static App() { WindowsFormsSynchronizationContext.AutoInstall = false; }
        static string SettingsPath { get { return Path.Combine(Application.StartupPath, "settings_local.ini"); } }

        public App(params string[] settings)
        {
            File.WriteAllLines(SettingsPath, settings);
            // The files the program reads beside itself: test templates, CID events and the label tool.
            foreach (string tpl in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "test_*.tpl").Append(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CID_Descriptions.txt")))
                File.Copy(tpl, Path.Combine(Application.StartupPath, Path.GetFileName(tpl)), true);
            Directory.CreateDirectory(Path.Combine(Application.StartupPath, "gvs"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/gvs/gvsprintc.exe"), Path.Combine(Application.StartupPath, "gvs", "gvsprintc.exe"), true);
            closer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    FieldInfo owner = f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (owner != null && owner.GetValue(f) is FileDialog fd && NextFile != null)
                    {
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fd)).Text = NextFile;
                        NextFile = null;
                        typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(fd, new object[] { null, EventArgs.Empty });
                        continue;
                    }
                    FieldInfo t = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (t == null) continue;
                    Messages.Add((string)t.GetValue(f));
                    f.DialogResult = DialogResult.OK;
                    f.Close();
                }
            };
            closer.Start();
            Form = Program.CreateMainForm();
            Form.Show();
            Pump.Until(() => false, 300);
        }

        public T Get<T>(string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(Form);
        }

        public void Set(string name, object v)
        {
            typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).SetValue(Form, v);
        }

        public object Call(string method, params object[] args)
        {
            return typeof(Form1).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(Form, args);
        }

        /// <summary>
        /// True once no write, command or factory transfer is running or waiting.
        /// </summary>
        public bool Idle { get { return (bool)Call("ComStateIDLE") && Get<object>("gc_comstate").ToString() == "IDLE"; } }

        public CoreFunc C { get { return Get<CoreFunc>("c"); } }

        /// <summary>
        /// Presses a button once it is enabled, as a user would.
        /// </summary>
        public void Click(string button)
        {
            Button b = Get<Button>(button);
            for (Control p = b.Parent; p != null; p = p.Parent)
                if (p is TabPage tp && tp.Parent is TabControl tc)
                    tc.SelectedTab = tp;
            Pump.Until(() => b.Enabled && b.Visible, 10000);
            b.PerformClick();
        }

        public string[] Tabs { get { return Get<TabControl>("tc_main").TabPages.Cast<TabPage>().Select(t => t.Name).ToArray(); } }

        public void Dispose()
        {
            closer.Stop();
            CoreFunc c = C;
            System.ComponentModel.IContainer parts = Get<System.ComponentModel.IContainer>("components");
            Form.Close();
            Form.Dispose();
            parts.Dispose();
            // The program ends with its window; here the next test goes on in the same process.
            c.gc_usb_wlanp.Dispose();
            c.gc_usb_lan800.Dispose();
            c.gc_usb_h64.Dispose();
            Pump.Until(() => false, 200);
            File.Delete(SettingsPath);
        }
    }
}

namespace WL800_Loader.Tests
{
    using System.Reflection;

    static class Dialog
    {
        public static T Ctl<T>(WifiDialogue d, string name)
        {
            return (T)typeof(WifiDialogue).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(d);
        }
    }
}
