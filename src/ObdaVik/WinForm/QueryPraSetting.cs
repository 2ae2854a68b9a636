/*
 * Collects search conditions for a meter search over a serial port or Ethernet and starts that
 * search. The constructor fills the dropdowns from database lists and from the values held by
 * XMLConfig. Pressing Find runs InitMeterSchPara, then checks that the start address is not above
 * the end address, then runs CheckMeterSchPara. InitMeterSchPara copies the controls into a
 * MeterSchPara and writes Config.xml through UpdateXmlPara. If every check passes, the form hides
 * itself and shows SchMeterFrm modally, passing itself along. Leave and KeyPress handlers limit or
 * reset field values while the user is typing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using ObdaVik;
using System.Xml;
using Assistant;
using Model.DB;
using Model.DB.HisCfg;
using General;
using XMLConfig = General.XMLConfig;
using System.Timers;

namespace ObdaVik.WinForm
{
    public partial class QueryPraSetting : Form
    {
        /// <summary>
        /// Owning main form; its g_AppPara supplies the database connection and language used when
        /// loading lists.
        /// </summary>
        private MainForm m_Main = null;
        /// <summary>
        /// Looks up localized strings from this form's own resources, for captions and for every
        /// message box.
        /// </summary>
        private ResourceManager m_Rm = null;
        /// <summary>
        /// Application parameters taken from the main form; only its DirectoryPath is read here, to
        /// locate Config.xml.
        /// </summary>
        private AppPara m_App = null;
        /// <summary>
        /// Set to 0 when the localized title is "Search" and to 1 otherwise; passed as the language
        /// both when loading parity names and when mapping a selected parity name back to its id.
        /// </summary>
        private int lng = 0;// 语言类型


        #region 窗体初始化
        /// <summary>
        /// The order matters: LoadResource must run before the title test, because the title it
        /// compares is the localized one that LoadResource writes.
        /// </summary>
        public QueryPraSetting(MainForm mainFrom)
        {
            InitializeComponent();
            m_Main = mainFrom;
            m_Rm = new ResourceManager(typeof(QueryPraSetting));
            LoadResource();
            if (this.Text == "Search")
            {
                lng = 0;
            }
            else
            {
                lng = 1;
            }
            // Assigned before the list loaders run; UpdateXmlPara relies on it later to build the
            // Config.xml path.
            m_App = mainFrom.g_AppPara;
            GetStopBits();   //获取停止位
            GetDataBits();   //获取数据位
            InitCtlValue();//设置下拉框值
        }
        #endregion

        #region 显示语言设置
        /// <summary>
        /// Replaces each caption with the resource string under a fixed key; the CRC label and both
        /// buttons' tab order are left as the designer set them.
        /// </summary>
        public void LoadResource()
        {
            this.Text = m_Rm.GetString("QueryPraSetting");
            gbxSearch.Text = m_Rm.GetString("GbxSearchText");
            tabCtlComm.TabPages[0].Text = m_Rm.GetString("TabPagesCom");
            tabCtlComm.TabPages[1].Text = m_Rm.GetString("TabPagesEth");
            gbxCom.Text = m_Rm.GetString("gbxCom");
            gbxEtn.Text = m_Rm.GetString("gbxEtn");
            gbxComlb101.Text = m_Rm.GetString("gbxComlb101");
            gbxComlb102.Text = m_Rm.GetString("gbxComlb102");
            gbxComlb103.Text = m_Rm.GetString("gbxComlb103");
            gbxEthlb101.Text = m_Rm.GetString("gbxEthlb101");
            gbxEthlb102.Text = m_Rm.GetString("gbxEthlb102");
            gbxEthlb103.Text = m_Rm.GetString("gbxEthlb103");
            gbxAdds.Text = m_Rm.GetString("gbxAdds");
            gbxAddsLbl01.Text = m_Rm.GetString("gbxAddsLbl01");
            gbxAddsLbl02.Text = m_Rm.GetString("gbxAddsLbl02");
            btnFind.Text = m_Rm.GetString("btnFind");
            btnCancel.Text = m_Rm.GetString("btnCancel");
            lb1Stop.Text = m_Rm.GetString("lb1Stop");
            lb1DataBits.Text = m_Rm.GetString("lb1DataBits");
        }
        #endregion

        #region 初始化界面控件值
        /// <summary>
        /// Fills the port, baud rate and parity lists, then restores the last saved choices and the
        /// Ethernet and address fields from XMLConfig.
        /// </summary>
        protected void InitCtlValue()
        {
            AppPara app = m_Main.g_AppPara;
            // Port names come from CommPara as a dictionary; only the values are shown, added in
            // the dictionary's enumeration order.
            Dictionary<Int32, String> serdic = CommPara.getSerialPortNames();                   // 列表中加入串口号
            foreach (KeyValuePair<Int32, String> d in serdic)
            {
                cmbComNO.Items.Add(d.Value);
            }
            // The baud rate list is loaded with app.LangType, while the parity list below uses
            // lng.
            List<ModBaudRateType> t_list = Bll.HisCfg.BllBaudRateType.Instance().GetListByLanguage
                (app.HisConfigSqlConn, app.LangType);      // 获取波特率类型
            foreach (ModBaudRateType mod in t_list)                            // 列表中加入波特率
            {
                cmbBaudrate.Items.Add(mod.BaudRateName);
            }
            List<ModParityType> c_list = Bll.HisCfg.BllParityType.Instance().GetListByLanguage
                (app.HisConfigSqlConn, lng);                 // 获取校验位
            foreach (ModParityType t in c_list)                                 // 列表中加入校验位
            {
                cmbcheck.Items.Add(t.ParityName);
            }
            // With no serial ports the box stays empty, and InitMeterSchPara then reports a port
            // error when Find is pressed.
            if (cmbComNO.Items.Count > 0)
            {
                cmbComNO.SelectedIndex = 0;
            }
            if (cmbBaudrate.Items.Count > 0)
            {
                // The saved baud rate is a list index, not a rate, because UpdateXmlPara stores
                // SelectedIndex; it has to fall within the list as loaded here.
                cmbBaudrate.SelectedIndex = XMLConfig.newInstance.serialPara.baudrate;
            }
            if (cmbcheck.Items.Count > 0)
            {
                // Parity is restored by index in the same way, so the order of the parity list
                // must match the order it had when the index was saved.
                cmbcheck.SelectedIndex = XMLConfig.newInstance.serialPara.parity;
            }

            startIpAddress.Text = XMLConfig.newInstance.ethPara.StartIP;
            endIpAddress.Text = XMLConfig.newInstance.ethPara.EndIP;
            tbPortNO.Text = XMLConfig.newInstance.ethPara.EthPort.ToString();

            tbxAddStart.Text = XMLConfig.newInstance.serialPara.startAddr.ToString();
            tbxAddEnd.Text = XMLConfig.newInstance.serialPara.endAddr.ToString();

        }



        #endregion

        #region 界面事件
        #region 确定按钮
        /// <summary>
        /// Builds the search parameters, checks them, and if all checks pass, hides this form and
        /// runs the search dialog.
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {

            MeterSchPara schPara = new MeterSchPara();
            if (!InitMeterSchPara(schPara))
            {
                return;
            }
         
            // Both fields were already checked as numbers in InitMeterSchPara; for example start
            // 10 and end 5 fails here, the boxes are reset to 1 and 254, and no search runs.
            if (int.Parse(tbxAddStart.Text.Trim()) > int.Parse(tbxAddEnd.Text.Trim()))// 检查起始与结束地址
            {
                MessageBox.Show(m_Rm.GetString("MsgAddRange"), m_Rm.GetString("MsgTip"),
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Config.xml has already been written with the rejected values at this point,
                // because InitMeterSchPara saves before it validates.
                tbxAddStart.Text = "1";
                tbxAddEnd.Text = "254";
                tbxAddEnd.Focus();
            }
            else
            {
                if (!CheckMeterSchPara(schPara))
                {
                    return;
                }
                // The form is hidden, not closed, because it is handed to SchMeterFrm, which gets
                // the tab index to know which communication type to use.
                this.Hide();
                SchMeterFrm schFrm = new SchMeterFrm(m_Main, schPara, tabCtlComm.SelectedIndex, this);
                schFrm.TopMost = true;                                                  // 搜索进度界面窗体前端
                // ShowDialog blocks here until the search window closes.
                schFrm.ShowDialog();
            }
        }

        /// <summary>
        /// Copies the current tab's fields into schPara and returns false after showing a message
        /// at the first value that cannot be read; range checks are left to CheckMeterSchPara.
        /// </summary>
        protected bool InitMeterSchPara(MeterSchPara schPara)
        {
            AppPara app = m_Main.g_AppPara;
            // Tab 0 is the serial page and tab 1 the Ethernet page; the switch below relies on
            // that order.
            schPara.CommType = tabCtlComm.SelectedIndex;
            //获取通信参数
            UpdateXmlPara(schPara);
            switch (schPara.CommType)
            {
                case 0:
                    try
                    {
                        // With nothing selected, SelectedItem is null and ToString throws; the
                        // catch turns that into a port error message.
                        schPara.ComNO = cmbComNO.SelectedItem.ToString();
                    }
                    catch
                    {
                        MessageBox.Show(m_Rm.GetString("MsgComNOError"), m_Rm.GetString("MsgAbout"),
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    try
                    {
                        // The baud rate is parsed from the displayed name, so the name has to be
                        // plain digits, such as "9600", or the catch reports an error.
                        schPara.BaudRate = int.Parse(cmbBaudrate.SelectedItem.ToString());
                    }
                    catch
                    {
                        MessageBox.Show(m_Rm.GetString("MsgBaudRateError"), m_Rm.GetString("MsgAbout"),
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    try
                    {
                        // The parity id is looked up by displayed name in the lng language;
                        // CheckMeterSchPara treats a negative id as not found.
                        schPara.ParityBit = Bll.HisCfg.BllParityType.Instance().GetTypeIdByParityName(app.HisConfigSqlConn, lng, cmbcheck.Text.ToString());
                        schPara.ParityBitName = cmbcheck.Text.ToString();
                    }
                    catch
                    {
                        MessageBox.Show(m_Rm.GetString("MsgParityBitError"), m_Rm.GetString("MsgAbout"),
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;

                    }
                    break;
                case 1:
                    // IP texts are copied unchecked; CheckMeterSchPara validates their format and
                    // their order.
                    schPara.StartIP = startIpAddress.Text;
                    schPara.EndIP = endIpAddress.Text;
                    try
                    {
                        // Empty text, non-digits or a value past int range all throw and are
                        // reported as a port error.
                        schPara.PortNO = int.Parse(tbPortNO.Text);
                    }
                    catch
                    {
                        MessageBox.Show(m_Rm.GetString("MsgPortNOError"), m_Rm.GetString("MsgAbout"),
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    break;
                // This branch shows a message but does not return, so the address checks below
                // still run.
                default:
                    MessageBox.Show(m_Rm.GetString("MsgCommTypeError"), m_Rm.GetString("MsgAbout"),
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
            }
            // The address texts are checked to be numbers before int.Parse, so the parses below
            // are expected not to throw.
            if (!HISCurrFun.CheckIsNumber(tbxAddStart.Text))
            {
                MessageBox.Show(m_Rm.GetString("MsgStart") + m_Rm.GetString("MsgAddrError"),
                    m_Rm.GetString("MsgAbout"),
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            if (!HISCurrFun.CheckIsNumber(tbxAddEnd.Text))
            {
                MessageBox.Show(m_Rm.GetString("MsgEnd") + m_Rm.GetString("MsgAddrError"),
                    m_Rm.GetString("MsgAbout"),
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            schPara.AddStart = int.Parse(tbxAddStart.Text);
            schPara.AddEnd = int.Parse(tbxAddEnd.Text);

            return true;
        }

        /// <summary>
        /// 更新config.XML中的参数值
        /// </summary>
        public void UpdateXmlPara(MeterSchPara schPara)
        {
            XmlDocument xDoc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the file are not fetched
            // while it loads.
            xDoc.XmlResolver = null;
            xDoc.Load(m_App.DirectoryPath + "\\Config.xml");                                            //加载XML文档
            // Expects a root element named Config; if it is missing, SelectSingleNode returns null
            // and this line throws.
            XmlNodeList xnl = xDoc.SelectSingleNode("Config").ChildNodes;                                // 获取根节点下面的所有子节点
            foreach (XmlNode xn1 in xnl)
            {
                if (xn1.NodeType == XmlNodeType.Element) //处理元素类型的节点 
                {
                    XmlElement xe1 = (XmlElement)xn1;     //对XmlNode类型的xn1对象进行强制类型转化 
                    if (xe1.Name == "SerialPara")  //串口参数
                    {
                        XmlNodeList nls = xe1.ChildNodes;
                        foreach (XmlNode item in nls) //处理元素类型的节点     
                        {
                            if (xn1.NodeType == XmlNodeType.Element)
                            {
                                if (schPara.CommType == 0)
                                {
                                    if (item.Name == "ComName")
                                    {
                                        item.InnerText = cmbComNO.Text;
                                    }
                                    if (item.Name == "Baudrate")
                                    {
                                        // Baud rate and parity are saved as list indexes, which
                                        // InitCtlValue reads back as SelectedIndex.
                                        item.InnerText = cmbBaudrate.SelectedIndex.ToString();
                                    }
                                    if (item.Name == "Parity")
                                    {
                                        item.InnerText = cmbcheck.SelectedIndex.ToString();
                                    }
                                  

                                }
                                // StartAddr and EndAddr sit under SerialPara but are written
                                // whatever the communication type, so both tabs share one saved
                                // address range.
                                if (item.Name == "StartAddr")
                                {
                                    item.InnerText = tbxAddStart.Text;
                                }
                                if (item.Name == "EndAddr")
                                {
                                    item.InnerText = tbxAddEnd.Text;
                                }
                            }
                        }
                    }
                    if (xe1.Name == "EthPara")     //以太网
                    {
                        if (schPara.CommType == 1)
                        {
                            XmlNodeList nls = xe1.ChildNodes;
                            foreach (XmlNode item in nls) //处理元素类型的节点     
                            {
                                if (xn1.NodeType == XmlNodeType.Element)
                                {
                                    if (item.Name == "StartIP")
                                    {
                                        item.InnerText = startIpAddress.Text;
                                    }
                                    if (item.Name == "EndIP")
                                    {
                                        item.InnerText = endIpAddress.Text;
                                    }
                                    if (item.Name == "EthPort")
                                    {
                                        item.InnerText = tbPortNO.Text;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Saving replaces the file at the same path that was loaded, so the values are in
            // place the next time the form opens.
            xDoc.Save(m_App.DirectoryPath + "\\Config.xml");

        }

        /// <summary>
        /// Checks ranges and formats of values already read, showing a message and returning false
        /// at the first failure.
        /// </summary>
        protected bool CheckMeterSchPara(MeterSchPara schPara)
        {
            switch (schPara.CommType)
            {
                case 0:
                    // The port named in the dropdown is checked again through
                    // CommPara.checkSerialPort, in case it is no longer available.
                    if (!CommPara.checkSerialPort(schPara.ComNO))
                    {
                        MessageBox.Show(m_Rm.GetString("MsgComNOError"), m_Rm.GetString("MsgAbout"),
                           MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    if (schPara.ParityBit < 0)
                    {
                        MessageBox.Show(m_Rm.GetString("MsgParityBitError"), m_Rm.GetString("MsgAbout"),
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    break;
                case 1:
                    if (!Util.IsIPSect(schPara.StartIP))
                    {
                        MessageBox.Show(m_Rm.GetString("MsgStart") + m_Rm.GetString("MsgIPAddrError"), m_Rm.GetString("MsgAbout"),
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    if (!Util.IsIPSect(schPara.EndIP))
                    {
                        MessageBox.Show(m_Rm.GetString("MsgEnd") + m_Rm.GetString("MsgIPAddrError"), m_Rm.GetString("MsgAbout"),
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    // Runs after both addresses are known to be well formed, and compares the
                    // start address with the end address.
                    if (!Util.validateIP(schPara.StartIP, schPara.EndIP))
                    {
                        MessageBox.Show(m_Rm.GetString("MsgMax") + m_Rm.GetString("MsgIPAddrError"),
                            m_Rm.GetString("MsgAbout"),
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    // The port must lie within ETH_PORT_AREA; tbPortNO_Leave separately limits
                    // typed values to 1 through 65535.
                    if (!Util.IsInBound(schPara.PortNO, ETH_PORT_AREA.MIN_PORT, ETH_PORT_AREA.MAX_PORT))
                    {
                        MessageBox.Show(m_Rm.GetString("MsgPortNOError"), m_Rm.GetString("MsgAbout"),
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    break;
            }
            // This is the check that applies METER_ADDR_AREA bounds to both ends; the Leave
            // handlers test only one bound each.
            if (!Util.IsInBound(schPara.AddStart, METER_ADDR_AREA.MIN_ADDR, METER_ADDR_AREA.MAX_ADDR))
            {
                MessageBox.Show(m_Rm.GetString("MsgStart") + m_Rm.GetString("MsgAddrError"), m_Rm.GetString("MsgAbout"),
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            if (!Util.IsInBound(schPara.AddEnd, METER_ADDR_AREA.MIN_ADDR, METER_ADDR_AREA.MAX_ADDR))
            {
                MessageBox.Show(m_Rm.GetString("MsgEnd") + m_Rm.GetString("MsgAddrError"), m_Rm.GetString("MsgAbout"),
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            // Called only once every check has passed, as the last step before returning true.
            schPara.CheckSmallBig();
            return true;
        }
        #endregion
        #region 取消按钮
        /// <summary>
        /// Closing discards the entered values; Config.xml is written only from the Find path.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
        #region 按键控制
        #region 限制按键只能输入数字
        /// <summary>
        /// Each of these handlers passes the key event to Util.LimitKeyPressIsDigit to limit what
        /// can be typed.
        /// </summary>
        private void tbStartIP1_KeyPress(object sender, KeyPressEventArgs e)
        {
            Util.LimitKeyPressIsDigit(e);
        }

        private void tbStartIP2_KeyPress(object sender, KeyPressEventArgs e)
        {
            Util.LimitKeyPressIsDigit(e);
        }

        private void tbStartIP3_KeyPress(object sender, KeyPressEventArgs e)
        {
            Util.LimitKeyPressIsDigit(e);
        }

        private void tbStartIP4_KeyPress(object sender, KeyPressEventArgs e)
        {
            Util.LimitKeyPressIsDigit(e);
        }

        private void tbEndIP1_KeyPress(object sender, KeyPressEventArgs e)
        {
            Util.LimitKeyPressIsDigit(e);
        }

        private void tbEndIP2_KeyPress(object sender, KeyPressEventArgs e)
        {
            Util.LimitKeyPressIsDigit(e);
        }

        private void tbEndIP3_KeyPress(object sender, KeyPressEventArgs e)
        {
            Util.LimitKeyPressIsDigit(e);
        }

        private void tbEndIP4_KeyPress(object sender, KeyPressEventArgs e)
        {
            Util.LimitKeyPressIsDigit(e);
        }

        private void tbPortNO_KeyPress(object sender, KeyPressEventArgs e)
        {
            Util.LimitKeyPressIsDigit(e);
        }
        #endregion
        #region START ADDR END ADDR
        private void tbxAddStart_KeyPress(object sender, KeyPressEventArgs e)
        {
            Util.LimitKeyPressIsDigit(e);
        }

        private void tbxAddEnd_KeyPress(object sender, KeyPressEventArgs e)
        {
            Util.LimitKeyPressIsDigit(e);
        }
        #endregion
        #region cmbComNO cmbBaudrate cmbcheck
        /// <summary>
        /// Marking each key press handled drops typed characters, so the selection changes only by
        /// mouse or by navigation keys, which do not raise KeyPress.
        /// </summary>
        private void cmbComNO_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;

        }

        private void cmbBaudrate_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void cmbcheck_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }
        #endregion 
        #endregion
        #region 限制端口的范围 1~65535
        /// <summary>
        /// Empty text, non-digits, overflow, or a number outside 1 through 65535 such as 70000
        /// shows a message, sets the text to "1" and returns focus to the box.
        /// </summary>
        private void tbPortNO_Leave(object sender, EventArgs e)
        {
            try
            {
                // The text is parsed twice; both parses read the same trimmed text.
                if (int.Parse(tbPortNO.Text.Trim()) < 1 || int.Parse(tbPortNO.Text.Trim()) > 65535)
                {
                    MessageBox.Show(m_Rm.GetString("MsgRange"), m_Rm.GetString("MsgTip"),
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    tbPortNO.Text = "1";
                    tbPortNO.Focus();
                }
            }
            catch
            {
                MessageBox.Show(m_Rm.GetString("MsgRange"), m_Rm.GetString("MsgTip"),
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                tbPortNO.Text = "1";
                tbPortNO.Focus();
            }
        }
        #endregion
        #region 获取数据位
        /// <summary>
        /// Loads data bit types from the database and binds them by name, keeping TypeId as each
        /// item's value.
        /// </summary>
        public void GetDataBits()
        {
            DataTable t_ResultTable = ((Bll.Base.HisCfg.BllDataBitsType)Bll.Base.HisCfg.BllDataBitsType.Instance()).GetSelectList(HIS_DB.GetHisSqlConn(), 0, "", "", "");
            if (t_ResultTable.Rows.Count > 0)
            {
                // DisplayMember and ValueMember are set before DataSource, so the new binding uses
                // them straight away.
                this.cmbRectDatabit.DisplayMember = "DataBitsName";
                this.cmbRectDatabit.ValueMember = "TypeId";
                this.cmbRectDatabit.DataSource = t_ResultTable;

                // With an empty table nothing is bound and the dropdown stays empty.
                cmbRectDatabit.SelectedIndex = 0;
            }
        }

        #endregion

        #region 获取停止位
        /// <summary>
        /// Binds the stop bit types in the same way as GetDataBits, but does not set SelectedIndex
        /// after binding.
        /// </summary>
        public void GetStopBits()
        {

            // The instance is cast to the Bll.Base type to reach GetSelectList, the same way
            // GetDataBits does for data bits.
            DataTable t_ResultTable = ((Bll.Base.HisCfg.BllStopBitType)Bll.HisCfg.BllStopBitType.Instance()).GetSelectList(HIS_DB.GetHisSqlConn(), 0, "", "", "");
            if (t_ResultTable.Rows.Count > 0)
            {
                this.cmbStopBits.DisplayMember = "StopBitName";
                this.cmbStopBits.ValueMember = "TypeId";
                this.cmbStopBits.DataSource = t_ResultTable;
            }
        }
        #endregion
        #region 限制起始值的范围
        //检查起始地址或者结束地址的范围1~254
        private void tbxAddStart_Leave(object sender, EventArgs e)
        {
            // Only the lower bound is tested here: "0" becomes "1", while a start above 254 passes
            // and is caught later by CheckMeterSchPara.
            try
            {
                if (int.Parse(tbxAddStart.Text.Trim()) < 1)
                {
                    MessageBox.Show(m_Rm.GetString("MsgAddRange"), m_Rm.GetString("MsgTip"),
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    tbxAddStart.Text = "1";
                    tbxAddStart.Focus();
                }
            }
            catch
            {
                // On text that cannot be parsed, the start is reset to "1" but focus moves to the
                // end address box.
                MessageBox.Show(m_Rm.GetString("MsgAddRange"), m_Rm.GetString("MsgTip"),
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                tbxAddStart.Text = "1";
                tbxAddEnd.Focus();
            }
        }

        /// <summary>
        /// Only the upper bound is tested here: "300" becomes "254"; text that cannot be parsed
        /// also becomes "254".
        /// </summary>
        private void tbxAddEnd_Leave(object sender, EventArgs e)
        {
            try
            {
                if (int.Parse(tbxAddEnd.Text.Trim()) > 254)
                {
                    MessageBox.Show(m_Rm.GetString("MsgAddRange"), m_Rm.GetString("MsgTip"),
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    tbxAddEnd.Text = "254";
                    tbxAddEnd.Focus();
                }
            }
            catch
            {
                MessageBox.Show(m_Rm.GetString("MsgAddRange"), m_Rm.GetString("MsgTip"),
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                tbxAddEnd.Text = "254";
                tbxAddEnd.Focus();
            }
        }
        #endregion
        #endregion
    }
}
