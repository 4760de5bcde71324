/*
 * Round-trip tests for the serial request codec. data_field records are packed into a frame with
 * UP.getRqPacket, checked with UP.validate and read back with UP.getRspFields. A device-info
 * answer is then split into its fields by type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using WL800_Loader;
using Xunit;

namespace WL800_Loader.Tests
{
    public class SerialCodecTests
    {
        [Fact]
        public void Request_frame_validates_parses_back_and_fails_when_corrupted()
        {
            // Two records with no payload, used as the list of parameter types asked for.
            byte[] types = data_field.Apend(data_field.Apend(new byte[0], 0x2), 0x600);
            byte[] p = UP.getRqPacket(new List<u_pack>() { new u_pack((ushort)RQ_TYPE.GET_PAR, types, 0, types.Length) });
            // The frame starts with a little-endian count, so getRspFields is given count + 2
            // bytes: the counted bytes plus the two that hold the count.
            ushort count = BitConverter.ToUInt16(p, 0);
            Assert.True(UP.validate(p, p.Length));
            // A frame one byte short must fail validation.
            Assert.False(UP.validate(p, p.Length - 1));
            List<u_pack> f = UP.getRspFields(p, 0, count + 2);
            Assert.Single(f);
            Assert.Equal((ushort)RQ_TYPE.GET_PAR, f[0].type);
            Assert.Equal(types, f[0].data);

            // Flipping a single bit inside the frame must also make validation fail.
            p[5] ^= 0x40;
            Assert.False(UP.validate(p, p.Length));
        }

        [Fact]
        public void Device_info_answer_yields_each_field()
        {
            byte[] info = new byte[0];
            info = data_field.Apend(info, (ushort)USEP_ID.sn, BitConverter.GetBytes(123456u));
            // The trailing zero bytes of the name are kept as sent, as the later assertion
            // expects.
            info = data_field.Apend(info, (ushort)USEP_ID.dev_name, Encoding.ASCII.GetBytes("DEV\0\0"));
            info = data_field.Apend(info, (ushort)USEP_ID.fw_version, new byte[] { 2, 5 });
            info = data_field.Apend(info, (ushort)USEP_ID.prt_max_size, BitConverter.GetBytes((ushort)256));
            byte[] frame = UP.getRqPacket(new List<u_pack>() { new u_pack(0x0003, info, 0, info.Length) });
            u_pack ans = UP.getRspFields(frame, 0, BitConverter.ToUInt16(frame, 0) + 2)[0];

            Assert.Equal(123456u, BitConverter.ToUInt32(UP.getFieldsOfType((ushort)USEP_ID.sn, ans.data, 0, ans.data.Length)[0].data, 0));
            Assert.Equal("DEV\0\0", Encoding.ASCII.GetString(UP.getFieldsOfType((ushort)USEP_ID.dev_name, ans.data, 0, ans.data.Length)[0].data));
            Assert.Equal(new byte[] { 2, 5 }, UP.getFieldsOfType((ushort)USEP_ID.fw_version, ans.data, 0, ans.data.Length)[0].data);
            Assert.Equal(256, BitConverter.ToUInt16(UP.getFieldsOfType((ushort)USEP_ID.prt_max_size, ans.data, 0, ans.data.Length)[0].data, 0));
            // A type that was never appended yields an empty list, not null, and the answer holds
            // exactly the four fields appended.
            Assert.Empty(UP.getFieldsOfType((ushort)USEP_ID.page_size, ans.data, 0, ans.data.Length));
            Assert.Equal(4, UP.getFields(ans.data, 0, ans.data.Length).Count);
        }
    }
}
