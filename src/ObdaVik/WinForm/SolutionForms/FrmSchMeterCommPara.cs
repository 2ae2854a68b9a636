/*
 * Lets the user scan for meters whose communication settings are unknown, over a serial port or
 * over Ethernet, and lists each meter that answers. The search button validates the form into a
 * MeterSchPara and starts a background thread running Search. Search goes either to the serial
 * sweep or to the network path. The serial sweep tries baud rate and parity pairs for each meter
 * address until a configuration read succeeds. The network path probes TCP port 502 across a
 * last-octet range, then tries each meter address over UDP on every host that answered. ReadCfg is
 * the probe both paths share: on success it appends a SearchMeter to m_searchMeterList and redraws
 * the list on the UI thread, while m_Stop ends the loops early, m_IsEnd blocks closing mid-search,
 * and the finished list can be exported as CSV.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.IO.Ports;
using System.Net;

using Assistant;
using Device;
using Comm.Media;
using Model.DB;
using Model.DB.HisCfg;
using Model.DB.Structure;
using Bll.HisCfg;
using CommProc;
using Protocol.Rbus;
using Protocol.Modbus;

namespace ObdaVik.WinForm.SolutionForms
{   
    public partial class FrmSchMeterCommPara : Form
    {
        private int startAddr;
        private int startIpAddr;
        private int midIpAddr;
        private int Index;
        ManualResetEvent _successEvent = new ManualResetEvent(false);
        /// <summary>
        /// Serial media for the current probe; each attempt closes and replaces it, and both Search
        /// and the serial sweep close it when they finish.
        /// </summary>
        ICommMedia _media = null;
        string curIP = "127.0.0.1";
        /// <summary>
        /// UDP port read from the form at the start of a network search and handed to every
        /// per-host thread.
        /// </summary>
        int curPortNO = 0;
        /// <summary>
        /// Background thread that runs Search; results and progress come back through the shared
        /// fields and Invoke calls rather than through this reference.
        /// </summary>
        Thread sh = null;
        /// <summary>
        /// Stopped before a new search starts, if it has been set.
        /// </summary>
        FrameCommProc _proc = null;
        public bool btnNextRet = false;
        MainForm m_Main = null;
        /// <summary>
        /// Resource lookups for every caption and message, taken from this form's own resources so
        /// the current UI culture picks the language.
        /// </summary>
        System.Resources.ResourceManager m_Rm = null;
        AppPara m_App = null;
        /// <summary>
        /// Language index: 0 when the title loaded as the English text, otherwise 1. It selects the
        /// parity names loaded from the database and the parity names the serial sweep records.
        /// </summary>
        int m_lng = 0;
        /// <summary>
        /// Set by the stop button and read by the worker threads before each probe; it is reset
        /// only when a new search starts.
        /// </summary>
        bool m_Stop = false;
        /// <summary>
        /// False while Search runs; FormClosing refuses to close the form until it is true again.
        /// </summary>
        bool m_IsEnd = false;
        /// <summary>
        /// Settings of the current search, rebuilt on each search click. The serial sweep
        /// overwrites its baud rate and parity fields with the pair being tried, so ReadCfg records
        /// the pair that answered.
        /// </summary>
        MeterSchPara m_SchPara = null;
        /// <summary>
        /// Every meter found in the current search, cleared when each search starts; ReadCfg
        /// appends to it from worker threads and UpdateForm redraws the list from it.
        /// </summary>
        List<SearchMeter> m_searchMeterList = new List<SearchMeter>();
        QueryPraSetting m_frmQ = null;
        /// <summary>
        /// Shared meter model for the serial sweep, its receive address set to each address in
        /// turn; network threads build their own.
        /// </summary>
        Meter meter = new Meter(new Model.Meter.DeviceInfo());

        public FrmSchMeterCommPara(MainForm mainFrom)
        {
            InitializeComponent();
            m_Main = mainFrom;
            m_Rm = new System.Resources.ResourceManager(typeof(FrmSchMeterCommPara));
            // Captions must load before the language check below, because that check reads the
            // title LoadResource has just set.
            LoadResource();
            if (this.Text == "Search communication parameters")
            {
                m_lng = 0;
            }
            else
            {
                m_lng = 1;
            }
            m_App = mainFrom.g_AppPara;
            // Runs after m_lng is known, because it loads the parity names for that language.
            InitCtlValue();
            // InitCtlValue has just cleared the network option, so start-up always takes the
            // serial column layout.
            if (checkBoxApendNet.Checked)
            {
                GetListMeterViewHeadByNet();
            }
            else
            {
                GetListMeterViewHeadByCom();
            }
            // No search is running yet, so closing is allowed.
            m_IsEnd = true;
        }

        public void LoadResource()
        {
            // Replaces each designer caption with the resource string for the current culture,
            // then blanks the status label.
            this.Text = m_Rm.GetString("this");
            labClew1.Text = m_Rm.GetString("labClew1");
            gbxAdds.Text = m_Rm.GetString("gbxAdds");
            tabCtlComm.TabPages[0].Text = m_Rm.GetString("tabCtlComm1");
            tabCtlComm.TabPages[1].Text = m_Rm.GetString("tabCtlComm2");
            labCommPort.Text = m_Rm.GetString("labCommPort");
            checkBoxApendComm.Text = m_Rm.GetString("checkBoxApendComm");
            checkBoxLockBaudrate.Text = m_Rm.GetString("checkBoxLockBaudrate");
            checkBoxLockCheck.Text = m_Rm.GetString("checkBoxLockCheck");
            checkBoxApendNet.Text = m_Rm.GetString("checkBoxApendNet");
            labSTNetAddress.Text = m_Rm.GetString("labSTNetAddress");
            labEndNetAddress.Text = m_Rm.GetString("labEndNetAddress");
            checkBoxLockPort.Text = m_Rm.GetString("checkBoxLockPort");
            labAddressSpan1.Text = m_Rm.GetString("labAddressSpan1");
            labAddressSpan2.Text = m_Rm.GetString("labAddressSpan2");
            btnSearch.Text = m_Rm.GetString("btnSearch");
            btStop.Text = m_Rm.GetString("btStop");
            btnExport.Text = m_Rm.GetString("btnExport");
            btnCancel.Text = m_Rm.GetString("btnCancel");
            labelSeachInfo.Text = "";
        }

        public void GetListMeterViewHeadByCom()
        {
            // Serial result columns, in the order UpdateForm fills them: type, link kind, port
            // name, baud rate, parity name and meter address. Existing columns are cleared first,
            // so this can run on every tab or option change.
            ListMeter.Columns.Clear();
            this.ListMeter.Columns.Add(m_Rm.GetString("ListMeterType"), 80, HorizontalAlignment.Left);
            this.ListMeter.Columns.Add(m_Rm.GetString("ListCommType"), 80, HorizontalAlignment.Left);
            this.ListMeter.Columns.Add(m_Rm.GetString("ListCommPortNo"), 80, HorizontalAlignment.Left);
            this.ListMeter.Columns.Add(m_Rm.GetString("ListBaudRate"), 80, HorizontalAlignment.Left);
            this.ListMeter.Columns.Add(m_Rm.GetString("ListParity"), 80, HorizontalAlignment.Left);
            this.ListMeter.Columns.Add(m_Rm.GetString("ListRecAddress"), 80, HorizontalAlignment.Left);
        }

        public void GetListMeterViewHeadByNet()
        {
            // Network result columns, matching UpdateForm's five-cell rows: type, link kind, IP
            // address, port and meter address; the IP column is wider at 120 pixels.
            ListMeter.Columns.Clear();
            this.ListMeter.Columns.Add(m_Rm.GetString("ListMeterType"), 80, HorizontalAlignment.Left);
            this.ListMeter.Columns.Add(m_Rm.GetString("ListCommType"), 80, HorizontalAlignment.Left);
            this.ListMeter.Columns.Add(m_Rm.GetString("ListIPAddress"), 120, HorizontalAlignment.Left);
            this.ListMeter.Columns.Add(m_Rm.GetString("ListCommPort"), 80, HorizontalAlignment.Left);
            this.ListMeter.Columns.Add(m_Rm.GetString("ListRecAddress"), 80, HorizontalAlignment.Left);
        }

        
     
        /// <summary>
        /// 初始化控件
        /// </summary>
        /// <returns></returns>
        private bool InitCtlValue()
        {
            // Fills the three drop-downs and restores the last saved serial and Ethernet settings
            // from the XML configuration. It then puts every option into its unlocked, idle state
            // and always returns true.
            AppPara _appPara = m_Main.g_AppPara;
            Dictionary<int, string> SerialPort = Assistant.CommPara.getSerialPortNames();

            foreach (KeyValuePair<int, string> childItem in SerialPort)
            {
                cmbComNO.Items.Add(childItem.Value);
            }

            // Baud names come from the configuration database in the application language.
            // InitMeterSchPara later parses the selected name as an integer, so each name must be
            // a plain number.
            List<ModBaudRateType> modBaudRateTypeList = Bll.HisCfg.BllBaudRateType.Instance()
                                                        .GetListByLanguage(_appPara.HisConfigSqlConn, _appPara.LangType);
            foreach (var childItem in modBaudRateTypeList)
            {
                cmbBaudrate.Items.Add(childItem.BaudRateName);
            }

            // Parity names are loaded by m_lng, and InitMeterSchPara maps the selected name back
            // to an id by the same language and name, so the two lookups must agree.
            List<ModParityType> ModParityTypelist = Bll.HisCfg.BllParityType.Instance()
                                                    .GetListByLanguage(_appPara.HisConfigSqlConn, m_lng);
            foreach (var childItem in ModParityTypelist)
            {
                cmbcheck.Items.Add(childItem.ParityName);
            }
           
            if (cmbComNO.Items.Count > 0)
            {
                cmbComNO.SelectedIndex = 0;
            }

            if (cmbBaudrate.Items.Count > 0)
            {
                // The saved baud rate and parity are stored as list positions, not values; a saved
                // position past the end of the loaded list makes SelectedIndex throw.
                cmbBaudrate.SelectedIndex = General.XMLConfig.newInstance.serialPara.baudrate;
            }

            if (cmbcheck.Items.Count > 0)
            {
                cmbcheck.SelectedIndex = General.XMLConfig.newInstance.serialPara.parity;
            }

            // The IP range, UDP port and meter address range are restored as text from the same
            // configuration.
            startIpAddress.Text = General.XMLConfig.newInstance.ethPara.StartIP;
            endIpAddress.Text = General.XMLConfig.newInstance.ethPara.EndIP;

            this.tbPortNO.Text = General.XMLConfig.newInstance.ethPara.EthPort.ToString();
            tbxAddStart.Text = General.XMLConfig.newInstance.serialPara.startAddr.ToString();
            tbxAddEnd.Text = General.XMLConfig.newInstance.serialPara.endAddr.ToString();

            // Both advanced options start off and every lockable field starts disabled; later
            // checkbox and tab events re-enable fields through UpdateCtrlState.
            checkBoxApendComm.Checked = false;
            checkBoxLockBaudrate.Checked = false;
            checkBoxLockCheck.Checked = false;
            checkBoxApendNet.Checked = false;

            checkBoxApendComm.Enabled = true;
            checkBoxApendNet.Enabled = true;

            CtrlEnableState(false);

            // These button states match the idle state that Search restores at the end of each
            // run.
            btnSearch.Enabled = true;
            btStop.Enabled = false;
            btnExport.Enabled = false;
            btnCancel.Enabled = true;
            tabCtlComm.Enabled = true;
            tbxAddStart.Enabled = true;
            tbxAddEnd.Enabled = true;

            return true;
        }

        /// <summary>
        /// 控件有效/无效
        /// </summary>
        /// <param name="Enabled"></param>
        private void CtrlEnableState(bool Enabled)
        {       
            // Enables or disables every field the advanced options unlock without looking at the
            // checkboxes; InitCtlValue uses it to force the disabled start state.
            checkBoxLockBaudrate.Enabled = Enabled;
            cmbBaudrate.Enabled = Enabled;
            checkBoxLockCheck.Enabled = Enabled;
            cmbcheck.Enabled = Enabled;       
            startIpAddress.Enabled = Enabled;
            endIpAddress.Enabled = Enabled;
            tbPortNO.Enabled = Enabled;
        }

        /// <summary>
        /// 更新控件状态
        /// </summary>
        private void UpdateCtrlState()
        {
            // Recomputes each option field's enabled state from the checkboxes alone, so it can
            // run from any checkbox or tab event in any order. A combo box is editable only when
            // both its advanced option and its own lock box are ticked. For example, with serial
            // advanced on and only the baud lock ticked, the baud list is enabled and the parity
            // list stays disabled.
            if (checkBoxApendComm.Checked) 	//选择高级选项，可选定波特率和定校验
            {
                checkBoxLockBaudrate.Enabled = true;
                checkBoxLockCheck.Enabled = true;
                if (checkBoxLockBaudrate.Checked)
                {
                    cmbBaudrate.Enabled = true;
                }
                else
                {
                    cmbBaudrate.Enabled = false;
                }

                if (checkBoxLockCheck.Checked)
                {
                    cmbcheck.Enabled = true;
                }
                else
                {
                    cmbcheck.Enabled = false;
                }

            }
            else 	//不选择高级选项，不可选定波特率和定校验
            {
                checkBoxLockBaudrate.Enabled = false;
                checkBoxLockCheck.Enabled = false;

                cmbBaudrate.Enabled = false;
                cmbcheck.Enabled = false;
            }

            // The three network fields have no lock boxes of their own and simply follow the
            // network advanced option.
            if (checkBoxApendNet.Checked)
            {
                startIpAddress.Enabled = true;
                endIpAddress.Enabled = true;
                tbPortNO.Enabled = true;
            }
            else
            {
                startIpAddress.Enabled = false;
                endIpAddress.Enabled = false;
                tbPortNO.Enabled = false;
            }

            // Columns are rebuilt for the active tab each time, which also restores them after
            // tabCtlComm_SelectedIndexChanged has cleared the list.
            if (tabCtlComm.SelectedIndex == 0)
            {
                GetListMeterViewHeadByCom();
            }
            else if (tabCtlComm.SelectedIndex == 1)
            {
                GetListMeterViewHeadByNet();
            }
        }

        /// <summary>
        /// 初始化搜索参数
        /// </summary>
        /// <param name="schPara"></param>
        /// <returns></returns>
        protected bool InitMeterSchPara(MeterSchPara schPara)
        {
            // Copies the form into schPara and reports the first field that cannot be read. It
            // only checks that values parse; CheckMeterSchPara checks ranges afterwards. The link
            // type follows the selected tab: 0 for serial, 1 for Ethernet.
            AppPara _appPara = m_Main.g_AppPara;
            if (tabCtlComm.SelectedIndex == 0)
            {
                schPara.CommType = 0;
            }
            else if (tabCtlComm.SelectedIndex == 1)
            {
                schPara.CommType = 1;
            }

            switch (schPara.CommType)
            {
                case 0: //MSComm通讯或串口
                    try
                    {
                        // An empty port list leaves SelectedItem null, so ToString throws and the
                        // catch reports a port error.
                        schPara.ComNO = cmbComNO.SelectedItem.ToString();
                    }
                    catch
                    {
                        MessageBox.Show(m_Rm.GetString("MsgComNOError"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }

                    try
                    {
                        // The baud rate is read even when the sweep will replace it; the serial
                        // sweep uses it only when the baud lock is ticked.
                        schPara.BaudRate = int.Parse(cmbBaudrate.SelectedItem.ToString());
                    }
                    catch
                    {
                        MessageBox.Show(m_Rm.GetString("MsgBaudRateError"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }

                    try
                    {
                        // The parity id is looked up by the shown name in the current language.
                        // The serial sweep casts this id to Parity when parity is locked, and
                        // CheckMeterSchPara rejects a negative id.
                        schPara.ParityBit = BllParityType.Instance().GetTypeIdByParityName(_appPara.HisConfigSqlConn, 
                                                        m_lng, cmbcheck.Text.ToString());
                        schPara.ParityBitName = cmbcheck.Text.ToString();
                    }
                    catch
                    {
                        MessageBox.Show(m_Rm.GetString("MsgParityBitError"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }

                    break;
                case 1: //TCP、以太网搜索
                    // The IP text is taken as typed; its form and order are checked later in
                    // CheckMeterSchPara.
                    schPara.StartIP = startIpAddress.Text;
                    schPara.EndIP = endIpAddress.Text;
                    int intPortNO = 0;
                    // TryParse only proves the port is an integer; CheckMeterSchPara checks its
                    // range.
                    if (!Int32.TryParse(tbPortNO.Text, out intPortNO))
                    {
                        MessageBox.Show(m_Rm.GetString("MsgPortNOError"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                    else
                    {
                        schPara.PortNO = intPortNO;
                    }

                    break;
                default:
                    MessageBox.Show(m_Rm.GetString("MsgCommTypeError"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
            }
            // Both addresses are checked for digits and parsed here; their bounds are checked in
            // CheckMeterSchPara.
            if (!HISCurrFun.CheckIsNumber(tbxAddStart.Text))
            {
                MessageBox.Show(m_Rm.GetString("MsgStart") + m_Rm.GetString("MsgAddrError"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if (!HISCurrFun.CheckIsNumber(tbxAddEnd.Text))
            {
                MessageBox.Show(m_Rm.GetString("MsgEnd") + m_Rm.GetString("MsgAddrError"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else
            {
                schPara.AddStart = Int32.Parse(tbxAddStart.Text);
                schPara.AddEnd = Int32.Parse(tbxAddEnd.Text);
            }
            return true;
        }

        /// <summary>
        /// 校验搜索参数
        /// </summary>
        /// <param name="schPara"></param>
        /// <returns></returns>
        protected bool CheckMeterSchPara(MeterSchPara schPara)
        {
            // Second validation pass on an already filled schPara. It shows one message for the
            // first failing check and returns false, so no search starts with that setting.
            switch (schPara.CommType)
            {
                case 0:
                    // Confirms the chosen port name with CommPara.checkSerialPort before any port
                    // is opened.
                    if (!CommPara.checkSerialPort(schPara.ComNO))
                    {
                        MessageBox.Show(m_Rm.GetString("MsgComNOError"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }

                    if (schPara.ParityBit < 0)
                    {
                        MessageBox.Show(m_Rm.GetString("MsgParityBitError"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                    break;
                case 1:
                    // Each IP must pass IsIPSect and then the pair must pass validateIP before the
                    // port is checked against the ETH_PORT_AREA bounds.
                    if (!Util.IsIPSect(schPara.StartIP))
                    {
                        MessageBox.Show(m_Rm.GetString("MsgStart") + m_Rm.GetString("MsgIPAddrError"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }

                    if (!Util.IsIPSect(schPara.EndIP))
                    {
                        MessageBox.Show(m_Rm.GetString("MsgEnd") + m_Rm.GetString("MsgIPAddrError"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }

                    if (!Util.validateIP(schPara.StartIP, schPara.EndIP))
                    {
                        MessageBox.Show(m_Rm.GetString("MsgMax") + m_Rm.GetString("MsgIPAddrError"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }

                    if (!Util.IsInBound(schPara.PortNO, ETH_PORT_AREA.MIN_PORT, ETH_PORT_AREA.MAX_PORT))
                    {
                        MessageBox.Show(m_Rm.GetString("MsgPortNOError"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                    break;
            }
            // Both meter addresses must lie within METER_ADDR_AREA for either link type.
            if (!Util.IsInBound(schPara.AddStart, METER_ADDR_AREA.MIN_ADDR, METER_ADDR_AREA.MAX_ADDR))
            {
                MessageBox.Show(m_Rm.GetString("MsgStart") + m_Rm.GetString("MsgAddrError"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if (!Util.IsInBound(schPara.AddEnd, METER_ADDR_AREA.MIN_ADDR, METER_ADDR_AREA.MAX_ADDR))
            {
                MessageBox.Show(m_Rm.GetString("MsgEnd") + m_Rm.GetString("MsgAddrError"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            // Reached only after every check has passed.
            schPara.CheckSmallBig();
            return true;
        }
        #region 事件
        /// <summary>
        /// 选取高级选项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxApendComm_CheckedChanged(object sender, EventArgs e)
        {
            // The two advanced options exclude each other: ticking one unticks the other, whose
            // own handler then runs UpdateCtrlState as well.
            if (checkBoxApendComm.Checked)
            {
                checkBoxApendNet.Checked = false;
            }
            UpdateCtrlState();
        }

        private void checkBoxApendNet_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxApendNet.Checked)
            {
                checkBoxApendComm.Checked = false;
            }
            UpdateCtrlState();
        }

        private void checkBoxLockBaudrate_CheckedChanged(object sender, EventArgs e)
        {
            // The lock boxes only refresh enabled states here; the serial sweep reads their ticks
            // directly while it runs.
            UpdateCtrlState();
        }

        private void checkBoxLockCheck_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCtrlState();
        }

        /// <summary>
        /// 开始搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Clears any earlier stop request before the new run; the worker threads test this
            // flag before every probe.
            m_Stop = false;
            // A fresh MeterSchPara each time, so values an earlier sweep wrote into it do not
            // carry over.
            m_SchPara = new MeterSchPara();
            if (!InitMeterSchPara(m_SchPara))
            {
                return;
            }
           
            // InitMeterSchPara has already proved both fields numeric, so these parses succeed. A
            // reversed range such as 200 to 10 is reset to 1 to 254, and the search does not
            // start.
            if (int.Parse(tbxAddStart.Text.Trim()) > int.Parse(tbxAddEnd.Text.Trim()))
            {
                MessageBox.Show(m_Rm.GetString("MsgAddRange"),m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                tbxAddStart.Text = "1";
                tbxAddEnd.Text = "254";
                tbxAddEnd.Focus();
                return;
            }
            
            if (!CheckMeterSchPara(m_SchPara))
            {
                return;
            }
            try
            {
                // Locks the form for the run, leaving only the stop button enabled; Search
                // re-enables the rest when it finishes.
                btnSearch.Enabled = false;
                btStop.Enabled = true;
                // While the search runs, the stop button shows the TimeOut resource text.
                this.btStop.Text = m_Rm.GetString("TimeOut");
                btnExport.Enabled = false;
                btnCancel.Enabled = false;
                tabCtlComm.Enabled = false;
                tbxAddStart.Enabled = false;
                tbxAddEnd.Enabled = false;     
                // Old results are cleared from both the list and m_searchMeterList before ReadCfg
                // starts appending new ones.
                ListMeter.Items.Clear(); 
                m_searchMeterList.Clear(); 
                if (_proc != null)
                    _proc.StopComm();
                progSearch.Value = 0;
                schPercent.Text = progSearch.Value.ToString() + "%";
                // Search runs on a background thread so the form keeps responding; as a background
                // thread, it does not keep the process alive once the application exits.
                sh = new Thread(new ThreadStart(Search));
                sh.IsBackground = true;
                sh.Start();
            }
            catch
            {
                // If starting the run throws, the user is told and the form closes.
                MessageBox.Show(m_Rm.GetString("MsgB"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
            finally
            {
            }
        }

        void UpdateForm(List<SearchMeter> searchMeterList)
        {
            // Runs on the UI thread through Invoke from ReadCfg and redraws the whole list from
            // searchMeterList each time, so the view matches the collected results.
            ListMeter.Items.Clear();
            // The row layout follows the search type, matching the columns that
            // GetListMeterViewHeadByCom or GetListMeterViewHeadByNet set up.
            if (m_SchPara.CommType == 0)
            {
                for (int i = 0; i < searchMeterList.Count; i++)
                {
                    string[] ShowItem = new string[7];
                    ShowItem[0] = searchMeterList[i].MeterType;
                    ShowItem[1] = searchMeterList[i].CommType;
                    ShowItem[2] = searchMeterList[i].CommPortNo;
                    ShowItem[3] = searchMeterList[i].BaudRate.ToString();
                    ShowItem[4] = searchMeterList[i].ParityName;
                    ShowItem[5] = searchMeterList[i].RecAddress.ToString();
                    ListViewItem goods = new ListViewItem(ShowItem, 0);

                    // Rows whose type is R1000 or R1000E, compared in upper case, get the single
                    // image from imageList; the image list is attached to the view at the first
                    // such row.
                    if (searchMeterList[i].MeterType.ToUpper() == "R1000" || searchMeterList[i].MeterType.ToUpper() == "R1000E")
                    {
                        ListMeter.SmallImageList = imageList;
                        goods.ImageIndex = 0;
                    }
                    else
                    {
                        goods.ImageIndex = 1;
                    }
                    ListMeter.Items.Add(goods);
                }
            }
            else
            {
                // Network rows carry the IP and the port read back from the meter in place of port
                // name, baud rate and parity.
                for (int i = 0; i < searchMeterList.Count; i++)
                {                  
                    string[] ShowItem = new string[5];
                    ShowItem[0] = searchMeterList[i].MeterType;
                    ShowItem[1] = searchMeterList[i].CommType;
                    ShowItem[2] = searchMeterList[i].IPAddress;
                    ShowItem[3] = searchMeterList[i].CommPort.ToString();
                    ShowItem[4] = searchMeterList[i].RecAddress.ToString();
                    ListViewItem goods = new ListViewItem(ShowItem, 0);
                    ListMeter.Items.Add(goods);
                }
            }
        }

        protected bool ReadCfg(Meter meter, ICommMedia media)
        {
            // Probes one meter address over the given media with the current m_SchPara settings.
            // The configuration read decides the result: on failure it logs and returns false, and
            // the caller moves on. On success the register read only adds a type name, and the
            // found meter is recorded.
            SearchMeter searchMeter = new SearchMeter();
            // Both frames are built from the same meter object, whose fields are read below to
            // fill the SearchMeter.
            General.Frame cfgFrame = new ConfigReadFrame08(meter);
            General.Frame modbusFrame = new ReadAIFrame03(meter);
         
            // The media is opened here and not closed on return; each caller closes it before its
            // next attempt.
            media.Open();
            FrameCommProc proc_cfg = new FrameCommProc(cfgFrame, media);
            
            // Sends at the baud rate now in m_SchPara, which the serial sweep has just set to the
            // rate being tried.
            if (proc_cfg.Send(m_SchPara.BaudRate)) 		//读取配置表成功
            {
                // 先关掉，再打开，用于断开与仪表的连接
                if (m_SchPara.CommType == 0) //串口通讯方式
                {
                    media.Close();
                }
                media.Open();
                FrameCommProc proc_modbus = new FrameCommProc(modbusFrame, media);
                // The meter type comes from the register read if that read answers and names it
                // (ReadAIFrame03 names it only when Config.xml has HISCommEnable 2). Otherwise it
                // falls back to the series text plus the type text from the configuration reply.
                if (proc_modbus.Send(m_SchPara.BaudRate))
                {
                    searchMeter.MeterType = meter.viewModMeterInfo.RecInfoName;
                }
                if (string.IsNullOrEmpty(searchMeter.MeterType))
                {
                    searchMeter.MeterType = meter.generalInfo.seriesDesc + meter.generalInfo.typeDesc;
                }

                // Serial results take port, baud rate and parity from m_SchPara, which holds the
                // pair that just answered; the address comes from the meter.
                if (m_SchPara.CommType == 0) 	//MScomm或串口
                {
                    searchMeter.Series = meter.generalInfo.seriesDesc;
                    searchMeter.Type = meter.generalInfo.typeDesc;
                    searchMeter.CommType = m_Rm.GetString("Comm");
                    searchMeter.RecAddress = meter.viewModMeterInfo.RecAddress;
                    searchMeter.Parity = Convert.ToInt16(m_SchPara.ParityBit);
                    searchMeter.ParityName = m_SchPara.ParityBitName;
                    searchMeter.BaudRate = Convert.ToInt32(m_SchPara.BaudRate);
                    searchMeter.CommPortNo = m_SchPara.ComNO;
                    searchMeter.CommTypeId = 0;
                    m_searchMeterList.Add(searchMeter);
                    // Invoke waits until the UI thread has redrawn the list, and only then does
                    // the sweep continue.
                    this.Invoke(new MethodInvoker(() => UpdateForm(m_searchMeterList)));
                }
                else 	//以太网通讯
                {
                    // Network results take IP and port from the meter, which SearchDevByDevAddress
                    // filled before the probe.
                    searchMeter.Series = meter.generalInfo.seriesDesc;
                    searchMeter.Type = meter.generalInfo.typeDesc;
                    searchMeter.RecAddress = meter.viewModMeterInfo.RecAddress;
                    searchMeter.IPAddress = meter.viewModMeterInfo.IPAddress;
                    searchMeter.CommPort = meter.viewModMeterInfo.RBusPort;
                    // Several SearchDevByDevAddress threads can get here at once, so the append
                    // and redraw run under a lock on the form.
                    lock (this)
                    {
                        searchMeter.CommType = m_Rm.GetString("Eth");
                        searchMeter.CommTypeId = 1;
                        m_searchMeterList.Add(searchMeter);
                        this.Invoke(new MethodInvoker(() => UpdateForm(m_searchMeterList)));
                    }
                }
                Syslog.Instance.AppLog(Syslog.LOG_LEVEL.NORMAL, m_Rm.GetString("MsgRead"));
            
                return true;
            }
            else 	//读取配置表失败，视为当前通讯参数错误
            {  
                Syslog.Instance.AppLog(Syslog.LOG_LEVEL.NORMAL, m_Rm.GetString("MsgFail"));
               
                return false;
            }
        }

        /// <summary>
        /// 搜索线程
        /// </summary>
        public void SearchMSCommPara()
        {
            // Candidate settings, tried in this order; each sweep stops at the first pair whose
            // configuration read succeeds.
            int[] Baudrate = { 57600, 9600, 115200, 19200, 1200 };
            Parity[] Check = { Parity.None, Parity.Even, Parity.Odd, Parity.Mark, Parity.Space };
            string[] CheckName = null;
            // Recorded parity names follow the form's language, and CheckName positions match the
            // Check array one to one.
            if (m_lng == 0)
            {
                CheckName = new string[] { "None", "Even", "Odd", "Mark", "Space" };
            }
            else if (m_lng == 1)
            {
                CheckName = new string[] { "无校验", "偶校验", "奇校验", "常1校验", "常0校验" };
            }

            // Locked values are captured before the loop because the sweep modes overwrite
            // m_SchPara.BaudRate and ParityBit with each pair they try.
            int intBaudrateValue = m_SchPara.BaudRate;
            Parity parityValue = (Parity)m_SchPara.ParityBit;

            // One pass per meter address, inclusive at both ends; for each address, the advanced
            // checkboxes decide how many port settings are tried.
            for (int count = m_SchPara.AddStart; count <= m_SchPara.AddEnd; count++)     //地址
            {
                // Invoke runs synchronously, so the label shows the address of the current pass.
                labelSeachInfo.Invoke(new MethodInvoker(() => 
                {
                    labelSeachInfo.Text = m_Rm.GetString("TestAddress") + count.ToString() + "...";
                }));

                // The shared meter carries this address into every frame ReadCfg builds during the
                // pass.
                meter.viewModMeterInfo.RecAddress = Convert.ToInt16(count);
                if (checkBoxApendComm.Checked)
                {
                    // Both locks ticked: one attempt at the user's baud rate and parity, whatever
                    // its result.
                    if (checkBoxLockBaudrate.Checked && checkBoxLockCheck.Checked)   //不搜索波特率和校验
                    {
                        // Each attempt closes the previous port before opening a new SerialMedia
                        // on the same port name, so only one handle to the port is open at a time.
                        if (_media != null)
                        {
                            _media.Close();
                            _media = null;
                        }
                        _media = new SerialMedia(m_SchPara.ComNO, intBaudrateValue, parityValue, 8, StopBits.One);
                        // A stop request leaves the whole method at once, skipping the progress
                        // and button updates below; Search restores the buttons afterwards.
                        if (!m_Stop)
                        {
                            ReadCfg(meter, _media);
                        }
                        else
                        {
                            return;
                        }
                    }
                    else if (checkBoxLockBaudrate.Checked && !checkBoxLockCheck.Checked)   //只搜索校验
                    {
                        // Baud rate locked: up to five attempts, one for each parity, stopping at
                        // the first success.
                        for (int Index = 0; Index < Check.Length; Index++)
                        {
                            if (_media != null)
                            {
                                _media.Close();
                                _media = null;
                            }

                            _media = new SerialMedia(m_SchPara.ComNO, intBaudrateValue, Check[Index], 8, StopBits.One);
                            m_SchPara.ParityBit = (int)Check[Index];
                            m_SchPara.ParityBitName = CheckName[Index];
                            if (!m_Stop)
                            {
                                if (ReadCfg(meter, _media))
                                    break;
                            }
                            else
                            {
                                return;
                            }
                        }
                    }
                    else if (!checkBoxLockBaudrate.Checked && checkBoxLockCheck.Checked)  //只搜索波特率
                    {
                        // Parity locked: up to five attempts, one for each baud rate, stopping at
                        // the first success.
                        for (int Index = 0; Index < Baudrate.Length; Index++)
                        {
                            if (_media != null)
                            {
                                _media.Close();
                                _media = null;
                            }

                            _media = new SerialMedia(m_SchPara.ComNO, Baudrate[Index], parityValue, 8, StopBits.One);
                            m_SchPara.BaudRate = Baudrate[Index];
                            if (!m_Stop)
                            {
                                if (ReadCfg(meter, _media))
                                    break;
                            }
                            else
                            {
                                return;
                            }
                        }
                    }
                    else if (!checkBoxLockBaudrate.Checked && !checkBoxLockCheck.Checked)  // 搜索波特率和校验
                    {
                        {
                            // Nothing locked: every baud rate with every parity, up to 5 × 5 = 25
                            // attempts for this address. The flag carries a success out of the
                            // inner loop so the outer loop stops too.
                            bool flag = false;
                            for (int i = 0; i < Baudrate.Length; i++)
                            {
                                if (flag)
                                    break;
                                for (int j = 0; j < Check.Length; j++)
                                {
                                    if (_media != null)
                                    {
                                        _media.Close();
                                        _media = null;
                                    }
                                    _media = new SerialMedia(m_SchPara.ComNO, Baudrate[i], Check[j], 8, StopBits.One);
                                    m_SchPara.BaudRate = Baudrate[i];
                                    m_SchPara.ParityBit = (int)Check[j];
                                    m_SchPara.ParityBitName = CheckName[j];
                                    if (!m_Stop)
                                    {
                                        if (ReadCfg(meter, _media))
                                        {
                                            flag = true;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Without the advanced option, the same full 25-pair sweep runs as when both
                    // locks are cleared.
                    bool flag = false;
                    for (int i = 0; i < Baudrate.Length; i++)
                    {
                        if (flag)
                            break;
                        for (int j = 0; j < Check.Length; j++)
                        {
                            if (_media != null)
                            {
                                _media.Close();
                                _media = null;
                            }
                            _media = new SerialMedia(m_SchPara.ComNO, Baudrate[i], Check[j], 8, StopBits.One);
                            m_SchPara.BaudRate = Baudrate[i];
                            m_SchPara.ParityBit = (int)Check[j];
                            m_SchPara.ParityBitName = CheckName[j];
                            if (!m_Stop)
                            {
                                if (ReadCfg(meter, _media))
                                {
                                    flag = true;
                                    break;
                                }
                            }
                            else
                            {
                                return;
                            }
                        }
                    }
                }
                try
                {
                    // Progress is addresses finished over range size. For example, with a range of
                    // 1 to 4, after address 2 it shows (2 - 1 + 1) × 100 / 4 = 50. Errors from
                    // setting the bar are ignored.
                    progSearch.Value = ((count - m_SchPara.AddStart + 1) * 100) / (m_SchPara.AddEnd - m_SchPara.AddStart + 1);
                    this.schPercent.Text = progSearch.Value.ToString() + "%";
                }
                catch (Exception)
                { }
                // After the last address the form returns to idle; Search enables the export
                // button afterwards.
                if (count == m_SchPara.AddEnd)
                {
                    progSearch.Value = 100;
                    schPercent.Text = "100%";
                    btnSearch.Enabled = true;
                    btStop.Enabled = false;
                    btnCancel.Enabled = true;
                    tabCtlComm.Enabled = true;
                    tbxAddStart.Enabled = true;
                    tbxAddEnd.Enabled = true;
                }
                // The port is closed after every address, whether or not a meter answered.
                if (_media != null)
                {
                    _media.Close();
                    _media = null;
                }
            }
           
        }

        public void SearchNetPara()
        {
            //搜索地址范围
            int AddressStart, AddressEnd;
            AddressStart = int.Parse(tbxAddStart.Text);
            AddressEnd = int.Parse(tbxAddEnd.Text);

            //起始IP
            int startIpAddr = Convert.ToInt32(m_SchPara.StartIP.Substring(m_SchPara.StartIP.LastIndexOf(".") + 1, m_SchPara.StartIP.Length - (m_SchPara.StartIP.LastIndexOf(".") + 1)));
            //结束IP
            int midIpAddr = Convert.ToInt32(m_SchPara.EndIP.Substring(m_SchPara.EndIP.LastIndexOf(".") + 1, m_SchPara.EndIP.Length - (m_SchPara.EndIP.LastIndexOf(".") + 1)));
            //IP前段
            string Ipcap = m_SchPara.StartIP.Remove(m_SchPara.StartIP.LastIndexOf(".") + 1);
            //UDP端口
            curPortNO = int.Parse(tbPortNO.Text);
            //存储搜索到的IP
            List<string> ipListStr = new List<string>();

            // Every host in the range is probed on TCP port 502 first, and only hosts that accept
            // a connection go on to the UDP address search. The stop button is off during this
            // probe, which does not check m_Stop.
            btStop.Enabled = false;
            //搜索所有设备
            TestTcpPort(502, ref ipListStr);
            btStop.Enabled = true;
            
            //tcp通道检测
            if (ipListStr.Count == 0)
            {
                //tcp通道检测出错
                this.Invoke(new MethodInvoker(() =>
                    {
                        // When no host answers on TCP, the user is told through the UI thread and
                        // the network search ends.
                        MessageBox.Show(m_Rm.GetString("MsgTPCTest"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }));
                if (_media != null)
                {
                    _media.Close();
                    _media = null;
                }
                return;
            }
            else
            {
                // Errors from the per-host search are swallowed; Search still resets the form
                // afterwards.
                try
                {
                    //后台读取设备信息
                    this.SearchDeviceDel(ipListStr, curPortNO);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 搜索设备
        /// </summary>
        /// <param name="IPAddress">设备IP列表</param>
        /// <param name="PortNo">UDP端口</param>
        private void SearchDeviceDel(List<string> IPAddress, int PortNo)
        {
            // Starts one thread per responding host, each running SearchDevByDevAddress over the
            // whole meter address range. It then waits for the threads in list order and shows
            // progress by hosts finished.
            labelSeachInfo.Invoke(new MethodInvoker(() =>
            {
                labelSeachInfo.Text = m_Rm.GetString("StartReadDevInfo");
            }));

            int AddressStart, AddressEnd;
            AddressStart = int.Parse(tbxAddStart.Text);
            AddressEnd = int.Parse(tbxAddEnd.Text);
            List<Thread> threadList = new List<Thread>();
            List<SeachDevByNetThreadParameter> sethreadUDP = new List<SeachDevByNetThreadParameter>();
            for (int i = 0; i < IPAddress.Count; i++)
            {
                SeachDevByNetThreadParameter device = new SeachDevByNetThreadParameter();
                //初始化线程序
                Thread threadSD = new Thread(new ParameterizedThreadStart(SearchDevByDevAddress));
                device.IpAddress = IPAddress[i];
                device.UdpPort = PortNo;
                // DevAddress stays −1 unless one of the host's addresses answers.
                device.DevAddress = -1;
                device.StartDevAddr = AddressStart;
                device.EndDevAddr = AddressEnd;
                device.IsSuccess = false;

                sethreadUDP.Add(device);
                threadList.Add(threadSD);
                threadList[i].IsBackground = true;
                // Each thread gets its own parameter object, so per-host results are written
                // without sharing.
                threadList[i].Start(sethreadUDP[i]);
            }

            // A short pause lets the threads start before the waiting begins.
            Thread.Sleep(500);

            for (int i = 0; i < IPAddress.Count; i++)
            {
                // Spins until thread i ends; a host that finishes before an earlier one in the
                // list is counted only after the earlier hosts are done.
                do
                {
                    if (!threadList[i].IsAlive)
                        break;
                    else
                        continue;
                }
                while (threadList[i].IsAlive);

                try
                {
                    lock (progSearch)
                    {
                        // Progress is hosts finished over hosts found; with 4 hosts, the second
                        // one finished gives 2 × 100 / 4 = 50. The host threads write the same
                        // bar, hence the lock on it.
                        progSearch.Value = (i + 1) * 100 / IPAddress.Count;
                    }
                    lock (schPercent)
                    {
                        schPercent.Text = progSearch.Value.ToString() + "%";
                    }
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// tcp通道报文测试
        /// </summary>
        /// <param name="Port">TCP端口</param>
        /// <param name="IPAddress">连接成功的IP地址</param>
        private void TestTcpPort(int Port, ref List<string> IPAddress)
        {
            labelSeachInfo.Invoke(new MethodInvoker(() =>
            {
                labelSeachInfo.Text = m_Rm.GetString("StartTestTCP");
            }));

            // Starts a TestPort thread for each last octet from the start IP's value to the end
            // IP's value, then waits for each in order and adds the hosts that connected to
            // IPAddress. With last octets 10 and 12 it probes .10, .11 and .12, and both lists
            // hold three entries.
            List<Thread> createThreadList = new List<Thread>();
            List<TestPortThreadParameter> createPingThread = new List<TestPortThreadParameter>();
            int startIpAddr = Convert.ToInt32(m_SchPara.StartIP.Substring(m_SchPara.StartIP.LastIndexOf(".") + 1, m_SchPara.StartIP.Length - (m_SchPara.StartIP.LastIndexOf(".") + 1)));
            int midIpAddr = Convert.ToInt32(m_SchPara.EndIP.Substring(m_SchPara.EndIP.LastIndexOf(".") + 1, m_SchPara.EndIP.Length - (m_SchPara.EndIP.LastIndexOf(".") + 1)));
            // Ipcap keeps the start IP up to and including its last dot; the end IP supplies only
            // its last part.
            string Ipcap = m_SchPara.StartIP.Remove(m_SchPara.StartIP.LastIndexOf(".") + 1);

            for (int index = startIpAddr; index <= midIpAddr; index++)
            {
                TestPortThreadParameter para = new TestPortThreadParameter();
                string IpAddress = Ipcap + index.ToString();
                Thread localThread = new Thread(new ParameterizedThreadStart(TestPort));
                para.IpAddress = IpAddress;
                para.TcpPort = Port;
                para.IsConnect = false;

                createPingThread.Add(para);
                createThreadList.Add(localThread);
                // index − startIpAddr is the position in both lists, keeping each thread paired
                // with the parameter object where TestPort reports its result.
                createThreadList[index - startIpAddr].IsBackground = true;
                createThreadList[index - startIpAddr].Start(createPingThread[index - startIpAddr]);

                try
                {
                    // The bar first shows threads started, then the loop below resets it to show
                    // threads finished.
                    progSearch.Value = ((index - startIpAddr + 1) * 100) / (midIpAddr - startIpAddr + 1);
                    schPercent.Text = progSearch.Value.ToString() + "%";
                }
                catch (Exception)
                { }
            }

            Thread.Sleep(500);

            labelSeachInfo.Invoke(new MethodInvoker(() =>
            {
                labelSeachInfo.Text = m_Rm.GetString("StartTCP502Port");
            }));

            for (int index = 0; index < (midIpAddr - startIpAddr + 1); index++)
            {
                try
                {
                    progSearch.Value = ((index + 1) * 100) / (midIpAddr - startIpAddr + 1);
                    schPercent.Text = progSearch.Value.ToString() + "%";
                }
                catch (Exception)
                { }

                // Busy-waits for this thread to end before reading IsConnect, so the value read is
                // the thread's final result.
                do
                {
                    if (!createThreadList[index].IsAlive)
                    {
                        if (createPingThread[index].IsConnect)
                        {
                            IPAddress.Add(createPingThread[index].IpAddress);
                        }

                        break;
                    }
                    else
                    {
                        continue;
                    }
                }
                while (createThreadList[index].IsAlive);
            }
        }

        /// <summary>
        /// 测试连接线程
        /// </summary>
        /// <param name="Param"></param>
        private void TestPort(object Param)
        {
            // Runs on its own thread: tries a TCP connection to the address and port in Para and
            // stores the outcome in Para.IsConnect for TestTcpPort to read once the thread ends.
            // The test media is closed either way.
            TestPortThreadParameter Para = (TestPortThreadParameter)Param;
            ICommMedia testMedia = new EthernetMedia(Para.IpAddress, Para.TcpPort);
            if (testMedia.TestConnect(Para.IpAddress, Para.TcpPort))
            {
                Para.IsConnect = true;
            }
            else
            {
                Para.IsConnect = false;
            }
            if (testMedia != null)
            {
                testMedia.Close();
                testMedia = null;
            }
        }

        /// <summary>
        /// 搜索指定设备报文
        /// </summary>
        /// <param name="Param"></param>
        private void SearchDevByDevAddress(object Param)
        {
            // Runs on one thread per host. It tries each meter address in the range over UDP and
            // stops at the first one where ReadCfg succeeds, which also records the meter in the
            // shared result list. Each thread has its own Meter, so the address, IP and port set
            // here stay separate from other threads.
            SeachDevByNetThreadParameter para = (SeachDevByNetThreadParameter)Param;
            Meter readMeter = new Meter(new Model.Meter.DeviceInfo());
            ICommMedia testMedia = null;
            for (int DevAddr = para.StartDevAddr; DevAddr <= para.EndDevAddr; DevAddr++)
            {
                // A stop request ends the thread before the next address.
                if (m_Stop)
                {
                    break;
                }
                if (testMedia != null)
                {
                    testMedia.Close();
                    testMedia = null;
                }
                
                // A new UDP media for each address, with the previous one closed first.
                testMedia = new UDPMedia(para.IpAddress, para.UdpPort);
                // Address, IP and port are set on readMeter before ReadCfg, which copies them into
                // the recorded result.
                readMeter.viewModMeterInfo.RecAddress = Convert.ToInt16(DevAddr);
                readMeter.viewModMeterInfo.IPAddress = para.IpAddress;
                readMeter.viewModMeterInfo.RBusPort = Convert.ToUInt16(para.UdpPort);
                if (ReadCfg(readMeter, testMedia))
                {
                    para.DevAddress = DevAddr;
                    para.IsSuccess = true;
                    break;
                }
                else
                {
                    para.IsSuccess = false;
                    try
                    {
                        lock (progSearch)
                        {
                            // Progress here is addresses tried over range size for this host
                            // alone; when several hosts run, their writes to the bar interleave.
                            progSearch.Value = (DevAddr - para.StartDevAddr + 1) * 100 / (para.EndDevAddr - para.StartDevAddr + 1);
                        }
                        lock (schPercent)
                        {
                            schPercent.Text = progSearch.Value.ToString() + "%";
                        }
                    }
                    catch (Exception)
                    { }
                }
            }
            // The last media is closed after the loop, whether it ended by success, stop or
            // exhaustion.
            if (testMedia != null)
            {
                testMedia.Close();
                testMedia = null;
            }
        }

        public void Search()
        {
            // Entry point of the worker thread. m_IsEnd stays false until the end so the form
            // cannot close meanwhile, and any serial media left from an earlier run is closed
            // first.
            m_IsEnd = false;
            if (_media != null)
            {
                _media.Close();
                _media = null;
            }

            // InitMeterSchPara set CommType from the tab: 0 for serial, 1 for Ethernet.
            if (m_SchPara.CommType == 0)
            {
                SearchMSCommPara(); 	//搜索窗口下MSCOMM通讯参数
            }
            else
            {
                SearchNetPara(); 	//搜索以太网通讯参数
            }

            try
            {
                // After either search the form returns to idle, with export now allowed; errors in
                // this block are ignored so m_IsEnd is still set afterwards.
                labelSeachInfo.Invoke(new MethodInvoker(() =>
                {
                    labelSeachInfo.Text = m_Rm.GetString("SearchEnd");
                }));
                btnSearch.Enabled = true;
                btStop.Enabled = false;
                btnExport.Enabled = true;
                btnCancel.Enabled = true;
                tabCtlComm.Enabled = true;
                tbxAddStart.Enabled = true;
                tbxAddEnd.Enabled = true;
            }
            catch {}
            m_IsEnd = true;
        }

        private void btStop_Click(object sender, EventArgs e)
        {
            // Only raises the flag; the worker notices it before its next probe, so the attempt in
            // progress completes first.
            if (!m_Stop)
            {
                m_Stop = true;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing goes through FrmSchMeterCommPara_FormClosing, which refuses while a search
            // is running.
            this.Close();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // Writes the list as CSV: a header of column captions, then one line per row, with
            // every cell followed by a comma. For columns H1, H2 and one row A, B, the text is
            // "H1,H2," then a line break, then "A,B," and a line break, plus one more from
            // WriteLine.
            SaveFileDialog sflog = new SaveFileDialog();
            sflog.DefaultExt = "csv";
            sflog.Filter = m_Rm.GetString("MsgFileFilter");
            if (sflog.ShowDialog() == DialogResult.OK)
            {
                string tStrResult = "";
                string tStrHead = "";

                for (int i = 0; i < this.ListMeter.Columns.Count; i++)
                {
                    tStrHead = tStrHead + this.ListMeter.Columns[i].Text + ",";
                }
                for (int i = 0; i < ListMeter.Items.Count; i++)
                {
                    for (int j = 0; j < ListMeter.Columns.Count; j++)
                    {
                        if (j < ListMeter.Columns.Count - 1)
                        {
                            tStrResult = tStrResult + this.ListMeter.Items[i].SubItems[j].Text + ",";
                        }
                        else
                        {
                            tStrResult = tStrResult + this.ListMeter.Items[i].SubItems[j].Text + ",\r\n";
                        }
                    }
                }

                tStrResult = tStrHead + "\r\n" + tStrResult;
                StreamWriter swcsv = null;

                try
                {
                    string logPath = sflog.FileName;
                    // The writer opens in append mode, so exporting to an existing file adds the
                    // rows after its current content; the text is UTF-8.
                    swcsv = new StreamWriter(logPath, true, System.Text.Encoding.UTF8);
                    swcsv.WriteLine(tStrResult);
                    swcsv.Flush();
                    swcsv.Close();

                    MessageBox.Show(m_Rm.GetString("MsgExportSuccess"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception)
                {
                    // A write error closes the writer and shows no message.
                    if (swcsv != null)
                    {
                        swcsv.Close();
                        swcsv = null;
                    }
                }
            }
        }

        private void FrmSchMeterCommPara_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels any close, including from the window's close button, while m_IsEnd is false,
            // that is, while Search is running.
            if (!m_IsEnd)
            {
                MessageBox.Show(m_Rm.GetString("MsgCloseEnvnt"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Cancel = true;
                
            }
        }

        private void tabCtlComm_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ListView.Clear drops both rows and columns, and UpdateCtrlState then rebuilds the
            // columns for the selected tab. This handler is wired to both SelectedIndexChanged and
            // TabIndexChanged.
            ListMeter.Clear();
            UpdateCtrlState();
        }
       
        #endregion
    }

    
}
