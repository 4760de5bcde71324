/*
 * Converts an 8-byte input record into an 8-byte packed code and a short text form. Get copies the
 * input and rewrites or rejects a few values of its first byte. It then looks that byte up in the
 * ZhurToCID table and uses the row's CR flag bits to adjust the second and third input bytes.
 * Finally it packs the row's CID and those two values into the result. GetString calls Get and
 * formats what it returns, and KbToCidTbl holds one table row; no shown code changes any field
 * after construction.
 */
using System;

namespace WL800_Loader
{
    public class KbToCid
    {
        /// <summary>
        /// Bit masks tested against a row's CR byte in Get: the upper nibble acts on the first
        /// value (Tmp[2], the second input byte) and the lower nibble on the second value (Tmp[3],
        /// the third input byte).
        /// </summary>
        private byte CR_FirstMask   = 0x80; // 1000 0000
        private byte CR_FirstToSecond = 0x40; // 0100 0000
        private byte CR_FirstToNull     = 0x20; // 0010 0000
        private byte CR_FirstOffset     = 0x10; // 0001 0000
        private byte CR_SecondMask    = 0x08; // 0000 1000
        private byte CR_SecondToFirst  = 0x04; // 0000 0100
        private byte CR_SecondToNull = 0x02; // 0000 0010
        private byte CR_SecondOffset = 0x01; // 0000 0001


        #region ZHUR to CID table
        /// <summary>
        /// Rows are found by ZhurIdx through a linear search, so their order does not matter and
        /// the first row with a code wins. Codes 128 and up repeat many low codes with the high bit
        /// set, and Get reports them with lead byte 0x07. Get rejects codes 111 and 207 before any
        /// lookup.
        /// </summary>
        private KbToCidTbl[] ZhurToCID  =
        {
            new KbToCidTbl(0,800,0x50),
            new KbToCidTbl(1,1027,0x90),
            new KbToCidTbl(2,1024,0x90),
            new KbToCidTbl(3,1025,0x90),
            new KbToCidTbl(4,1543,0x10),
            new KbToCidTbl(5,1540,0x10),
            new KbToCidTbl(6,1124,0x10),
            new KbToCidTbl(7,1030,0x10),
            new KbToCidTbl(8,289,0x00),
            new KbToCidTbl(9,1121,0x4D),
            new KbToCidTbl(10,277,0x6D),
            new KbToCidTbl(11,257,0x6D),
            new KbToCidTbl(12,288,0x6D),
            new KbToCidTbl(13,773,0x4D),
            new KbToCidTbl(14,1575,0x4D),
            new KbToCidTbl(15,1576,0x4D),
            new KbToCidTbl(16,833,0x4D),
            new KbToCidTbl(17,325,0x4D),
            new KbToCidTbl(18,848,0x70),
            new KbToCidTbl(19,852,0x70),
            new KbToCidTbl(20,897,0x55),
            new KbToCidTbl(21,1537,0x64),
            new KbToCidTbl(22,1089,0x90),
            new KbToCidTbl(23,1392,0x55),
            new KbToCidTbl(24,1393,0x55),
            new KbToCidTbl(25,1394,0x55),
            new KbToCidTbl(26,1395,0x55),
            new KbToCidTbl(27,1554,0x55),
            new KbToCidTbl(28,1553,0x55),
            new KbToCidTbl(29,1555,0x55),
            new KbToCidTbl(30,1557,0x55),
            new KbToCidTbl(31,1556,0x55),
            new KbToCidTbl(32,308,0x55),
            new KbToCidTbl(33,306,0x55),
            new KbToCidTbl(34,305,0x55),
            new KbToCidTbl(35,304,0x55),
            new KbToCidTbl(36,307,0x55),
            new KbToCidTbl(37,290,0x55),
            new KbToCidTbl(38,291,0x55),
            new KbToCidTbl(39,311,0x55),
            new KbToCidTbl(40,272,0x55),
            new KbToCidTbl(41,273,0x55),
            new KbToCidTbl(42,277,0x55),
            new KbToCidTbl(43,256,0x55),
            new KbToCidTbl(44,512,0x55),
            new KbToCidTbl(45,516,0x55),
            new KbToCidTbl(46,836,0x55),
            new KbToCidTbl(47,337,0x55),
            new KbToCidTbl(48,340,0x55),
            new KbToCidTbl(49,344,0x55),
            new KbToCidTbl(50,345,0x55),
            new KbToCidTbl(51,1109,0x11),
            new KbToCidTbl(52,324,0x55),
            new KbToCidTbl(53,899,0x55),
            new KbToCidTbl(54,883,0x55),
            new KbToCidTbl(55,880,0x55),
            new KbToCidTbl(56,769,0x22),
            new KbToCidTbl(57,900,0x55),
            new KbToCidTbl(58,770,0x45),
            new KbToCidTbl(59,768,0x22),
            new KbToCidTbl(60,819,0x22),
            new KbToCidTbl(61,1574,0x22),
            new KbToCidTbl(62,1538,0x22),
            new KbToCidTbl(63,1573,0x64),
            new KbToCidTbl(128,800 ,0x50),
            new KbToCidTbl(129,1027,0x90),
            new KbToCidTbl(130,1024,0x90),
            new KbToCidTbl(131,1025,0x90),
            new KbToCidTbl(132,1543,0x90),
            new KbToCidTbl(133,1540,0x90),
            new KbToCidTbl(144,    833,0x4D),
            new KbToCidTbl(145, 325,0x4D),
            new KbToCidTbl(146, 848,0x70),
            new KbToCidTbl(147,852,0x70),
            new KbToCidTbl(148,897,0x55),
            new KbToCidTbl(150,1089,0x90),
            new KbToCidTbl(151,1392,0x55),
            new KbToCidTbl(152,1393,0x55),
            new KbToCidTbl(153,1394,0x55),
            new KbToCidTbl(154,1395,0x55),
            new KbToCidTbl(160,308,0x55),
            new KbToCidTbl(161,306,0x55),
            new KbToCidTbl(162,305,0x55),
            new KbToCidTbl(163,304,0x55),
            new KbToCidTbl(164,307,0x55),
            new KbToCidTbl(165,290,0x55),
            new KbToCidTbl(166,291,0x55),
            new KbToCidTbl(167,311,0x55),
            new KbToCidTbl(168,272,0x55),
            new KbToCidTbl(169,273,0x55),
            new KbToCidTbl(170,277,0x55),
            new KbToCidTbl(171,256,0x55),
            new KbToCidTbl(172,512,0x55),
            new KbToCidTbl(173,516,0x55),
            new KbToCidTbl(174,836,0x55),
            new KbToCidTbl(175,337,0x55),
            new KbToCidTbl(176,340,0x55),
            new KbToCidTbl(177,344,0x55),
            new KbToCidTbl(178,345,0x55),
            new KbToCidTbl(180,324,0x55),
            new KbToCidTbl(181,899,0x55),
            new KbToCidTbl(182,883,0x55),
            new KbToCidTbl(183,880,0x55),
            new KbToCidTbl(185,900,0x55),
            new KbToCidTbl(186,770,0x45),
            new KbToCidTbl(187,768,0x22),
            new KbToCidTbl(188,819,0x22),
            new KbToCidTbl(184,769,0x22),
            new KbToCidTbl(111,1062,00),
            new KbToCidTbl(207,1062,00),
        };
        #endregion

