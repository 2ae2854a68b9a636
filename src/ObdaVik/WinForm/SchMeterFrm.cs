using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

using Assistant;
using CommProc;
using Comm.Media;
using Device;
using Model.DB;
using Model.DB.Structure;
using Protocol.Modbus;
using Protocol.Rbus;

namespace ObdaVik.WinForm
{
    /// <summary>
    /// 搜索仪表：按“查询参数设置”（QueryPraSetting）选定的串口或 IP 段及地址范围搜索仪表，显示进度和
    /// 找到的仪表；“下一步”打开 FrmList 把它们加入仪表组，“上一步”回到参数设置。
    /// The search runs on a background thread as soon as the window is shown, with the probe of
    /// FrmSchMeterCommPara: an RBus configuration read (ConfigReadFrame08) answered means a meter,
    /// and a Modbus AI read (ReadAIFrame03) then names its model (else the series and type of the
    /// configuration reply do). Serial: every address of the
    /// range on the chosen port, baud rate and parity. Ethernet: the IP range is first probed on
    /// TCP port 502, then every address of the range is tried over UDP on the chosen port of each
    /// IP that answered, one thread per IP.
    /// </summary>
    public partial class SchMeterFrm : Form
    {
        #region 定义
        /// <summary>
        /// Set when FrmList is opened by Next; FrmList clears it when the user goes back to this
        /// window ("上一步"), so the search window stays open instead of closing.
        /// </summary>
        public bool btnNextRet = false;

        /// <summary>TCP port that network meters accept a connection on (Modbus TCP).</summary>
        private const int TCP_TEST_PORT = 502;

        private MainForm m_Main = null;
        private ResourceManager m_Rm = null;
        private MeterSchPara m_SchPara = null;
        private int m_CommType = 0;
        private QueryPraSetting m_frmQ = null;
        private List<SearchMeter> m_searchMeterList = new List<SearchMeter>();
        private readonly object m_ListLock = new object();
        private Thread m_SearchThread = null;
        private volatile bool m_Stop = false;
        private volatile bool m_IsEnd = true;
        #endregion

        #region 构造函数
        /// <summary>
        /// main: the main window; schPara: the checked search parameters; tabIndex: the tab chosen
        /// in the parameter window (0 serial, 1 Ethernet); frmQ: that window, hidden meanwhile and
        /// shown again by "上一步".
        /// </summary>
        public SchMeterFrm(MainForm main, MeterSchPara schPara, int tabIndex, QueryPraSetting frmQ)
        {
            InitializeComponent();
            m_Rm = new ResourceManager(typeof(SchMeterFrm));
            LoadResource();
            m_Main = main;
            m_SchPara = schPara;
            m_CommType = tabIndex;
            m_frmQ = frmQ;
            if (m_CommType == 0)
            {
                GetListMeterViewHeadByCom();
            }
            else
            {
                GetListMeterViewHeadByNet();
            }
        }
        #endregion

        #region 资源与列表头
        public void LoadResource()
        {
            this.Text = m_Rm.GetString("SchMeterFrm");
            labClew.Text = m_Rm.GetString("labClew");
            btStop.Text = m_Rm.GetString("btStop");
            btnLast.Text = m_Rm.GetString("btnLast");
            btnNext.Text = m_Rm.GetString("btnNext");
            btnCancel.Text = m_Rm.GetString("btnCancel");
            labelSeachInfo.Text = "";
        }

        public void GetListMeterViewHeadByCom()
        {
            ListMeter.Columns.Clear();
            ListMeter.Columns.Add(m_Rm.GetString("ListMeterType"), 90, HorizontalAlignment.Left);
            ListMeter.Columns.Add(m_Rm.GetString("ListCommType"), 70, HorizontalAlignment.Left);
            ListMeter.Columns.Add(m_Rm.GetString("ListCommPortNo"), 70, HorizontalAlignment.Left);
            ListMeter.Columns.Add(m_Rm.GetString("ListBaudRate"), 80, HorizontalAlignment.Left);
            ListMeter.Columns.Add(m_Rm.GetString("ListParity"), 80, HorizontalAlignment.Left);
            ListMeter.Columns.Add(m_Rm.GetString("ListRecAddress"), 70, HorizontalAlignment.Left);
        }

        public void GetListMeterViewHeadByNet()
        {
            ListMeter.Columns.Clear();
            ListMeter.Columns.Add(m_Rm.GetString("ListMeterType"), 90, HorizontalAlignment.Left);
            ListMeter.Columns.Add(m_Rm.GetString("ListCommType"), 70, HorizontalAlignment.Left);
            ListMeter.Columns.Add(m_Rm.GetString("ListIPAddress"), 120, HorizontalAlignment.Left);
            ListMeter.Columns.Add(m_Rm.GetString("ListCommPort"), 80, HorizontalAlignment.Left);
            ListMeter.Columns.Add(m_Rm.GetString("ListRecAddress"), 70, HorizontalAlignment.Left);
        }
        #endregion

