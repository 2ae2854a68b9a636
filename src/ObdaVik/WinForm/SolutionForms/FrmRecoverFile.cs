/*
 * Lists a meter group's records, queried with STATE.NOT_ENABLE from each meter's configuration
 * database, and lets the user check records to restore or delete. GetFileList builds one list item
 * per record. RecoverData and btnDel_Click read the record's ids and meter name back from that
 * item, so the item layout is the state the three share. Restoring sets a record ENABLE and,
 * unless its file type is 1, also an end time taken from its data; deleting removes its rows from
 * four tables and then its data file. Every action works on checked items, not on the selected
 * one.
 */
using System;
using System.IO;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using Assistant;
using Model.DB;
using Bll.MeterCfg;

namespace ObdaVik.WinForm.SolutionForms
{
    public class FrmRecoverFile : System.Windows.Forms.Form
    {
        #region 资源加载

        public void LoadResource()
        {
            this.Text = m_R.GetString("RecoverFile");
            GrouPro.Text = m_R.GetString("GrouPro");
            lbProName.Text = m_R.GetString("lbProName");
            lbProPath.Text = m_R.GetString("lbProPath");

            btnClose.Text = m_R.GetString("btnClose");
            btnSelectALL.Text = m_R.GetString("btnSelectALL");
            btnSelectALLOpp.Text = m_R.GetString("btnSelectALLOpp");
            btnDel.Text = m_R.GetString("btnDel");
            btnRec.Text = m_R.GetString("btnRec");


        }

        /// <summary>
        /// The third column takes the width left after the fixed 80 and 120 pixel columns; with the
        /// designer width of 536 it gets 336.
        /// </summary>
        public void GetListHead()
        {
            ListFile.Columns.Clear();
            ListFile.Columns.Add(m_R.GetString("ListFileName"), 80, HorizontalAlignment.Left);
            ListFile.Columns.Add(m_R.GetString("ListFileTime"), 120, HorizontalAlignment.Left);
            ListFile.Columns.Add(m_R.GetString("ListFileMeter"), ListFile.Width - 200, HorizontalAlignment.Left);


        }
        #endregion
        private Button btnClose;
        private Button btnDel;
        private Button btnRec;
        private Button btnSelectALL;
        private Button btnSelectALLOpp;
        private GroupBox GrouPro;
        private TextBox tbProLocation;
        private Label lbProPath;
        private TextBox tbProName;
        private Label lbProName;
        private ListView ListFile;

        private System.Resources.ResourceManager m_R = null;

        private string MeterGroupPath = string.Empty;
        private MainForm m_MainForm = null;

        public DataTable dtMeterList = null;

        /// <summary>
        /// Shown while RecoverData runs, and hidden on both the normal and the exception path.
        /// </summary>
        WaitForm wait = new WaitForm();

