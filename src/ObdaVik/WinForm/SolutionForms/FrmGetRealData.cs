/*
 * Lets the user choose which meters of a project take part in real-time reading, set a meter's AI
 * channel count, the storage interval and the Modbus server port, and then start the acquisition
 * program. The constructor sets the localized texts and lists only meters whose config file
 * exists. It builds `list` with one ModReadHis per meter and reads the interval and port from the
 * project config. Handlers index `list` by ListView item position, so `list` and RecList.Items
 * must keep the same order and count. btnRead_Click writes each meter's checked state through
 * RealReadSet, stops if an acquisition process is already found, saves the interval, closes the
 * form and starts the external program.
 */
#region //命名空间引用
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Resources;
using System.Xml;
using System.Net;


using Model.DB;
using Model.DB.ProjectCfg;
using Bll.ProjectCfg;
using Bll.MeterCfg;
using Assistant;


#endregion

namespace ObdaVik.WinForm.SolutionForms
{
    public partial class FrmGetRealData : Form
    {
        #region //变量
        /// <summary>
        /// One ModReadHis per listed meter, addressed by the position of its item in RecList. The
        /// click and check handlers write RecID into it, and RealReadSet and btSet_Click persist
        /// its entries.
        /// </summary>
        List<ModReadHis> list = new List<ModReadHis>();
        /// <summary>
        /// Source of every caption and message text. It is created in the constructor before
        /// LoadResource and before any handler can run, because all of them call GetString on it.
        /// </summary>
        private ResourceManager m_R = null;
        private ModReadHis _modReadHis = null;
        /// <summary>
        /// Supplies DirectoryPath, which btnRead_Click uses both to locate the program it starts
        /// and as one of that program's arguments.
        /// </summary>
        private AppPara m_App = null;

        /// <summary>
        /// mpMain.ShmPath is the project directory. dRec holds one row per meter and needs a DBName
        /// column and an Id column whose values cast to int. InitializeComponent must run first,
        /// because LoadResource and the list setup write to the controls it creates.
        /// </summary>
        public FrmGetRealData(ModProjectMain mpMain, DataTable dRec)
        {
            InitializeComponent();

            m_R = new ResourceManager(typeof(FrmGetRealData));
            LoadResource();

            m_App = new AppPara();
            tbProPath.Text = mpMain.ShmPath;
            // The name is the part after the last backslash, e.g. "C:\P\Plant1" gives "Plant1".
            // With no backslash, LastIndexOf returns -1, so Substring(0) shows the whole path.
            tbProName.Text = mpMain.ShmPath.Substring(mpMain.ShmPath.LastIndexOf("\\") + 1);
            // This list is built from the same rows that the ListView lists, so its entries line up by
            // position with the listed meters.
            DataTable dShown = dRec;
            // When dRec is null, dShown stays null and goes to ListReadInfo as is, and InitList
            // adds no items.
            if (dRec != null)
            {
                // Clone copies only the columns, so ImportRow can add just the rows that pass the
                // check below.
                dShown = dRec.Clone();
                foreach (DataRow dr in dRec.Rows)
                {
                    // This is the same file-existence test that InitList applies. It keeps the
                    // rows passed to ListReadInfo the same as the rows that become list items.
                    if (File.Exists(tbProPath.Text + "\\" + dr["DBName"].ToString() + HIS_DB.METER_CONFIG_PATH))
                    {
                        dShown.ImportRow(dr);
                    }
                }
            }
            list = BllReadHis.Instance().ListReadInfo(HIS_DB.ACCESS_DB_DEFCONN + tbProPath.Text, dShown);

            // Columns are created before InitList adds items, because each item carries two texts,
            // one per column.
            QueryConditionListHead();
            InitList(dRec);

            // This shows 1 when the project config file is missing; otherwise it shows the stored
            // interval.
            tbReadInterval.Text = GetReadInterVal().ToString();

            txtModbusServerPort.Text = GetModbusServerPort().ToString();

            #region 获取本地主机上的IP地址
            // This resolves the local machine name and shows the first address found. The box is
            // read-only and nothing in this form writes its value back.
            IPHostEntry myEntry = Dns.Resolve(Environment.MachineName);
            if (myEntry.AddressList.Length > 0)
            {
                string ip = myEntry.AddressList[0].ToString();
                txtModbusServerIP.Text = ip;
            }
            else
            {
                txtModbusServerIP.Text = "--";
            }
            #endregion
        }
        #endregion

