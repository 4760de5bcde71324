// Stand-in for the outside USB HID library (namespace UsbLibrary). No HID device exists on these
// machines, so a port reaches HID devices that the device stand-in serves over TCP.
//
// The channel (the device stand-in follows it):
// - address: environment variable USB_HID_HOST ("host:port"), default 127.0.0.1:10600;
// - one TCP connection per device: the port sends its VendorId and ProductId (u16 LE each); the
//   server answers one byte, 0 = no such device (and closes), 1 = found, followed by the product
//   string and the serial number, each as a u8 length and UTF-8 bytes;
// - then both sides exchange fixed 64-byte reports. The program's buffers carry the report ID
//   in byte 0 (65 bytes), which is not sent: output reports lose it, input reports get a 0.
using System;
using System.ComponentModel;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace UsbLibrary
{
    public class DataRecievedEventArgs : EventArgs
    {
        public byte[] data;
        public DataRecievedEventArgs(byte[] data) { this.data = data; }
    }

    public delegate void DataRecievedEventHandler(object sender, DataRecievedEventArgs args);

    public class SpecifiedDevice
    {
        public const int ReportLength = 64;
        readonly TcpClient client;
        readonly NetworkStream stream;
        readonly object sendLock = new object();
        internal bool Alive = true;
        internal Action Sent;

        internal SpecifiedDevice(TcpClient client)
        {
            this.client = client;
            stream = client.GetStream();
        }

        public int OutputReportLength { get { return ReportLength + 1; } }

        public void SendData(byte[] data)
        {
            byte[] rpt = new byte[ReportLength];
            Array.Copy(data, 1, rpt, 0, Math.Min(ReportLength, data.Length - 1));
            try { lock (sendLock) stream.Write(rpt, 0, rpt.Length); }
            catch (Exception) { Alive = false; }
            Sent?.Invoke();
        }

        internal byte[] ReadReport()
        {
            byte[] rpt = new byte[ReportLength + 1];
            int got = 0;
            while (got < ReportLength)
            {
                int n = stream.Read(rpt, 1 + got, ReportLength - got);
                if (n <= 0) throw new IOException("closed");
                got += n;
            }
            return rpt;
        }

        internal void Close() { Alive = false; client.Close(); }
    }

    public class UsbHidPort : Component
    {
        public int ProductId;
        public int VendorId;
        public SpecifiedDevice SpecifiedDevice;
        public string Product_String;
        public string SerialNumber_String;

        public event EventHandler OnSpecifiedDeviceArrived;
        public event EventHandler OnSpecifiedDeviceRemoved;
        public event EventHandler OnDeviceArrived;
        public event EventHandler OnDeviceRemoved;
        public event EventHandler OnDataSend;
        public event DataRecievedEventHandler OnDataRecieved;

        System.Windows.Forms.Timer poll;

        public UsbHidPort() { }
        public UsbHidPort(IContainer container) { container.Add(this); }

        /// <summary>Device messages never come here, so the port checks presence every second.</summary>
        public void RegisterHandle(IntPtr handle)
        {
            if (poll != null) return;
            poll = new System.Windows.Forms.Timer { Interval = 1000 };
            poll.Tick += (s, e) => CheckDevicePresent();
            poll.Start();
        }

        public void ParseMessages(ref Message m) { }

        public void CheckDevicePresent()
        {
            if (SpecifiedDevice != null)
            {
                if (SpecifiedDevice.Alive) return;
                SpecifiedDevice = null;
                Product_String = null;
                SerialNumber_String = null;
                OnSpecifiedDeviceRemoved?.Invoke(this, EventArgs.Empty);
                OnDeviceRemoved?.Invoke(this, EventArgs.Empty);
                return;
            }
            SpecifiedDevice dev = Open();
            if (dev == null) return;
            SpecifiedDevice = dev;
            dev.Sent = () => OnDataSend?.Invoke(this, EventArgs.Empty);
            OnDeviceArrived?.Invoke(this, EventArgs.Empty);
            OnSpecifiedDeviceArrived?.Invoke(this, EventArgs.Empty);
            new Thread(() => ReadLoop(dev)) { IsBackground = true }.Start();
        }

        SpecifiedDevice Open()
        {
            string[] addr = (Environment.GetEnvironmentVariable("USB_HID_HOST") ?? "127.0.0.1:10600").Split(':');
            TcpClient cl = new TcpClient();
            try
            {
                cl.Connect(addr[0], int.Parse(addr[1]));
                NetworkStream s = cl.GetStream();
                s.Write(BitConverter.GetBytes((ushort)VendorId), 0, 2);
                s.Write(BitConverter.GetBytes((ushort)ProductId), 0, 2);
                if (s.ReadByte() != 1) { cl.Close(); return null; }
                string product = ReadString(s), serial = ReadString(s);
                SpecifiedDevice dev = new SpecifiedDevice(cl);
                Product_String = product;
                SerialNumber_String = serial;
                return dev;
            }
            catch (Exception)
            {
                cl.Close();
                return null;
            }
        }

        static string ReadString(NetworkStream s)
        {
            int len = s.ReadByte();
            if (len < 0) throw new IOException("closed");
            byte[] b = new byte[len];
            for (int got = 0; got < len; )
            {
                int n = s.Read(b, got, len - got);
                if (n <= 0) throw new IOException("closed");
                got += n;
            }
            return Encoding.UTF8.GetString(b);
        }

        void ReadLoop(SpecifiedDevice dev)
        {
            try
            {
                while (dev.Alive)
                    OnDataRecieved?.Invoke(this, new DataRecievedEventArgs(dev.ReadReport()));
            }
            catch (Exception) { }
            dev.Alive = false;
        }

        protected override void Dispose(bool disposing)
        {
            poll?.Dispose();
            SpecifiedDevice?.Close();
            base.Dispose(disposing);
        }
    }
}
