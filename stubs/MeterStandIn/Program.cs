// A stand-in for the recorders (a device), for running and testing the program here; not a rebuilt device.
// Each meter has its own loopback address, as Ethernet meters each have their own IP: the first on
// 127.0.0.1, the second on 127.0.0.2, ... It listens there on UDP <RBus port> for RBus requests to its
// meter address (and the Modbus-RTU type probe the search sends in the same datagrams), and on TCP 502
// for the Ethernet search's connect test. Logs every request and reply in hex. Stops on Ctrl+C / SIGTERM.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;

namespace MeterStandIn
{
    /// <summary>
    /// Reads the command-line options into one shared Replies object and its list of SimMeter
    /// entries, returning 2 with the usage text on a bad option or value. Meter i is then bound to
    /// 127.0.0.(i+1): a UDP socket and, when the TCP port is above 0, a TCP listener, each served
    /// by its own background thread, plus one more thread per accepted TCP client. Every request is
    /// answered by Replies.Handle while holding a lock on that shared object, and every log line is
    /// written under LogLock. Main then blocks until SIGINT or SIGTERM (Ctrl+C where Mono.Unix
    /// fails) and closes the sockets, which ends the receive loops.
    /// </summary>
    static class Program
    {
        const string Usage =
@"MeterStandIn: answers as one or more meters (a stand-in, not a rebuilt device), each on its own
loopback address as Ethernet meters each have their own IP: the first meter listed on 127.0.0.1,
the second on 127.0.0.2, and so on; give a meter that IP address in the program.
  --port N           UDP RBus port on each address (default 32760, the program's default RBusPort/EthPort)
  --tcp-port N       TCP port on each address accepting the search's connect test (default 502; 0 = off)
  --meters LIST      addr:model[:channels],... one meter per IP, in their order (default
                     ""1:R1000,2:AR7000"": meter address 1 on 127.0.0.1, address 2 on 127.0.0.2)
                     models: R1000 C1000 F1000 (S1000 driver), AR7000 C7000 AR7500 (R7000 driver);
                     S1000 and R7000 are taken as R1000 and AR7000
  --channels N       analog channels per meter when not given in --meters (default 4)
  --interval S       history sampling interval in seconds (default 10; above 255 a multiple of 60)
  --history-hours H  history kept before start-up (default 24)
  --block N          samples per history reply (default 100)
  --timecode N       TimeInfo code sent in 0x16/0x18 replies (default: the interval;
                     the template TimeInfo maps code N to N seconds)
  --analog-form F    0 = signed samples (s16+30000)/60000, 1 = unsigned u16/65535 (default 0)
  --no-modbus        do not answer the Modbus 0x03 type probe
";
        static readonly object LogLock = new object();
        static Replies _replies;

        static int Main(string[] args)
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            int port = 32760, tcpPort = 502, channels = 4, interval = 10;
            double hours = 24;
            string meters = "1:R1000,2:AR7000";
            _replies = new Replies();
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    string a = args[i];
                    Func<string> next = () => { if (++i >= args.Length) throw new ArgumentException(a + " needs a value"); return args[i]; };
                    switch (a)
                    {
                        case "--port": port = int.Parse(next()); break;
                        case "--tcp-port": tcpPort = int.Parse(next()); break;
                        case "--meters": meters = next(); break;
                        case "--channels": channels = int.Parse(next()); break;
                        case "--interval": interval = int.Parse(next()); break;
                        case "--history-hours": hours = double.Parse(next(), CultureInfo.InvariantCulture); break;
                        case "--block": _replies.Block = int.Parse(next()); break;
                        case "--timecode": _replies.TimeCode = int.Parse(next()); break;
                        case "--analog-form": _replies.AnalogForm = int.Parse(next()); break;
                        case "--no-modbus": _replies.AnswerModbus = false; break;
                        case "-h": case "--help": Console.Write(Usage); return 0;
                        default: throw new ArgumentException("unknown option " + a);
                    }
                }
                if (_replies.TimeCode < 0) _replies.TimeCode = interval <= 255 ? interval : 0;
                if (!Replies.IntervalOk(interval)) throw new ArgumentException("--interval must be 1..255 s, or a multiple of 60 up to 8160 s");
                if (_replies.Block < 1 || _replies.Block > 400) throw new ArgumentException("--block must be 1..400 (a reply stays under 1024 bytes)");
                if (_replies.AnalogForm != 0 && _replies.AnalogForm != 1) throw new ArgumentException("--analog-form is 0 or 1");
                foreach (string spec in meters.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] p = spec.Trim().Split(':');
                    int addr = int.Parse(p[0]);
                    int nch = p.Length > 2 ? int.Parse(p[2]) : channels;
                    if (addr < 1 || addr > 254) throw new ArgumentException("meter address must be 1..254: " + spec);
                    if (nch < 1 || nch > 64) throw new ArgumentException("channels must be 1..64: " + spec);
                    if (_replies.Meters.Exists(m => m.Addr == addr)) throw new ArgumentException("duplicate address " + addr);
                    _replies.Meters.Add(new SimMeter((byte)addr, p.Length > 1 ? p[1] : "R1000", nch, interval, hours));
                }
                if (_replies.Meters.Count == 0) throw new ArgumentException("no meters");
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is OverflowException)
            {
                Console.Error.WriteLine("error: " + e.Message);
                Console.Error.Write(Usage);
                return 2;
            }

            var udps = new List<UdpClient>();
            var tcps = new List<TcpListener>();
            string listening = "";
            for (int i = 0; i < _replies.Meters.Count; i++)
            {
                SimMeter m = _replies.Meters[i];
                var ip = new IPAddress(new byte[] { 127, 0, 0, (byte)(i + 1) });
                var udp = new UdpClient(new IPEndPoint(ip, port));
                udps.Add(udp);
                listening += (i > 0 ? ", " : "") + "UDP " + ip + ":" + port;
                if (tcpPort > 0)
                {
                    var tcp = new TcpListener(ip, tcpPort);
                    try { tcp.Start(); tcps.Add(tcp); listening += ", TCP " + ip + ":" + tcpPort; Start("TcpAccept", () => TcpAccept(tcp, m)); }
                    catch (SocketException e)
                    {
                        Log("TCP " + ip + ":" + tcpPort + " not open (" + e.Message + "); the Ethernet search needs it (root, or sysctl net.ipv4.ip_unprivileged_port_start)");
                    }
                }
                Log(string.Format("meter {0}: {1}, {2} AI, interval {3} s, history from {4:yyyy-MM-dd HH:mm:ss}, on {5}",
                    m.Addr, m.Model, m.Channels.Count, m.Interval, m.RecStart, ip));
                Start("UdpLoop", () => UdpLoop(udp, m));
            }
            Log("listening on " + listening);

            WaitForStop();
            Log("stopping");
            udps.ForEach(u => u.Close());
            tcps.ForEach(t => t.Stop());
            return 0;
        }

        static void Start(string name, ThreadStart body)
        {
            new Thread(body) { Name = name, IsBackground = true }.Start();
        }

        static void WaitForStop()
        {
            try { WaitUnixSignal(); }
            catch (Exception)   // not under Mono: Ctrl+C only
            {
                var stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                stop.WaitOne();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void WaitUnixSignal()
        {
            var signals = new[] { new Mono.Unix.UnixSignal(Mono.Unix.Native.Signum.SIGINT), new Mono.Unix.UnixSignal(Mono.Unix.Native.Signum.SIGTERM) };
            int i = Mono.Unix.UnixSignal.WaitAny(signals);
            Log("got " + signals[i].Signum);
        }

        static void UdpLoop(UdpClient udp, SimMeter at)
        {
            while (true)
            {
                IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                byte[] q;
                try { q = udp.Receive(ref from); }
                catch (ObjectDisposedException) { return; }
                catch (SocketException) { continue; }   // e.g. ICMP unreachable from an earlier reply
                string via = "UDP " + from + " > " + udp.Client.LocalEndPoint;
                byte[] r = Answer(via, q, at);
                if (r != null)
                {
                    try { udp.Send(r, r.Length, from); } catch (SocketException e) { Log(via + " send failed: " + e.Message); }
                }
            }
        }

        static byte[] Answer(string via, byte[] q, SimMeter at)
        {
            string note;
            byte[] r;
            lock (_replies) r = _replies.Handle(q, at, out note);
            Log(via + " -> " + Hex(q));
            Log(via + " <- " + (r != null ? Hex(r) + "  " : "") + "(" + note + ")");
            return r;
        }

        static void TcpAccept(TcpListener tcp, SimMeter at)
        {
            while (true)
            {
                TcpClient c;
                try { c = tcp.AcceptTcpClient(); }
                catch (Exception) { return; }
                Start("TcpClient", () => TcpSession(c, at));
            }
        }

        // The search only connects and closes. Data that does come is answered: Modbus-TCP (MBAP) 0x03
        // as Modbus-TCP, anything else (RTU probe, RBus) as on UDP.
        static void TcpSession(TcpClient c, SimMeter at)
        {
            string via = "TCP " + c.Client.RemoteEndPoint + " > " + c.Client.LocalEndPoint;
            Log(via + " connected");
            try
            {
                using (c)
                {
                    var s = c.GetStream();
                    var buf = new byte[1024];
                    int n;
                    while ((n = s.Read(buf, 0, buf.Length)) > 0)
                    {
                        var q = new byte[n];
                        Array.Copy(buf, q, n);
                        byte[] r;
                        if (n >= 12 && q[2] == 0 && q[3] == 0 && q[7] == 0x03)
                        {
                            byte[] rtu = Replies.ModbusRtu(at);
                            r = new byte[] { q[0], q[1], 0, 0, 0, 5, q[6], 0x03, 0x02, 0x00, rtu[4] };
                            Log(via + " -> " + Hex(q));
                            Log(via + " <- " + Hex(r) + "  (Modbus-TCP 0x03 type probe)");
                        }
                        else r = Answer(via, q, at);
                        if (r != null) s.Write(r, 0, r.Length);
                    }
                }
            }
            catch (Exception e) { Log(via + " " + e.Message); }
            Log(via + " closed");
        }

        static string Hex(byte[] b)
        {
            return BitConverter.ToString(b).Replace('-', ' ');
        }

        static void Log(string s)
        {
            lock (LogLock) Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + s);
        }
    }
}
