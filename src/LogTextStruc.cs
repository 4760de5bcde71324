/*
 * Bundles a 16-bit event code, its text and a type byte into one log entry.
 */
using System;

namespace WL800_Loader {
    public class LogTextStruc {
        public UInt16 EvCode;
        public string Text;
        public byte Type;
        public LogTextStruc(UInt16 ec, string tx, byte ty) { EvCode = ec; Text = tx; Type = ty; }
    }
}
