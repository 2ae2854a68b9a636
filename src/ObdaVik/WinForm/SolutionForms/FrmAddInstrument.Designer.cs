using System;
using Model.DB;
using System.Windows.Forms;
namespace ObdaVik.WinForm.SolutionForms
{
    public class FrmAddInstrument : System.Windows.Forms.Form
    {                                              
        public int rep = 0;
        public FrmDropProBasic m_DropPro = null;
        public FrmList _List = null;
        public FrmInstrumentTreeView ins = null;
        public string RectPath = string.Empty;
        Model.DB.ProjectCfg.ModProjectDB _ProjectDb = new Model.DB.ProjectCfg.ModProjectDB();
        public Model.DB.ProjectCfg.ModProjectMain _pro = new Model.DB.ProjectCfg.ModProjectMain();
        public string m_ProId = string.Empty;
        public FrmRectInfo _RectInfo = null;

        System.Resources.ResourceManager m_R = null;
        bool IsOverLapName = false;//是否是重名标记

        #region 新建工程执行步骤
        public FrmAddInstrument(string ProId, string ShmKey, string Constr, FrmDropProBasic dropPro)
        {
            InitializeComponent();
            m_R = new System.Resources.ResourceManager(typeof(FrmAddInstrument));
            LoadResource();
            m_ProId = ProId;
            this.txtshmPath.Text = Constr;           
            this.tbShmKey.Text = ShmKey;
            this.m_DropPro = dropPro;
        }

        public FrmAddInstrument(Model.DB.ProjectCfg.ModProjectMain pro, FrmInstrumentTreeView ins)
        {
            InitializeComponent();
            m_R = new System.Resources.ResourceManager(typeof(FrmAddInstrument));
            LoadResource();
            _pro = pro;
            this.m_ProId = pro.Id.ToString();
            this.txtshmPath.Text = pro.ShmPath ;
            this.tbShmKey.Text = pro.ShmKey;
            this.ins = ins;
        }
        #endregion

