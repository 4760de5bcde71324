using System;
using System.Collections.Generic;
using System.Linq;

namespace WL800_Loader
{
    /// <summary>
    /// Request types of the serial link. Answers: 0x0001 success, 0x0002 error (data[0] = code),
    /// 0x0003 device info, 0x0008/0x0009 supported types (single/in parts), 0x000A info or table
    /// in one part, 0x000B table in parts.
    /// </summary>
    public enum RQ_TYPE : ushort
    {
        GET_CONN = 3,
        GET_PAR = 10,
        SET_PAR = 12
    }

    /// <summary>
    /// Sub-fields of the device-info answer (0x0003). Those that TCP info also carries have the
    /// same numbers as the info types there.
    /// </summary>
    public enum USEP_ID : ushort
    {
        prt_max_size = 2,
        fw_version = 3,
        prod_data = 4,
        dev_name = 7,
        sn = 9,
        minfw_version = 0x10,
        boot_loader_version = 0x11,
        flash_start_addr = 0x12,
        flash_end_addr = 0x13,
        page_size = 0x14,
        prt_size = 0x15
    }

    /// <summary>
    /// One field of a serial frame.
    /// </summary>
    public class u_pack
    {
        public ushort type;
        public byte[] data;

        public u_pack(ushort type, byte[] data, int offset, int len)
        {
            this.type = type;
            this.data = new byte[len];
            if (len > 0) Array.Copy(data, offset, this.data, 0, len);
        }
    }

    /// <summary>
    /// Serial frames: [u16 LE body length][body]. The body is fields [u16 LE length][u16 LE type]
    /// [data] (the length counting type and data) followed by one check byte, the sum of the
    /// field bytes modulo 256.
    /// </summary>
    public static class UP
    {
        public static byte[] getRqPacket(List<u_pack> fields)
        {
            byte[] body = new byte[0];
            foreach (u_pack f in fields)
                body = data_field.Apend(body, f.type, f.data);
            byte[] r = new byte[body.Length + 3];
            Array.Copy(BitConverter.GetBytes((ushort)(body.Length + 1)), r, 2);
            Array.Copy(body, 0, r, 2, body.Length);
            r[r.Length - 1] = (byte)body.Sum(b => b);
            return r;
        }

        /// <summary>
        /// True when a whole frame has arrived and its check byte matches.
        /// </summary>
        public static bool validate(byte[] buf, int received)
        {
            if (received < 3) return false;
            int n = BitConverter.ToUInt16(buf, 0);
            if (n < 1 || received < n + 2) return false;
            byte sum = 0;
            for (int i = 2; i < n + 1; i++) sum += buf[i];
            return sum == buf[n + 1];
        }

        /// <summary>
        /// The fields of the frame at offset, len bytes long with its length prefix.
        /// </summary>
        public static List<u_pack> getRspFields(byte[] buf, int offset, int len)
        {
            return getFields(buf, offset + 2, len - 3);
        }

        /// <summary>
        /// The records of buf[offset..offset+len) in order; a zero length or a record that runs
        /// past the end stops the walk.
        /// </summary>
        public static List<u_pack> getFields(byte[] buf, int offset, int len)
        {
            List<u_pack> r = new List<u_pack>();
            int end = Math.Min(buf.Length, offset + len);
            for (int i = offset; i + 4 <= end; )
            {
                int l = BitConverter.ToUInt16(buf, i);
                if (l < 2 || i + 2 + l > end) break;
                r.Add(new u_pack(BitConverter.ToUInt16(buf, i + 2), buf, i + 4, l - 2));
                i += 2 + l;
            }
            return r;
        }

        public static List<u_pack> getFieldsOfType(ushort type, byte[] buf, int offset, int len)
        {
            return getFields(buf, offset, len).Where(f => f.type == type).ToList();
        }
    }
}