        #region //资源加载
        /// <summary>
        /// Each call replaces a designer caption with the resource text under the given key. If a
        /// key is missing, GetString returns null and that control shows no text.
        /// </summary>
        public void LoadResource()
        {
            this.Text = m_R.GetString("GetRealData");
            lbProName.Text = m_R.GetString("lbProName");
            lbProKey.Text = m_R.GetString("lbProKey");
            GroupReadItems.Text = m_R.GetString("GroupReadItems");
            lbRecName.Text = m_R.GetString("lbRecName");
            groupPublic.Text = m_R.GetString("groupPublic");
            btnClose.Text = m_R.GetString("btnClose");
            btnRead.Text = m_R.GetString("btnRead");
            btnSelALL.Text = m_R.GetString("btnSelALL");
            lbRe.Text = m_R.GetString("lbRe");
            lbAI.Text = m_R.GetString("lbAI");
            btSet.Text = m_R.GetString("btSet");
            btnSelALL.Text = m_R.GetString("btnSelALL");
            grxApendCondition.Text = m_R.GetString("grxApendCondition");
            lbModbusIP.Text = m_R.GetString("lbModbusIP");
            lbModbusPort.Text = m_R.GetString("lbModbusPort");
            btnAppSet.Text = m_R.GetString("btnAppSet");
        }
        #endregion

        #region //初始化设置

        #region //列表初始化
        /// <summary>
        /// The name column is 120 px wide and the type column fills the rest. With the designer
        /// width of 433, that column is 313 px.
        /// </summary>
        public void QueryConditionListHead()
        {
            RecList.Columns.Clear();
            RecList.Columns.Add(m_R.GetString("ListRecName"), 120, HorizontalAlignment.Left);
            RecList.Columns.Add(m_R.GetString("ComType"), (RecList.Width-120), HorizontalAlignment.Left);
        }

