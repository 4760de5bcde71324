/*
 * Tests the USEP field-tree codec. A small tree of usep_field nodes is turned into size-limited
 * write parts, and also into one stream that is re-cut into numbered answer parts, reassembled and
 * parsed back into fields compared by their printed form. Other tests cover zero filler after
 * records, conversion of compact USB records, updating a tree from a template and deep cloning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WL800_Loader;
using Xunit;

namespace WL800_Loader.Tests
{
    public class UsepTests
    {
        /// <summary>
        /// Leaf holds one byte array as its value, while Node holds child fields and sets the third
        /// flag.
        /// </summary>
        static usep_field Leaf(ushort t, params byte[] v) { return new usep_field(t, false, false, false, new List<object>() { v }); }
        static usep_field Node(ushort t, params usep_field[] ch) { return new usep_field(t, false, true, false, ch.Cast<object>().ToList()); }

        static List<usep_field> Tree()
        {
            // Three top-level fields: two leaves two levels under 0x80, three children under
            // 0x200, and a five-byte leaf.
            return new List<usep_field>()
            {
                Node(0x80, Node(0x00, Leaf(0x02, 1, 1, 168, 192), Leaf(0x03, 0, 255, 255, 255))),
                Node(0x200, Node(0, Leaf(0, 1)), Node(1, Leaf(0, 0)), Node(2, Leaf(0, 1))),
                Leaf(0x0C, 0x41, 0x42, 0x43, 0x44, 0x45)
            };
        }

        // Answer parts as the device sends them: last flag, part number and a chunk of the stream.
        static List<byte[]> AnswerParts(byte[] stream, int chunk)
        {
            List<byte[]> parts = new List<byte[]>();
            // Parts needed, rounded up: a 20-byte stream in chunks of 7 gives 3 parts, the last
            // holding 6 bytes.
            int n = (stream.Length + chunk - 1) / chunk;
            for (int i = 0; i < n; i++)
            {
                // Record 1 is the last-part flag, record 2 the 1-based part number and record 3
                // the chunk.
                byte[] p = data_field.Apend(new byte[0], 1, new byte[] { (byte)(i == n - 1 ? 1 : 0) });
                p = data_field.Apend(p, 2, BitConverter.GetBytes((ushort)(i + 1)));
                parts.Add(data_field.Apend(p, 3, stream.Skip(i * chunk).Take(chunk).ToArray()));
            }
            return parts;
        }

        [Fact]
        public void Tree_survives_write_parts_and_answer_parts()
        {
            // With at most 24 bytes per part, the tree is expected to need three parts.
            List<byte[]> wr = USEP.GetDataFromFields(Tree(), 24);
            Assert.Equal(3, wr.Count);
            Assert.All(wr, p => Assert.True(p.Length <= 24));
            // each write part parses back on its own
            Assert.All(wr, p => Assert.NotEmpty(USEP.GetFieldsFromData(new List<byte[]>() { p })));

            // A limit of 1 MiB yields a single part holding the whole stream.
            byte[] stream = USEP.GetDataFromFields(Tree(), 1 << 20)[0];
            List<byte[]> parts = AnswerParts(stream, 7);
            // After reversing, the first item is the last part, so reassembly must not depend on
            // arrival order.
            parts.Reverse();
            Assert.False(USEP.IsThisFirstDataPart(parts[0]));
            Assert.True(USEP.LastDataPartReceived(parts));
            string err = "";
            List<usep_field> back = USEP.GetFieldsFromData(USEP.ExtractDataParts(parts, ref err));
            // The printed forms of all fields must match those of the original tree.
            Assert.Equal(string.Concat(Tree().Select(f => f.print(""))), string.Concat(back.Select(f => f.print(""))));
            Assert.Equal(new byte[] { 1, 1, 168, 192 }, back[0].GetData(new List<ushort>() { (ushort)SETTINGS.USETH_DHCP_ENA, (ushort)SETTINGS.USETH_DHCP_1_UNIT, (ushort)SETTINGS.USETH_DHCP_1_IF_ID }));
            // A path to a type that is not present yields null.
            Assert.Null(back[0].GetData(new List<ushort>() { 0x80, 0x00, 0x09 }));

            // Dropping a middle part must make reassembly return null and set an error text.
            parts.RemoveAt(2);
            err = "";
            Assert.Null(USEP.ExtractDataParts(parts, ref err));
            Assert.NotEqual("", err);
        }

        [Fact]
        public void Filler_after_records_is_ignored_and_compact_usb_records_convert()
        {
            // Only the first bytes of the 62-byte slice hold records; the zero bytes after them
            // must not produce fields.
            byte[] slice = new byte[62];
            byte[] rec = data_field.Apend(data_field.Apend(new byte[0], 0x10, new byte[] { 5 }), 0x11);
            Array.Copy(rec, slice, rec.Length);
            List<usep_field> f = USEP.GetFieldsFromData(new List<byte[]>() { slice });
            Assert.Equal(2, f.Count);
            // The second record was appended without data, so its payload is empty.
            Assert.Empty(f[1].getBytes());
            Assert.Null(data_field.Extract(rec, 0x12));

            byte[] report = new byte[65];
            byte[] compact = { 2, 1, 1, 3, 2, 7, 0, 3, 3, 0xAA, 0xBB };
            Array.Copy(compact, 0, report, 3, compact.Length);
            // The compact records start at offset 3 of a 65-byte report; the converted part must
            // read as the last part, number 7, with data AA BB.
            byte[] part = data_field.Convert1BTo2BFormat(report, 3);
            Assert.True(USEP.IsThisLastDataPart(part));
            Assert.Equal(7, USEP.GetPartNumber(part));
            Assert.Equal(new byte[] { 0xAA, 0xBB }, data_field.Extract(part, 3));
        }

        [Fact]
        public void Update_takes_template_values_and_clone_is_deep()
        {
            usep_field dev = Tree()[0];
            // The clone is taken before the update, so the final check shows that the copy keeps
            // the old values.
            usep_field copy = dev.Clone();
            usep_field tpl = Node(0x80, Node(0x00, Leaf(0x02, 9, 9, 9, 9)));
            // The template sets only leaf 0x02, so leaf 0x03, which it does not contain, keeps its
            // value.
            dev.Update(new List<object>() { tpl, Leaf(0x80, 1) });
            Assert.Equal(new byte[] { 9, 9, 9, 9 }, dev.GetData(new List<ushort>() { 0x80, 0, 2 }));
            Assert.Equal(new byte[] { 0, 255, 255, 255 }, dev.GetData(new List<ushort>() { 0x80, 0, 3 }));
            Assert.Equal(new byte[] { 1, 1, 168, 192 }, copy.GetData(new List<ushort>() { 0x80, 0, 2 }));
        }
    }
}