        #region 搜索
        /// <summary>
        /// Starts the search when the window first appears.
        /// </summary>
        private void SchMeterFrm_Shown(object sender, EventArgs e)
        {
            StartSearch();
        }

        private void StartSearch()
        {
            m_Stop = false;
            m_IsEnd = false;
            lock (m_ListLock)
            {
                m_searchMeterList.Clear();
            }
            ListMeter.Items.Clear();
            SetProgress(0);
            btStop.Enabled = true;
            btnLast.Enabled = false;
            btnNext.Enabled = false;
            btnCancel.Enabled = false;
            m_SearchThread = new Thread(new ThreadStart(Search));
            m_SearchThread.IsBackground = true;
            m_SearchThread.Start();
        }

        /// <summary>
        /// Body of the search thread; when it ends the buttons are restored on the UI thread and
        /// Next is offered once a meter was found.
        /// </summary>
        private void Search()
        {
            try
            {
                if (m_CommType == 0)
                {
                    SearchSerial();
                }
                else
                {
                    SearchNet();
                }
            }
            catch (Exception ex)
            {
                Syslog.Instance.AppLog(Syslog.LOG_LEVEL.ERROR, "SchMeterFrm Search:" + ex.Message);
            }
            UI(delegate
            {
                int count;
                lock (m_ListLock)
                {
                    count = m_searchMeterList.Count;
                }
                if (!m_Stop)
                {
                    SetProgress(100);
                }
                labelSeachInfo.Text = string.Format(m_Rm.GetString(m_Stop ? "SearchStop" : "SearchEnd"), count);
                btStop.Enabled = false;
                btnLast.Enabled = true;
                btnNext.Enabled = count > 0;
                btnCancel.Enabled = true;
                m_IsEnd = true;
            });
        }

        /// <summary>
        /// Serial search: one probe per address with the chosen port, baud rate and parity (the
        /// parity TypeId is the System.IO.Ports.Parity value), 8 data bits, 1 stop bit.
        /// </summary>
        private void SearchSerial()
        {
            int total = m_SchPara.AddEnd - m_SchPara.AddStart + 1;
            Meter meter = new Meter(new Model.Meter.DeviceInfo());
            for (int addr = m_SchPara.AddStart; addr <= m_SchPara.AddEnd; addr++)
            {
                if (m_Stop)
                {
                    return;
                }
                int shown = addr;
                UI(delegate { labelSeachInfo.Text = m_Rm.GetString("TestAddress") + shown.ToString() + "..."; });
                meter.viewModMeterInfo.RecAddress = Convert.ToInt16(addr);
                ICommMedia media = new SerialMedia(m_SchPara.ComNO, m_SchPara.BaudRate, (Parity)m_SchPara.ParityBit, 8, StopBits.One);
                try
                {
                    ReadCfg(meter, media);
                }
                finally
                {
                    media.Close();
                }
                int percent = (addr - m_SchPara.AddStart + 1) * 100 / total;
                UI(delegate { SetProgress(percent); });
            }
        }

