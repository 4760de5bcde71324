/*
 * Parses and builds framed packets made of a 16-byte header and a block. The header holds
 * protocol, version, BI, SN, pad count, encryption mode and payload length. The block holds four
 * zero bytes, SQID, a one-byte checksum, CMD, the payload and padding, and it can be encrypted
 * with MyAes128. The byte-array constructor reads one packet from the front of a receive buffer,
 * decrypts and verifies it, and reports in bytesProccessed how much of the buffer it used. The
 * field constructor fills the block through RefreshCypher, getData serialises it, and UpdateSQID
 * rebuilds the block when the sequence number changes.
 */
using System;
using System.Text;

namespace IPControl
{
    class KRBP
    {
        /// <summary>
        /// Values carried in the CMD field of the block.
        /// </summary>
        public const UInt16 CMD_AUTH = 58;
        public const UInt16 CMD_READY = 0x100;
        public const UInt16 CMD_CONTROL = 0x101;
        public const UInt16 CMD_NAMES = 0x102;
        public const UInt16 CMD_STATUS = 0x103;
        public const UInt16 CMD_TECH_INFO = 0x104;
        public const UInt16 CMD_EVENT_LOG = 0x105;

        public const UInt16 CMD_REGISTER = 0x106;
        public const UInt16 CMD_GET_TCP_USR = 0x107;
        public const UInt16 CMD_REM_TCP_USR = 0x108;
        public const UInt16 CMD_NOTIFICATION = 0x0109;

        public const UInt16 CMD_LOGIN_INST = 79;

        public const UInt16 CMD_LOGIN_USR = 80;

        public const UInt16 CMD_TRANSIT = 81;

        public const UInt16 CMD_ARE_YOU_READY = 0x010C;

        public const UInt16 CMD_TUN = 84;

        public const UInt16 CMD_REM_TCP_USR_BY_UID = 0x010D;
		
		public const UInt16 CMD_GET_SUPPORTED_SETTINGS = 0x0119;
		
		public const UInt16 CMD_GET_SUPPORTED_SETTINGS_PRT = 0x011A;
		
		public const UInt16 CMD_GET_SETTINGS = 0x011B;
		
		public const UInt16 CMD_GET_SETTINGS_PRT = 0x011C;
		
		public const UInt16 CMD_SET_SETTINGS = 0x11D;

        /// <summary>
        /// Empty after success; otherwise it holds the reason a constructor stopped early.
        /// </summary>
        public String error = "";
        private UInt32 SN;
        private UInt32 BI;
        private Byte v = 4;
        private Byte ENC;
        private Byte protocol = 0x4B;
        public UInt16 SQID;
        public UInt16 CMD;
        private Byte CS;
        private UInt32 LEN;
        private Byte PAD;
        /// <summary>
        /// Block after the header: zeros at 0-3, SQID at 4, CS at 6, CMD at 7, payload from 9, then
        /// PAD bytes. When ENC is 2 the whole block is encrypted in place.
        /// </summary>
        byte[] cypher;
        public byte[] data;
        /// <summary>
        /// True only when a constructor finished its work; getData returns null otherwise.
        /// </summary>
        public bool set;
        /// <summary>
        /// Input bytes the parsing constructor consumed: the full packet size on success, the whole
        /// buffer on most failures, and zero when the packet is incomplete.
        /// </summary>
        public UInt32 bytesProccessed;
        private byte[] KEY;


