/*
 * Unit tests for small rule helpers: value checks by type and range, exact CID type-name mapping,
 * resource-file text lookup, LAN log record decoding, and the zone list an input panel fills from
 * a CID code. Most tests build their object directly. The lookup and log tests first write a
 * resource file beside the program through WriteLoc.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WL800_Loader;
using Xunit;

namespace WL800_Loader.Tests
{
    public class RulesTests
    {
        [Theory]
        [InlineData(V.Type.number, 1, 10, "5", "11")]
        [InlineData(V.Type.hexnumber, 0, 255, "FF", "100")]
        [InlineData(V.Type.ip, 0, 0, "192.168.0.1", "192.168.0.256")]
        [InlineData(V.Type.str, 1, 4, "abcd", "abcde")]
        [InlineData(V.Type.hexstr, 2, 4, "0aF9", "0g")]
        [InlineData(V.Type.mac, 0, 0, "00-11-22-33-44-55", "FF-11-22-33-44-55-66")]
        public void V_check_accepts_good_and_refuses_bad(V.Type t, int min, int max, string good, string bad)
        {
            V v = new V(min, max, t);
            Assert.True(v.Check(good));
            Assert.False(v.Check(bad));
        }

        [Fact]
        public void CID_Entry_maps_type_names_exactly()
        {
            // The match is case-sensitive, so PGM maps but pgm does not, and null yields None
            // rather than throwing.
            Assert.Equal(CID_Entry.GZType.Pgm, CID_Entry.GetGZType("PGM"));
            Assert.Equal(CID_Entry.GZType.Timer, CID_Entry.GetGZType("Timer"));
            Assert.Equal(CID_Entry.GZType.None, CID_Entry.GetGZType("pgm"));
            Assert.Equal(CID_Entry.GZType.None, CID_Entry.GetGZType(null));
        }

        /// <summary>
        /// Writes lng/res.&lt;code&gt;.resx under the startup folder with the given data elements
        /// wrapped in a root element, and only then builds my_loc for that code, so the file is
        /// already in place.
        /// </summary>
        internal static my_loc WriteLoc(string code, string xmlData)
        {
            string dir = Path.Combine(Application.StartupPath, "lng");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "res." + code + ".resx"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>" + xmlData + "</root>");
            return new my_loc(code);
        }

        [Fact]
        public void My_loc_looks_up_first_entry_and_falls_back()
        {
            // Key a appears twice; the assertions expect the first entry to win, its value to be
            // trimmed of the surrounding newlines and spaces, and the comment element to be
            // ignored.
            my_loc loc = WriteLoc("tt", "<data name=\"a\"><value>\n  First \n</value><comment>note</comment></data><data name=\"a\"><value>Second</value></data>");
            Assert.Equal("First", loc.Get("a"));
            // A missing key comes back as the key itself unless the second argument is false,
            // which yields null; a code with no file behaves the same way.
            Assert.Equal("missing", loc.Get("missing"));
            Assert.Null(loc.Get("missing", false));
            Assert.Equal("x", new my_loc("none").Get("x"));
        }

        [Fact]
        public void LanLog_decodes_a_record_joined_from_a_continuation()
        {
            // Only the report-length label is defined, so every other label is expected to come
            // out as its raw key, as str_ch and str_unknown_event_code show.
            my_loc loc = WriteLoc("ll", "<data name=\"str_sending_report_report_lenght\"><value>Report length %</value></data>");
            LanLog log = new LanLog(loc);
            // code 16 (TypeWordDec), channel 2, value split over a continuation record
            log.AddData(4, new byte[] { 4, 0x28, 0x10, 0x34 });
            log.AddData(4, new byte[] { 4, 0x20, 0x10, 0x12 });
            log.AddData(3, new byte[] { 3, 0x20, 0x7F });
            // Three lines are expected: a separator, the joined record, and an unknown-event line
            // for the third record with its code printed as four hex digits.
            string[] lines = log.OutputData(false);
            Assert.Equal(3, lines.Length);
            Assert.Equal("-------------------------------", lines[0]);
            Assert.Equal("> str_ch:2 Report length " + 0x1234, lines[1]);
            Assert.Equal("> str_ch:2 str_unknown_event_code007F", lines[2]);
            Assert.Equal(1024, log.FreeMem);
        }
    
        [Fact]
        public void Input_presets_list_zone_names_by_their_zone_type()
        {
            InputsPnl pnl = new InputsPnl(System.Drawing.Point.Empty, 0, "IN1", new List<CID_Entry>() {
                new CID_Entry("Cancel", 1, 0x406, CID_Entry.GZType.Partition, CID_Entry.GZType.None, false, false),
                new CID_Entry("Sensor", 1, 0x380, CID_Entry.GZType.None, CID_Entry.GZType.Zone, false, false) });
            // Six name lists are given, each with one ParamPair; a zone box entry is expected to
            // show that pair's name and value joined by a space.
            pnl.SetSysNames(Enumerable.Range(0, 6).Select(i => new List<object>() { new ParamPair("Name" + i, "n", "01", new Panel(), 0) }).ToList());
            // The zone combo box is private, so it is read through reflection.
            ComboBox zones = (ComboBox)typeof(InputsPnl).GetField("cbx_z", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(pnl);
            pnl.Cid = new byte[] { 6, 0x40, 0x60, 0x10, 0 };
            // Setting Cid refills the zone box at once; with this code the box is expected to stay
            // empty, while the next one lists the first name.
            Assert.Empty(zones.Items);
            pnl.Cid = new byte[] { 6, 0x38, 0x00, 0x00, 1 };
            Assert.Equal(new object[] { "Name0 01" }, zones.Items.Cast<object>().ToArray());
        }
    }
}
