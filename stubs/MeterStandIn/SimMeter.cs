// A stand-in for the recorders (a device), for running and testing the program here; not a rebuilt device.
// One simulated meter: address, model codes, analog channels, its own clock, values computed from that
// clock, and the history it would have recorded at its sampling interval.
using System;
using System.Collections.Generic;

namespace MeterStandIn
{
    class Channel
    {
        public string Tag, Unit, Desc;
        public double Low, High;
        public int Dot;
    }

    /// <summary>State of one history read (first request, then continuations) for one channel.</summary>
    class HisRead
    {
        public int Kind;        // 0x16 (0x16/0x18 replies), 2 (0x64/02 then 0x64/04), 6 (0x64/06 then 0x64/04)
        public int Ch;
        public DateTime T0;     // time of the first sample in the range
        public long Count;      // samples in the range
        public long Next;       // index of the next sample to send
        public byte[] Last;     // last reply sent (repeated for continuation flag 2)
    }

    class SimMeter
    {
        // Models the program's DeviceFactory knows and that the stand-in can play:
        // name -> { 0x08 series code, 0x08 type code, Modbus type id (register 0xFF01 low byte) }.
        // The 0x08 codes have no "7000" type (GeneralInfo.typeDesc), so the 7000 models send type 0.
        public static readonly Dictionary<string, int[]> Models = new Dictionary<string, int[]>(StringComparer.OrdinalIgnoreCase)
        {
            { "R1000", new[] { 0, 1, 0x16 } },
            { "F1000", new[] { 2, 1, 0x17 } },
            { "C1000", new[] { 1, 1, 0x18 } },
            { "AR7000", new[] { 0, 0, 0x1E } },
            { "C7000", new[] { 1, 0, 0x20 } },
            { "AR7500", new[] { 0, 0, 0x33 } },
        };
        // Driver class names accepted as aliases for one of their models.
        public static readonly Dictionary<string, string> Aliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "S1000", "R1000" }, { "R7000", "AR7000" },
        };

        static readonly Channel[] Templates =
        {
            new Channel { Tag = "TI", Unit = "C", Low = -50, High = 150, Dot = 1 },
            new Channel { Tag = "PI", Unit = "MPa", Low = 0, High = 1.6, Dot = 3 },
            new Channel { Tag = "FI", Unit = "m3/h", Low = 0, High = 500, Dot = 1 },
            new Channel { Tag = "LI", Unit = "%", Low = 0, High = 100, Dot = 2 },
        };

        public static readonly DateTime Epoch = new DateTime(2000, 1, 1);

        public byte Addr;
        public string Model;
        public int Series, Type, ModbusId;
        public List<Channel> Channels = new List<Channel>();
        public int Interval;               // history sampling interval, seconds
        public TimeSpan Offset;            // meter clock = PC clock + Offset
        public DateTime RecStart;          // meter time the history starts at
        public Dictionary<int, HisRead> Reads = new Dictionary<int, HisRead>();

        public SimMeter(byte addr, string model, int channels, int interval, double historyHours)
        {
            string m;
            if (Aliases.TryGetValue(model, out m)) model = m;
            int[] codes;
            if (!Models.TryGetValue(model, out codes))
                throw new ArgumentException("unknown model " + model + " (known: " + string.Join(", ", Models.Keys) + ", S1000, R7000)");
            Addr = addr; Model = model.ToUpperInvariant();
            Series = codes[0]; Type = codes[1]; ModbusId = codes[2];
            Interval = interval;
            for (int i = 0; i < channels; i++)
            {
                Channel t = Templates[i % Templates.Length];
                Channels.Add(new Channel
                {
                    Tag = t.Tag + (101 + i), Unit = t.Unit, Low = t.Low, High = t.High, Dot = t.Dot,
                    Desc = "AI" + (i + 1) + " meter " + addr,
                });
            }
            RecStart = Align(Now.AddHours(-historyHours), true);
        }

        public DateTime Now { get { return DateTime.Now + Offset; } }

        /// <summary>Fraction 0.1..0.9 of the range at meter time t: even channels a sine, odd ones a ramp.</summary>
        public double Fraction(int ch, DateTime t)
        {
            double s = (t - Epoch).TotalSeconds;
            double period = 600 + 120 * ch;
            double phase = Addr * 0.7 + ch;
            if (ch % 2 == 0)
                return 0.5 + 0.4 * Math.Sin(2 * Math.PI * s / period + phase);
            double r = s / period + phase / (2 * Math.PI);
            return 0.1 + 0.8 * (r - Math.Floor(r));
        }

        public double Value(int ch, DateTime t)
        {
            Channel c = Channels[ch];
            return c.Low + (c.High - c.Low) * Fraction(ch, t);
        }

        /// <summary>Raw 16-bit sample as the program decodes it: form 0 v=(s16+30000)/60000, form 1 v=u16/65535.</summary>
        public int Raw(int ch, DateTime t, int form)
        {
            double f = Fraction(ch, t);
            return form == 0 ? (int)Math.Round(f * 60000 - 30000) : (int)Math.Round(f * 65535);
        }

        /// <summary>Nearest time on the sampling grid (seconds since 2000 divisible by Interval), up or down.</summary>
        public DateTime Align(DateTime t, bool up)
        {
            long s = (long)Math.Floor((t - Epoch).TotalSeconds);
            long k = s / Interval;
            if (up && k * Interval < (t - Epoch).TotalSeconds) k++;
            return Epoch.AddSeconds(k * Interval);
        }

        /// <summary>Starts a history read of channel ch for samples in [begin, end), recorded and not in the future.</summary>
        public HisRead StartRead(int kind, int ch, DateTime begin, DateTime end)
        {
            var r = new HisRead { Kind = kind, Ch = ch };
            r.T0 = Align(begin > RecStart ? begin : RecStart, true);
            DateTime limit = end.AddTicks(-1) < Now ? end.AddTicks(-1) : Now;
            r.Count = r.T0 <= limit ? (long)((limit - r.T0).TotalSeconds / Interval) + 1 : 0;
            Reads[ch] = r;
            return r;
        }
    }
}