        public KRBP(Byte[] d, Byte[] key)
        {
            set = false;
            error = "";
            bytesProccessed = 0;
            if (d == null)
            {
                error = "no input";
                return;
            }
            // 25 bytes is the smallest packet: the 16-byte header plus the 9 fixed block bytes.
            if (d.Length < 25)
            {
                error = "to short, krbp header missing";
                return;
            }
            protocol = d[0];
            v = d[1];
            // Multi-byte fields are read in the host's byte order, as BitConverter uses it.
            BI = BitConverter.ToUInt32(d, 2);
            SN = BitConverter.ToUInt32(d, 6);
            ENC = d[11];
            PAD = d[10];
            LEN = BitConverter.ToUInt32(d, 12);
            

            // An impossible length leaves no way to find the next packet, so the whole buffer is
            // marked consumed.
            if (LEN > 65535)
            {
                error = "packet corrupted LEN>65KB";
                bytesProccessed = (UInt32)d.Length;
                return;
            }

            cypher = new Byte[LEN + 9 + PAD];

            // Unlike the other failures, bytesProccessed stays zero here, so no input is consumed.
            if (d.Length - 16 < cypher.Length)
            {
                error = "to short, not full packet received";
                return;
            }
            Array.Copy(d, 16, cypher, 0, cypher.Length);


            if ((ENC != 0) && key == null)
            {
                error = "no key";
                bytesProccessed = (UInt32)d.Length;
                return;
            }
            KEY = key;
            // Only mode 0 (plain) and mode 2 are accepted when parsing.
            switch (ENC)
            {
                case 0:
                    {
                        break;
                    }
                case 2:
                    {
                        // Decrypts a copy of the same input bytes, padding included, then
                        // overwrites cypher with the result.
                        Byte[] temp = new Byte[LEN + 9 + PAD];
                        Array.Copy(d, 16, temp, 0, temp.Length);
                        MyAes128 aes = new MyAes128();
                        aes.aes_decrypt(ref temp, KEY);
                        Array.Copy(temp, 0, cypher, 0, temp.Length);
                        break;
                    }
                default:
                    {
                        error = "Unsupported encription algorithm";
                        bytesProccessed = (UInt32)d.Length;
                        return;
                    }
            }
            data = new Byte[LEN];
            // The payload starts after the 9 fixed bytes; any padding after it is ignored.
            Array.Copy(cypher, 9, data, 0, data.Length);

            SQID = BitConverter.ToUInt16(cypher, 4);
            CMD = BitConverter.ToUInt16(cypher, 7);

            
            CS = cypher[6];
            // Payload bytes are summed modulo 256; for example, 0xF0 and 0x20 give 0x10, which
            // must match CS.
            Byte check = new Byte();
            foreach (Byte x in data)
            {
                check += x;
            }
            if (check != CS)
            {
                error = "Wrong check sum";
                bytesProccessed = (UInt32)d.Length;
                return;
            }
            // Example: LEN 10 and PAD 13 give 48 bytes consumed, so a following packet in the same
            // buffer starts at offset 48.
            bytesProccessed = LEN + 25 + PAD;
            set=true;
        }

        /// <summary>
        /// Builds an outgoing packet from fields; with ENC not 0 and no key it stops with set
        /// false.
        /// </summary>
        public KRBP(UInt32 sn, UInt32 bi, Byte enc, UInt16 sqid, UInt16 cmd, Byte[] d, Byte[] key)
        {
            error = "";
            SN = sn;
            BI = bi;
            v = 4;
            protocol = 0x4B;
            ENC = enc;
            SQID = sqid;
            CMD = cmd;

            CS = 0;
            foreach (Byte x in d)
            {
                CS += x;
            }
            LEN = (UInt32)d.Length;
            data = new byte[d.Length];
            Array.Copy(d, 0, data, 0, d.Length);

			if ((ENC != 0) && key == null)
            {
                error = "no key";
                return;
            }
            KEY = key;
			// Pads the 9 fixed bytes plus the payload to a multiple of 16. A payload of 10 gives
			// 19 % 16 = 3, PAD 13 and a 32-byte block; an already aligned length gets a full 16
			// bytes.
			PAD = (byte)(16 - ((d.Length + 9) % 16));
            cypher = new Byte[d.Length + 9 + PAD];
            // With no key, RefreshCypher returns early, so for ENC 0 PAD keeps the value above and
            // cypher stays zeroed.
            RefreshCypher();
            set = true;
        }