        /// <summary>
        /// Adds one item per row whose meter config file exists, in row order. The second text is
        /// the resource string for the connection type: result 0 gives "Com", 1 gives "NET" and -1
        /// gives "NOCom".
        /// </summary>
        public void InitList(DataTable dt)
        {
            if (dt != null)
            {
                // Reusing one array for every row works because the ListViewItem constructor makes
                // its subitems from the strings the array holds at that moment.
                string[] linevalue = new string[2];

                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (File.Exists(tbProPath.Text + "\\" + dr["DBName"].ToString() + HIS_DB.METER_CONFIG_PATH))
                        {
                            linevalue[0] = dr["DBName"].ToString();
                            int result = BllMeterInfo.Instance().GetMeterComType(HIS_DB.ACCESS_DB_DEFCONN + tbProPath.Text + "\\" + linevalue[0] + HIS_DB.METER_CONFIG_PATH, linevalue[0]);
                            if (result == 0)
                            {
                                linevalue[1] = m_R.GetString("Com");
                            }
                            if (result == 1)
                            {
                                linevalue[1] = m_R.GetString("NET");
                            }
                            if (result == -1)
                            {
                                linevalue[1] = m_R.GetString("NOCom");

                            }
                            ListViewItem item = new ListViewItem(linevalue, 0);
                            // The row Id is kept in Tag. The handlers cast it back with (int), so
                            // the Id values must be boxed ints.
                            item.Tag = dr["Id"];
                            RecList.Items.Add(item);
                        }
                    }
                }
            }
        }
        #endregion

        #region //点击选择单个记录编辑AI数
        /// <summary>
        /// Shows the selected meter's name and reads its AI count from that meter's config file. It
        /// also copies the item's Id into the `list` entry at the same index. Any exception is
        /// swallowed, so a missing file leaves the boxes unchanged. MouseUp and KeyUp call it with
        /// null arguments.
        /// </summary>
        private void RecList_Click(object sender, EventArgs e)
        {

            if (RecList.SelectedItems.Count > 0)
            {
                try
                {
                    tbRecName.Text = RecList.SelectedItems[0].SubItems[0].Text;
                    // Setting AINum.Text raises AINum_TextChanged, which replaces a value outside
                    // 1..32 with "32".
                    AINum.Text = BllMeterInfo.Instance().GetAINum(HIS_DB.ACCESS_DB_DEFCONN + tbProPath.Text + "\\" + RecList.SelectedItems[0].SubItems[0].Text + HIS_DB.METER_CONFIG_PATH, tbRecName.Text).ToString();

                    // The selected item is used for the index here. btSet_Click sets Focused on the
                    // selected item so that the focused and selected items agree.
                    list[RecList.SelectedItems[0].Index].RecID = (int)RecList.SelectedItems[0].Tag;
                }
                catch { }
            }
        }
        #endregion

        #region //读取实时数据设置
        /// <summary>
        /// Returns false with a message when no item is checked. Otherwise it goes through every
        /// item, checked or not. Using the item's Id, it updates an existing ReadHis record or adds
        /// a new one, and it sets the meter's project state to 1 if checked or 0 if not. Any
        /// exception returns false, and items processed before the failure stay written.
        /// </summary>
        private bool RealReadSet()
        {
            if (RecList.CheckedItems.Count < 1)
            {
                MessageBox.Show(m_R.GetString("MsgReadRec"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            else
            {
                try
                {
                    for (int i = 0; i < RecList.Items.Count; i++)
                    {
                        // The existence check decides between Update and Add for this Id in the
                        // project config.
                        if (BllReadHis.Instance().IsExsitRecord(HIS_DB.ACCESS_DB_DEFCONN + tbProPath.Text + HIS_DB.PROJECT_CONFIG_PATH, (int)RecList.Items[i].Tag))
                        {
                            if (RecList.Items[i].Checked == true)
                            {
                                 
                                // For a checked meter, progress is reset before writing: Percent,
                                // CurrentChl and ReadState become 0 and ChNumber becomes 2.
                                list[i].Percent = 0;
                                list[i].CurrentChl = 0;
                                list[i].ReadState = 0;
                                list[i].ChNumber = 2;
                                // The displayed type text is compared with the same resource
                                // string InitList used. ReadRealDataState is -1 for "NOCom"
                                // whatever the check state, 1 for checked and 0 for unchecked.
                                if (RecList.Items[i].SubItems[1].Text == m_R.GetString("NOCom"))
                                {
                                    list[i].ReadRealDataState = -1;
                                }
                                else
                                {
                                    list[i].ReadRealDataState = 1;
                                }
                               
                                BllReadHis.Instance().Update(HIS_DB.ACCESS_DB_DEFCONN + tbProPath.Text + HIS_DB.PROJECT_CONFIG_PATH, list[i]);
                                BllProjectDB.Instance().updateProDBState(HIS_DB.ACCESS_DB_DEFCONN + tbProPath.Text + HIS_DB.PROJECT_CONFIG_PATH, RecList.Items[i].Text, 1);
                            }
                            else
                            {
                                
                                if (RecList.Items[i].SubItems[1].Text == m_R.GetString("NOCom"))
                                {
                                    list[i].ReadRealDataState = -1;
                                }
                                else
                                {
                                    list[i].ReadRealDataState = 0;
                                }
                                BllReadHis.Instance().Update(HIS_DB.ACCESS_DB_DEFCONN + tbProPath.Text + HIS_DB.PROJECT_CONFIG_PATH, list[i]);
                                BllProjectDB.Instance().updateProDBState(HIS_DB.ACCESS_DB_DEFCONN + tbProPath.Text + HIS_DB.PROJECT_CONFIG_PATH, RecList.Items[i].Text, 0);

                            }
                            
                        }
                        else
                        {
                            
                            // A new record gets its RecID from the item's Tag before Add, because
                            // the entry may not have one yet.
                            list[i].RecID = (int)RecList.Items[i].Tag;
                            if (RecList.Items[i].Checked == true)
                            {
 
                                list[i].Percent = 0;
                                list[i].CurrentChl = 0;
                                list[i].ReadState = 0;
                                list[i].ChNumber = 2;
                                if (RecList.Items[i].SubItems[1].Text == m_R.GetString("NOCom"))
                                {
                                    list[i].ReadRealDataState = -1;
                                }
                                else
                                {
                                    list[i].ReadRealDataState = 1;
                                }
                                BllReadHis.Instance().Add(HIS_DB.ACCESS_DB_DEFCONN + tbProPath.Text + HIS_DB.PROJECT_CONFIG_PATH, list[i]);
                                BllProjectDB.Instance().updateProDBState(HIS_DB.ACCESS_DB_DEFCONN + tbProPath.Text + HIS_DB.PROJECT_CONFIG_PATH, RecList.Items[i].SubItems[0].Text, 1);
                            }
                            else
                            {

                               
                                if (RecList.Items[i].SubItems[1].Text == m_R.GetString("NOCom"))
                                {
                                    list[i].ReadRealDataState = -1;
                                }
                                else
                                {
                                    list[i].ReadRealDataState = 0;
                                }
                                BllReadHis.Instance().Add(HIS_DB.ACCESS_DB_DEFCONN + tbProPath.Text + HIS_DB.PROJECT_CONFIG_PATH, list[i]);
                                BllProjectDB.Instance().updateProDBState(HIS_DB.ACCESS_DB_DEFCONN + tbProPath.Text + HIS_DB.PROJECT_CONFIG_PATH, RecList.Items[i].SubItems[0].Text, 0);

                            }
                        }
                    }
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region //获取数据记录时间
        /// <summary>
        /// Returns 1 when the project config file does not exist; otherwise it returns the stored
        /// interval. The existence test uses the plain path, while the read uses the
        /// connection-string prefix.
        /// </summary>
        public int GetReadInterVal()
        {
            if (!File.Exists(tbProPath.Text + HIS_DB.PROJECT_CONFIG_PATH))
            {
                return 1;
            }
            else
            {
                return BllReadRealTask.Instance().GetReadRealInter(HIS_DB.ACCESS_DB_DEFCONN + tbProPath.Text + HIS_DB.PROJECT_CONFIG_PATH);
            }
        }

        /// <summary>
        ///  获取Modbus服务器端口号
        /// </summary>
        /// <returns></returns>
        public int GetModbusServerPort()
        {
            if (!File.Exists(tbProPath.Text + HIS_DB.PROJECT_CONFIG_PATH))
            {
                return 502;
            }
            else
            {
                return BllModbusServerConfig.Instance().GetModbusServerPort(HIS_DB.ACCESS_DB_DEFCONN + tbProPath.Text + HIS_DB.PROJECT_CONFIG_PATH);
            }
        }
        #endregion

        #endregion

        #region //各控件事件
        #region //取消
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region //启动
        /// <summary>
        /// Steps run in this order: at least one checked item, project config present, RealReadSet
        /// succeeds, no acquisition process found, interval box not empty. Only then is the
        /// interval saved and the program started. A failure at any step stops the launch.
        /// </summary>
        private void btnRead_Click(object sender, EventArgs e)
        {
            if (RecList.CheckedItems.Count < 1)
            {
                MessageBox.Show(m_R.GetString("MsgInfo1"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk); 
            }
            else
            {
                if (!File.Exists(tbProPath.Text + HIS_DB.PROJECT_CONFIG_PATH))
                {
                    MessageBox.Show(m_R.GetString("MsgBreak"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk); 
                }
                else
                {
                    if (RealReadSet() == false)
                    {
                    }
                    else
                    {
                        // An exception while inspecting one process is ignored, so the scan goes
                        // on with the next process.
                        Process[] pList = Process.GetProcesses();
                        foreach (Process p in pList)
                        {
                            try
                            {
                                if (StartExe.IsAcquisition(p))
                                {
                                    
                                    MessageBox.Show(m_R.GetString("MsgRun"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk); 
                                    return;
                                }
                            }
                            catch { }
                        }
                        // If the interval box is empty, nothing is saved and the program is not
                        // started, with no message. The Leave handler normally turns invalid text
                        // into "1" first.
                        if (tbReadInterval.Text != "")
                        {
                            BllReadRealTask.Instance().updateReadInter(HIS_DB.ACCESS_DB_DEFCONN + tbProPath.Text + HIS_DB.PROJECT_CONFIG_PATH, Convert.ToInt32(tbReadInterval.Text));
                            ProcessStartInfo processStartInfo = new ProcessStartInfo();
                            try
                            {
                                processStartInfo.FileName = m_App.DirectoryPath + "\\Velmeto RT";
                                string To_RT_OR_GRAPH_String = "0";
                                // The mode flag depends on the language of the loaded resources:
                                // "0" when the cancel button reads "Close", "1" for any other
                                // caption.
                                if (btnClose.Text == "Close")
                                {
                                    To_RT_OR_GRAPH_String = "0";
                                }
                                else
                                {
                                    To_RT_OR_GRAPH_String = "1";
                                }
                                // The arguments form one comma-separated string: project path,
                                // application directory, "RT", then the mode flag. For example
                                // "C:\P\Plant1,C:\App,RT,1". It is quoted so that Mono, which
                                // parses the arguments as a shell does, keeps its backslashes.
                                processStartInfo.Arguments = "\"" + tbProPath.Text + "," + m_App.DirectoryPath + ",RT," + To_RT_OR_GRAPH_String + "\"";
                                processStartInfo.WindowStyle = ProcessWindowStyle.Normal;
                                // The form is closed before Process.Start. If the start fails, the
                                // message below appears after the form has closed.
                                this.Close();
                                Process.Start(processStartInfo);
                            }
                            catch
                            {
                                
                                MessageBox.Show(m_R.GetString("MsgNotExist"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk); 
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region //采集间隔
        private void tbReadInterval_KeyPress(object sender, KeyPressEventArgs e)
        {
            HISCurrFun.TextBox_KeyPress(sender, e);
        }
        #endregion

        #region //点击选中记录编辑
        /// <summary>
        /// Selection follows the check box: checking an item selects it and unchecking deselects
        /// it. With MultiSelect off, selecting one item deselects the others. The rest matches
        /// RecList_Click, except that the name box is cleared when nothing is selected.
        /// </summary>
        private void RecList_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            e.Item.Selected = e.Item.Checked;
			if (RecList.SelectedItems.Count < 1)
            {
                tbRecName.Text = "";
            }
            else
            {
                try
                {
                    tbRecName.Text = RecList.SelectedItems[0].SubItems[0].Text;
                    AINum.Text = BllMeterInfo.Instance().GetAINum(HIS_DB.ACCESS_DB_DEFCONN + tbProPath.Text + "\\" + RecList.SelectedItems[0].SubItems[0].Text + HIS_DB.METER_CONFIG_PATH, tbRecName.Text).ToString();

                    list[RecList.SelectedItems[0].Index].RecID = (int)RecList.SelectedItems[0].Tag;
                }
                catch { }
            }
        }
        #endregion

        #region //设置单条记录
        /// <summary>
        /// Needs a selected item and an existing project config file. It resets that meter's
        /// progress fields and sets ReadRealDataState the same way RealReadSet does for a checked
        /// meter. It writes the AI count into the meter's own config and updates its ReadHis record
        /// in the project config.
        /// </summary>
        private void btSet_Click(object sender, EventArgs e)
        {
            if (RecList.SelectedItems.Count < 1)
            {
                MessageBox.Show(m_R.GetString("MsgSet1"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk); 
            }
            else
            {
                if (!File.Exists(tbProPath.Text + HIS_DB.PROJECT_CONFIG_PATH))
                {
                    MessageBox.Show(m_R.GetString("MsgBreak"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk); 
                }
                else
                {
                    // Focusing the selected item keeps the focused item aligned with this
                    // item.
                    RecList.SelectedItems[0].Focused = true;
                    // The entry is found by the selected item's position, which relies on `list`
                    // and RecList.Items having the same order.
                    list[RecList.SelectedItems[0].Index].Percent = 0;
                    list[RecList.SelectedItems[0].Index].CurrentChl = 0;
                    list[RecList.SelectedItems[0].Index].ReadState = 0;
                    list[RecList.SelectedItems[0].Index].ChNumber = 2;
                    if (RecList.SelectedItems[0].SubItems[1].Text == m_R.GetString("NOCom"))
                    {
                        list[RecList.SelectedItems[0].Index].ReadRealDataState = -1;
                    }
                    else
                    {
                        list[RecList.SelectedItems[0].Index].ReadRealDataState = 1;
                    }

                    // The AI count is parsed from the box as it stands. AINum_TextChanged has
                    // already limited it to 1..32.
                    BllMeterInfo.Instance().UpdateMeterInfoSate(HIS_DB.ACCESS_DB_DEFCONN + tbProPath.Text + "\\" + RecList.SelectedItems[0].SubItems[0].Text + HIS_DB.METER_CONFIG_PATH, Convert.ToInt32(AINum.Text));
                    BllReadHis.Instance().Update(HIS_DB.ACCESS_DB_DEFCONN + tbProPath.Text + HIS_DB.PROJECT_CONFIG_PATH, list[RecList.SelectedItems[0].Index]);
                    MessageBox.Show(m_R.GetString("MsgSet"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk); 
                }
            }
        }
        #endregion

        #region //AI
        /// <summary>
        /// Any value outside 1..32 becomes "32" with a message: "40" and "0" are replaced, and so
        /// is empty or non-numeric text, because Convert.ToInt32 throws and the catch does the
        /// same. Setting "32" raises this handler again, but that value passes, so it does not
        /// repeat.
        /// </summary>
        private void AINum_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (Convert.ToInt32(AINum.Text) > 32 || Convert.ToInt32(AINum.Text.Trim()) <1)
                {
                    AINum.Text = "32";
                    MessageBox.Show(m_R.GetString("MsgInfo"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk); 
                }
            }
            catch 
            {
                AINum.Text = "32";
                MessageBox.Show(m_R.GetString("MsgInfo"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk); 
            }
        }

        /// <summary>
        /// This filters keystrokes through HISCurrFun.CheckNumber before TextChanged checks the
        /// range.
        /// </summary>
        private void AINum_KeyPress(object sender, KeyPressEventArgs e)
        {
            HISCurrFun.CheckNumber(sender, e);
        }

        #endregion

        #region //采集间隔
        /// <summary>
        /// The accepted interval is 1..10. A value outside that range, or text that does not parse,
        /// is reset to "1" with a message, e.g. "15" or "abc" both become "1".
        /// </summary>
        private void tbReadInterval_Leave(object sender, EventArgs e)
        {
            try
            {
                if (Convert.ToInt32(tbReadInterval.Text) < 1 || Convert.ToInt32(tbReadInterval.Text) > 10)
                {
                    MessageBox.Show(m_R.GetString("MsgtbReadInterVal"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk); 
                    tbReadInterval.Text = "1";
                }
            }
            catch
            {
                MessageBox.Show(m_R.GetString("MsgtbReadInterVal"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk); 
                tbReadInterval.Text = "1";
            }
        }
        #endregion

        #region //全选
        /// <summary>
        /// Each Checked = true raises RecList_ItemChecked, which selects that item. With single
        /// selection, the last item ends up selected and its name and AI count are shown.
        /// </summary>
        private void btnSelALL_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in RecList.Items)
            {
                item.Checked = true;
            }
        }
        #endregion

        #region //选择框
        /// <summary>
        /// When a mouse click leaves nothing selected, for example on an empty area, and there are
        /// at least two items, the last item is selected and its details are loaded. With exactly
        /// one item, nothing is selected.
        /// </summary>
        private void RecList_MouseUp(object sender, MouseEventArgs e)
        {
            if (RecList.SelectedItems.Count < 1)
            {
                if (RecList.SelectedItems.Count < 1)
                {
                    if (RecList.Items.Count > 1)
                    {
                        RecList.Items[RecList.Items.Count - 1].Selected = true;
                        RecList_Click(null, null);
                    }
                }
            }
        }
        #endregion

        #region //鼠标按键
        /// <summary>
        /// Arrow keys move the selection without a Click event, so the details are refreshed here
        /// after the key is released.
        /// </summary>
        private void RecList_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                RecList_Click(null, null);
            }
        }
        #endregion

        /// <summary>
        /// 设置Modbus服务器端口号
        /// 修改写入方案配置文件；
        /// </summary>
        private void btnAppSet_Click(object sender, EventArgs e)
        {
            // The port must parse as an int and lie in 500..60000 inclusive, e.g. 502 is accepted
            // and 80 is rejected. It is written to the project config, with one message for a
            // failed write and another for success.
            int portValue = 0;
            //判断输入端口号是否是数字
            if (!int.TryParse(txtModbusServerPort.Text, out portValue))
            {
                MessageBox.Show(m_R.GetString("MsgPortError1"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (portValue < 500 || portValue > 60000)
            {
                MessageBox.Show(m_R.GetString("MsgPortError2"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            //数据修改写入到方案配置文件中
            if (!BllModbusServerConfig.Instance().updateModbusServerPort(HIS_DB.ACCESS_DB_DEFCONN + tbProPath.Text + HIS_DB.PROJECT_CONFIG_PATH, portValue))
            {
                MessageBox.Show(m_R.GetString("MsgSet2"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            MessageBox.Show(m_R.GetString("MsgSet3"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        #endregion

    }
}
