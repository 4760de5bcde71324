/*
 * Describes one preset CID event: its code, an ID that picks the header byte, which name lists
 * fill its group and zone pickers, and whether it has a restore variant.
 */
using System;

namespace WL800_Loader
{
    public class CID_Entry
    {
        /// <summary>
        /// Order matters: InputsPnl indexes its name lists by these values and expects exactly as
        /// many lists as the value of None, which is 6.
        /// </summary>
        public enum GZType
        {
            Zone,
            Pgm,
            Module,
            User,
            Partition,
            Timer,
            None
        }
        public byte ID;
        public UInt16 Code;
        public GZType Group_type;
        public GZType Zone_type;
        public bool Restore;
        public bool H24;
        public string Name;

        public CID_Entry(string name, byte id, ushort code, GZType gt, GZType zt, bool restore, bool h24)
        {
            Name = name;
            ID = id;
            Code = code;
            Group_type = gt;
            Zone_type = zt;
            Restore = restore;
            H24 = h24;
        }

        /// <summary>
        /// The match is case-sensitive, and any unknown text gives None; note "PGM" is upper case
        /// while the others are not.
        /// </summary>
        public static GZType GetGZType(string tstring) 
        {
            if (string.Compare(tstring, "Zone") == 0) return GZType.Zone;
            if (string.Compare(tstring, "PGM") == 0) return GZType.Pgm;
            if (string.Compare(tstring, "Module") == 0) return GZType.Module;
            if (string.Compare(tstring, "User") == 0) return GZType.User;
            if (string.Compare(tstring, "Partition") == 0) return GZType.Partition;
            if (string.Compare(tstring, "Timer") == 0) return GZType.Timer;
            return GZType.None;
        }

        /// <summary>
        /// Module and User pickers map index 0 to number 0, and every other type counts from 1, so
        /// index 4 in a Zone picker means zone 5.
        /// </summary>
        public static int GetOffsetFromGZType(GZType t)
        {
            if (t == GZType.Module || t == GZType.User) return 0;
            return 1;
        }

    }
}
