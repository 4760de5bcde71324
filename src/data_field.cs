using System;
using System.Linq;

namespace WL800_Loader
{
    /// <summary>
    /// Builds and reads flat record streams ([u16 length][u16 type][value], see USEP).
    /// </summary>
    public static class data_field
    {
        /// <summary>
        /// Appends a request record: the type without a value.
        /// </summary>
        public static byte[] Apend(byte[] data, ushort type)
        {
            return Apend(data, type, null);
        }

        public static byte[] Apend(byte[] data, ushort type, byte[] value)
        {
            int vl = value == null ? 0 : value.Length;
            byte[] r = new byte[data.Length + 4 + vl];
            Array.Copy(data, r, data.Length);
            Array.Copy(BitConverter.GetBytes((ushort)(2 + vl)), 0, r, data.Length, 2);
            Array.Copy(BitConverter.GetBytes(type), 0, r, data.Length + 2, 2);
            if (vl > 0) Array.Copy(value, 0, r, data.Length + 4, vl);
            return r;
        }

        /// <summary>
        /// The value of the first top-level record of this type, or null.
        /// </summary>
        public static byte[] Extract(byte[] data, int type)
        {
            u_pack f = UP.getFields(data, 0, data.Length).FirstOrDefault(p => (p.type & ~USEP.CONTAINER) == type);
            return f == null ? null : f.data;
        }

        /// <summary>
        /// A USB report carries a part in the compact form [u8 length][u8 type][value] (length
        /// counting type and value), ended by a zero length or the report's end; this returns the
        /// same records in the normal form.
        /// </summary>
        public static byte[] Convert1BTo2BFormat(byte[] report, int offset)
        {
            byte[] r = new byte[0];
            for (int i = offset; i + 2 <= report.Length; )
            {
                int len = report[i];
                if (len < 1 || i + 1 + len > report.Length) break;
                byte[] v = new byte[len - 1];
                Array.Copy(report, i + 2, v, 0, v.Length);
                r = Apend(r, report[i + 1], v);
                i += 1 + len;
            }
            return r;
        }
    }
}
