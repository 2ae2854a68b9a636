/*
 * Builds CRC frames and small recorder files byte by byte in a per-test temp folder, then checks
 * RBusCRC, CRC and the HIS and HDA readers from Assistant. Each reader test writes its file and
 * then calls fnOpenFile, fnReadFileToBuf and fnParseFileContent in that order before reading
 * BlockData[0].ChlData. The header, channel-record and sample layouts written here, and the
 * eight-byte time from Time8, are what the readers must accept.
 */
using System;
using System.IO;
using System.Text;
using Assistant;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The rules the recorder-file import rests on: the RBus CRC and the HIS and HDA readers on
    /// small files made here.
    /// </summary>
    public class RecorderFileTests : IDisposable
    {
        /// <summary>
        /// The Guid makes each test's folder unique, and Dispose removes it.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "rft" + Guid.NewGuid().ToString("N"));

        public RecorderFileTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void RBusCrcOfConfigReadAndCheck()
        {
            // The first four bytes are the message, and the last two are left zero for the CRC.
            byte[] frame = { 0x01, 0x08, 0x00, 0x00, 0, 0 };
            // DoCRC covers the first 4 bytes and leaves its two result bytes in the static
            // CRCResult, which must be read straight after the call.
            RBusCRC.DoCRC(frame, 4);
            frame[4] = RBusCRC.CRCResult[0];
            frame[5] = RBusCRC.CRCResult[1];
            Assert.Equal(new byte[] { 0x5D, 0x8B }, new[] { frame[4], frame[5] });
            // The full 6-byte frame with its own CRC must pass, and changing one message byte must
            // make it fail.
            Assert.True(RBusCRC.CheckCRC(frame, 6));
            frame[2] = 1;
            Assert.False(RBusCRC.CheckCRC(frame, 6));
        }

        [Fact]
        public void ModbusCrcIsAppendedLowByteFirst()
        {
            // 01 03 00 00 00 01 is the usual example whose CRC is 84 0A on the wire.
            byte[] frame = { 0x01, 0x03, 0x00, 0x00, 0x00, 0x01, 0x84, 0x0A };
            Assert.True(CRC.CheckCRC(frame, 8));
            // CheckCRCReverse checks the opposite byte order, so it must reject this frame.
            Assert.False(CRC.CheckCRCReverse(frame, 8));
        }

        /// <summary>
        /// Copies all of v into b starting at at; a value that overruns b throws from Array.Copy.
        /// </summary>
        private static void Put(byte[] b, int at, byte[] v)
        {
            Array.Copy(v, 0, b, at, v.Length);
        }

        [Fact]
        public void HisReaderGivesChannelValuesAndTimes()
        {
            // Two channels of 5 unsigned samples, 2 s apart, from 2024-03-05 06:07:08.
            byte[] b = new byte[512 + 2 * 512];
            // Header as written: byte 0 holds 2 channels, bytes 2-3 the size 32 + 28 per channel =
            // 88, and bytes 4-9 the year less 2000 then month, day, hour, minute and second. Bytes
            // 10-13 hold 512, the offset and spacing of the sample areas, and bytes 14-17 hold 5
            // samples.
            b[0] = 2;
            Put(b, 2, BitConverter.GetBytes((ushort)(32 + 28 * 2)));
            Put(b, 4, new byte[] { 24, 3, 5, 6, 7, 8 });
            Put(b, 10, BitConverter.GetBytes((uint)512));
            Put(b, 14, BitConverter.GetBytes((uint)5));
            for (int c = 0; c < 2; c++)
            {
                // Each channel record has its name at +0, unit at +8, top of range at +16 and
                // bottom at +20. A value works out as bottom + raw/65535 × (top − bottom), so
                // channel 1 runs from −50 to 50.
                int at = 32 + 28 * c;
                Put(b, at, Encoding.ASCII.GetBytes("TAG" + c));
                Put(b, at + 8, Encoding.ASCII.GetBytes("kPa"));
                Put(b, at + 16, BitConverter.GetBytes(c == 0 ? 100f : 50f));
                Put(b, at + 20, BitConverter.GetBytes(c == 0 ? 0f : -50f));
                for (int j = 0; j < 5; j++)
                {
                    // 65535/4 is 16383 in integer math, so the raw samples are 0, 16383, 32766,
                    // 49149, and 65532+3 = 65535. Sample 2 of channel 0 is then 32766/65535 × 100
                    // ≈ 50.
                    Put(b, 512 + c * 512 + 2 * j, BitConverter.GetBytes((ushort)(65535 / 4 * j + (j == 4 ? 3 : 0))));
                }
            }
            string file = Path.Combine(_dir, "T.HIS");
            File.WriteAllBytes(file, b);

            using (BasicFile.HISFile.HIS his = new BasicFile.HISFile.HIS())
            {
                his.fnOpenFile(file);
                his.fnReadFileToBuf();
                Assert.True(his.fnParseFileContent());
                BasicFile.HISFile.ChlData[] chl = his.BlockData[0].ChlData;
                Assert.Equal(2, chl.Length);
                Assert.Equal(5, chl[1].HisData.Length);
                Assert.Equal(0f, chl[0].HisData[0].Value, 2);
                Assert.Equal(50f, chl[0].HisData[2].Value, 1);
                Assert.Equal(100f, chl[0].HisData[4].Value, 2);
                Assert.Equal(-50f, chl[1].HisData[0].Value, 2);
                Assert.Equal(50f, chl[1].HisData[4].Value, 2);
                Assert.Equal(new DateTime(2024, 3, 5, 6, 7, 8), chl[0].HisData[0].Time);
                // Sample 4 lands 8 s after the header time, so samples are 2 s apart and every
                // channel uses the same times.
                Assert.Equal(new DateTime(2024, 3, 5, 6, 7, 16), chl[1].HisData[4].Time);
            }
        }

        [Fact]
        public void HisReaderRefusesTruncatedFile()
        {
            // The header claims one channel with 100 samples. For a file this short the parse must
            // report false rather than throw.
            byte[] b = new byte[600];
            b[0] = 1;
            Put(b, 2, BitConverter.GetBytes((ushort)60));
            Put(b, 4, new byte[] { 24, 3, 5, 6, 7, 8 });
            Put(b, 10, BitConverter.GetBytes((uint)256));
            Put(b, 14, BitConverter.GetBytes((uint)100));
            string file = Path.Combine(_dir, "S.HIS");
            File.WriteAllBytes(file, b);
            using (BasicFile.HISFile.HIS his = new BasicFile.HISFile.HIS())
            {
                his.fnOpenFile(file);
                his.fnReadFileToBuf();
                Assert.False(his.fnParseFileContent());
            }
        }

        /// <summary>
        /// Little-endian year at 0, then day, month, minute, hour, a zero byte and the second, in
        /// the order the HDA reader expects.
        /// </summary>
        private static byte[] Time8(int year, int month, int day, int hour, int minute, int second)
        {
            byte[] t = new byte[8];
            Put(t, 0, BitConverter.GetBytes((short)year));
            t[2] = (byte)day;
            t[3] = (byte)month;
            t[4] = (byte)minute;
            t[5] = (byte)hour;
            t[6] = 0;
            t[7] = (byte)second;
            return t;
        }

        [Fact]
        public void HdaReaderGivesChannelValuesAndTimes()
        {
            // Two analog channels, one index block of 4 samples at 1 s ending 07:08:03.
            int chlOff = 64, idxOff = chlOff + 64 * 2, dataOff = idxOff + 16, rowLen = 8;
            // Layout: a 64-byte header, two 64-byte channel records at 64, one 16-byte index entry
            // at 192, and 8-byte sample rows from 208, four 2-byte samples per channel, for 224
            // bytes in all.
            byte[] b = new byte[dataOff + 2 * rowLen];
            // Header: "HDAT", the file length, the channel, index and data offsets, the start and
            // end times, 2 channels, the value 1, 4 samples and the row length.
            Put(b, 0, Encoding.ASCII.GetBytes("HDAT"));
            Put(b, 4, BitConverter.GetBytes((uint)b.Length));
            Put(b, 8, BitConverter.GetBytes((uint)chlOff));
            Put(b, 12, BitConverter.GetBytes((uint)idxOff));
            Put(b, 16, BitConverter.GetBytes((uint)dataOff));
            Put(b, 20, Time8(2024, 3, 5, 7, 8, 0));
            Put(b, 28, Time8(2024, 3, 5, 7, 8, 3));
            Put(b, 36, BitConverter.GetBytes((uint)2));
            Put(b, 40, BitConverter.GetBytes((uint)1));
            Put(b, 44, BitConverter.GetBytes((uint)4));
            Put(b, 52, BitConverter.GetBytes((uint)rowLen));
            for (int c = 0; c < 2; c++)
            {
                int at = chlOff + 64 * c;
                Put(b, at, Encoding.ASCII.GetBytes("CH" + c));
                Put(b, at + 12, Encoding.ASCII.GetBytes("m"));
                // The top is 100 or 10 and the bottom 0, and 21845 is a third of 65535, so channel
                // 0 reads 0, 33.3, 66.7, 100 and channel 1 sample 2 reads 6.67.
                Put(b, at + 20, BitConverter.GetBytes(c == 0 ? 100f : 10f));
                Put(b, at + 24, BitConverter.GetBytes(0f));
                for (int j = 0; j < 4; j++)
                {
                    Put(b, dataOff + c * rowLen + 2 * j, BitConverter.GetBytes((ushort)(21845 * j)));
                }
            }
            // The index entry gives the block's end time 07:08:03 and its 4 samples, with bytes 12
            // and 13 set to 1. At 1 s apart, the samples run 07:08:00 to 07:08:03.
            Put(b, idxOff, Time8(2024, 3, 5, 7, 8, 3));
            Put(b, idxOff + 8, BitConverter.GetBytes((uint)4));
            b[idxOff + 12] = 1;
            b[idxOff + 13] = 1;
            string file = Path.Combine(_dir, "T.HDA");
            File.WriteAllBytes(file, b);

            using (BasicFile.HDAFile.HDA hda = new BasicFile.HDAFile.HDA())
            {
                hda.fnOpenFile(file);
                hda.fnReadFileToBuf();
                Assert.True(hda.fnParseFileContent());
                BasicFile.HDAFile.ChlData[] chl = hda.BlockData[0].ChlData;
                Assert.Equal(2, chl.Length);
                Assert.Equal(4, chl[0].HisData.Length);
                Assert.Equal(0f, chl[0].HisData[0].Value, 1);
                Assert.Equal(33.3f, chl[0].HisData[1].Value, 1);
                Assert.Equal(100f, chl[0].HisData[3].Value, 1);
                Assert.Equal(6.67f, chl[1].HisData[2].Value, 2);
                Assert.Equal(new DateTime(2024, 3, 5, 7, 8, 0), chl[0].HisData[0].Time);
                Assert.Equal(new DateTime(2024, 3, 5, 7, 8, 3), chl[1].HisData[3].Time);
            }
        }
    }
}