        #region private function FindZhurToCIDIdx
        /// <summary>
        /// Returns the matching row's position plus one, so 0 can mean no match; callers subtract
        /// one before indexing. A byte counter suffices because the table has 110 rows.
        /// </summary>
        private byte FindZhurToCIDIdx(byte ZhurCode)
        {
            for (byte i=0;i<ZhurToCID.Length;i++)
            {
                if (ZhurToCID[i].ZhurIdx == ZhurCode)
                {
                    return ((byte)(i + 1));
                }
            }
            return 0;
        }
        #endregion

        #region Public function Get    
        /// <summary>
        /// Returns null when the first byte is rejected or has no row. ZhurData must hold at least
        /// 8 bytes or Array.Copy throws. Only the first three input bytes affect the result, and
        /// RetArr[1], [2] and [7] stay zero.
        /// </summary>
        public byte[] Get(byte[] ZhurData)
        {
            byte Zhur_idx, CID_First_idx, CID_Second_idx;
            byte[] Tmp = new byte[9];
            byte[] RetArr = new byte[8];
            // Copies one place to the right, so Tmp[1..3] are input bytes 0..2 and Tmp[0] is never
            // read.
            Array.Copy(ZhurData, 0, Tmp, 1, 8);

            // Codes 0x82 and 0x83 whose next byte has its top bit set are treated as code 0x96
            // (row CID 1089, CR 0x90). Code 0x81 is left unchanged.
            if ((Tmp[1] > 0x80) && (Tmp[1] < 0x84) &&
                ((Tmp[2] & 0x80) != 0) && (Tmp[1] != 0x81))
            {
                Tmp[1] = 0x96; // 0b1001_0110
            }

            // Codes 0x10, 0x11, 0x90 and 0x91 give null when Tmp[3] is 0x40 or more.
            if (((Tmp[1] & 127) == 0x10) || ((Tmp[1] & 127) == 0x11))
            {
                if ((Tmp[3] & 0xC0) != 0)
                {
                    return null;
                }
            }

            if ((Tmp[1] == 0x6F) || (Tmp[1] == 0xCF))
            {
                return null;
            }

            // Searches with the full byte, so a high-bit code needs its own row.
            Zhur_idx = FindZhurToCIDIdx(Tmp[1]);
            if (Zhur_idx != 0)
            {
                Zhur_idx--;
                CID_First_idx = (byte)(FindZhurToCIDIdx((byte)(Tmp[1] & 127)) - 1);
                if ((Tmp[1] & 0x80) != 0)
                {
                    CID_First_idx += 0x40;
                }
                Array.Clear(RetArr, 0, 8);
                // Lead byte is 0x06 for codes below 0x80 and 0x07 for high-bit codes; GetString
                // shows these as E and R.
                RetArr[0] = 0x06;
                if ((Tmp[1] & 0x80) != 0)
                {
                    RetArr[0] = 0x07;
                }

                // The flag steps run in a fixed order: mask to six bits, add one, copy, then zero.
                // For CR 0x90 with Tmp[2] = 0xC5, masking gives 0x05 and the offset gives 6.
                if ((ZhurToCID[Zhur_idx].CR & CR_FirstMask) != 0)
                {
                    Tmp[2] &= 0x3F;
                }
                if ((ZhurToCID[Zhur_idx].CR & CR_SecondMask) != 0)
                {
                    Tmp[3] &= 0x3F;
                }
                if ((ZhurToCID[Zhur_idx].CR & CR_FirstOffset) != 0)
                {
                    Tmp[2]++;
                }
                if ((ZhurToCID[Zhur_idx].CR & CR_SecondOffset) != 0)
                {
                    Tmp[3]++;
                }
                // Both values are captured before either copy, so a row with both copy flags swaps
                // them. For CR 0x55 with inputs 4 and 9, the offsets give 5 and 10 and the swap
                // gives 10 and 5.
                CID_First_idx = Tmp[2];
                CID_Second_idx = Tmp[3];
                if ((ZhurToCID[Zhur_idx].CR & CR_FirstToSecond) != 0)
                {
                    Tmp[3] = CID_First_idx;
                }
                if ((ZhurToCID[Zhur_idx].CR & CR_SecondToFirst) != 0)
                {
                    Tmp[2] = CID_Second_idx;
                }
                // Zeroing runs after the copies and overrides them. For CR 0x70 with first value
                // 4, the offset gives 5, which is copied to the second value before the first is
                // cleared, so the result is 0 and 5.
                if ((ZhurToCID[Zhur_idx].CR & CR_FirstToNull) != 0)
                {
                    Tmp[2] = 0;
                }
                if ((ZhurToCID[Zhur_idx].CR & CR_SecondToNull) != 0)
                {
                    Tmp[3] = 0;
                }

                // Packs the 12-bit CID into RetArr[3] and the top nibble of RetArr[4]. All CIDs in
                // the table are below 0x1000, so CID >> 4 fits in a byte.
                RetArr[3] = (byte)(ZhurToCID[Zhur_idx].CID >> 4);
                RetArr[4] = (byte)(ZhurToCID[Zhur_idx].CID << 4);
                // The first value is stored as tens and units digits and the second as hundreds,
                // tens and units, one digit per nibble. Example: CID 800 (0x320) with values 5 and
                // 5 gives bytes 32 00 50 05 in RetArr[3..6].
                RetArr[4] |= (byte)((Tmp[2] / 10) & 0xF);
                RetArr[5] = (byte)(((Tmp[2] % 10) & 0xF) << 4);
                RetArr[5] |= (byte)((Tmp[3] / 100) & 0xF);
                RetArr[6] = (byte)((((Tmp[3] % 100) / 10) & 0xF) << 4);
                RetArr[6] |= (byte)((Tmp[3] % 10) & 0xF);
                return RetArr;
            }
            return null;
        }
        #endregion