        #region 构造函数
        /// <summary>
        /// The project name is the text after the last backslash, so a path ending in \Groups\G1
        /// gives G1. With no backslash, LastIndexOf returns -1 and the whole path is used. Column
        /// headers are added before GetFileList fills the rows.
        /// </summary>
        public FrmRecoverFile(MainForm _main,string _MeterGroupPath, DataTable _dtMeterList)
        {
            InitializeComponent();

            m_R = new ResourceManager(typeof(FrmRecoverFile));
            LoadResource();

            MeterGroupPath = _MeterGroupPath;
            tbProName.Text = MeterGroupPath.Substring(MeterGroupPath.LastIndexOf(@"\") + 1);
            tbProLocation.Text = MeterGroupPath;
            m_MainForm = _main;
            dtMeterList = _dtMeterList;


            GetListHead();
            GetFileList();
        }
        #endregion



        /// <summary>
        /// 查询所有历史备份文件
        /// </summary>
        public void GetFileList()
        {
            ListFile.Items.Clear();
            DataTable dt = null;
            // When dtMeterList is null, the list is only cleared.
            if (dtMeterList == null)
            {
            }
            else
            {
                for (int i = 0; i < dtMeterList.Rows.Count; i++)
                {
                    // Meters whose configuration database file is missing under the group folder
                    // are skipped. The same path, prefixed with HIS_DB.ACCESS_DB_DEFCONN, is the
                    // connection string for the query.
                    if (!System.IO.File.Exists(this.MeterGroupPath + @"\" + dtMeterList.Rows[i]["DBName"].ToString() + HIS_DB.METER_CONFIG_PATH))
                    {
                        continue;
                    }
                    dt = BllMeDataMain.Instance().GetReCoveryData((@HIS_DB.ACCESS_DB_DEFCONN + MeterGroupPath + @"\" + dtMeterList.Rows[i]["DBName"].ToString() + HIS_DB.METER_CONFIG_PATH), STATE.NOT_ENABLE, 0);

                    if (dt.Rows.Count > 0)
                    {
                        string[] text3 = new string[3];
                        foreach (System.Data.DataRow dr in dt.Rows)
                        {
                            // Rows whose AllBeginTime falls in year 1899 are left out of the list.
                            if (Convert.ToDateTime(dr["AllBeginTime"].ToString()).Year == 1899)
                                continue;
                            text3[0] = dr["RecordName"].ToString();
                            text3[1]= Convert.ToDateTime(dr["AllBeginTime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                            text3[2] = dtMeterList.Rows[i]["DBName"].ToString();
                            // Name holds the record Id, Tag holds MeDataCfgMainId and the first
                            // sub-item's Tag holds FileGetTypeId. RecoverData and btnDel_Click
                            // parse these back, so any change here must match those readers.
                            ListViewItem lstItem = new ListViewItem(text3, 0);
                            lstItem.Name = dr["Id"].ToString();
                            lstItem.Tag = dr["MeDataCfgMainId"].ToString();
                            lstItem.SubItems[0].Tag = dr["FileGetTypeId"].ToString();
                            ListFile.Items.Add(lstItem);
                        }
                    }
                }


            }
        }




        /// <summary>
        /// 恢复数据
        /// </summary>
        public void RecoverData()
        {
            try
            {
                // When nothing is checked, it shows a message and returns before the wait form
                // appears.
                if (ListFile.CheckedItems.Count == 0)
                {
                    MessageBox.Show(m_R.GetString("MsgSelectBackFile"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                wait.Show(m_R.GetString("MsgBackingFile"));
                foreach (ListViewItem lvi in ListFile.CheckedItems)
                {
                    // Each checked record passes its Id, MeDataCfgMainId, meter DBName and
                    // FileGetTypeId. Only records updated successfully leave the list; the others
                    // stay listed and checked.
                    if (GetFileStartTimeAndEndTime(int.Parse(lvi.Name), 
                        int.Parse(lvi.Tag.ToString()), 
                        lvi.SubItems[2].Text, 
                        lvi.SubItems[0].Tag.ToString()))
                    {
                        ListFile.Items.Remove(lvi);
                    }
                }
                // When Globle._ShowModel is 0, the main form's single-file list view is rebuilt
                // through GetFileListView.
                if (Globle._ShowModel == 0)
                {
                    m_MainForm._FirstForm.m_instru._SingelFileInfo.GetFileListView();
                }
                wait.Hide();
            }
            catch
            {
                // Any exception ends the loop without a message; items already removed stay
                // removed.
                wait.Hide();
            }
        }


        /// <summary>
        /// 获取开始、截至时间
        /// </summary>
        /// <param name="DataMainId"></param>
        /// <param name="MeDataCfgId"></param>
        /// <param name="MeterName"></param>
        /// <param name="Filetype"></param>
        /// <returns></returns>
        public bool GetFileStartTimeAndEndTime(int DataMainId, int MeDataCfgId, string MeterName, string Filetype)
        {
            // Returns true only when the end-time update succeeds; any exception from the lookups
            // or updates yields false. WorkQueryPath is the meter's configuration database
            // connection. FilePath points at the record's data database, named by its MeDBInfo
            // entry, and TbPath is the record's table.
            try { 
            string FilePath = @"";
            string FileDBName = @"";
            string TbPath = @"";

            string WorkQueryPath = HIS_DB.ACCESS_DB_DEFCONN + MeterGroupPath + @"\" + MeterName + HIS_DB.METER_CONFIG_PATH;
            int MeDataCfgDtlId = BllMeDataDtl.Instance().GetDataDtlId(WorkQueryPath, DataMainId);
            FileDBName = BllMeDBInfo.Instance().GetDbNameByID(WorkQueryPath, MeDataCfgDtlId);
            FilePath = HIS_DB.ACCESS_DB_DEFCONN + MeterGroupPath + @"\" + MeterName + FileDBName;
            TbPath = BllMeDataDtl.Instance().GetTbNameByMeDataMainId(WorkQueryPath, DataMainId);
            // FileGetTypeId 1 only marks the record ENABLE. Every other type first reads the
            // latest time stored in the record's data table and saves it as the end time.
            if (Filetype == 1.ToString())
            {
                if (BllMeDataMain.Instance().updateEndTime(WorkQueryPath, DataMainId, STATE.ENABLE))
                    return true;
                else
                    return false;
            }
            DateTime maxTime = BllPubOperate.Instance().GetMaxCountDateTime(FilePath, TbPath);
            if (BllMeDataMain.Instance().updateEndTime(WorkQueryPath, DataMainId,maxTime, STATE.ENABLE))
                return true;
            else
                return false;

            }
            catch
            {
                return false;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            try
            {
                if (ListFile.CheckedItems.Count == 0)
                {
                    MessageBox.Show(m_R.GetString("MsgSelectDeleteFile"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (MessageBox.Show(m_R.GetString("MsgNeedDeleteFile"), m_R.GetString("MsgTip"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    foreach (ListViewItem lsvItem in ListFile.CheckedItems)
                    {
                        int DataMainId = int.Parse(lsvItem.Name.ToString());
                        int MeDataCfgId = int.Parse(lsvItem.Tag.ToString());
                        string WorkQueryPath = HIS_DB.ACCESS_DB_DEFCONN + MeterGroupPath + @"\" + lsvItem.SubItems[2].Text + HIS_DB.METER_CONFIG_PATH;
                        // The data file is the record's own (MeDataDtl.SaveDBInfoId), read before its rows go.
                        int MeDBInfoId = BllMeDataDtl.Instance().GetDataDtlId(WorkQueryPath, DataMainId);
                        // Each delete runs only if the one before returned true, in this order:
                        // main record, detail rows, configuration main, configuration detail. If
                        // any of the first three returns false, the later steps are skipped and
                        // the item stays listed.
                        if (BllMeDataMain.Instance().Delete(WorkQueryPath, DataMainId))
                        {
                            if (BllMeDataDtl.Instance().Delete(WorkQueryPath, DataMainId))
                            {
                                if (BllMeDataCfgMain.Instance().Delete(WorkQueryPath, MeDataCfgId))
                                {
                                    BllMeDataCfgDtl.Instance().Delete(WorkQueryPath, MeDataCfgId);
                                    string FileDBName = BllMeDBInfo.Instance().GetDbNameByID(WorkQueryPath, MeDBInfoId);
                                    // The file is deleted by plain path, without the connection
                                    // prefix, and the list item is removed afterwards. An
                                    // exception here, such as a file that cannot be deleted, jumps
                                    // to the catch and stops the remaining items.
                                    System.IO.File.Delete(MeterGroupPath + @"\" + lsvItem.SubItems[2].Text + FileDBName);
                                    lsvItem.Remove();
                                }
                            }
                        }
                    }
                }
            }
           
            catch
            {
                // Any exception shows a single message and skips the rest of the checked items;
                // records deleted earlier in the loop stay deleted.
                MessageBox.Show(m_R.GetString("MsgDeleteFileUsing"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }




        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            RecoverData();
        }

        private void btnSelectALL_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < ListFile.Items.Count; i++)
            {
                ListFile.Items[i].Checked = true;
            }
        }

        /// <summary>
        /// Inverts the check state of each item.
        /// </summary>
        private void btnSelectALLOpp_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < ListFile.Items.Count; i++)
            {
                if (ListFile.Items[i].Checked)
                    ListFile.Items[i].Checked = false;
                else
                    ListFile.Items[i].Checked = true;
            }
        }

        #region Windows Form 设计器生成的代码
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnRec is wired to btnImport_Click, which calls RecoverData. ListFile shows checkboxes
        /// and disallows multi-select, so the checks, not the selection, choose the records.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnClose = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnRec = new System.Windows.Forms.Button();
            this.btnSelectALL = new System.Windows.Forms.Button();
            this.btnSelectALLOpp = new System.Windows.Forms.Button();
            this.GrouPro = new System.Windows.Forms.GroupBox();
            this.tbProLocation = new System.Windows.Forms.TextBox();
            this.lbProPath = new System.Windows.Forms.Label();
            this.tbProName = new System.Windows.Forms.TextBox();
            this.lbProName = new System.Windows.Forms.Label();
            this.ListFile = new System.Windows.Forms.ListView();
            this.GrouPro.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(433, 347);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "取消";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(338, 347);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(75, 23);
            this.btnDel.TabIndex = 7;
            this.btnDel.Text = "删除";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnRec
            // 
            this.btnRec.Location = new System.Drawing.Point(243, 347);
            this.btnRec.Name = "btnRec";
            this.btnRec.Size = new System.Drawing.Size(75, 23);
            this.btnRec.TabIndex = 6;
            this.btnRec.Text = "恢复";
            this.btnRec.UseVisualStyleBackColor = true;
            this.btnRec.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnSelectALL
            // 
            this.btnSelectALL.Location = new System.Drawing.Point(53, 347);
            this.btnSelectALL.Name = "btnSelectALL";
            this.btnSelectALL.Size = new System.Drawing.Size(75, 23);
            this.btnSelectALL.TabIndex = 4;
            this.btnSelectALL.Text = "全选";
            this.btnSelectALL.UseVisualStyleBackColor = true;
            this.btnSelectALL.Click += new System.EventHandler(this.btnSelectALL_Click);
            // 
            // btnSelectALLOpp
            // 
            this.btnSelectALLOpp.Location = new System.Drawing.Point(148, 347);
            this.btnSelectALLOpp.Name = "btnSelectALLOpp";
            this.btnSelectALLOpp.Size = new System.Drawing.Size(75, 23);
            this.btnSelectALLOpp.TabIndex = 5;
            this.btnSelectALLOpp.Text = "反选";
            this.btnSelectALLOpp.UseVisualStyleBackColor = true;
            this.btnSelectALLOpp.Click += new System.EventHandler(this.btnSelectALLOpp_Click);
            //
            // GrouPro
            //
            this.GrouPro.Controls.Add(this.tbProLocation);
            this.GrouPro.Controls.Add(this.lbProPath);
            this.GrouPro.Controls.Add(this.tbProName);
            this.GrouPro.Controls.Add(this.lbProName);
            this.GrouPro.Location = new System.Drawing.Point(9, 10);
            this.GrouPro.Name = "GrouPro";
            this.GrouPro.Size = new System.Drawing.Size(536, 80);
            this.GrouPro.TabIndex = 0;
            this.GrouPro.TabStop = false;
            this.GrouPro.Text = "仪表组信息：";
            //
            // tbProLocation
            //
            this.tbProLocation.Location = new System.Drawing.Point(122, 47);
            this.tbProLocation.Name = "tbProLocation";
            this.tbProLocation.ReadOnly = true;
            this.tbProLocation.Size = new System.Drawing.Size(385, 21);
            this.tbProLocation.TabIndex = 2;
            //
            // lbProPath
            //
            this.lbProPath.AutoSize = true;
            this.lbProPath.Location = new System.Drawing.Point(31, 51);
            this.lbProPath.Name = "lbProPath";
            this.lbProPath.Size = new System.Drawing.Size(65, 12);
            this.lbProPath.TabIndex = 4;
            this.lbProPath.Text = "仪表组路径";
            //
            // tbProName
            //
            this.tbProName.Location = new System.Drawing.Point(122, 19);
            this.tbProName.Name = "tbProName";
            this.tbProName.ReadOnly = true;
            this.tbProName.Size = new System.Drawing.Size(385, 21);
            this.tbProName.TabIndex = 1;
            //
            // lbProName
            //
            this.lbProName.AutoSize = true;
            this.lbProName.Location = new System.Drawing.Point(31, 25);
            this.lbProName.Name = "lbProName";
            this.lbProName.Size = new System.Drawing.Size(65, 12);
            this.lbProName.TabIndex = 0;
            this.lbProName.Text = "仪表组名称";            
            // 
            // ListFile
            // 
            this.ListFile.CheckBoxes = true;
            this.ListFile.FullRowSelect = true;
            this.ListFile.GridLines = true;
            this.ListFile.Location = new System.Drawing.Point(9, 102);
            this.ListFile.MultiSelect = false;
            this.ListFile.Name = "ListFile";
            this.ListFile.Size = new System.Drawing.Size(536, 234);
            this.ListFile.TabIndex = 3;
            this.ListFile.UseCompatibleStateImageBehavior = false;
            this.ListFile.View = System.Windows.Forms.View.Details;
            // 
            // FrmRecoverFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(556, 384);
            this.Controls.Add(this.ListFile);
            this.Controls.Add(this.GrouPro);
            this.Controls.Add(this.btnSelectALLOpp);
            this.Controls.Add(this.btnSelectALL);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnRec);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRecoverFile";
            this.RightToLeftLayout = true;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "异常文件";
            this.GrouPro.ResumeLayout(false);
            this.GrouPro.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
