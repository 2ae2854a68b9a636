// A stand-in for the recorders (a device), for running and testing the program here; not a rebuilt device.
// Answers one request frame: RBus (addr | func | len16LE | payload | crc0 crc1) and the Modbus-RTU type
// probe. Reply layouts follow the program's parsers (src/Protocol/Rbus, src/Protocol/Modbus); offsets in the
// comments are from the frame start, as the parsers index them.
using System;
using System.Collections.Generic;
using System.Text;
using Assistant;

namespace MeterStandIn
{
    /// <summary>Builds a payload; At(n) pads with zeros so the next byte lands at frame offset n.</summary>
    class W
    {
        readonly List<byte> _b = new List<byte>();
        public W U8(int v) { _b.Add((byte)v); return this; }
        public W U16(int v) { _b.Add((byte)v); _b.Add((byte)(v >> 8)); return this; }
        public W S32(long v) { return Raw(BitConverter.GetBytes((int)v)); }
        public W F32(double v) { return Raw(BitConverter.GetBytes((float)v)); }
        public W Raw(byte[] x) { _b.AddRange(x); return this; }
        public W Fixed(byte[] x, int len) { for (int i = 0; i < len; i++) _b.Add(i < x.Length ? x[i] : (byte)0); return this; }
        public W Ascii(string s, int len) { return Fixed(Encoding.ASCII.GetBytes(s), len); }
        public W Utf16(string s, int len) { return Fixed(Encoding.Unicode.GetBytes(s), len); }
        public W T6(DateTime t) { return U8(t.Year - 2000).U8(t.Month).U8(t.Day).U8(t.Hour).U8(t.Minute).U8(t.Second); }
        public W At(int frameOffset)
        {
            if (_b.Count > frameOffset - 4) throw new InvalidOperationException("layout overrun at " + frameOffset);
            while (_b.Count < frameOffset - 4) _b.Add(0);
            return this;
        }
        public byte[] ToArray() { return _b.ToArray(); }
    }

    class Replies
    {
        public static readonly object CrcLock = new object();   // RBusCRC and CRC keep static state

        public List<SimMeter> Meters = new List<SimMeter>();
        public int Block = 100;        // samples per history block
        public int TimeCode = -1;      // 0x16/0x18 [11]: TimeInfo.TimeCode whose 4th column is the interval
        public int AnalogForm = 0;     // 0x08 [7]: 0 signed (s16+30000)/60000, 1 unsigned u16/65535
        public bool AnswerModbus = true;
        const int HisDataLen = 2;      // 0x08 [8]

        public static byte[] Frame(byte addr, int func, byte[] payload)
        {
            var f = new byte[payload.Length + 6];
            f[0] = addr; f[1] = (byte)func; f[2] = (byte)payload.Length; f[3] = (byte)(payload.Length >> 8);
            Array.Copy(payload, 0, f, 4, payload.Length);
            lock (CrcLock)
            {
                RBusCRC.DoCRC(f, f.Length - 2);
                f[f.Length - 2] = RBusCRC.CRCResult[0];
                f[f.Length - 1] = RBusCRC.CRCResult[1];
            }
            return f;
        }

        /// <summary>Exception: addr | func|0x80 | 01 00 | code | crc. 08 = history finished, 03 = channel overflow.</summary>
        public static byte[] Exception(byte addr, int func, int code)
        {
            return Frame(addr, func | 0x80, new[] { (byte)code });
        }

        static DateTime T6(byte[] q, int o) { return new DateTime(2000 + q[o], q[o + 1], q[o + 2], q[o + 3], q[o + 4], q[o + 5]); }

