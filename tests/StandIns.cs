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
        public readonly int Port = FreePort(), UsbPort = FreePort();
        readonly Process p;

        public DeviceProcess(string args = "")
        {
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/Device/bin/Debug/net48/Device.exe"));
            p = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" --port " + Port + " --usb " + UsbPort + " " + args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            p.StandardOutput.ReadLine();
            Environment.SetEnvironmentVariable("USB_HID_HOST", "127.0.0.1:" + UsbPort);
        }

        static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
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