        #region public function GetString
        /// <summary>
        /// Formats Get's result as a letter followed by three groups: the CID in three hex digits,
        /// the first value in two digits and the second in three. The example above becomes "E320
        /// 05 005".
        /// </summary>
        public string GetString(byte[] ZhurData)
        {
            byte[] Buffer = Get(ZhurData);
            // Stays "-" when Get returns null, including when the code has no row.
            string RetString = "-";
            if (Buffer != null)
            {
                // Get only sets 0x06 or 0x07 here, so any other lead byte cannot reach this test.
                if (Buffer[0] == 0x06)
                {
                    RetString = "E";
                }
                else
                {
                    RetString = "R";
                }
                RetString += Buffer[3].ToString("X2");
                RetString += (Buffer[4] >> 4).ToString("X1");
                RetString += " ";
                RetString += ((Buffer[4] & 0xF)).ToString("X1");
                RetString += (Buffer[5] >> 4).ToString("X1");
                RetString += " ";
                RetString += ((Buffer[5] & 0xF)).ToString("X1");
                RetString += Buffer[6].ToString("X2");
            }

            return RetString;
        }
        #endregion
    }

    /// <summary>
    /// One table row: the input code to match, the CID packed into Get's output, and the CR flag
    /// bits that decide how Get adjusts the two values.
    /// </summary>
    public class KbToCidTbl
    {
        public byte ZhurIdx;
        public ushort CID;
        public byte CR;
     
        public KbToCidTbl (byte idx, ushort cid, byte cr)
        {
            this.ZhurIdx = idx;
            this.CID = cid;
            this.CR = cr;
        }
    };
}