        /// <summary>The reply of meter at, on whose address the frame came, or null for none; note says what was done.</summary>
        public byte[] Handle(byte[] q, SimMeter at, out string note)
        {
            note = null;
            if (q.Length == 8 && q[1] == 0x03) return Modbus(q, at, out note);
            if (q.Length < 6) { note = "too short, ignored"; return null; }
            bool crcOk;
            lock (CrcLock) crcOk = RBusCRC.CheckCRC(q, q.Length);
            if (!crcOk) { note = "bad RBus CRC, ignored"; return null; }
            int n = q[2] | q[3] << 8;
            if (n + 6 != q.Length) { note = "length field " + n + " does not match, ignored"; return null; }
            byte addr = q[0];
            int func = q[1];

            if (func == 0x00)   // time broadcast FF 00 07 00 00 T6: no reply
            {
                if (n < 7) { note = "short time frame, ignored"; return null; }
                DateTime t;
                try { t = T6(q, 5); } catch { note = "bad time, ignored"; return null; }
                if (addr != 0xFF && addr != at.Addr) { note = "time frame for address " + addr + ", ignored"; return null; }
                at.Offset = t - DateTime.Now;
                note = "meter " + at.Addr + " clock set to " + t.ToString("yyyy-MM-dd HH:mm:ss") + (addr == 0xFF ? " (broadcast)" : "") + ", no reply";
                return null;
            }
            SimMeter me = addr == at.Addr ? at : null;
            if (me == null) { note = "no meter at address " + addr + ", no reply"; return null; }
            try
            {
                switch (func)
                {
                    case 0x08: note = "0x08 configuration"; return Config08(me);
                    case 0x10: note = "0x10 real-time values"; return Real10(me);
                    case 0x22:
                        if (n < 2) break;
                        note = "0x22 AI config ch " + q[5];
                        return q[5] < me.Channels.Count ? AIConfig22(me, q[4], q[5]) : Exception(addr, func, 0x03);
                    case 0x62:
                        if (n < 1 || q[4] != 0x24) break;
                        note = "0x62/24 AI config"; return Config62_24(me);
                    case 0x16:
                        if (n < 13) break;
                        note = "0x16 history ch " + q[4];
                        return HisFirst(me, func, 0x16, q[4], T6(q, 5), T6(q, 11));
                    case 0x18:
                        if (n < 2) break;
                        note = "0x18 history continue ch " + q[4] + " flag " + q[5];
                        return HisNext(me, func, q[4], q[5]);
                    case 0x64:
                        if (n >= 14 && (q[4] == 0x02 || q[4] == 0x06))
                        {
                            note = "0x64/" + q[4].ToString("X2") + " history ch " + q[5];
                            return HisFirst(me, func, q[4], q[5], T6(q, 6), T6(q, 12));
                        }
                        if (n >= 3 && q[4] == 0x04)
                        {
                            note = "0x64/04 history continue ch " + q[5] + " flag " + q[6];
                            return HisNext(me, func, q[5], q[6]);
                        }
                        break;
                }
            }
            catch (ArgumentException) { note = "bad time in request"; return Exception(addr, func, 0x05); }
            note = "unsupported function 0x" + func.ToString("X2") + " (or bad length)";
            return Exception(addr, func, 0x04);
        }

        // Modbus-RTU probe A 03 FF 01 00 01 crc -> A 03 02 00 id crcLo crcHi (ReadAIFrame03: type id = [4]).
        byte[] Modbus(byte[] q, SimMeter at, out string note)
        {
            bool ok;
            lock (CrcLock) ok = CRC.CheckCRC(q, q.Length);
            if (!ok) { note = "bad Modbus CRC, ignored"; return null; }
            SimMeter me = q[0] == at.Addr ? at : null;
            if (me == null) { note = "Modbus: no meter at address " + q[0] + ", no reply"; return null; }
            if (!AnswerModbus) { note = "Modbus type probe, not answered (--no-modbus)"; return null; }
            note = "Modbus 0x03 type probe (" + me.Model + ")";
            return ModbusRtu(me);
        }

        public static byte[] ModbusRtu(SimMeter me)
        {
            var r = new byte[] { me.Addr, 0x03, 0x02, 0x00, (byte)me.ModbusId, 0, 0 };
            lock (CrcLock)
            {
                CRC.DoCRC(r, 5);
                r[5] = CRC.CRCResult[1];   // low byte first, as ModbusFrame.AppendCRC writes it
                r[6] = CRC.CRCResult[0];
            }
            return r;
        }

        // 0x08, N=18: [4] series [5] type [6] commRedun [7] analogForm [8] hisDataLen [9] printCom
        // [10] nAI [11] nAO [12] nDI [13] nDO [14] nPID [15] nVA [16..17] sample cycle (1/8 s) [18..19] update cycle [20] screenPro [21] codeForm
        byte[] Config08(SimMeter me)
        {
            var w = new W().U8(me.Series).U8(me.Type).U8(0).U8(AnalogForm).U8(HisDataLen).U8(0)
                .U8(me.Channels.Count).U8(0).U8(0).U8(0).U8(0).U8(0)
                .U16(me.Interval * 8).U16(8).U8(0).U8(0);
            return Frame(me.Addr, 0x08, w.ToArray());
        }

        // 0x10: [4] nAI, nAI x (16-bit sample + 1 unused byte), then nAO=0, nDI=0, nDO=0.
        byte[] Real10(SimMeter me)
        {
            DateTime now = me.Now;
            var w = new W().U8(me.Channels.Count);
            for (int i = 0; i < me.Channels.Count; i++) w.U16(me.Raw(i, now, AnalogForm)).U8(0);
            w.U8(0).U8(0).U8(0);
            return Frame(me.Addr, 0x10, w.ToArray());
        }

        static int Scaled(double v, int dot) { return (int)Math.Round(v * Math.Pow(10, dot)); }

        // 0x22, N=139+descLen: [4] readChNo [5] ch [6..13] tag [14] scaleH [15] dot [16] - [17] unit1
        // [18]=FF [19..27] unit text [28..29] low s16 [30..31] high s16 (value x 10^dot) [96]=0
        // [141] descLen [142..] desc [142+descLen] retransFlag=0.
        byte[] AIConfig22(SimMeter me, int readNo, int ch)
        {
            Channel c = me.Channels[ch];
            byte[] desc = Encoding.ASCII.GetBytes(c.Desc);
            var w = new W().U8(readNo).U8(ch).Ascii(c.Tag, 8).U8(0).U8(c.Dot).U8(0).U8(0).U8(0xFF).Ascii(c.Unit, 9)
                .U16(Scaled(c.Low, c.Dot)).U16(Scaled(c.High, c.Dot))
                .At(141).U8(desc.Length).Raw(desc).U8(0);
            return Frame(me.Addr, 0x22, w.ToArray());
        }

