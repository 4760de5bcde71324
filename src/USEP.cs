using System;
using System.Collections.Generic;
using System.Linq;

namespace WL800_Loader
{
    /// <summary>
    /// Setting types that the program names in code.
    /// </summary>
    public enum SETTINGS : ushort
    {
        USETH_DHCP_ENA = 0x80,
        USETH_DHCP_1_UNIT = 0x00,
        USETH_DHCP_1_IF_ID = 0x02
    }

    /// <summary>
    /// The settings record format, shared by every transport.
    /// A record is [u16 LE length][u16 LE type][value]; the length counts type and value. A type
    /// with bit 0x8000 set marks a container whose value is the records of its children; a record
    /// with length 2 has no value (a request for that type). A zero length ends a stream, so
    /// filler after the records is ignored.
    /// A multi-part answer sends the record stream cut into chunks; each part is itself a record
    /// stream: field 1 = last flag (1 byte, 1 on the last part), field 2 = part number (u16,
    /// counting from 1), field 3 = the chunk.
    /// A write is sent as parts that each hold whole records; a container too big for one part
    /// is sent as several containers of the same type, each with some of its children.
    /// </summary>
    public static class USEP
    {
        public const ushort CONTAINER = 0x8000;

        public static List<usep_field> GetFieldsFromData(List<byte[]> data)
        {
            byte[] all = data.SelectMany(b => b).ToArray();
            return Parse(all, 0, all.Length);
        }

        static List<usep_field> Parse(byte[] d, int start, int end)
        {
            List<usep_field> r = new List<usep_field>();
            foreach (u_pack p in UP.getFields(d, start, end - start))
            {
                if ((p.type & CONTAINER) != 0)
                    r.Add(new usep_field((ushort)(p.type & ~CONTAINER), false, true, false, Parse(p.data, 0, p.data.Length).Cast<object>().ToList()));
                else
                    r.Add(new usep_field(p.type, false, false, false, new List<object>() { p.data }));
            }
            return r;
        }

        static byte[] Record(usep_field f)
        {
            if (!f.havechild)
                return data_field.Apend(new byte[0], f.type, f.getBytes());
            return data_field.Apend(new byte[0], (ushort)(f.type | CONTAINER), f.Children.SelectMany(Record).ToArray());
        }

        /// <summary>
        /// Whole records in parts of at most maxPartLen bytes, or null when a single value does
        /// not fit a part.
        /// </summary>
        public static List<byte[]> GetDataFromFields(List<usep_field> fields, int maxPartLen)
        {
            List<byte[]> recs = new List<byte[]>();
            foreach (usep_field f in fields)
            {
                List<byte[]> fr = Split(f, maxPartLen);
                if (fr == null) return null;
                recs.AddRange(fr);
            }
            List<byte[]> parts = new List<byte[]>();
            byte[] cur = new byte[0];
            foreach (byte[] r in recs)
            {
                if (cur.Length + r.Length > maxPartLen)
                {
                    parts.Add(cur);
                    cur = new byte[0];
                }
                cur = cur.Concat(r).ToArray();
            }
            if (cur.Length > 0) parts.Add(cur);
            return parts;
        }

        /// <summary>
        /// One field as records of at most max bytes each.
        /// </summary>
        static List<byte[]> Split(usep_field f, int max)
        {
            byte[] whole = Record(f);
            if (whole.Length <= max) return new List<byte[]>() { whole };
            if (!f.havechild || max <= 4) return null;
            List<byte[]> r = new List<byte[]>();
            byte[] body = new byte[0];
            foreach (usep_field ch in f.Children)
            {
                List<byte[]> chr = Split(ch, max - 4);
                if (chr == null) return null;
                foreach (byte[] c in chr)
                {
                    if (body.Length > 0 && body.Length + c.Length > max - 4)
                    {
                        r.Add(data_field.Apend(new byte[0], (ushort)(f.type | CONTAINER), body));
                        body = new byte[0];
                    }
                    body = body.Concat(c).ToArray();
                }
            }
            if (body.Length > 0) r.Add(data_field.Apend(new byte[0], (ushort)(f.type | CONTAINER), body));
            return r;
        }

        public static int GetPartNumber(byte[] part)
        {
            byte[] n = data_field.Extract(part, 2);
            return n != null && n.Length == 2 ? BitConverter.ToUInt16(n, 0) : -1;
        }

        public static bool IsThisFirstDataPart(byte[] part)
        {
            return GetPartNumber(part) == 1;
        }

        public static bool IsThisLastDataPart(byte[] part)
        {
            byte[] l = data_field.Extract(part, 1);
            return l != null && l.Length == 1 && l[0] != 0;
        }

        public static bool HaveThisPart(byte[] part, List<byte[]> parts)
        {
            return parts.Any(p => GetPartNumber(p) == GetPartNumber(part));
        }

        public static bool LastDataPartReceived(List<byte[]> parts)
        {
            return parts.Any(IsThisLastDataPart);
        }

        /// <summary>
        /// The chunks of parts 1..last in order, or null with err set when one is missing.
        /// </summary>
        public static List<byte[]> ExtractDataParts(List<byte[]> parts, ref string err)
        {
            byte[] last = parts.FirstOrDefault(IsThisLastDataPart);
            if (last == null)
            {
                err = "Last part not received";
                return null;
            }
            List<byte[]> r = new List<byte[]>();
            for (int n = 1; n <= GetPartNumber(last); n++)
            {
                byte[] p = parts.FirstOrDefault(x => GetPartNumber(x) == n);
                byte[] c = p == null ? null : data_field.Extract(p, 3);
                if (c == null)
                {
                    err = "Part " + n + " not received";
                    return null;
                }
                r.Add(c);
            }
            return r;
        }

        /// <summary>
        /// The device describes the types it supports as a record tree without values.
        /// </summary>
        public static List<usep_field> GetSupportedFromData(List<byte[]> data)
        {
            return GetFieldsFromData(data);
        }

        /// <summary>
        /// Hex text ("0AFF") to bytes.
        /// </summary>
        public static byte[] StringToByteArray(string hex)
        {
            byte[] r = new byte[hex.Length / 2];
            for (int i = 0; i < r.Length; i++)
                r[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            return r;
        }
    }
}
