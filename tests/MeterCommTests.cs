extern alias core;

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using CommProc;
using core::System.Data.OleDb;
using DBAccess;
using Device;
using DeviceService;
using General;
using Manager;
using Model.DB;
using Model.DB.MeterCfg;
using Model.Meter;
using Protocol.Rbus;
using Xunit;
using static Tests.JobUi;

namespace Tests
{
    /// <summary>
    /// Talking to meters: the program's meter classes, frames, engines and savers against
    /// the meter stand-in (stubs/MeterStandIn), started here on a free UDP port with meter 1, an
    /// R1000, on 127.0.0.1 and meter 2, an AR7000, on 127.0.0.2, of 4 channels (TI -50..150 .1, PI 0..1.6 .001, FI 0..500 .1,
    /// LI 0..100 .01), a 10 s history interval and 8 samples per history reply.
    /// The runner's folder is the program folder (Application.StartupPath: settings files, AccessDB/).
    /// </summary>
    public class MeterCommTests : IDisposable
    {
        private static readonly string App = System.Windows.Forms.Application.StartupPath;
        private static readonly string StandIn = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(
            new Uri(typeof(MeterCommTests).Assembly.CodeBase).LocalPath), "..", "MeterStandIn", "MeterStandIn.exe"));
        private static readonly float[][] Ranges = { new[] { -50f, 150f }, new[] { 0f, 1.6f }, new[] { 0f, 500f }, new[] { 0f, 100f } };

        private readonly string _dir = Path.Combine(Path.GetTempPath(), "mct" + Guid.NewGuid().ToString("N"));
        private readonly List<string> _log = new List<string>();
        private readonly List<Action> _stops = new List<Action>();
        private readonly MediaManager _media = new MediaManager();
        private readonly Process _standIn;
        private readonly int _port;

        public MeterCommTests()
        {
            Directory.CreateDirectory(_dir);
            File.Copy(Path.Combine(App, "AccessDB", "ProjectConfig.mdb"), Path.Combine(_dir, "ProjectConfig.mdb"));
            using (var probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                _port = ((IPEndPoint)probe.Client.LocalEndPoint).Port;
            var listening = new ManualResetEvent(false);
            _standIn = new Process
            {
                StartInfo = new ProcessStartInfo("mono", "\"" + StandIn +
                    "\" --port " + _port + " --tcp-port 0 --block 8")
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true },
            };
            _standIn.OutputDataReceived += (s, e) =>
            {
                if (e.Data == null) return;
                lock (_log) _log.Add(e.Data);
                if (e.Data.Contains("listening on")) listening.Set();
            };
            _standIn.Start();
            _standIn.BeginOutputReadLine();
            _standIn.BeginErrorReadLine();
            bool up = listening.WaitOne(20000);
            if (!up) _standIn.Kill();
            Assert.True(up, "the meter stand-in did not start");
        }

        public void Dispose()
        {
            // Last added, first stopped: a manager stops its history threads under the settings it ran with.
            foreach (Action stop in Enumerable.Reverse(_stops)) stop();
            try { _standIn.Kill(); } catch (InvalidOperationException) { }
            _standIn.WaitForExit(5000);
            _standIn.Dispose();
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// A network meter as the project DB describes it (DalViewModMeterInfo.FillContorlInfo), made by
        /// DeviceFactory, with its MeterConfig.mdb copied into its folder, its data file made by
        /// MeterStrategy.CreatDB, and its UDP media from MediaManager; on the stand-in's IP of meter 2
        /// or else on 127.0.0.1.
        /// </summary>
        private Meter NewMeter(string model, short addr, short channels)
        {
            var info = new DeviceInfo
            {
                viewModMeterInfo = new ViewModMeterInfo
                {
                    Id = addr, MeterName = model, RecInfoName = model, Desc = "0", CommType = "Eth", CommTypeId = 1,
                    IPAddress = addr == 2 ? "127.0.0.2" : "127.0.0.1", RBusPort = (ushort)_port, RecAddress = addr, ChNumber = channels,
                    BaudRateName = "9600", DelayTime = 1, ReSendTime = 2, MeterState = 1,
                },
            };
            Meter meter = DeviceFactory.CreateControler(info);
            meter.ModReadHis.ChNumber = channels;
            info.MeterDBPath = Path.Combine(_dir, "M" + addr);
            Directory.CreateDirectory(info.MeterDBPath);
            File.Copy(Path.Combine(App, "AccessDB", "MeterConfig.mdb"), Path.Combine(info.MeterDBPath, "MeterConfig.mdb"));
            Assert.True(new MeterStrategy().CreatDB(App, _dir, new List<Meter> { meter }));
            _media.GetCommMedia(meter, new Route());
            return meter;
        }

        /// <summary>One frame, as the search and CommProcManager's probes send it.</summary>
        private static bool Send(Frame frame)
        {
            return new FrameCommProc(frame, frame.commDevice.media).Send(9600);
        }

        /// <summary>The route engine of the meter, built and wired as CommProcManager.Init does it.</summary>
        private RouteCommProc NewRoute(Meter meter)
        {
            int error = 0;
            var routes = new RouteManager();
            Assert.True(routes.CreateRouteList(new List<Meter> { meter }, ref error));
            Route route = routes.RouteList.Single();
            route.Media = _media.GetCommMedia(meter, route);
            var proc = new RouteCommProc(route);
            meter.media.ReceiveDataEvent += proc.OnReceiveData;
            _stops.Add(() => proc.StopComm());
            return proc;
        }

        private bool WaitFor(Func<bool> done, int ms = 20000)
        {
            for (var sw = Stopwatch.StartNew(); sw.ElapsedMilliseconds < ms; Thread.Sleep(50))
                if (done()) return true;
            return false;
        }

        private string Log()
        {
            lock (_log) return "stand-in log:\n" + string.Join("\n", _log);
        }

        private static void AssertLimits(Meter meter, int ch)
        {
            Assert.Equal(Ranges[ch][0], meter.AIData[ch].LowLimit, 3);
            Assert.Equal(Ranges[ch][1], meter.AIData[ch].HighLimit, 3);
        }

        /// <summary>The stand-in's values lie within 10..90 % of a channel's range.</summary>
        private static void AssertInBand(float value, int ch)
        {
            float span = Ranges[ch][1] - Ranges[ch][0];
            Assert.InRange(value, Ranges[ch][0] + 0.099f * span, Ranges[ch][0] + 0.901f * span);
        }

        [Fact]
        public void ConfigAndAIConfigAreParsedIntoTheMeterAndItsConfigDB()
        {
            Meter meter = NewMeter("R1000", 1, 4);
            Assert.True(Send(new ConfigReadFrame08Comm(meter)), Log());
            Assert.Equal(new[] { 4, 2 }, new[] { (int)meter.generalInfo.numAI, (int)meter.generalInfo.hisDataLen });
            Assert.Equal(4, meter.AIData.Length);
            for (int ch = 0; ch < 4; ch++)
            {
                Assert.True(Send(new AIConfigReadFrame22(meter, ch)), Log());
                AssertLimits(meter, ch);
            }
            // The all-channel request goes out with its CRC, so the meter answers it.
            Assert.True(Send(new NormConfigReadFrame24(meter)), Log());
            string config = Path.Combine(_dir, "M1", "MeterConfig.mdb");
            Assert.Equal(1, Query(config, "select * from MeDataCfgMain").Rows.Count);
            DataTable dtl = Query(config, "select * from MeDataCfgDtl order by HisChlNum");
            Assert.Equal(new[] { "TI101", "PI102", "FI103", "LI104" }, dtl.Rows.Cast<DataRow>().Select(r => r["Tag"].ToString()));
            Assert.Equal("MPa", dtl.Rows[1]["Unit"].ToString());
        }

        [Fact]
        public void ModbusFileReadIsATcpFrameThatTakesATcpReply()
        {
            var read = new Protocol.Modbus.ReadFileFrame43_04(NewMeter("AR7000", 2, 4));
            // The MBAP length counts the 16 bytes after it; a reply over TCP comes without a CRC.
            Assert.Equal(new[] { 22, 16 }, new[] { (int)read.lenSend, (int)read.dataSend[5] });
            Assert.True(read.Parse(read.dataSend.Take(22).ToArray(), 22));
        }

        [Theory]
        [InlineData("R1000", 1)]  // 0x08, 0x22 per channel, then 0x10
        [InlineData("AR7000", 2)] // 0x08, 0x62/24, then 0x10
        public void RouteEngineReadsConfigThenScaledRealTimeValues(string model, short addr)
        {
            Meter meter = NewMeter(model, addr, 4);
            NewRoute(meter).StartComm();
            Assert.True(WaitFor(() => meter.AIData != null && meter.AIData.All(a => a != null && a.Chl > 0)), Log());
            for (int ch = 0; ch < 4; ch++)
            {
                AssertLimits(meter, ch);
                AssertInBand(meter.AIData[ch].value, ch);
            }
            Assert.True(DateTime.Now - meter.DTime < TimeSpan.FromSeconds(10));
        }

        [Fact]
        public void HistoryReadContinuesToItsEndAndIsSaved()
        {
            XMLConfig.Instance.UpdateAllPara(App + "\\HisConfig.xml");   // the acquisition program's HIS mode
            _stops.Add(() => XMLConfig.Instance.UpdateAllPara(App + "\\Config.xml"));
            Meter meter = NewMeter("R1000", 1, 1);
            Assert.True(Send(new ConfigReadFrame08Comm(meter)) && Send(new AIConfigReadFrame22(meter, 0)), Log());
            // 17 samples on the stand-in's 10 s grid: replies of 8, 8 and 1, then exception 0x08.
            DateTime end = new DateTime(DateTime.Now.Ticks / TimeSpan.TicksPerMinute * TimeSpan.TicksPerMinute);
            DateTime start = end.AddSeconds(-170);
            var manager = new CommProcManager();   // its history reader serves network meters
            _stops.Add(() => manager.StopComm());
            manager.StartComm();
            manager.AddReadHISDataFrame(new ReadHISFrame16(meter, 0, start, end)); // as HISDataMonitor queues it
            Assert.True(WaitFor(() => meter.controlerHISData.finishedRead, 40000), Log());

            DataTable rows = Query(meter.controlerInfo.MeterDBPath, "select * from [" + meter.controlerInfo.MeterDBName + "] order by ID");
            Assert.Equal(17, rows.Rows.Count);
            for (int i = 0; i < 17; i++)
            {
                Assert.Equal(start.AddSeconds(10 * i).ToString("yyyy-MM-dd HH:mm:ss.fff"), rows.Rows[i]["Time"].ToString());
                AssertInBand(Convert.ToSingle(rows.Rows[i]["Data1"]), 0);
            }
            lock (_log) Assert.Equal(3, _log.Count(l => l.Contains("0x18 history continue ch 0 flag 0")));
        }

        [Fact]
        public void UnansweredFrameIsResentThenTheRouteMovesOn()
        {
            Meter meter = NewMeter("R1000", 9, 1); // the stand-in has no meter 9
            meter.viewModMeterInfo.DelayTime = 0;   // seconds: time out on the next tick
            var sent = new List<byte[]>();
            CommDevice removed = null;
            RouteCommProc route = NewRoute(meter);
            route.SendDataEvent += (s, data, len) => { lock (sent) sent.Add((byte[])data.Clone()); };
            route.RemoveMeter += m => removed = m;
            route.StartComm();
            Assert.True(WaitFor(() => { lock (sent) return sent.Any(f => f[1] == 0x22); }), Log());
            Assert.Same(meter, removed);
            // The first send and ReSendTime resends, then (sendNextAfterFail) 4 more before RemoveMeter.
            lock (sent) Assert.Equal(meter.viewModMeterInfo.ReSendTime + 1 + 4, sent.TakeWhile(f => f[1] == 0x08).Count());
            Assert.True(meter.commStatistic.NoReturnTimes >= meter.viewModMeterInfo.ReSendTime + 4);
        }
    }
}
