extern alias core;

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AlroRex;
using Assistant;
using CommProc;
using core::System.Data.OleDb;
using DBAccess;
using Device;
using DeviceService;
using General;
using Manager;
using Model.DB;
using Model.DB.MeterCfg;
using Model.DB.ProjectCfg;
using Model.Meter;
using Protocol.Rbus;
using Transform;
using Xunit;
using static Tests.JobUi;

namespace Tests
{
    /// <summary>
    /// The acquisition program's two jobs through its managers, as its Program.Main joins them,
    /// against the meter stand-in on a free UDP port: real-time collection and history collection
    /// of a group of two meters, with the settings files of the mode
    /// (RTConfig.xml, HisConfig.xml); and the break marker of a gap in a meter's history. The
    /// stand-in's meter 1 is an R1000 on 127.0.0.1, its meter 2 an AR7000 on 127.0.0.2, both of 4
    /// channels (TI -50..150, PI 0..1.6, FI 0..500, LI 0..100) with a 10 s history.
    /// </summary>
    public class AcquisitionJobTests : IDisposable
    {
        private static readonly string App = Application.StartupPath;
        private static readonly string StandIn = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(
            new Uri(typeof(AcquisitionJobTests).Assembly.CodeBase).LocalPath), "..", "MeterStandIn", "MeterStandIn.exe"));
        private static readonly float[][] Ranges = { new[] { -50f, 150f }, new[] { 0f, 1.6f }, new[] { 0f, 500f }, new[] { 0f, 100f } };

        private readonly string _dir = Path.Combine(Path.GetTempPath(), "acq" + Guid.NewGuid().ToString("N"));
        private readonly List<string> _log = new List<string>();
        private readonly List<Action> _stops = new List<Action>();
        private Process _standIn;
        private int _port;

        public AcquisitionJobTests()
        {
            Directory.CreateDirectory(_dir);
            File.Copy(Path.Combine(App, "AccessDB", "ProjectConfig.mdb"), Path.Combine(_dir, "ProjectConfig.mdb"));
        }

        public void Dispose()
        {
            foreach (Action stop in _stops) stop();
            Thread.Sleep(300);   // the stopped threads' last pass
            if (_standIn != null)
            {
                try { _standIn.Kill(); } catch (InvalidOperationException) { }
                _standIn.WaitForExit(5000);
                _standIn.Dispose();
            }
            // The managers and settings of the other tests' program (HIS_DB.ReadType 2).
            MeterManager.Instance.MeterList.Clear();
            RouteManager.Instance.RouteList.Clear();
            XMLConfig.Instance.UpdateAllPara(App + "\\Config.xml");
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        private void StartStandIn(string options)
        {
            using (var probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                _port = ((IPEndPoint)probe.Client.LocalEndPoint).Port;
            var listening = new ManualResetEvent(false);
            _standIn = new Process
            {
                StartInfo = new ProcessStartInfo("mono", "\"" + StandIn + "\" --port " + _port + " --tcp-port 0 " + options)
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
            Assert.True(listening.WaitOne(20000), "the meter stand-in did not start");
        }

        private string Log()
        {
            lock (_log) return "stand-in log:\n" + string.Join("\n", _log);
        }

        /// <summary>
        /// The stand-in's R1000 and AR7000 as the meters M1 and M2 of the group in _dir, read in the
        /// mode of the loaded settings file: each as DalViewModMeterInfo describes it (the custom name
        /// is the ProjectDB DBName), made by DeviceFactory, with its MeterConfig.mdb and its data file
        /// (MeterStrategy.CreatDB), in MeterManager and RouteManager as Program.Main leaves them.
        /// </summary>
        private List<Meter> GroupMeters(string settings, Func<ModReadHis> readHis)
        {
            XMLConfig.Instance.UpdateAllPara(App + "\\" + settings);
            MeterManager.Instance.MeterList.Clear();
            foreach (string model in new[] { "R1000", "AR7000" })
            {
                short addr = (short)(MeterManager.Instance.MeterList.Count + 1);
                var info = new DeviceInfo
                {
                    MeterCustomName = "M" + addr,
                    ProPath = _dir,
                    viewModMeterInfo = new ViewModMeterInfo
                    {
                        Id = addr, MeterName = model, RecInfoName = model, Desc = "0", CommType = "Eth", CommTypeId = 1,
                        IPAddress = "127.0.0." + addr, RBusPort = (ushort)_port, RecAddress = addr, ChNumber = 4,
                        BaudRateName = "9600", DelayTime = 2, ReSendTime = 0, MeterState = 1,
                    },
                };
                Meter meter = DeviceFactory.CreateControler(info);
                meter.ModReadHis = readHis();
                info.MeterDBPath = Path.Combine(_dir, info.MeterCustomName);
                Directory.CreateDirectory(info.MeterDBPath);
                File.Copy(Path.Combine(App, "AccessDB", "MeterConfig.mdb"), Path.Combine(info.MeterDBPath, "MeterConfig.mdb"));
                MeterManager.Instance.MeterList.Add(meter);
            }
            Assert.True(MeterManager.Instance.dbAdapter.CreatDB(App, _dir, MeterManager.Instance.MeterList));
            int error = 0;
            RouteManager.Instance.RouteList.Clear();
            Assert.True(RouteManager.Instance.CreateRouteList(MeterManager.Instance.MeterList, ref error));
            return MeterManager.Instance.MeterList;
        }

        private static bool WaitFor(Func<bool> done, int ms)
        {
            for (var sw = Stopwatch.StartNew(); sw.ElapsedMilliseconds < ms; Thread.Sleep(50))
                if (done()) return true;
            return false;
        }

        /// <summary>The meter's files as the window program lists them (FrmSingleFileInfoMange).</summary>
        private static DataTable ListedFiles(Meter meter)
        {
            return Bll.MeterCfg.BllMeDataMain.Instance().GetTblByState(
                HIS_DB.ACCESS_DB_DEFCONN + Path.Combine(meter.controlerInfo.ProPath, meter.controlerInfo.MeterCustomName) + HIS_DB.METER_CONFIG_PATH, STATE.ENABLE);
        }

        private static void AssertInBand(object value, int ch)
        {
            float span = Ranges[ch][1] - Ranges[ch][0];
            Assert.InRange(Convert.ToSingle(value), Ranges[ch][0] + 0.099f * span, Ranges[ch][0] + 0.901f * span);
        }

        [Fact]
        public void RealTimeValuesOfTwoMetersAreCurvedSavedListedAndServedOverModbus()
        {
            StartStandIn("");
            List<Meter> meters = GroupMeters("RTConfig.xml", () => new ModReadHis { ReadRealDataState = 1, ChNumber = 2 });
            var comm = new CommProcManager();
            comm.Init(RouteManager.Instance.RouteList);
            bool stopped = false;
            _stops.Add(() => { if (!stopped) comm.StopComm(); });
            comm.StartComm();

            // Program.Main's map: 64 floats named DBName.AInn per meter, M1 at slot ModbusSTAdrressID 1
            // and M2 at slot 2, served on the machine's first address.
            var trans = new Transformer();
            trans.InitDataSource(meters.SelectMany((m, k) => Enumerable.Range(0, 64).Select(j => new XlsItem
            { ItemName = m.controlerInfo.MeterCustomName + ".AI" + (j + 1).ToString("00"), ItemType = ItemType.Float, RegIndex = 1024 * k + 1 + j * 2 })).ToList(), new List<XlsItem>());
            string ip = Dns.Resolve(Environment.MachineName).AddressList[0].ToString();
            var probe = new TcpListener(IPAddress.Parse(ip), 0);
            probe.Start();
            int modbusPort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            trans.SetServerPara(ip, modbusPort);
            new Thread(trans.StartModbusTcpSlave) { IsBackground = true }.Start();
            _stops.Add(() => ((IDisposable)typeof(Transformer).GetField("_Slave", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(trans))?.Dispose());

            Func<Meter, DataTable> rows = m => Query(m.controlerInfo.MeterDBPath, "select * from RTMeterDB0001 order by ID");
            Assert.All(meters, m => Assert.EndsWith("\\RTMeterDB0001.mdb", m.controlerInfo.MeterDBPath));
            Assert.True(WaitFor(() => meters.All(m => rows(m).Rows.Count >= 3), 30000), Log());
            comm.StopComm();
            stopped = true;

            foreach (Meter meter in meters)
            {
                // Rows once a second (the group's ReadRealTask interval), in the channels' bands.
                DataTable saved = rows(meter);
                foreach (DataRow row in saved.Rows)
                    for (int ch = 0; ch < 4; ch++)
                        AssertInBand(row["Data" + (ch + 1)], ch);
                // Closing the collection finishes each file: listed as a real-time file of its meter.
                DataRow listed = ListedFiles(meter).Rows.Cast<DataRow>().Single();
                Assert.Equal("RTMeterDB0001", listed["RecordName"].ToString());
                Assert.Equal("2", listed["FileGetTypeId"].ToString());
                Assert.Equal(saved.Rows[saved.Rows.Count - 1]["Time"].ToString(), Convert.ToDateTime(listed["AllEndTime"]).ToString("yyyy-MM-dd HH:mm:ss"));
            }

            // The curve window's timer plots the values and pushes them to the Modbus server.
            ObdaVik.Program.ProPath = _dir;
            ObdaVik.Program.LangId = "1";
            using (var curve = new RealDataCurve(MeterManager.Instance.MeterList, trans))
            {
                curve.Show();
                for (int k = 0; k < meters.Count; k++)
                {
                    byte[] expected = meters[k].AIData.Take(4).SelectMany(a => BitConverter.GetBytes((float)(decimal)(double)a.value).Reverse()).ToArray();
                    byte[] served = null;
                    Assert.True(WaitFor(() =>
                    {
                        Application.DoEvents();
                        served = Read03(ip, modbusPort, 1024 * k, 8);
                        return served.Skip(2).SequenceEqual(expected);
                    }, 10000), BitConverter.ToString(served) + " != " + BitConverter.ToString(expected));
                }
                curve.Hide();
            }
        }

        private static byte[] Read03(string ip, int port, int address, int count)
        {
            using (var client = new TcpClient(ip, port))
            {
                NetworkStream s = client.GetStream();
                s.ReadTimeout = 5000;
                byte[] q = { 0, 1, 0, 0, 0, 6, 1, 3, (byte)(address >> 8), (byte)address, 0, (byte)count };
                s.Write(q, 0, q.Length);
                var reply = new List<byte>();
                var buf = new byte[300];
                while (reply.Count < 9 || reply.Count < 6 + ((reply[4] << 8) | reply[5]))
                {
                    int k = s.Read(buf, 0, buf.Length);
                    Assert.True(k > 0, "connection closed");
                    reply.AddRange(buf.Take(k));
                }
                return reply.Skip(7).ToArray();
            }
        }

        [Fact]
        public void HistoryOfTheRangeIsReadChannelByChannelIntoAListedMeterDBFileOfEachMeter()
        {
            StartStandIn("--block 8");
            // 5 minutes on the stand-in's 10 s grid: 30 samples per channel, in blocks of 8.
            DateTime end = new DateTime(DateTime.Now.Ticks / TimeSpan.TicksPerMinute * TimeSpan.TicksPerMinute);
            DateTime start = end.AddMinutes(-5);
            List<Meter> meters = GroupMeters("HisConfig.xml", () => new ModReadHis
            {
                StartTime = start.ToString("yyyy-MM-dd HH:mm:ss"), EndTime = end.ToString("yyyy-MM-dd HH:mm:ss"),
                ReadCycle = 24 * 60, ChNumber = 4, ReadState = 0, ReadRealDataState = 0,
            });
            CommProcManager comm = CommProcManager.Instance;   // HISDataMonitor queues through it
            comm.Init(RouteManager.Instance.RouteList);
            bool stopped = false;
            _stops.Add(() => { if (!stopped) comm.StopComm(); });
            comm.StartComm();

            // HIS mode's window: a progress bar per meter (its route is named by its IP), and its
            // 中断/继续 button once reading began.
            ObdaVik.Program.LangId = "1";
            using (var window = new ObdaVik.ReadHisData(RouteManager.Instance.RouteList))
            {
                window.Show();
                var bar = (ProgressBar)window.Controls.Find("127.0.0.1prog0", true).Single();
                var button = (Button)window.Controls.Find("127.0.0.1bt0", true).Single();
                var button2 = (Button)window.Controls.Find("127.0.0.2bt0", true).Single();
                var shown = new List<int>();
                Func<int> requests = () => { lock (_log) return _log.Count(l => l.Contains(" -> ")); };
                Action pump = () => { Application.DoEvents(); shown.Add(bar.Value); };
                Assert.True(WaitFor(() => { pump(); return button.Enabled && bar.Value >= 10; }, 30000), Log());
                button.PerformClick();
                Assert.Equal("继续", button.Text);
                Thread.Sleep(300);
                int sent = requests();
                WaitFor(() => { pump(); return false; }, 2000);
                Assert.Equal(sent, requests());
                button.PerformClick();
                Assert.Equal("中断", button.Text);
                Assert.True(WaitFor(() => { pump(); return button.Text == "完成" && button2.Text == "完成"; }, 90000),
                    string.Join("% ", meters.Select(m => m.commStatistic.ReceivePercent)) + "%\n" + Log());
                // The bar only moves on, to 100.
                Assert.Equal(shown.OrderBy(v => v), shown);
                Assert.Equal(100, bar.Value);
                window.Hide();
            }
            // Closing the window waits for the save that the last channel's end of data starts; the
            // reader serves the meters one after the other and marks the end of the last one.
            Assert.True(WaitFor(() => meters.Last().controlerHISData.finishedRead, 10000), Log());
            comm.StopComm();
            stopped = true;

            foreach (Meter meter in meters)
            {
                string hisFile = meter.controlerInfo.MeterDBPath;
                Assert.EndsWith("\\MeterDB0001.mdb", hisFile);
                DataTable rows = Query(hisFile, "select * from MeterDB0001 order by ID");
                Assert.Equal(30, rows.Rows.Count);
                for (int i = 0; i < 30; i++)
                {
                    Assert.Equal(start.AddSeconds(10 * i).ToString("yyyy-MM-dd HH:mm:ss.fff"), rows.Rows[i]["Time"].ToString());
                    for (int ch = 0; ch < 4; ch++)
                        AssertInBand(rows.Rows[i]["Data" + (ch + 1)], ch);
                }
                DataRow listed = ListedFiles(meter).Rows.Cast<DataRow>().Single();
                Assert.Equal("MeterDB0001", listed["RecordName"].ToString());
                Assert.Equal("1", listed["FileGetTypeId"].ToString());
            }
            // The AR7000 channel by channel: after CommProcManager's start-time probe (a channel 0
            // request), each channel's first request, then its continuations to the end.
            List<string> firsts;
            lock (_log) firsts = _log.Where(l => l.Contains("(0x64/06 history ch")).Select(l => l.Substring(l.Length - 2, 1)).ToList();
            Assert.Equal(new[] { "0", "0", "1", "2", "3" }, firsts);
        }

        /// <summary>
        /// A 0x64 reply of the meter at address 2 with the payload and its CRC (RBusCRC); the single
        /// byte 08 makes the exception reply "no more data" (0xE4).
        /// </summary>
        private static byte[] Reply(params byte[] payload)
        {
            byte[] frame = new byte[payload.Length + 6];
            frame[0] = 2;
            frame[1] = payload.Length == 1 ? (byte)0xE4 : (byte)0x64;
            frame[2] = (byte)payload.Length;
            payload.CopyTo(frame, 4);
            RBusCRC.DoCRC(frame, frame.Length - 2);
            frame[frame.Length - 2] = RBusCRC.CRCResult[0];
            frame[frame.Length - 1] = RBusCRC.CRCResult[1];
            return frame;
        }

        [Fact]
        public void AGapInAMetersHistoryGetsABreakMarkerInTheMeterDBFile()
        {
            StartStandIn("--block 8");
            DateTime end = new DateTime(DateTime.Now.Ticks / TimeSpan.TicksPerMinute * TimeSpan.TicksPerMinute);
            DateTime start = end.AddMinutes(-5);
            Meter meter = GroupMeters("HisConfig.xml", () => new ModReadHis
            {
                StartTime = start.ToString("yyyy-MM-dd HH:mm:ss"), EndTime = end.ToString("yyyy-MM-dd HH:mm:ss"),
                ReadCycle = 24 * 60, ChNumber = 1, ReadState = 0, ReadRealDataState = 0,
            })[1];   // the AR7000
            MediaManager.Instance.GetCommMedia(meter, RouteManager.Instance.RouteList[1]);
            meter.controlerHISData = new HISData(1);   // as HISDataMonitor makes it for one window
            meter.TimeNum = 1;
            Func<Frame, bool> send = frame => new FrameCommProc(frame, meter.media).Send(9600);
            Assert.True(send(new ConfigReadFrame08Comm(meter)) && send(new ConfigReadFrame62_24(meter)), Log());
            // The first block: 8 samples from start, 10 s apart.
            Assert.True(send(new ReadHISFrame64_06_R7(meter, 0, start, end)), Log());
            // The next block of channel 0 begins 5 minutes after the first ended (the recorder was
            // off): 2 samples of 50 % (raw 0), then the end of its data.
            DateTime resumed = start.AddSeconds(80 + 300);
            Assert.True(meter.ParseFrame(new ReadHISContinueFrame64_04(meter, 0, 0), Reply(0x04, 0,
                (byte)(resumed.Year - 2000), (byte)resumed.Month, (byte)resumed.Day, (byte)resumed.Hour, (byte)resumed.Minute, (byte)resumed.Second,
                0, 0, 1, 10, 2, 0, 0, 0, 0, 0)));
            Assert.True(meter.ParseFrame(new ReadHISContinueFrame64_04(meter, 0, 0), Reply(0x08)));

            DataTable rows = Query(meter.controlerInfo.MeterDBPath, "select * from MeterDB0001 order by ID");
            var times = rows.Rows.Cast<DataRow>().Select(r => r["Time"].ToString()).ToList();
            var values = rows.Rows.Cast<DataRow>().Select(r => Convert.ToSingle(r["Data1"])).ToList();
            Func<DateTime, string> at = t => t.ToString("yyyy-MM-dd HH:mm:ss.fff");
            Assert.Equal(Enumerable.Range(0, 8).Select(i => at(start.AddSeconds(10 * i)))
                .Concat(new[] { at(start.AddSeconds(70)), at(resumed), at(resumed.AddSeconds(10)) }), times);
            Assert.Equal(DEF_VALUE.BREAK_AREA, values[8]);
            Assert.Equal(new[] { 50f, 50f }, values.Skip(9));
            Assert.DoesNotContain(DEF_VALUE.BREAK_AREA, values.Take(8));
        }

        [Fact]
        public void ASampleOfALaterChannelWithoutARowOfChannel0LeavesTheRowsAsTheyAre()
        {
            // As the history frames fill it: channel 0 makes the rows, channel 1 fills the rows of
            // its times. Channel 1's third sample (a record made after channel 0 was read) has no row.
            HISData his = new HISData(2);
            string[] times = { "2024-01-01 00:00:00.000", "2024-01-01 00:00:10.000", "2024-01-01 00:00:20.000" };
            his.SaveHISData(0, times[0], 1);
            his.SaveHISData(0, times[1], 2);
            for (int i = 0; i < 3; i++) his.SaveHISData(1, times[i], 10 + i);
            Assert.Equal(new object[] { "10", "11" }, his.HISDataTable.Rows.Cast<DataRow>().Select(r => r["Chan2"]));
        }
    }
}