        /// <summary>
        /// Ethernet search: the TCP probe of every IP of the range (last octet from start to end,
        /// one thread each), then one UDP search thread per IP that accepted the connection.
        /// </summary>
        private void SearchNet()
        {
            string prefix = m_SchPara.StartIP.Remove(m_SchPara.StartIP.LastIndexOf(".") + 1);
            int first = Convert.ToInt32(m_SchPara.StartIP.Substring(m_SchPara.StartIP.LastIndexOf(".") + 1));
            int last = Convert.ToInt32(m_SchPara.EndIP.Substring(m_SchPara.EndIP.LastIndexOf(".") + 1));

            UI(delegate { labelSeachInfo.Text = m_Rm.GetString("StartTestTCP"); });
            List<Thread> tcpThreads = new List<Thread>();
            List<TestPortThreadParameter> tcpParas = new List<TestPortThreadParameter>();
            for (int index = first; index <= last; index++)
            {
                TestPortThreadParameter para = new TestPortThreadParameter();
                para.IpAddress = prefix + index.ToString();
                para.TcpPort = TCP_TEST_PORT;
                Thread thread = new Thread(new ParameterizedThreadStart(TestPort));
                thread.IsBackground = true;
                tcpParas.Add(para);
                tcpThreads.Add(thread);
                thread.Start(para);
            }
            // The results are read in address order, so the IPs found stay sorted.
            List<string> ipList = new List<string>();
            for (int i = 0; i < tcpThreads.Count; i++)
            {
                tcpThreads[i].Join();
                if (tcpParas[i].IsConnect)
                {
                    ipList.Add(tcpParas[i].IpAddress);
                }
                // The TCP phase fills the first half of the bar.
                int percent = (i + 1) * 50 / tcpThreads.Count;
                UI(delegate { SetProgress(percent); });
            }
            if (m_Stop)
            {
                return;
            }
            if (ipList.Count == 0)
            {
                UI(delegate
                {
                    MessageBox.Show(m_Rm.GetString("MsgTPCTest"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                });
                return;
            }

            UI(delegate { labelSeachInfo.Text = m_Rm.GetString("StartReadDevInfo"); });
            List<Thread> udpThreads = new List<Thread>();
            foreach (string ip in ipList)
            {
                SeachDevByNetThreadParameter device = new SeachDevByNetThreadParameter();
                device.IpAddress = ip;
                device.UdpPort = m_SchPara.PortNO;
                device.DevAddress = -1;
                device.StartDevAddr = m_SchPara.AddStart;
                device.EndDevAddr = m_SchPara.AddEnd;
                Thread thread = new Thread(new ParameterizedThreadStart(SearchDevByDevAddress));
                thread.IsBackground = true;
                udpThreads.Add(thread);
                thread.Start(device);
            }
            for (int i = 0; i < udpThreads.Count; i++)
            {
                udpThreads[i].Join();
                int percent = 50 + (i + 1) * 50 / udpThreads.Count;
                UI(delegate { SetProgress(percent); });
            }
        }

        /// <summary>
        /// TCP probe thread: IsConnect tells whether the IP accepted a connection.
        /// </summary>
        private void TestPort(object param)
        {
            TestPortThreadParameter para = (TestPortThreadParameter)param;
            ICommMedia testMedia = new EthernetMedia(para.IpAddress, para.TcpPort);
            try
            {
                para.IsConnect = !m_Stop && testMedia.TestConnect(para.IpAddress, para.TcpPort);
            }
            catch
            {
                para.IsConnect = false;
            }
            finally
            {
                testMedia.Close();
            }
        }

        /// <summary>
        /// UDP search thread of one IP: the addresses of the range in ascending order until one
        /// answers (one meter per IP) or the search is stopped.
        /// </summary>
        private void SearchDevByDevAddress(object param)
        {
            SeachDevByNetThreadParameter para = (SeachDevByNetThreadParameter)param;
            // Each thread has its own Meter, so the probes of different IPs don't share fields.
            Meter readMeter = new Meter(new Model.Meter.DeviceInfo());
            for (int devAddr = para.StartDevAddr; devAddr <= para.EndDevAddr; devAddr++)
            {
                if (m_Stop)
                {
                    break;
                }
                ICommMedia testMedia = new UDPMedia(para.IpAddress, para.UdpPort);
                readMeter.viewModMeterInfo.RecAddress = Convert.ToInt16(devAddr);
                readMeter.viewModMeterInfo.IPAddress = para.IpAddress;
                readMeter.viewModMeterInfo.RBusPort = Convert.ToUInt16(para.UdpPort);
                try
                {
                    if (ReadCfg(readMeter, testMedia))
                    {
                        para.DevAddress = devAddr;
                        para.IsSuccess = true;
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // An exception must not leave this thread: it would end the program.
                    Syslog.Instance.AppLog(Syslog.LOG_LEVEL.ERROR, "SchMeterFrm SearchDevByDevAddress:" + ex.Message);
                }
                finally
                {
                    testMedia.Close();
                }
            }
        }

        /// <summary>
        /// Probes one meter address over the media: the RBus configuration read must answer; the
        /// Modbus AI read then gives the model name, or else the series and type texts of the
        /// configuration reply are used. A meter found is added to the list and shown. The media
        /// is opened here; the caller closes it.
        /// </summary>
        private bool ReadCfg(Meter meter, ICommMedia media)
        {
            General.Frame cfgFrame = new ConfigReadFrame08(meter);
            General.Frame modbusFrame = new ReadAIFrame03(meter);
            media.Open();
            FrameCommProc procCfg = new FrameCommProc(cfgFrame, media);
            if (!procCfg.Send(m_SchPara.BaudRate))
            {
                Syslog.Instance.AppLog(Syslog.LOG_LEVEL.NORMAL, m_Rm.GetString("MsgFail"));
                return false;
            }
            // Closing and reopening a serial port ends the exchange with the meter.
            if (m_CommType == 0)
            {
                media.Close();
            }
            media.Open();
            SearchMeter searchMeter = new SearchMeter();
            FrameCommProc procModbus = new FrameCommProc(modbusFrame, media);
            if (procModbus.Send(m_SchPara.BaudRate))
            {
                searchMeter.MeterType = meter.viewModMeterInfo.RecInfoName;
            }
            // ReadAIFrame03 names the model only when Config.xml has HISCommEnable 2; otherwise
            // the name stays empty and the configuration reply names it.
            if (string.IsNullOrEmpty(searchMeter.MeterType))
            {
                searchMeter.MeterType = meter.generalInfo.seriesDesc + meter.generalInfo.typeDesc;
            }
            searchMeter.Series = meter.generalInfo.seriesDesc;
            searchMeter.Type = meter.generalInfo.typeDesc;
            searchMeter.RecAddress = meter.viewModMeterInfo.RecAddress;
            if (m_CommType == 0)
            {
                // The settings that answered are those of the search.
                searchMeter.CommType = m_Rm.GetString("Comm");
                searchMeter.CommTypeId = 0;
                searchMeter.CommPortNo = m_SchPara.ComNO;
                searchMeter.BaudRate = m_SchPara.BaudRate;
                searchMeter.Parity = Convert.ToInt16(m_SchPara.ParityBit);
                searchMeter.ParityName = m_SchPara.ParityBitName;
            }
            else
            {
                searchMeter.CommType = m_Rm.GetString("Eth");
                searchMeter.CommTypeId = 1;
                searchMeter.IPAddress = meter.viewModMeterInfo.IPAddress;
                searchMeter.CommPort = meter.viewModMeterInfo.RBusPort;
            }
            lock (m_ListLock)
            {
                m_searchMeterList.Add(searchMeter);
            }
            UI(delegate { AddListItem(searchMeter); });
            Syslog.Instance.AppLog(Syslog.LOG_LEVEL.NORMAL, m_Rm.GetString("MsgRead"));
            return true;
        }
        #endregion

        #region 界面更新
        /// <summary>
        /// Runs the action on the UI thread (the search threads may not touch controls); nothing
        /// is done once the window is gone.
        /// </summary>
        private void UI(MethodInvoker action)
        {
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }
            if (InvokeRequired)
            {
                try
                {
                    Invoke(action);
                }
                catch (ObjectDisposedException)
                {
                }
                catch (InvalidOperationException)
                {
                }
            }
            else
            {
                action();
            }
        }

        private void SetProgress(int percent)
        {
            progSearch.Value = Math.Max(progSearch.Minimum, Math.Min(progSearch.Maximum, percent));
            schPercent.Text = progSearch.Value.ToString() + "%";
        }

        /// <summary>
        /// One row per meter: serial rows show port, baud rate, parity and address; network rows
        /// IP, port and address, matching the headers.
        /// </summary>
        private void AddListItem(SearchMeter meter)
        {
            string[] item;
            if (meter.CommTypeId == 0)
            {
                item = new string[] { meter.MeterType, meter.CommType, meter.CommPortNo,
                    meter.BaudRate.ToString(), meter.ParityName, meter.RecAddress.ToString() };
            }
            else
            {
                item = new string[] { meter.MeterType, meter.CommType, meter.IPAddress,
                    meter.CommPort.ToString(), meter.RecAddress.ToString() };
            }
            ListMeter.Items.Add(new ListViewItem(item));
        }
        #endregion

        #region 按钮
        /// <summary>
        /// Only raises the stop flag; the search threads end after their probe in progress.
        /// </summary>
        private void btStop_Click(object sender, EventArgs e)
        {
            m_Stop = true;
            btStop.Enabled = false;
        }

        /// <summary>
        /// 上一步：back to the parameter window.
        /// </summary>
        private void btnLast_Click(object sender, EventArgs e)
        {
            btnNextRet = false;
            this.Close();
            if (m_frmQ != null && !m_frmQ.IsDisposed)
            {
                m_frmQ.Show();
            }
        }

        /// <summary>
        /// 下一步：FrmList adds the meters found to a group. Going back from it (which clears
        /// btnNextRet and shows this window again) keeps the search window; any other end of
        /// FrmList ends the search wizard.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            List<SearchMeter> found;
            lock (m_ListLock)
            {
                found = new List<SearchMeter>(m_searchMeterList);
            }
            btnNextRet = true;
            this.Hide();
            FrmList frmList = new FrmList(m_Main, found, this);
            frmList.TopMost = true;
            frmList.ShowDialog();
            if (btnNextRet)
            {
                CloseWizard();
            }
            else if (!Visible)
            {
                Show();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            CloseWizard();
        }

        /// <summary>
        /// Closes this window and the hidden parameter window behind it.
        /// </summary>
        private void CloseWizard()
        {
            this.Close();
            if (m_frmQ != null && !m_frmQ.IsDisposed)
            {
                m_frmQ.Close();
            }
        }

        /// <summary>
        /// Closing is refused while the search runs (stop it first), as in FrmSchMeterCommPara.
        /// </summary>
        private void SchMeterFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!m_IsEnd)
            {
                MessageBox.Show(m_Rm.GetString("MsgCloseEnvnt"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Cancel = true;
            }
        }
        #endregion
    }
}
