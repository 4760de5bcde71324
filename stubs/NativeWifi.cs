// Stand-in for the outside managed Wi-Fi library (namespace NativeWifi). These machines have no
// Wi-Fi adapter, so one interface ("Wi-Fi") sees the networks listed in the environment variable
// WLAN_SSIDS, comma-separated: the first is the home network, connected and with a profile; the
// others (the device's access point) are open and have none. With WLAN_SSIDS unset there is no
// adapter and new WlanClient() throws, as the library does when the WLAN service is missing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading;

namespace NativeWifi
{
    public static class Wlan
    {
        public struct Dot11Ssid
        {
            public uint SSIDLength;
            public byte[] SSID;
        }

        [Flags]
        public enum WlanAvailableNetworkFlags
        {
            Connected = 1,
            HasProfile = 2
        }

        public enum WlanGetAvailableNetworkFlags { }

        public struct WlanAvailableNetwork
        {
            public string profileName;
            public Dot11Ssid dot11Ssid;
            public bool securityEnabled;
            public WlanAvailableNetworkFlags flags;
        }

        public struct WlanProfileInfo
        {
            public string profileName;
        }

        public enum WlanProfileFlags { AllUser = 0 }
        public enum WlanConnectionMode { Profile = 0 }
        public enum Dot11BssType { Any = 3 }
    }

    public class WlanClient
    {
        public class WlanInterface
        {
            class Network { public string Ssid; public bool Connected; }

            readonly List<Network> networks;
            readonly Dictionary<string, string> profiles = new Dictionary<string, string>();
            volatile bool scanning;

            internal WlanInterface(string[] ssids)
            {
                networks = ssids.Select(s => new Network { Ssid = s }).ToList();
                networks[0].Connected = true;
                profiles[ssids[0]] = ProfileXml(ssids[0]);
            }

            public string InterfaceName { get { return "Wi-Fi"; } }

            public bool scaning { get { return scanning; } }

            public void Scan()
            {
                scanning = true;
                ThreadPool.QueueUserWorkItem(o => { Thread.Sleep(200); scanning = false; });
            }

            public Wlan.WlanAvailableNetwork[] GetAvailableNetworkList(Wlan.WlanGetAvailableNetworkFlags flags)
            {
                lock (networks)
                    return networks.Select(n =>
                    {
                        byte[] b = Encoding.ASCII.GetBytes(n.Ssid);
                        Array.Resize(ref b, 32);
                        Wlan.WlanAvailableNetwork a = new Wlan.WlanAvailableNetwork();
                        a.dot11Ssid.SSID = b;
                        a.dot11Ssid.SSIDLength = (uint)n.Ssid.Length;
                        a.securityEnabled = n == networks[0];
                        a.profileName = profiles.ContainsKey(n.Ssid) ? n.Ssid : "";
                        if (n.Connected) a.flags |= Wlan.WlanAvailableNetworkFlags.Connected;
                        if (profiles.ContainsKey(n.Ssid)) a.flags |= Wlan.WlanAvailableNetworkFlags.HasProfile;
                        return a;
                    }).ToArray();
            }

            public Wlan.WlanProfileInfo[] GetProfiles()
            {
                lock (networks)
                    return profiles.Keys.Select(k => new Wlan.WlanProfileInfo { profileName = k }).ToArray();
            }

            public string GetProfileXml(string profileName)
            {
                // An unknown profile name throws KeyNotFoundException here, while the library
                // throws a Win32Exception for the failed WlanGetProfile call.
                lock (networks) return profiles[profileName];
            }

            public void SetProfile(Wlan.WlanProfileFlags flags, string profileXml, bool overwrite)
            {
                string name = profileXml.Split(new[] { "<name>" }, StringSplitOptions.None)[1].Split('<')[0];
                lock (networks)
                    if (overwrite || !profiles.ContainsKey(name)) profiles[name] = profileXml;
            }

            /// <summary>
            /// The switch takes effect before Connect returns, while the library's WlanConnect only
            /// starts a connection that completes later.
            /// </summary>
            public void Connect(Wlan.WlanConnectionMode mode, Wlan.Dot11BssType bssType, string profile)
            {
                lock (networks)
                {
                    Network target = networks.FirstOrDefault(n => n.Ssid == profile);
                    if (target == null || !profiles.ContainsKey(profile)) return;
                    foreach (Network n in networks) n.Connected = n == target;
                }
            }

            static string ProfileXml(string ssid)
            {
                return "<?xml version=\"1.0\"?><WLANProfile><name>" + ssid + "</name></WLANProfile>";
            }
        }

        readonly WlanInterface[] interfaces;

        public WlanClient()
        {
            string ssids = Environment.GetEnvironmentVariable("WLAN_SSIDS");
            if (string.IsNullOrEmpty(ssids))
                throw new Win32Exception(1062);
            interfaces = new[] { new WlanInterface(ssids.Split(',')) };
        }

        public WlanInterface[] Interfaces { get { return interfaces; } }
    }
}
