/*
 * Lists the deleted records of an instrument group and lets the user restore or permanently remove
 * the selected one. The constructor fills the read-only name and path boxes, builds the column
 * headers and then loads the list. The path text box is the root that every later file path is
 * built from. For each row of the passed table, the loader opens that row's configuration database
 * under the group folder and adds one item per deleted record. Each item keeps the record id in
 * Name, the configuration main id in Tag and the database name in its third column, and restore
 * and delete read these three slots back from the selected item.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Model.DB;
using Assistant;
using Bll.MeterCfg;
using System.IO;
using System.Resources;
namespace ObdaVik.WinForm.SolutionForms
{
    public partial class FrmHaveDelData : Form
    {
        /// <summary>
        /// Supplies localized captions, column headers and message box texts.
        /// </summary>
        private ResourceManager m_R = null;
        private MainForm _Main = null;
        #region 变量
        /// <summary>
        /// Rows describing the group's databases; each row's DBName is joined to the group path to
        /// locate a configuration database. Null leaves the list empty.
        /// </summary>
        public DataTable m_dtRec = null;
        #endregion

        /// <param name="ProNamePath">仪表组路径</param>
        /// <param name="dtTem">仪表组DataTable</param>
        /// <param name="main">主窗体</param>
        public FrmHaveDelData(string ProNamePath, DataTable dtTem, MainForm main)
        {
            InitializeComponent();
            m_R = new ResourceManager(typeof(FrmHaveDelData));
            // Resources must load before the headers are built, since QueryConditionListHead reads
            // its header texts from m_R.
            LoadResource();
            m_dtRec = dtTem;
            _Main = main;
            tbProLocation.Text = ProNamePath;
            // The group name is the text after the last backslash: "X\Y\Grp" gives "Grp"; with no
            // backslash LastIndexOf returns -1 and the whole path is shown.
            tbProName.Text = ProNamePath.Substring(ProNamePath.LastIndexOf("\\") + 1);
            QueryConditionListHead();
            GetHaveDelListView();
        }

        public void LoadResource()
        {
            this.Text = m_R.GetString("HaveDelData");
            lbProName.Text = m_R.GetString("lbProName");
            lbProPath.Text = m_R.GetString("lbProPath");
            GroupPro.Text = m_R.GetString("GroupPro");
            恢复删除文件ToolStripMenuItem.Text = m_R.GetString("恢复删除文件ToolStripMenuItem");
            删除文件ToolStripMenuItem.Text = m_R.GetString("删除文件ToolStripMenuItem");
            GroupPro.Text = m_R.GetString("GroupPro");
            btnClose.Text = m_R.GetString("btnClose");
            btnDel.Text = m_R.GetString("btnDel");
            btnRecovery.Text = m_R.GetString("btnRecovery");
        }

        /// <summary>
        /// 初始ListView表头
        /// </summary>
        public void QueryConditionListHead()
        {
            DelListView.Columns.Clear();
            // The first two columns are fixed at 200 and 120 pixels; the third is sized from the
            // list's current width minus 240.
            DelListView.Columns.Add(m_R.GetString("ListFileName"), 200, HorizontalAlignment.Left);
            DelListView.Columns.Add(m_R.GetString("ListDelTime"), 120, HorizontalAlignment.Left);
            DelListView.Columns.Add(m_R.GetString("ListRec"), DelListView.Width-240, HorizontalAlignment.Left);
        }

        /// <summary>
        /// 赋值到ListView
        /// </summary>
        public void GetHaveDelListView()
        {
            // Clearing first lets this method run again after a restore, rebuilding the list from
            // the databases.
            DelListView.Items.Clear();
            DataTable dtItemInfo = null;
            if (m_dtRec == null)
            {
                return;
            }
            for (int i = 0; i < m_dtRec.Rows.Count; i++)
            {
                //判断文件是否存在
                string filePath1 = tbProLocation.Text + "\\" + m_dtRec.Rows[i]["DBName"].ToString() + HIS_DB.METER_CONFIG_PATH;
                // Rows whose database file is missing are skipped silently, so the remaining
                // databases are still listed.
                if (!System.IO.File.Exists(filePath1))
                {
                    continue;
                }
                else
                {
                    // Only rows whose AMState equals the delete state are fetched, with the four
                    // columns used below; the connection string is the default Access prefix plus
                    // the same file path checked above.
                    dtItemInfo = ((Bll.Base.MeterCfg.BllMeDataMain)Bll.MeterCfg.BllMeDataMain.Instance()).GetSelectList(HIS_DB.ACCESS_DB_DEFCONN + tbProLocation.Text + "\\" + m_dtRec.Rows[i]["DBName"].ToString() + HIS_DB.METER_CONFIG_PATH, 0, "MeDataCfgMainId,Id,RecordName,DelTime", "AMState=" + STATE.DELETE.ToString() + "", "");
                    if (dtItemInfo.Rows.Count > 0)
                    {
                        string[] subItem = new string[3];
                        foreach (DataRow dr in dtItemInfo.Rows)
                        {
                            subItem[0] = dr["RecordName"].ToString();
                            // DelTime is converted through a string and shown as yyyy-MM-dd
                            // HH:mm:ss; a value Convert.ToDateTime cannot parse throws out of this
                            // method.
                            subItem[1] = Convert.ToDateTime(dr["DelTime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                            // The database name is kept in the third column because RecoverFile
                            // and DelInfo rebuild the file path from it.
                            subItem[2] = m_dtRec.Rows[i]["DBName"].ToString();
                            ListViewItem li = new ListViewItem(subItem, 0);
                            // Name holds the record id and Tag the configuration main id; DelInfo
                            // parses both as int.
                            li.Name = dr["Id"].ToString();
                            li.Tag = dr["MeDataCfgMainId"].ToString();
                            DelListView.Items.Add(li);
                        }
                    }
                }
            }
        }

        private void DelListView_MouseUp(object sender, MouseEventArgs e)
        {
            // The context menu is attached only while an item is selected, so releasing the mouse
            // over empty space leaves no menu to open.
            if ((sender as ListView).SelectedItems.Count > 0)
            {
                (sender as ListView).ContextMenuStrip = contextMenuStrip1;
            }
            else
            {
                (sender as ListView).ContextMenuStrip = null;
            }
            
        }

        private void 恢复删除文件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RecoverFile();
        }

        /// <summary>
        /// 恢复ListView选中项
        /// </summary>
        public void RecoverFile()
        {
            try
            {
                // Only the first selected item is used; MultiSelect is off, so there is at most
                // one.
                if (DelListView.SelectedItems.Count > 0)
                {
                    int ID = int.Parse(DelListView.SelectedItems[0].Name.ToString());
                    string filePath1 = tbProLocation.Text + "\\" + DelListView.SelectedItems[0].SubItems[2].Text + HIS_DB.METER_CONFIG_PATH;
                    // The database may have been removed since the list was loaded; in that case
                    // nothing is changed.
                    if (!System.IO.File.Exists(filePath1))
                    {
                        MessageBox.Show(m_R.GetString("MsgBreak"), m_R.GetString("MsgTip"), MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                        return;
                    }

                    // Sets the record's state back to enabled; the main window's file list and
                    // this list are refreshed only when this returns true.
                    if (((Bll.Base.MeterCfg.BllMeDataMain)BllMeDataMain.Instance()).UpdateState(HIS_DB.ACCESS_DB_DEFCONN + tbProLocation.Text + "\\" + DelListView.SelectedItems[0].SubItems[2].Text + HIS_DB.METER_CONFIG_PATH, ID, STATE.ENABLE))
                    {
                        // When Globle._ShowModel is 0 the list in _SingelFileInfo is refreshed;
                        // any other value reloads the list in _FileInfo filtered to the enabled
                        // state.
                        if (Globle._ShowModel == 0)
                        {
                            _Main._FirstForm.m_instru._SingelFileInfo.GetFileListView();
                        }
                        else
                        {
                            _Main._FirstForm.m_instru._FileInfo.GetFileListView(STATE.ENABLE, false, DateTime.Now, DateTime.Now, string.Empty);
                        }

                        // Rebuilding from the database drops the restored record, since it no
                        // longer carries the delete state.
                        QueryConditionListHead();
                        GetHaveDelListView();
                    }
                }
                else
                {
                    MessageBox.Show(m_R.GetString("MsgNoSelect"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            catch
            {
                // Any exception, such as a Name that does not parse as an int, ends here with the
                // generic message.
                MessageBox.Show(m_R.GetString("MsgBreak"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

        }

        /// <summary>
        /// 删除文件操作
        /// </summary>
        private void DelInfo()
        {
            try
            {
                if (DelListView.SelectedItems.Count > 0)
                {
                    // Nothing is removed unless the user answers Yes.
                    if (MessageBox.Show(m_R.GetString("MsgDelInfo"), m_R.GetString("MsgTip"), MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        string filePath1 = tbProLocation.Text + "\\" + DelListView.SelectedItems[0].SubItems[2].Text + HIS_DB.METER_CONFIG_PATH;
                        if (!System.IO.File.Exists(filePath1))
                        {
                            MessageBox.Show(m_R.GetString("MsgBreak"), m_R.GetString("MsgTip"), MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                            return;
                        }


                        //连接路径
                        string ConnDB = "";
                        ConnDB = HIS_DB.ACCESS_DB_DEFCONN + tbProLocation.Text + "\\" + DelListView.SelectedItems[0].SubItems[2].Text + HIS_DB.METER_CONFIG_PATH;
                        //取得ID
                        int ID = int.Parse(DelListView.SelectedItems[0].Name.ToString());
                        //取得主表ID
                        int MainID = int.Parse(DelListView.SelectedItems[0].Tag.ToString());
                        // The data file is the record's own (MeDataDtl.SaveDBInfoId), read before its rows go.
                        int DBInfoID = BllMeDataDtl.Instance().GetDataDtlId(ConnDB, ID);

                        // The deletes run in order: main record and detail rows keyed by ID, then
                        // configuration main and detail keyed by MainID. Each of the first three
                        // must return true before the next step runs, and the file removal and
                        // list update follow only after the third succeeds.
                        if (((Bll.Base.MeterCfg.BllMeDataMain)BllMeDataMain.Instance()).Delete(ConnDB, ID))
                        {
                            if (((Bll.Base.MeterCfg.BllMeDataDtl)BllMeDataDtl.Instance()).Delete(ConnDB, ID))
                            {
                                if (((Bll.Base.MeterCfg.BllMeDataCfgMain)BllMeDataCfgMain.Instance()).Delete(ConnDB, MainID))
                                {
                                    ((Bll.Base.MeterCfg.BllMeDataCfgDtl)BllMeDataCfgDtl.Instance()).Delete(ConnDB, MainID);

                                    //删除仪表报文文件
                                    string filePath = BllMeDBInfo.Instance().GetDbNameByID(ConnDB, DBInfoID);
                                    // The file name looked up by DBInfoID is appended to the group
                                    // folder plus database name, the same way the configuration
                                    // path is built.
                                    System.IO.File.Delete(tbProLocation.Text + "\\" + DelListView.SelectedItems[0].SubItems[2].Text + filePath); //! 删除报文文件

                                    // Only the selected item is removed; the list is not reloaded.
                                    DelListView.SelectedItems[0].Remove();
                                }
                            }
                        }
                    }
                }
                else
                {
                    // This message is shown when nothing is selected.
                    MessageBox.Show(m_R.GetString("MsgNoDel"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

            }
            catch
            {
                // Errors from the lookups, the deletes or File.Delete all end here, and deletes
                // that finished before the exception stay in effect.
                MessageBox.Show(m_R.GetString("MsgBreak"), m_R.GetString("MsgTip"), MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                
            }
        }

        private void 删除文件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
           DelInfo();
        }
        /// <summary>
        /// The designer wires btnRecovery's Click to this handler, so the restore button and the
        /// menu item share RecoverFile.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            RecoverFile();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The delete button and the menu item both go through DelInfo and its confirmation.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            DelInfo();
        }
    }
}
