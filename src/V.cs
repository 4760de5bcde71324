/*
 * Tests a text value against a kind chosen at construction. Min and Max are inclusive value bounds
 * for number and hexnumber and inclusive length bounds for str and hexstr; ip and mac ignore them.
 * Any exception thrown while parsing is caught and counted as invalid.
 */
using System;

namespace WL800_Loader
{
    public class V
    {
        public enum Type
        {
            number,
            hexnumber,
            ip,
            str,
            hexstr,
            mac
        }

        /// <summary>
        /// SettToIFLink.Check also uses these two as a list-index range, with Max exclusive.
        /// </summary>
        public int Min;
        public int Max;
        Type Typ;

        public V(int min, int max, Type t)
        {
            Min = min;
            Max = max;
            Typ = t;
        }

        public bool Check(string s)
        {
            bool rez = false;

            try
            {
                switch (Typ)
                {
                    case Type.number:
                        // For example, with Min 1 and Max 65535, "80" passes, "0" fails, and "abc"
                        // throws and fails.
                        int i = Convert.ToInt32(s);
                        if (i <= Max && i >= Min)
                            rez = true;
                        break;

                    case Type.hexnumber:
                        // Parsed as hex. A negative or non-hex value throws and so counts as invalid.
                        uint hi = Convert.ToUInt32(s, 16);
                        // Comparing a uint with an int promotes both to long, so values above
                        // int.MaxValue compare correctly.
                        if (hi <= Max && hi >= Min)
                            rez = true;
                        break;

                    case Type.str:
                        if (s.Length <= Max && s.Length >= Min)
                            rez = true;
                        break;

                    case Type.hexstr:
                        if (s.Length <= Max && s.Length >= Min)
                        {
                            rez = true;
                            // Any character outside 0-9, a-f and A-F fails the value; an empty
                            // string passes when Min is 0.
                            foreach (char c in s)
                            {
                                if (!(
                                    (c >= '0' && c <= '9') ||
                                    (c >= 'a' && c <= 'f') ||
                                    (c >= 'A' && c <= 'F'))
                                )
                                    rez = false;
                            }
                        }
                        break;

                    case Type.ip:
                        string[] ips = s.Split('.');
                        if (ips.Length == 4)
                        {
                            foreach (string t in ips)
                                Convert.ToByte(t);
                            rez = true;
                        }
                        break;

                    case Type.mac:
                        s = s.Replace("-", "");
                        s = s.Replace(" ", "");
                        try
                        {
                            // The value must fit in 48 bits after separators are removed; shorter
                            // digit strings also pass.
                            if (Convert.ToUInt64(s, 16) <= 0xFFFFFFFFFFFF)
                                rez = true;
                        }
                        catch { }
                        break;
                }
            }
            catch { }

            return rez;
        }
    }
}