        #region 方案创建
        /// <summary>
        /// 方案创建
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNewRec_Click(object sender, EventArgs e)
        {

            if (!HISCurrFun.Test(txtDbName.Text))
            {
                MessageBox.Show(this, m_R.GetString("MsgCheck"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (this.txtDbName.Text == "")
            {
                MessageBox.Show(this, m_R.GetString("MsgInfo1"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (!System.IO.File.Exists(txtshmPath.Text + HIS_DB.PROJECT_CONFIG_PATH))
            {
                MessageBox.Show(txtshmPath.Text + HIS_DB.PROJECT_CONFIG_PATH + m_R.GetString("MsgNoExist"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                IsOverLapName = false;
                return;
            }
            if (Bll.ProjectCfg.BllProjectDB.Instance().GetRecName(HIS_DB.ACCESS_DB_DEFCONN + txtshmPath.Text + HIS_DB.PROJECT_CONFIG_PATH, this.txtDbName.Text))
            {
                MessageBox.Show(this, m_R.GetString("MsgInfo2"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.txtDbName.Focus();
                return;
            }
           

            if (this.txtDbName.Text.Length > 30)
            {
                MessageBox.Show(this, m_R.GetString("Msglong"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.txtDbName.Focus();
                return;
            }

            RectPath = txtshmPath.Text + @"\" + txtDbName.Text;
            if (!System.IO.Directory.Exists(RectPath))
            {
                System.IO.Directory.CreateDirectory(RectPath);
            }

            _ProjectDb.ProjectMainId = int.Parse(m_ProId);
            _ProjectDb.DBName = txtDbName.Text;
            _ProjectDb.DBKey = GenerateCheckCode(50);
            _ProjectDb.DBType =(short)DBType.已建工程;
            _ProjectDb.CreateTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            _ProjectDb.DBCreateTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            _ProjectDb.ModifyTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            _ProjectDb.DBState = (short)DBState.停止;
            _ProjectDb.DBDiscPath = @"\" + txtDbName.Text+HIS_DB.METER_CONFIG_PATH;
            _ProjectDb.DBAbsPath = txtshmPath.Text + _ProjectDb.DBDiscPath;
            int ModbusSTAddressID = Bll.ProjectCfg.BllProjectDB.Instance().GetAnPerfectAddressID(HIS_DB.ACCESS_DB_DEFCONN + txtshmPath.Text + HIS_DB.PROJECT_CONFIG_PATH);
            _ProjectDb.ModbusSTAddressID = ModbusSTAddressID;
            if (_RectInfo == null || _RectInfo.IsDisposed)
            {
                _RectInfo = new FrmRectInfo(this, _ProjectDb, RectPath);
            }
            _RectInfo.tbrectName.Text = this.txtDbName.Text;
            _RectInfo.tbpath.Text = RectPath;
            _RectInfo.TopMost = true;
            _RectInfo.ShowDialog();
        }
        #endregion

        /// <summary>
        /// 根据Pro.shj创建相应的仪表.shj文件
        /// </summary>
        /// <param name="_ProjectDb"></param>
        public void CreatRec(Model.DB.ProjectCfg.ModProjectDB _ProjectDb)
        {
            Bll.ProjectCfg.BllProjectDB.Instance().Add(HIS_DB.ACCESS_DB_DEFCONN + txtshmPath.Text + HIS_DB.PROJECT_CONFIG_PATH, _ProjectDb);
            CopyToFile(RectPath + HIS_DB.METER_CONFIG_PATH, true);
            HISCurrFun.CreatShjXmlFile(this.tbShmKey.Text, this.txtDbName.Text, _ProjectDb.DBKey, RectPath+@"\"+this.txtDbName.Text+".shj");         

            if (ins != null)
            {
                ins.InitTreeViewList(_pro);
                // The new meter is the last one, before 已删除数据, 恢复数据 and 查询条件 (or 查询条件 and 自定义分析).
                if (Globle._ShowModel == 0)
                {
                    ins.treeViewGuid.SelectedNode = ins.treeViewGuid.Nodes[0].Nodes[ins.treeViewGuid.Nodes[0].Nodes.Count - 4];
                    ins.FileClick();
                }
                else
                {
                    ins.treeViewGuid.SelectedNode = ins.treeViewGuid.Nodes[0].Nodes[ins.treeViewGuid.Nodes[0].Nodes.Count - 3];
                    ins.FileClick();
                }
            }
            if (m_DropPro != null)
            {
                m_DropPro.GetRectList(m_ProId, HIS_DB.ACCESS_DB_DEFCONN + txtshmPath.Text + HIS_DB.PROJECT_CONFIG_PATH, txtshmPath.Text.Substring(txtshmPath.Text.LastIndexOf(@"\") + 1));
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {

            // Ended by its DialogResult, as it is shown modally: Mono ignores Close() while a wizard is active.
            if (txtDbName.Text == "")
            {
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            else
            {
                //在工程文件夹的触发点创建仪表Db，如果名字重复，则删除Db文件。
                string tmpPathDb = this.txtshmPath.Text + @"\" + txtDbName.Text.Trim();
                if (IsOverLapName)
                {
                    if (System.IO.Directory.Exists(tmpPathDb))
                    {
                        System.IO.Directory.Delete(tmpPathDb, true);
                    }
                    IsOverLapName = false;
                }
                this.DialogResult = DialogResult.Cancel;
                return;
            }

        }

        #region 国际化
        public void LoadResource()
        {
            this.Text = m_R.GetString("FrmAddInstrument");
            lblProPath.Text = m_R.GetString("lblProPath");
            lblRecName.Text = m_R.GetString("lblRecName");
            GroupRecInfo.Text = m_R.GetString("GroupRecInfo");
            btnCancel.Text = m_R.GetString("btnCancel");
            btnNext.Text = m_R.GetString("btnNext");
        }
        #endregion

        /// <summary>
        /// 文件复制
        /// </summary>
        /// <param name="TargetFile"></param>
        /// <param name="isOverWrite"></param>
        public void CopyToFile(string TargetFile, bool isOverWrite)
        {
            AppPara ap = new AppPara();
            string sourceFile = ap.DirectoryPath + @"\AccessDB\MeterConfig.mdb";
            System.IO.File.Copy(sourceFile, TargetFile, isOverWrite);
        }

        /// <summary>
        /// 产生随机数
        /// </summary>
        /// <param name="codeCount"></param>
        /// <returns></returns>
        public string GenerateCheckCode(int codeCount)
        {
            string str = string.Empty;
            long ticks = DateTime.Now.Ticks+rep;
            rep++;
            Random random = new Random(((int)(ticks & 0xffffffffL)) | ((int)(ticks >> rep)));
            for (int i = 0; i < codeCount; i++)
            {
                char ch;
                int num = random.Next();
                if ((num % 2) == 0)
                {
                    ch = (char)(0x30 + ((ushort)(num % 10)));
                }
                else
                {
                    ch = (char)(0x41 + ((ushort)(num % 0x1a)));
                }
                str = str + ch.ToString();
                if (((i % 5) == 0) && (i != 0))
                {
                    str = str + "-";
                }
            }
            return str;

        }

        #region 定义控件变量

        private System.Windows.Forms.GroupBox GroupRecInfo;
        private System.Windows.Forms.Label lblRecName;
        public System.Windows.Forms.TextBox txtDbName;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblProPath;
        public System.Windows.Forms.TextBox txtshmPath;
        public System.Windows.Forms.TextBox tbShmKey;

        #endregion

        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.GroupRecInfo = new System.Windows.Forms.GroupBox();
            this.txtshmPath = new System.Windows.Forms.TextBox();
            this.lblProPath = new System.Windows.Forms.Label();
            this.txtDbName = new System.Windows.Forms.TextBox();
            this.lblRecName = new System.Windows.Forms.Label();
            this.tbShmKey = new System.Windows.Forms.TextBox();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.GroupRecInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupRecInfo
            // 
            this.GroupRecInfo.Controls.Add(this.txtshmPath);
            this.GroupRecInfo.Controls.Add(this.lblProPath);
            this.GroupRecInfo.Controls.Add(this.txtDbName);
            this.GroupRecInfo.Controls.Add(this.lblRecName);
            this.GroupRecInfo.Controls.Add(this.tbShmKey);
            this.GroupRecInfo.Location = new System.Drawing.Point(12, 12);
            this.GroupRecInfo.Name = "GroupRecInfo";
            this.GroupRecInfo.Size = new System.Drawing.Size(375, 84);
            this.GroupRecInfo.TabIndex = 0;
            this.GroupRecInfo.TabStop = false;
            this.GroupRecInfo.Text = "仪表信息：";
            // 
            // txtshmPath
            // 
            this.txtshmPath.Location = new System.Drawing.Point(151, 48);
            this.txtshmPath.Name = "txtshmPath";
            this.txtshmPath.ReadOnly = true;
            this.txtshmPath.Size = new System.Drawing.Size(199, 21);
            this.txtshmPath.TabIndex = 2;
            // 
            // lblProPath
            // 
            this.lblProPath.AutoSize = true;
            this.lblProPath.Location = new System.Drawing.Point(28, 51);
            this.lblProPath.Name = "lblProPath";
            this.lblProPath.Size = new System.Drawing.Size(89, 12);
            this.lblProPath.TabIndex = 4;
            this.lblProPath.Text = "管理方案路径：";
            // 
            // txtDbName
            // 
            this.txtDbName.Location = new System.Drawing.Point(151, 20);
            this.txtDbName.Name = "txtDbName";
            this.txtDbName.Size = new System.Drawing.Size(199, 21);
            this.txtDbName.TabIndex = 1;
            // 
            // lblRecName
            // 
            this.lblRecName.AutoSize = true;
            this.lblRecName.Location = new System.Drawing.Point(28, 24);
            this.lblRecName.Name = "lblRecName";
            this.lblRecName.Size = new System.Drawing.Size(65, 12);
            this.lblRecName.TabIndex = 2;
            this.lblRecName.Text = "仪表名称：";
            // 
            // tbShmKey
            // 
            this.tbShmKey.Location = new System.Drawing.Point(119, 21);
            this.tbShmKey.Name = "tbShmKey";
            this.tbShmKey.ReadOnly = true;
            this.tbShmKey.Size = new System.Drawing.Size(232, 21);
            this.tbShmKey.TabIndex = 1;
            this.tbShmKey.Visible = false;
            // 
            // btnNext
            // 
            this.btnNext.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNext.Location = new System.Drawing.Point(202, 115);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 3;
            this.btnNext.Text = "下一步";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNewRec_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(312, 115);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmAddInstrument
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(399, 146);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.GroupRecInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAddInstrument";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新建仪表";
            this.GroupRecInfo.ResumeLayout(false);
            this.GroupRecInfo.PerformLayout();
            this.ResumeLayout(false);

        }

    }

  


}
