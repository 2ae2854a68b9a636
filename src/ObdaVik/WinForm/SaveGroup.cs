/*
 * A small dialog that saves the curves being compared as a named display group. The constructor
 * builds the controls, loads localized texts and takes the curve list and display info. The save
 * button checks the name, then writes three levels of rows into the project database of the first
 * curve: one group header, one record entry per curve and one detail row per curve item. Each
 * lower level is linked to the one above through the highest id read back right after the insert.
 * Leaving the name box enforces the length limit before save is pressed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using Bll.ProjectCfg;
using Device;
using UIManage;
using Bll.MeterCfg;
using Model.DB.MeterCfg;
using Model.DB;
using Model.DB.Meter;
using System.IO;

namespace ObdaVik.WinForm
{
    public class SaveGroup : Form
    {
        /// <summary>
        /// One header object per form; a second save click after a failed one reuses it with fields
        /// already set.
        /// </summary>
        ModMeGroupMain modGroupMain = new ModMeGroupMain();
        #region 公共变量
        /// <summary>
        /// Must hold at least one curve, because index 0 is read on save; an empty list throws and
        /// ends in the fail message.
        /// </summary>
        public List<MulRect> m_Compare = null;//曲线上各测点所对应的数据表对象
        ResourceManager m_R = null;//多语言
        /// <summary>
        /// Hours added to each curve start time to give the stored end time; set once in the
        /// constructor.
        /// </summary>
        public int m_timesSpan = 0;//时间段

        /// <summary>
        /// Replaced with a new object for every curve in the save loop, so after a save it only
        /// holds the last one.
        /// </summary>
        ModMeGroupDataMain _MeGroupDataMain = null;

        //显示曲线信息
        public MulInfo mulInfo = null;
        #endregion
        #region 控件变量
        private Label lbGroupName;
        private TextBox tbGroupName;
        private Button btnSave;
        private Button btnClose;
        #endregion
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="m_Compare"></param>
        public SaveGroup(List<MulRect> m_Compare, MulInfo mul)
        {
            // Must run first: LoadResource writes to the label and buttons created here and would
            // throw on null controls.
            InitializeComponent();
            // Looks up the localized strings stored under the resources for the SaveGroup type.
            m_R = new ResourceManager(typeof(SaveGroup));
            LoadResource();
            this.m_Compare = m_Compare;
            // mulInfo is read on the next line, so a null mul throws in the constructor.
            this.mulInfo = mul;
            // Time span in hours; it sets each record end time.
            m_timesSpan = int.Parse(mulInfo.TimeSpan.ToString());
        }
        #region 事件区
        /// <summary>
        /// 加载资源
        /// </summary>
        public void LoadResource()
        {
            this.Text = m_R.GetString("SaveGroup");
            lbGroupName.Text = m_R.GetString("lbGroupName");
            btnClose.Text = m_R.GetString("btnClose");
            btnSave.Text = m_R.GetString("btnSave");
        }
        /// <summary>
        /// 关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 保存 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Any exception from the checks, the parses or the database calls lands in the catch
            // below, and the form stays open.
            try
            {
                // Empty check is on the raw text, so a name of spaces passes and is stored
                // untrimmed.
                if (tbGroupName.Text != string.Empty)
                {
                    // Single quotes are rejected before any database call; the check uses trimmed
                    // text but the stored name is not trimmed.
                    if (this.tbGroupName.Text.Trim().Contains("'"))
                    {
                        MessageBox.Show(m_R.GetString("Msgs"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    modGroupMain.GroupName = tbGroupName.Text;
                    // The first curve project path decides where the group header is stored and
                    // checked for duplicates.
                    if (!File.Exists(((ModMeDataMain)m_Compare[0].MeDataMain).ProPath + HIS_DB.PROJECT_CONFIG_PATH))
                    {
                        MessageBox.Show(m_R.GetString("MsgF") + ((ModMeDataMain)m_Compare[0].MeDataMain).ProPath + HIS_DB.PROJECT_CONFIG_PATH + "请检查", m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // The duplicate check looks only in the first curve's project database, the
                    // same one the header is added to.
                    if (BllMeGroupMain.Instance().IsExist(HIS_DB.ACCESS_DB_DEFCONN + ((ModMeDataMain)m_Compare[0].MeDataMain).ProPath + HIS_DB.PROJECT_CONFIG_PATH, modGroupMain.GroupName))
                    {
                        MessageBox.Show(m_R.GetString("MsgExist"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    modGroupMain.SpanTime = m_timesSpan;
                    // Takes the current value of shared static state, so the group keeps the Y
                    // display mode active at the moment of saving.
                    modGroupMain.ShowYModel = Globle._ShowModel;
                    // The insert must come before GetMaxID, because the id read next is taken as
                    // this header's id.
                    BllMeGroupMain.Instance().Add(HIS_DB.ACCESS_DB_DEFCONN + ((ModMeDataMain)m_Compare[0].MeDataMain).ProPath + HIS_DB.PROJECT_CONFIG_PATH, modGroupMain);
                    // Assumes the highest id is the row just added, so concurrent writes to the
                    // same database would mix up links.
                    int iResult = BllMeGroupMain.Instance().GetMaxID(HIS_DB.ACCESS_DB_DEFCONN + ((ModMeDataMain)m_Compare[0].MeDataMain).ProPath + HIS_DB.PROJECT_CONFIG_PATH);
                    // Every curve, including the first, gets its own record entry under the same
                    // header id.
                    foreach (MulRect mul in m_Compare)
                    {
                        _MeGroupDataMain = new ModMeGroupDataMain();
                        //record main
                        _MeGroupDataMain.GroupMainId = iResult;
                        // Cast to int; the detail rows keep both the config id and the data record
                        // id of the curve.
                        _MeGroupDataMain.MeDataCfgMainId = (int)((ModMeDataMain)mul.MeDataMain).MeDataCfgMainId;
                        _MeGroupDataMain.MeDataMainId = ((ModMeDataMain)mul.MeDataMain).Id;
                        _MeGroupDataMain.ProPath = ((ModMeDataMain)mul.MeDataMain).ProPath;
                        _MeGroupDataMain.RecordName = ((ModMeDataMain)mul.MeDataMain).RecordName;
                        _MeGroupDataMain.SchBeginTime = mul.MeDataMain.SchBeginTime;
                        // End time is the start plus the chosen span in hours, not the record own
                        // end time.
                        _MeGroupDataMain.SchEndTime = mul.MeDataMain.SchBeginTime.AddHours(m_timesSpan);
                        _MeGroupDataMain.RecName = mul.MeDataMain.RecName;
                        _MeGroupDataMain.DBAbsPath = mul.MeDataMain.DBAbsPath;
                        _MeGroupDataMain.TableName = mul.MeDataMain.TableName;


                        // Interval settings come from the shared display info, so every curve in
                        // the group gets the same values.
                        _MeGroupDataMain.IntervalTime = this.mulInfo.IntervalTime;
                        _MeGroupDataMain.IntervalTimeTypeId = this.mulInfo.IntervalTimeTypeId;
                        // Each curve is stored in the header database; its own project path is
                        // kept in ProPath.
                        BllMeGroupDataMain.Instance().Add(HIS_DB.ACCESS_DB_DEFCONN + ((ModMeDataMain)m_Compare[0].MeDataMain).ProPath + HIS_DB.PROJECT_CONFIG_PATH, _MeGroupDataMain);
                        // Same highest-id rule as for the header: the new record entry is taken to
                        // be the newest row in that table.
                        int iResultDtl = BllMeGroupDataMain.Instance().GetMaxID(HIS_DB.ACCESS_DB_DEFCONN + ((ModMeDataMain)m_Compare[0].MeDataMain).ProPath + HIS_DB.PROJECT_CONFIG_PATH);
                        // Each curve detail is linked to both the group header and this record
                        // entry.
                        for (int k = 0; k < mul.RectInfoList.Count; k++)
                        {
                            // These writes change the caller's curve item objects, so the ids
                            // remain on them after the dialog closes.
                            mul.RectInfoList[k].GroupMainId = iResult;
                            mul.RectInfoList[k].MeGroupDataMainID = iResultDtl;
                            BllMeGroupDtl.Instance().Add(HIS_DB.ACCESS_DB_DEFCONN + ((ModMeDataMain)m_Compare[0].MeDataMain).ProPath + HIS_DB.PROJECT_CONFIG_PATH, mul.RectInfoList[k]);
                        }

                    }
                    // Reached only after every header, entry and detail row has been written; an
                    // exception earlier skips it.
                    this.Close();
                }
                else
                {
                    // Shown when the box is completely empty; text made only of spaces goes the
                    // other way.
                    MessageBox.Show(m_R.GetString("MsgNameEmpty"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            catch
            {
                // The form is not closed here, so the user can change the name and press save
                // again.
                MessageBox.Show(m_R.GetString("MsgFail"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// 失去光标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbGroupName_Leave(object sender, EventArgs e)
        {
            try
            {
                // Longer names are cut to 30 characters and focus returns to the box.
                if (tbGroupName.Text.Length > 30)
                {
                    // Fires when focus leaves the box, so an over-long name is cut before save is
                    // clicked from the same form.
                    MessageBox.Show(m_R.GetString("MsgMaxLength"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    tbGroupName.Text = tbGroupName.Text.Substring(0, 30);
                    // Focus goes back to the box so the user sees the shortened name.
                    tbGroupName.Focus();
                    return;
                }
            }
            catch
            {
                MessageBox.Show(m_R.GetString("MsgMaxLength"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                tbGroupName.Text = tbGroupName.Text.Substring(0, 30);
                tbGroupName.Focus();
            }
        }
        #endregion
        #region 系统
        /// <summary>
        /// 运行系统产生的代码
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region
        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates and lays out the four controls and wires the Leave and Click handlers; the texts
        /// set here are replaced by LoadResource.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbGroupName = new System.Windows.Forms.Label();
            this.tbGroupName = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbGroupName
            // 
            this.lbGroupName.AutoSize = true;
            this.lbGroupName.Location = new System.Drawing.Point(12, 12);
            this.lbGroupName.Name = "lbGroupName";
            this.lbGroupName.Size = new System.Drawing.Size(65, 12);
            this.lbGroupName.TabIndex = 0;
            this.lbGroupName.Text = "显示组名称";
            // 
            // tbGroupName
            // 
            this.tbGroupName.Location = new System.Drawing.Point(93, 8);
            this.tbGroupName.Name = "tbGroupName";
            this.tbGroupName.Size = new System.Drawing.Size(210, 21);
            this.tbGroupName.TabIndex = 1;
            this.tbGroupName.Leave += new System.EventHandler(this.tbGroupName_Leave);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(322, 7);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(420, 7);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "取消";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // SaveGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(525, 39);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.tbGroupName);
            this.Controls.Add(this.lbGroupName);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveGroup";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "保存显示组信息";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
