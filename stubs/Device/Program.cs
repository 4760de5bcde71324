// Stand-in for the device (and the USB test jig) on 127.0.0.1. Options:
//   --port N        KRBP TCP port (10578)          --usb N      USB HID channel port (10600)
//   --settings F    initial settings (settings.txt beside the program)
//   --name S --serial S --sn N --modem S          identity (info 7, USB strings, info 9, info 0xA)
//   --part N        largest TCP answer part (256)  --inputs HEX  inputs reported in test mode (1F)
//   --voltage N     supply in tenths of a volt (130)  --jig-volts F  jig supply (13.0)
//   --modem-silent  the modem never answers        --pc-pass N  control panel PC password (1234)
//   --no-usb-device / --no-jig   nothing of that kind plugged in
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace DeviceStandIn
{
    static class Program
    {
        // Accepts connections on 127.0.0.1:port, each served by session on a thread of its own.
        public static void Listen(int port, Action<TcpClient> session)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient c = listener.AcceptTcpClient();
                    new Thread(() => session(c)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        static void Main(string[] args)
        {
            DeviceState dev = new DeviceState();
            int port = 10578, usb = 10600;
            string settings = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings.txt");
            UsbSide usbSide = null;
            bool plugged = true, jig = true;
            float jigVolts = 13.0f;
            for (int i = 0; i < args.Length; i++)
            {
                string v = i + 1 < args.Length ? args[i + 1] : "";
                switch (args[i])
                {
                    case "--port": port = int.Parse(v); i++; break;
                    case "--usb": usb = int.Parse(v); i++; break;
                    case "--settings": settings = v; i++; break;
                    case "--name": dev.Name = v; i++; break;
                    case "--serial": dev.Serial = v; i++; break;
                    case "--sn": dev.Sn = uint.Parse(v); i++; break;
                    case "--modem": dev.Modem = v; i++; break;
                    case "--part": dev.TcpPartSize = ushort.Parse(v); i++; break;
                    case "--inputs": dev.InputsMask = Convert.ToByte(v, 16); i++; break;
                    case "--voltage": dev.Voltage = byte.Parse(v); i++; break;
                    case "--jig-volts": jigVolts = float.Parse(v, System.Globalization.CultureInfo.InvariantCulture); i++; break;
                    case "--modem-silent": dev.ModemSilent = true; break;
                    case "--pc-pass": dev.PanelPass = v; i++; break;
                    case "--no-usb-device": plugged = false; break;
                    case "--no-jig": jig = false; break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return;
                }
            }
            dev.Load(settings);
            new TcpSide(dev, port).Start();
            usbSide = new UsbSide(dev, usb) { Plugged = plugged, JigPlugged = jig, JigVolts = jigVolts };
            usbSide.Start();
            Console.WriteLine("device stand-in: TCP 127.0.0.1:" + port + ", USB channel 127.0.0.1:" + usb);
            while (true)
            {
                Thread.Sleep(1000);
                dev.Tick();
            }
        }
    }
}
