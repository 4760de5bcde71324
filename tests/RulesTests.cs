using System;
using System.IO;
using System.Windows.Forms;
using WL800_Loader;
using Xunit;

namespace WL800_Loader.Tests
{
    public class RulesTests
    {
        [Theory]
        [InlineData(V.Type.number, 1, 10, "5", "11")]
        [InlineData(V.Type.hexnumber, 0, 255, "255", "-1")]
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
            Assert.Equal(CID_Entry.GZType.Pgm, CID_Entry.GetGZType("PGM"));
            Assert.Equal(CID_Entry.GZType.Timer, CID_Entry.GetGZType("Timer"));
            Assert.Equal(CID_Entry.GZType.None, CID_Entry.GetGZType("pgm"));
            Assert.Equal(CID_Entry.GZType.None, CID_Entry.GetGZType(null));
        }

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
            my_loc loc = WriteLoc("tt", "<data name=\"a\"><value>\n  First \n</value></data><data name=\"a\"><value>Second</value></data>");
            Assert.Equal("First", loc.Get("a"));
            Assert.Equal("missing", loc.Get("missing"));
            Assert.Null(loc.Get("missing", false));
            Assert.Equal("x", new my_loc("none").Get("x"));
        }

        [Fact]
        public void LanLog_decodes_a_record_joined_from_a_continuation()
        {
            my_loc loc = WriteLoc("ll", "<data name=\"str_sending_report_report_lenght\"><value>Report length %</value></data>");
            LanLog log = new LanLog(loc);
            // code 16 (TypeWordDec), channel 2, value split over a continuation record
            log.AddData(4, new byte[] { 4, 0x28, 0x10, 0x34 });
            log.AddData(4, new byte[] { 4, 0x20, 0x10, 0x12 });
            string[] lines = log.OutputData(false);
            Assert.Equal(2, lines.Length);
            Assert.Equal("-------------------------------", lines[0]);
            Assert.Equal("> str_ch:2 Report length " + 0x1234, lines[1]);
            Assert.Equal(1024, log.FreeMem);
        }
    }
}