        public byte[] getData()
        {
            // Size is the 16-byte header plus 9 fixed bytes, LEN and PAD.
            Byte[] packet = new Byte[25 + LEN + PAD];
            if (!set)
            {
                return null;
            }
            packet[0] = protocol;
            packet[1] = v;
            Array.Copy(BitConverter.GetBytes(BI), 0, packet, 2, 4);
            Array.Copy(BitConverter.GetBytes(SN), 0, packet, 6, 4);
            packet[10] = PAD;
            packet[11] = ENC;
            Array.Copy(BitConverter.GetBytes(LEN), 0, packet, 12, 4);

            // Non-plain packets send the prepared block. Plain packets are written straight from
            // the fields, leaving any padding bytes zero.
            if (ENC != 0)
            {
                Array.Copy(cypher, 0, packet, 16, cypher.Length);
                return packet;
            }
            packet[16] = 0;
            packet[17] = 0;
            packet[18] = 0;
            packet[19] = 0;
            Array.Copy(BitConverter.GetBytes(SQID), 0, packet, 20, 2);
            packet[22] = CS;
            Array.Copy(BitConverter.GetBytes(CMD), 0, packet, 23, 2);
            Array.Copy(data, 0, packet, 25, data.Length);
            return packet;
        }

        public static String ByteArrayToString(byte[] ba)
        {
            StringBuilder hex = new StringBuilder(ba.Length * 2);
            // Each byte becomes two lowercase hex digits and a space, so {0x0A, 0xFF} gives "0a ff
            // ".
            foreach (byte b in ba)
                hex.AppendFormat("{0:x2} ", b);
            return hex.ToString();
        }

        public override string ToString()
        {
            // Debug dump: header fields in hex, then the payload as hex and as UTF-8 text, then
            // the block.
            return ("BI:" + BI.ToString("X8")
                        + " SN:" + SN.ToString("X8")
                        + " ENC:" + ENC.ToString()
                        + " PAD:" + PAD.ToString()
                        + " LEN:" + LEN.ToString()
                        + " SQID:" + SQID.ToString("X4")
                        + " CS:" + CS.ToString("X2")
                        + " CMD:" + CMD.ToString("X4") + "\n"
                    + "data: " + ByteArrayToString(data ?? new byte[0]) + "\n"
                    + "stri: " + Encoding.UTF8.GetString(data ?? new byte[0]) + "\n"
                    + "cyph: " + ByteArrayToString(cypher ?? new byte[0]) + "\n"
                    + "--------- [end of packet]\n");
        }

        /// <summary>
        /// The block embeds SQID, so it is rebuilt, and re-encrypted for mode 2, before getData
        /// sends the new value.
        /// </summary>
        public void UpdateSQID(UInt16 sqid)
        {
            SQID = sqid;
            RefreshCypher();

        }
        /// <summary>
        /// Copies the fields into cypher, then applies ENC. It returns a message instead of
        /// throwing, and both callers ignore it.
        /// </summary>
        private string RefreshCypher()
        {
            if (KEY == null)
            {
                return "no key";
            }

            cypher[0] = 0;
            cypher[1] = 0;
            cypher[2] = 0;
            cypher[3] = 0;
            Array.Copy(BitConverter.GetBytes(SQID), 0, cypher, 4, 2);
            cypher[6] = CS;
            Array.Copy(BitConverter.GetBytes(CMD), 0, cypher, 7, 2);
            Array.Copy(data, 0, cypher, 9, data.Length);
            switch (ENC)
            {
                case 0:
                    {
                        // Plain packets carry no padding, so the header PAD is 0 and getData's
                        // length becomes 25 + LEN.
                        PAD = 0;
                        break;
                    }
                case 1:
                    {
                        // Mode 1 keeps the block padded but unencrypted.
                        break;
                    }
                case 2:
                    {
                        MyAes128 aes = new MyAes128();
                        aes.aes_encrypt(ref cypher, KEY);
                        break;
                    }
                default:
                    {
                        return "Unsupported encription algorithm";
                    }
            }
            return "";
        }
    }
}