        // 0x62/24 as ConfigReadFrame62_24.ParsePrivateData reads it: [4]=24 [5] bitPos [6] multiple
        // [7] screenShow [8] curPoint [9] nChl [10..11] reserved; per channel from [12], 36 bytes:
        // type (wType 1 = s32 << 4 | dot), reserved, s32 low, s32 high (value x 10^dot), unit UTF-16LE[26] with a NUL.
        byte[] Config62_24(SimMeter me)
        {
            var w = new W().U8(0x24).U8(0).U8(0).U8(0).U8(0).U8(me.Channels.Count).U8(0).U8(0);
            foreach (Channel c in me.Channels)
                w.U8(0x10 | c.Dot).U8(0).S32(Scaled(c.Low, c.Dot)).S32(Scaled(c.High, c.Dot)).Utf16(c.Unit, 26);
            return Frame(me.Addr, 0x62, w.ToArray());
        }

        static void IntervalCode(int seconds, out int unit, out int count)
        {
            if (seconds <= 255) { unit = 1; count = seconds; }
            else if (seconds % 60 == 0 && seconds / 60 <= 255) { unit = 2; count = seconds / 60; }
            else { unit = 3; count = seconds / 3600; }
        }

        public static bool IntervalOk(int s)
        {
            return s >= 1 && s * 8 <= 0xFFFF && (s <= 255 || s % 60 == 0);
        }

        byte[] HisFirst(SimMeter me, int func, int kind, int ch, DateTime begin, DateTime end)
        {
            if (ch >= me.Channels.Count) return Exception(me.Addr, func, 0x03);
            HisRead r = me.StartRead(kind, ch, begin, end);
            return r.Last = HisBlock(me, r, func, true);
        }

        byte[] HisNext(SimMeter me, int func, int ch, int flag)
        {
            HisRead r;
            if (!me.Reads.TryGetValue(ch, out r)) return Exception(me.Addr, func, 0x08);
            if (flag == 2 && r.Last != null) return r.Last;   // resend: repeat the last reply
            return r.Last = HisBlock(me, r, func, false);
        }

        /// <summary>The next block of a read; exception 0x08 when nothing is left.</summary>
        byte[] HisBlock(SimMeter me, HisRead r, int func, bool first)
        {
            int n = (int)Math.Min(Block, r.Count - r.Next);
            if (n <= 0) return Exception(me.Addr, func, 0x08);
            DateTime t = r.T0.AddSeconds((double)me.Interval * r.Next);
            Channel c = me.Channels[r.Ch];
            int unit, count;
            IntervalCode(me.Interval, out unit, out count);
            int total = (int)Math.Min(r.Count, int.MaxValue);
            var w = new W();
            int form = AnalogForm;
            if (r.Kind == 0x16)
                // 0x16 / 0x18: [4] ch [5..10] T6 [11] timeCode [12..13] count [14..] samples
                w.U8(r.Ch).T6(t).U8(TimeCode).U16(n);
            else if (!first)
                // 0x64/04: [4]=04 [5] ch [6..11] T6 [12] eighths [14] interval unit [15] interval count [16..17] count [18..] samples
                w.U8(0x04).U8(r.Ch).T6(t).U8(0).U8(0).U8(unit).U8(count).U16(n);
            else if (r.Kind == 2)
            {
                // 0x64/02: [5] ch [6] type [7] dot [8..15] unit ASCII [16] high f32 [20] low f32 [24] ON [32] OFF
                // [40..45] T6 [46] eighths [48] interval unit [49] count [50..53] total [54..55] count [56..] s16 samples
                w.U8(0x02).U8(r.Ch).U8(0).U8(c.Dot).Ascii(c.Unit, 8).F32(c.High).F32(c.Low).Ascii("ON", 8).Ascii("OFF", 8)
                    .T6(t).U8(0).U8(0).U8(unit).U8(count).S32(total).U16(n);
                form = 0;   // the 0x64/02 parser always uses the signed formula
            }
            else
                // 0x64/06: [5] ch [6] type [7] dot [8..23] tag UTF-16 [24..39] unit UTF-16 [40] high f32 [44] low f32
                // [48..63] ON [64..79] OFF [80..85] T6 [86] eighths [88] interval unit [89] count [90..93] total [94..95] count [96..] samples
                w.U8(0x06).U8(r.Ch).U8(0).U8(c.Dot).Utf16(c.Tag, 16).Utf16(c.Unit, 16).F32(c.High).F32(c.Low)
                    .Utf16("ON", 16).Utf16("OFF", 16).T6(t).U8(0).U8(0).U8(unit).U8(count).S32(total).U16(n);
            for (int i = 0; i < n; i++)
                w.U16(me.Raw(r.Ch, t.AddSeconds((double)me.Interval * i), form));
            r.Next += n;
            return Frame(me.Addr, func, w.ToArray());
        }
    }
}
