/*
 * Loads one recorded file's curve settings into mod and its channel list into listCfg, both
 * through m_rManage, and shows one channel at a time in the right-hand group. CurrrentCfgIndex is
 * the shared cursor. The Last, Next and combo handlers each first push the boxes into
 * listCfg[CurrrentCfgIndex] with SetCfg, then pull the target channel with InitCfg. Leave handlers
 * check the Y range and Y grid boxes as the user tabs away. OK saves the current channel, writes
 * the channel list, and only if that write succeeds copies the curve boxes into mod and writes it
 * to the same configuration file.
 */
namespace ObdaVik.WinForm.SolutionForms
{
    using Model.DB;
    using Model.DB.MeterCfg;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using UIManage;

    /// <summary>
    /// Dialog that edits the channel settings and curve display settings of one recorded file.
    /// Channel edits go into listCfg in memory and are written back only when OK is pressed.
    /// </summary>
    public class FrmFileInfo : Form
    {
        /// <summary>
        /// Source of every value the form loads and target of both writes on OK; ListRect[0] is the
        /// only rectangle the shown code reads.
        /// </summary>
        private SingleRectManage m_rManage = null;
        /// <summary>
        /// Resource lookup keyed to this form's type; it supplies the captions in LoadResource and
        /// every message box and wait text.
        /// </summary>
        private ResourceManager m_R = null;
        /// <summary>
        /// Position in listCfg of the channel in the boxes, and the position in cmbChlInfo too.
        /// Each handler saves to this index before it changes it.
        /// </summary>
        private int CurrrentCfgIndex = 0;
        /// <summary>
        /// Curve settings from GetfileConfig; InitForm handles a null value by leaving the designer
        /// defaults.
        /// </summary>
        private ModMeDataMain mod = null;
        /// <summary>
        /// Channel entries, each cast to ModMeDataCfgDtl when read or written.
        /// </summary>
        private List<RectInfo> listCfg = null;
        public FrmCurve cr = null;
        /// <summary>
        /// Shown while OK writes the configuration and hidden again before the handler returns.
        /// </summary>
        public WaitForm _wait = new WaitForm();
        private IContainer components = null;
        private TextBox txtAISample;
        private Label lbSample;
        private TextBox txtDecimal;
        private Label lbDecimal;
        private TextBox txtTag;
        private Label lbChTag;
        private TextBox txtChName;
        private Label lbChName;
        private GroupBox GroupCurveSet;
        private CheckBox chbYsingleShowGrid;
        private PictureBox GridYsingleColor;
        private Label lbGridColor;
        private PictureBox GraphYsingleBackColor;
        private Label lbCurveBackColor;
        private GroupBox GroupXGrid;
        private TextBox txtXSingleRecord;
        private Label lbspan;
        private GroupBox GroupFileInfo;
        private Label lbRecordTime;
        private Label lbRtime;
        private TextBox txtFileName;
        private Label lbFileName;
        private TextBox txtRectPath;
        private Label lbRecPath;
        private Button btnCancel;
        private Button btnOk;
        private GroupBox groupCHName;
        private TextBox txtDesc;
        private TextBox txtUserDef;
        private Label lbUserDef;
        private Label lbChDesc;
        private Button btnNext;
        private Button btnLast;
        private Label lbUnit;
        private TextBox txtChNo;
        private Label lbChNO;
        private PictureBox picColorChanel;
        private Label lbColor;
        private ColorDialog colorDlgBackColor;
        private GroupBox GroupYShowMode;
        private Label lbYGridNO;
        private TextBox txtYSingleRecord;
        private TextBox txtLrange;
        private Label lbLow;
        private TextBox txtHrange;
        private Label lbHigh;
        private TextBox cmbUnit;
        private Button btnDefault;
        private ComboBox cmbChlInfo;
        private TextBox txtYMax;
        private TextBox txtYMin;
        private Label label1;

        /// <summary>
        /// The order matters. InitForm must run before listCfg is loaded because it sets mod and
        /// the Y-range boxes. InitCfg(0) fills the channel boxes before the combo is filled.
        /// Setting SelectedIndex to 0 afterwards raises SelectedIndexChanged, which loads channel 0
        /// again and resets CurrrentCfgIndex.
        /// </summary>
        public FrmFileInfo(FrmCurve cur, SingleRectManage mr, bool IsPercent)
        {
            // Controls must exist before LoadResource and InitForm assign to them.
            this.InitializeComponent();
            this.m_R = new ResourceManager(typeof(FrmFileInfo));
            this.LoadResource();
            this.m_rManage = mr;
            this.cr = cur;
            this.InitForm(IsPercent);
            // Assumes the list has at least one entry. InitCfg(0) indexes it directly, so an empty
            // list throws here.
            this.listCfg = this.m_rManage.GetcfgFileInfo();
            this.InitCfg(0);
            this.BandChlInfo();
            // The handler this raises calls SetCfg(0) on values InitCfg just formatted, so the
            // ranges are stored back rounded. For example, ChlRangeH 12.345 with Decimals 2 shows
            // "12.35" and is saved as 12.35.
            this.cmbChlInfo.SelectedIndex = 0;
        }

        /// <summary>
        /// Fills the combo from the channel list of ListRect[0]. Other code assumes the combo
        /// position matches the listCfg index, so both lists must hold the same channels in the
        /// same order.
        /// </summary>
        public void BandChlInfo()
        {
            // Items are the channel numbers as text, added in list order, so item i names channel
            // i.
            for (int i = 0; i < this.m_rManage.ListRect[0].mRectInfoList.Count; i++)
            {
                this.cmbChlInfo.Items.Add(((ModMeDataCfgDtl)this.m_rManage.ListRect[0].mRectInfoList[i]).HisChlNum.ToString());
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // No write call runs on this path, so nothing reaches the configuration file.
            this.Close();
            base.Dispose();
        }

        private void btnDefault_Click(object sender, EventArgs e)
        {
            // Resets only the curve group from the shared defaults; the channel boxes are
            // untouched, and nothing is stored until OK.
            this.txtYSingleRecord.Text = Assistant.DEF_MULCURVE_PARA_SETTING.YGRID.ToString();
            this.txtXSingleRecord.Text = Assistant.DEF_MULCURVE_PARA_SETTING.XGRID.ToString();
            this.GridYsingleColor.BackColor = Color.FromArgb(Assistant.DEF_MULCURVE_PARA_SETTING.GRID_COLOR);
            this.GraphYsingleBackColor.BackColor = Color.FromArgb(Assistant.DEF_MULCURVE_PARA_SETTING.BACK_COLOR);
            // Unchecked is saved by OK as ShowGrid 1, the hidden-grid value.
            this.chbYsingleShowGrid.Checked = false;
            this.txtYMax.Text = Assistant.DEF_MULCURVE_PARA_SETTING.YMax.ToString();
            this.txtYMin.Text = Assistant.DEF_MULCURVE_PARA_SETTING.YMin.ToString();
        }

        /// <summary>
        /// Saves the boxes into the current channel before moving, so edits survive navigation.
        /// Stepping back from the first channel wraps round to the last.
        /// </summary>
        private void btnLast_Click(object sender, EventArgs e)
        {
            // Example: with 4 channels at index 0, the index becomes -1, so the else branch moves
            // to index 3.
            this.SetCfg(this.CurrrentCfgIndex);
            this.CurrrentCfgIndex--;
            if (this.CurrrentCfgIndex > -1)
            {
                // Setting SelectedIndex raises SelectedIndexChanged, which saves and reloads the
                // already updated index; when the index is unchanged, as with a single channel,
                // the event does not fire.
                this.InitCfg(this.CurrrentCfgIndex);
                // The combo position matches the listCfg index, so the item is selected by index.
                this.cmbChlInfo.SelectedIndex = this.CurrrentCfgIndex;
            }
            else
            {
                this.CurrrentCfgIndex = this.listCfg.Count - 1;
                this.InitCfg(this.CurrrentCfgIndex);
                this.cmbChlInfo.SelectedIndex = this.CurrrentCfgIndex;
            }
        }

        /// <summary>
        /// Saves the current channel first, then moves forward, wrapping from the last channel back
        /// to the first.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            this.SetCfg(this.CurrrentCfgIndex);
            // Example: with 4 channels at index 3, the index becomes 4, which is not below Count,
            // so it wraps to 0.
            this.CurrrentCfgIndex++;
            if (this.CurrrentCfgIndex < this.listCfg.Count)
            {
                this.InitCfg(this.CurrrentCfgIndex);
                this.cmbChlInfo.SelectedIndex = this.CurrrentCfgIndex;
            }
            else
            {
                this.CurrrentCfgIndex = 0;
                this.InitCfg(this.CurrrentCfgIndex);
                this.cmbChlInfo.SelectedIndex = this.CurrrentCfgIndex;
            }
        }

        /// <summary>
        /// The current channel is saved into listCfg first, because edits reach the list only
        /// through SetCfg. The channel list is written before the curve settings. If the first
        /// write fails, the curve settings are neither changed nor written and the dialog stays
        /// open.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The wait text comes from the resource key MsgCfg.
            this._wait.Show(this.m_R.GetString("MsgCfg"));
            this.SetCfg(this.CurrrentCfgIndex);
            // Both writes target the same configuration file, found by appending
            // HIS_DB.METER_CONFIG_PATH to the record path shown in txtRectPath.
            if (this.m_rManage.UpdateCfg(this.listCfg, this.txtRectPath.Text + HIS_DB.METER_CONFIG_PATH))
            {
                // The curve boxes reach mod only after UpdateCfg has returned true.
                this.mod.GridColor = this.GridYsingleColor.BackColor.ToArgb();
                // int.Parse throws if the grid box is empty or not numeric. The KeyPress filters
                // limit what can be typed but do not catch an empty box.
                this.mod.YGrid = int.Parse(this.txtYSingleRecord.Text);
                this.mod.XGrid = int.Parse(this.txtXSingleRecord.Text);
                // The stored flag is inverted: 0 means the grid is shown and 1 means it is hidden.
                // InitForm reads it back the same way.
                this.mod.ShowGrid = this.chbYsingleShowGrid.Checked ? 0 : 1;
                // Colours are stored as ARGB ints, the form InitForm turns back with
                // Color.FromArgb.
                this.mod.BackColor = this.GraphYsingleBackColor.BackColor.ToArgb();
                ((ModMeDataMain)this.m_rManage.ListRect[0].meDataMain).YMin = double.Parse(this.txtYMin.Text.Trim());
                ((ModMeDataMain)this.m_rManage.ListRect[0].meDataMain).YMax = double.Parse(this.txtYMax.Text.Trim());
                // The dialog closes with DialogResult.OK only when this second write also returns
                // true.
                if (this.m_rManage.updateMeDataYcfg(this.mod, this.txtRectPath.Text + HIS_DB.METER_CONFIG_PATH))
                {
                    // DialogResult is set before Close so the caller sees OK.
                    base.DialogResult = DialogResult.OK;
                    this._wait.Hide();
                    this.Close();
                }
            }
            // Reached on every path that does not throw. When either write returns false, the
            // dialog stays open and this code shows no message.
            this._wait.Hide();
        }

        private void ColorChanel_Click(object sender, EventArgs e)
        {
            // One ColorDialog serves all three colour pickers. A cancelled dialog leaves the box
            // colour as it was; the chosen colour reaches listCfg only when SetCfg runs.
            if (this.colorDlgBackColor.ShowDialog() == DialogResult.OK)
            {
                this.picColorChanel.BackColor = this.colorDlgBackColor.Color;
            }
        }

        /// <summary>
        /// Saves the channel being left, like the Last and Next buttons, then loads the selected
        /// channel.
        /// </summary>
        private void cmbChlInfo_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetCfg(this.CurrrentCfgIndex);
            this.InitCfg(this.cmbChlInfo.SelectedIndex);
            this.CurrrentCfgIndex = this.cmbChlInfo.SelectedIndex;
        }

        protected override void Dispose(bool disposing)
        {
            // components is null unless the designer created container-owned parts.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void GraphYsingleBackColor_Click(object sender, EventArgs e)
        {
            if (this.colorDlgBackColor.ShowDialog() == DialogResult.OK)
            {
                // OK stores this colour in mod.BackColor through ToArgb.
                this.GraphYsingleBackColor.BackColor = this.colorDlgBackColor.Color;
            }
        }

        private void GridYsingleColor_Click(object sender, EventArgs e)
        {
            if (this.colorDlgBackColor.ShowDialog() == DialogResult.OK)
            {
                // OK stores this colour in mod.GridColor through ToArgb.
                this.GridYsingleColor.BackColor = this.colorDlgBackColor.Color;
            }
        }

        /// <summary>
        /// Copies one channel into the boxes. ChlColor is stored as the decimal text of an ARGB
        /// int, so a non-numeric value throws here.
        /// </summary>
        public void InitCfg(int index)
        {
            // index must lie within listCfg; every caller passes CurrrentCfgIndex or the combo
            // position.
            ModMeDataCfgDtl cfg = (ModMeDataCfgDtl)this.listCfg[index];
            this.txtChNo.Text = cfg.HisChlNum.ToString();
            this.txtChName.Text = cfg.RlyChlName;
            this.txtTag.Text = cfg.Tag;
            this.txtDesc.Text = cfg.ChlDesc;
            this.cmbUnit.Text = cfg.Unit;
            // SetCfg writes the picture box colour back in the same decimal ARGB form, so a loaded
            // colour survives a save unchanged.
            this.picColorChanel.BackColor = Color.FromArgb(int.Parse(cfg.ChlColor));
            this.txtAISample.Text = cfg.AISample.ToString();
            this.txtDecimal.Text = cfg.Decimals.ToString();
            // Hidden or read-only boxes are filled as well, because SetCfg reads them all back.
            this.txtUserDef.Text = cfg.ChlUserInfo;
            // The range is shown with the channel's own decimal count. For example, Decimals 2
            // turns 50 into "50.00".
            this.txtHrange.Text = cfg.ChlRangeH.ToString("F" + cfg.Decimals.ToString());
            this.txtLrange.Text = cfg.ChlRangeL.ToString("F" + cfg.Decimals.ToString());
        }

        /// <summary>
        /// Builds the layout and wires the handlers. Leave checks exist for txtYMax, txtYMin,
        /// txtYSingleRecord and txtUserDef; txtXSingleRecord has a key filter only. GroupXGrid,
        /// GroupFileInfo, txtChName and txtAISample are hidden, yet InitCfg fills them and SetCfg
        /// or OK reads them.
        /// </summary>
        private void InitializeComponent()
        {
            this.colorDlgBackColor = new ColorDialog();
            this.GroupCurveSet = new GroupBox();
            this.btnDefault = new Button();
            this.GridYsingleColor = new PictureBox();
            this.lbGridColor = new Label();
            this.GraphYsingleBackColor = new PictureBox();
            this.chbYsingleShowGrid = new CheckBox();
            this.GroupYShowMode = new GroupBox();
            this.txtYMax = new TextBox();
            this.txtYMin = new TextBox();
            this.label1 = new Label();
            this.lbYGridNO = new Label();
            this.txtYSingleRecord = new TextBox();
            this.lbCurveBackColor = new Label();
            this.GroupXGrid = new GroupBox();
            this.txtXSingleRecord = new TextBox();
            this.lbspan = new Label();
            this.GroupFileInfo = new GroupBox();
            this.lbRecordTime = new Label();
            this.lbRtime = new Label();
            this.txtFileName = new TextBox();
            this.lbFileName = new Label();
            this.txtRectPath = new TextBox();
            this.lbSample = new Label();
            this.lbRecPath = new Label();
            this.btnCancel = new Button();
            this.btnOk = new Button();
            this.groupCHName = new GroupBox();
            this.cmbChlInfo = new ComboBox();
            this.cmbUnit = new TextBox();
            this.txtLrange = new TextBox();
            this.lbLow = new Label();
            this.txtHrange = new TextBox();
            this.lbHigh = new Label();
            this.txtDesc = new TextBox();
            this.txtUserDef = new TextBox();
            this.lbUserDef = new Label();
            this.lbChDesc = new Label();
            this.txtDecimal = new TextBox();
            this.lbDecimal = new Label();
            this.txtTag = new TextBox();
            this.lbChTag = new Label();
            this.btnNext = new Button();
            this.btnLast = new Button();
            this.lbUnit = new Label();
            this.txtChNo = new TextBox();
            this.lbChNO = new Label();
            this.picColorChanel = new PictureBox();
            this.lbColor = new Label();
            this.txtChName = new TextBox();
            this.lbChName = new Label();
            this.txtAISample = new TextBox();
            this.GroupCurveSet.SuspendLayout();
            ((ISupportInitialize)this.GridYsingleColor).BeginInit();
            ((ISupportInitialize)this.GraphYsingleBackColor).BeginInit();
            this.GroupYShowMode.SuspendLayout();
            this.GroupXGrid.SuspendLayout();
            this.GroupFileInfo.SuspendLayout();
            this.groupCHName.SuspendLayout();
            ((ISupportInitialize)this.picColorChanel).BeginInit();
            base.SuspendLayout();
            this.GroupCurveSet.Controls.Add(this.btnDefault);
            this.GroupCurveSet.Controls.Add(this.GridYsingleColor);
            this.GroupCurveSet.Controls.Add(this.lbGridColor);
            this.GroupCurveSet.Controls.Add(this.GraphYsingleBackColor);
            this.GroupCurveSet.Controls.Add(this.chbYsingleShowGrid);
            this.GroupCurveSet.Controls.Add(this.GroupYShowMode);
            this.GroupCurveSet.Controls.Add(this.lbCurveBackColor);
            this.GroupCurveSet.Location = new Point(6, 12);
            this.GroupCurveSet.Name = "GroupCurveSet";
            this.GroupCurveSet.Size = new Size(0xab, 0x105);
            this.GroupCurveSet.TabIndex = 0x11;
            this.GroupCurveSet.TabStop = false;
            this.GroupCurveSet.Text = "曲线设置：";
            this.btnDefault.Location = new Point(0x58, 0xdd);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new Size(0x4b, 0x17);
            this.btnDefault.TabIndex = 0x12;
            this.btnDefault.Text = "恢复默认";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new EventHandler(this.btnDefault_Click);
            this.GridYsingleColor.BackColor = Color.FromArgb(0, 0x40, 0);
            this.GridYsingleColor.Location = new Point(0x8a, 0x36);
            this.GridYsingleColor.Name = "GridYsingleColor";
            this.GridYsingleColor.Size = new Size(0x16, 0x13);
            this.GridYsingleColor.TabIndex = 9;
            this.GridYsingleColor.TabStop = false;
            this.GridYsingleColor.Click += new EventHandler(this.GridYsingleColor_Click);
            this.lbGridColor.AutoSize = true;
            this.lbGridColor.Location = new Point(7, 0x3a);
            this.lbGridColor.Name = "lbGridColor";
            this.lbGridColor.Size = new Size(0x29, 12);
            this.lbGridColor.TabIndex = 8;
            this.lbGridColor.Text = "栅格色";
            this.GraphYsingleBackColor.BackColor = Color.Black;
            this.GraphYsingleBackColor.Location = new Point(0x8a, 0x17);
            this.GraphYsingleBackColor.Name = "GraphYsingleBackColor";
            this.GraphYsingleBackColor.Size = new Size(0x16, 0x13);
            this.GraphYsingleBackColor.TabIndex = 7;
            this.GraphYsingleBackColor.TabStop = false;
            this.GraphYsingleBackColor.Click += new EventHandler(this.GraphYsingleBackColor_Click);
            this.chbYsingleShowGrid.AutoSize = true;
            this.chbYsingleShowGrid.Location = new Point(7, 0x56);
            this.chbYsingleShowGrid.Name = "chbYsingleShowGrid";
            this.chbYsingleShowGrid.Size = new Size(0x48, 0x10);
            this.chbYsingleShowGrid.TabIndex = 10;
            this.chbYsingleShowGrid.Text = "显示栅格";
            this.chbYsingleShowGrid.UseVisualStyleBackColor = true;
            this.GroupYShowMode.Controls.Add(this.txtYMax);
            this.GroupYShowMode.Controls.Add(this.txtYMin);
            this.GroupYShowMode.Controls.Add(this.label1);
            this.GroupYShowMode.Controls.Add(this.lbYGridNO);
            this.GroupYShowMode.Controls.Add(this.txtYSingleRecord);
            this.GroupYShowMode.Location = new Point(0, 0x75);
            this.GroupYShowMode.Name = "GroupYShowMode";
            this.GroupYShowMode.Size = new Size(0xa5, 0x56);
            this.GroupYShowMode.TabIndex = 10;
            this.GroupYShowMode.TabStop = false;
            this.GroupYShowMode.Text = "Y轴显示方式：";
            this.txtYMax.Location = new Point(120, 0x13);
            this.txtYMax.Name = "txtYMax";
            this.txtYMax.Size = new Size(40, 0x15);
            this.txtYMax.TabIndex = 2;
            this.txtYMax.Text = "100";
            this.txtYMax.KeyPress += new KeyPressEventHandler(this.txtYMax_KeyPress);
            this.txtYMax.Leave += new EventHandler(this.txtYMax_Leave);
            this.txtYMin.Location = new Point(0x3a, 0x13);
            this.txtYMin.Name = "txtYMin";
            this.txtYMin.Size = new Size(0x29, 0x15);
            this.txtYMin.TabIndex = 1;
            this.txtYMin.Text = "1";
            this.txtYMin.KeyPress += new KeyPressEventHandler(this.txtYMin_KeyPress);
            this.txtYMin.Leave += new EventHandler(this.txtYMin_Leave);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(7, 0x17);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x1d, 12);
            this.label1.TabIndex = 11;
            this.label1.Text = "范围";
            this.lbYGridNO.AutoSize = true;
            this.lbYGridNO.Location = new Point(7, 0x35);
            this.lbYGridNO.Name = "lbYGridNO";
            this.lbYGridNO.Size = new Size(0x29, 12);
            this.lbYGridNO.TabIndex = 7;
            this.lbYGridNO.Text = "分度值";
            this.txtYSingleRecord.Location = new Point(120, 50);
            this.txtYSingleRecord.Name = "txtYSingleRecord";
            this.txtYSingleRecord.Size = new Size(40, 0x15);
            this.txtYSingleRecord.TabIndex = 3;
            this.txtYSingleRecord.KeyPress += new KeyPressEventHandler(this.txtYSingleRecord_KeyPress);
            this.txtYSingleRecord.Leave += new EventHandler(this.txtYSingleRecord_Leave);
            this.lbCurveBackColor.AutoSize = true;
            this.lbCurveBackColor.Location = new Point(7, 0x1a);
            this.lbCurveBackColor.Name = "lbCurveBackColor";
            this.lbCurveBackColor.Size = new Size(0x41, 12);
            this.lbCurveBackColor.TabIndex = 6;
            this.lbCurveBackColor.Text = "曲线背景色";
            this.GroupXGrid.Controls.Add(this.txtXSingleRecord);
            this.GroupXGrid.Controls.Add(this.lbspan);
            this.GroupXGrid.Location = new Point(0x1c, 190);
            this.GroupXGrid.Name = "GroupXGrid";
            this.GroupXGrid.Size = new Size(0xa3, 0x36);
            this.GroupXGrid.TabIndex = 0x10;
            this.GroupXGrid.TabStop = false;
            this.GroupXGrid.Text = "X轴时间栅格：";
            this.GroupXGrid.Visible = false;
            this.txtXSingleRecord.Location = new Point(13, 0x17);
            this.txtXSingleRecord.Name = "txtXSingleRecord";
            this.txtXSingleRecord.Size = new Size(0x36, 0x15);
            this.txtXSingleRecord.TabIndex = 4;
            this.txtXSingleRecord.KeyPress += new KeyPressEventHandler(this.txtXSingleRecord_KeyPress);
            this.lbspan.AutoSize = true;
            this.lbspan.Location = new Point(0x49, 0x1b);
            this.lbspan.Name = "lbspan";
            this.lbspan.Size = new Size(0x35, 12);
            this.lbspan.TabIndex = 0;
            this.lbspan.Text = "记录间隔";
            this.GroupFileInfo.Controls.Add(this.lbRecordTime);
            this.GroupFileInfo.Controls.Add(this.lbRtime);
            this.GroupFileInfo.Controls.Add(this.txtFileName);
            this.GroupFileInfo.Controls.Add(this.lbFileName);
            this.GroupFileInfo.Controls.Add(this.txtRectPath);
            this.GroupFileInfo.Controls.Add(this.lbSample);
            this.GroupFileInfo.Controls.Add(this.lbRecPath);
            this.GroupFileInfo.Location = new Point(5, 0x120);
            this.GroupFileInfo.Name = "GroupFileInfo";
            this.GroupFileInfo.Size = new Size(0x1f, 10);
            this.GroupFileInfo.TabIndex = 15;
            this.GroupFileInfo.TabStop = false;
            this.GroupFileInfo.Text = "文件信息：";
            this.GroupFileInfo.Visible = false;
            this.lbRecordTime.AutoSize = true;
            this.lbRecordTime.Location = new Point(0x5e, 0x4a);
            this.lbRecordTime.Name = "lbRecordTime";
            this.lbRecordTime.Size = new Size(0x3b, 12);
            this.lbRecordTime.TabIndex = 5;
            this.lbRecordTime.Text = "2012-3-14";
            this.lbRtime.AutoSize = true;
            this.lbRtime.Location = new Point(0x1d, 0x4a);
            this.lbRtime.Name = "lbRtime";
            this.lbRtime.Size = new Size(0x35, 12);
            this.lbRtime.TabIndex = 4;
            this.lbRtime.Text = "记录时间";
            this.txtFileName.Location = new Point(0x5e, 0x2c);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.ReadOnly = true;
            this.txtFileName.Size = new Size(460, 0x15);
            this.txtFileName.TabIndex = 3;
            this.lbFileName.AutoSize = true;
            this.lbFileName.Location = new Point(0x1d, 0x30);
            this.lbFileName.Name = "lbFileName";
            this.lbFileName.Size = new Size(0x35, 12);
            this.lbFileName.TabIndex = 2;
            this.lbFileName.Text = "文件名称";
            this.txtRectPath.Location = new Point(0x5e, 0x11);
            this.txtRectPath.Name = "txtRectPath";
            this.txtRectPath.ReadOnly = true;
            this.txtRectPath.Size = new Size(460, 0x15);
            this.txtRectPath.TabIndex = 1;
            this.lbSample.AutoSize = true;
            this.lbSample.Location = new Point(-1, -4);
            this.lbSample.Name = "lbSample";
            this.lbSample.Size = new Size(0x35, 12);
            this.lbSample.TabIndex = 0x18;
            this.lbSample.Text = "采样周期";
            this.lbSample.Visible = false;
            this.lbRecPath.AutoSize = true;
            this.lbRecPath.Location = new Point(0x1d, 0x17);
            this.lbRecPath.Name = "lbRecPath";
            this.lbRecPath.Size = new Size(0x35, 12);
            this.lbRecPath.TabIndex = 0;
            this.lbRecPath.Text = "仪表路径";
            this.btnCancel.Location = new Point(0x1e4, 0x117);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x4b, 0x17);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnOk.Location = new Point(0x188, 0x117);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(0x4b, 0x17);
            this.btnOk.TabIndex = 14;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.groupCHName.BackColor = SystemColors.Control;
            this.groupCHName.Controls.Add(this.cmbChlInfo);
            this.groupCHName.Controls.Add(this.cmbUnit);
            this.groupCHName.Controls.Add(this.GroupXGrid);
            this.groupCHName.Controls.Add(this.txtLrange);
            this.groupCHName.Controls.Add(this.lbLow);
            this.groupCHName.Controls.Add(this.txtHrange);
            this.groupCHName.Controls.Add(this.lbHigh);
            this.groupCHName.Controls.Add(this.txtDesc);
            this.groupCHName.Controls.Add(this.txtUserDef);
            this.groupCHName.Controls.Add(this.lbUserDef);
            this.groupCHName.Controls.Add(this.lbChDesc);
            this.groupCHName.Controls.Add(this.txtDecimal);
            this.groupCHName.Controls.Add(this.lbDecimal);
            this.groupCHName.Controls.Add(this.txtTag);
            this.groupCHName.Controls.Add(this.lbChTag);
            this.groupCHName.Controls.Add(this.btnNext);
            this.groupCHName.Controls.Add(this.btnLast);
            this.groupCHName.Controls.Add(this.lbUnit);
            this.groupCHName.Controls.Add(this.txtChNo);
            this.groupCHName.Controls.Add(this.lbChNO);
            this.groupCHName.Controls.Add(this.picColorChanel);
            this.groupCHName.Controls.Add(this.lbColor);
            this.groupCHName.Location = new Point(0xb7, 12);
            this.groupCHName.Name = "groupCHName";
            this.groupCHName.Size = new Size(0x18b, 0x105);
            this.groupCHName.TabIndex = 11;
            this.groupCHName.TabStop = false;
            this.groupCHName.Text = "通道信息：";
            this.cmbChlInfo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbChlInfo.FormattingEnabled = true;
            this.cmbChlInfo.Location = new Point(0x67, 20);
            this.cmbChlInfo.Name = "cmbChlInfo";
            this.cmbChlInfo.Size = new Size(0x4c, 20);
            this.cmbChlInfo.TabIndex = 4;
            this.cmbChlInfo.SelectedIndexChanged += new EventHandler(this.cmbChlInfo_SelectedIndexChanged);
            this.cmbUnit.Location = new Point(0x67, 0x93);
            this.cmbUnit.Name = "cmbUnit";
            this.cmbUnit.ReadOnly = true;
            this.cmbUnit.Size = new Size(0x4d, 0x15);
            this.cmbUnit.TabIndex = 11;
            this.txtLrange.Location = new Point(280, 0x93);
            this.txtLrange.Name = "txtLrange";
            this.txtLrange.ReadOnly = true;
            this.txtLrange.Size = new Size(0x62, 0x15);
            this.txtLrange.TabIndex = 12;
            this.txtLrange.KeyPress += new KeyPressEventHandler(this.txtLrange_KeyPress);
            this.lbLow.AutoSize = true;
            this.lbLow.Location = new Point(0xd1, 0x9a);
            this.lbLow.Name = "lbLow";
            this.lbLow.Size = new Size(0x35, 12);
            this.lbLow.TabIndex = 0x20;
            this.lbLow.Text = "量程下限";
            this.txtHrange.Location = new Point(280, 0x73);
            this.txtHrange.Name = "txtHrange";
            this.txtHrange.ReadOnly = true;
            this.txtHrange.Size = new Size(0x62, 0x15);
            this.txtHrange.TabIndex = 10;
            this.txtHrange.KeyPress += new KeyPressEventHandler(this.txtHrange_KeyPress);
            this.lbHigh.AutoSize = true;
            this.lbHigh.Location = new Point(0xd1, 0x7a);
            this.lbHigh.Name = "lbHigh";
            this.lbHigh.Size = new Size(0x35, 12);
            this.lbHigh.TabIndex = 30;
            this.lbHigh.Text = "量程上限";
            this.txtDesc.ImeMode = ImeMode.On;
            this.txtDesc.Location = new Point(0x67, 0x73);
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.ReadOnly = true;
            this.txtDesc.Size = new Size(0x4d, 0x15);
            this.txtDesc.TabIndex = 9;
            this.txtUserDef.Location = new Point(0x67, 0x53);
            this.txtUserDef.MaxLength = 0xffff;
            this.txtUserDef.Name = "txtUserDef";
            this.txtUserDef.Size = new Size(0x113, 0x15);
            this.txtUserDef.TabIndex = 8;
            this.txtUserDef.KeyPress += new KeyPressEventHandler(this.txtUserDef_KeyPress);
            this.txtUserDef.Leave += new EventHandler(this.txtUserDef_Leave);
            this.lbUserDef.AutoSize = true;
            this.lbUserDef.Location = new Point(6, 0x5c);
            this.lbUserDef.Name = "lbUserDef";
            this.lbUserDef.Size = new Size(0x29, 12);
            this.lbUserDef.TabIndex = 0x1b;
            this.lbUserDef.Text = "自定义";
            this.lbChDesc.AutoSize = true;
            this.lbChDesc.Location = new Point(6, 0x7a);
            this.lbChDesc.Name = "lbChDesc";
            this.lbChDesc.Size = new Size(0x1d, 12);
            this.lbChDesc.TabIndex = 0x1a;
            this.lbChDesc.Text = "描述";
            this.txtDecimal.Location = new Point(0x67, 0x33);
            this.txtDecimal.Name = "txtDecimal";
            this.txtDecimal.ReadOnly = true;
            this.txtDecimal.Size = new Size(0x4d, 0x15);
            this.txtDecimal.TabIndex = 6;
            this.lbDecimal.AutoSize = true;
            this.lbDecimal.Location = new Point(6, 0x3d);
            this.lbDecimal.Name = "lbDecimal";
            this.lbDecimal.Size = new Size(0x35, 12);
            this.lbDecimal.TabIndex = 0x16;
            this.lbDecimal.Text = "小数位数";
            this.txtTag.Location = new Point(280, 0x34);
            this.txtTag.Name = "txtTag";
            this.txtTag.ReadOnly = true;
            this.txtTag.Size = new Size(0x62, 0x15);
            this.txtTag.TabIndex = 7;
            this.lbChTag.AutoSize = true;
            this.lbChTag.Location = new Point(0xd1, 0x39);
            this.lbChTag.Name = "lbChTag";
            this.lbChTag.Size = new Size(0x1d, 12);
            this.lbChTag.TabIndex = 20;
            this.lbChTag.Text = "位号";
            this.btnNext.Location = new Point(0x12d, 0xdd);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new Size(0x4b, 0x17);
            this.btnNext.TabIndex = 13;
            this.btnNext.Text = "下一通道";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            this.btnLast.Location = new Point(0xd1, 0xdd);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new Size(0x4b, 0x17);
            this.btnLast.TabIndex = 12;
            this.btnLast.Text = "上一通道";
            this.btnLast.UseVisualStyleBackColor = true;
            this.btnLast.Click += new EventHandler(this.btnLast_Click);
            this.lbUnit.AutoSize = true;
            this.lbUnit.Location = new Point(6, 0x9a);
            this.lbUnit.Name = "lbUnit";
            this.lbUnit.Size = new Size(0x1d, 12);
            this.lbUnit.TabIndex = 14;
            this.lbUnit.Text = "单位";
            this.txtChNo.Location = new Point(0x67, 20);
            this.txtChNo.Name = "txtChNo";
            this.txtChNo.ReadOnly = true;
            this.txtChNo.Size = new Size(0x4c, 0x15);
            this.txtChNo.TabIndex = 13;
            this.lbChNO.AutoSize = true;
            this.lbChNO.Location = new Point(6, 0x1a);
            this.lbChNO.Name = "lbChNO";
            this.lbChNO.Size = new Size(0x29, 12);
            this.lbChNO.TabIndex = 12;
            this.lbChNO.Text = "通道号";
            this.picColorChanel.BackColor = Color.Black;
            this.picColorChanel.Location = new Point(280, 0x13);
            this.picColorChanel.Name = "picColorChanel";
            this.picColorChanel.Size = new Size(0x62, 0x15);
            this.picColorChanel.TabIndex = 8;
            this.picColorChanel.TabStop = false;
            this.picColorChanel.Click += new EventHandler(this.ColorChanel_Click);
            this.lbColor.AutoSize = true;
            this.lbColor.Location = new Point(0xd1, 0x1a);
            this.lbColor.Name = "lbColor";
            this.lbColor.Size = new Size(0x1d, 12);
            this.lbColor.TabIndex = 0;
            this.lbColor.Text = "颜色";
            this.txtChName.Location = new Point(0x4f, 0x119);
            this.txtChName.Name = "txtChName";
            this.txtChName.ReadOnly = true;
            this.txtChName.Size = new Size(0x62, 0x15);
            this.txtChName.TabIndex = 5;
            this.txtChName.Visible = false;
            this.lbChName.AutoSize = true;
            this.lbChName.Location = new Point(0x2a, 0x11f);
            this.lbChName.Name = "lbChName";
            this.lbChName.Size = new Size(0x29, 12);
            this.lbChName.TabIndex = 0x12;
            this.lbChName.Text = "通道名";
            this.lbChName.Visible = false;
            this.txtAISample.Location = new Point(0xef, 0x11c);
            this.txtAISample.Name = "txtAISample";
            this.txtAISample.ReadOnly = true;
            this.txtAISample.Size = new Size(0x62, 0x15);
            this.txtAISample.TabIndex = 6;
            this.txtAISample.Visible = false;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x249, 0x135);
            base.Controls.Add(this.GroupCurveSet);
            base.Controls.Add(this.GroupFileInfo);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOk);
            base.Controls.Add(this.groupCHName);
            base.Controls.Add(this.txtAISample);
            base.Controls.Add(this.lbChName);
            base.Controls.Add(this.txtChName);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FrmFileInfo";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "文件信息";
            this.GroupCurveSet.ResumeLayout(false);
            this.GroupCurveSet.PerformLayout();
            ((ISupportInitialize)this.GridYsingleColor).EndInit();
            ((ISupportInitialize)this.GraphYsingleBackColor).EndInit();
            this.GroupYShowMode.ResumeLayout(false);
            this.GroupYShowMode.PerformLayout();
            this.GroupXGrid.ResumeLayout(false);
            this.GroupXGrid.PerformLayout();
            this.GroupFileInfo.ResumeLayout(false);
            this.GroupFileInfo.PerformLayout();
            this.groupCHName.ResumeLayout(false);
            this.groupCHName.PerformLayout();
            ((ISupportInitialize)this.picColorChanel).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Reads the file's curve configuration into mod. The Y-range group can be edited only in
        /// percent mode. When mod is null, the designer defaults stay in place.
        /// </summary>
        public void InitForm(bool isPercent)
        {
            // mod is replaced on every call; btnOk_Click later writes into this same object.
            this.mod = this.m_rManage.GetfileConfig();
            // In any other mode the group is disabled, but its boxes are still loaded here and
            // saved on OK.
            if (isPercent)
            {
                this.GroupYShowMode.Enabled = true;
            }
            else
            {
                this.GroupYShowMode.Enabled = false;
            }
            if (this.mod != null)
            {
                // Grid counts are shown as plain integers, the form OK parses back with int.Parse.
                this.txtYSingleRecord.Text = this.mod.YGrid.ToString();
                this.txtXSingleRecord.Text = this.mod.XGrid.ToString();
                // OK builds the configuration file path from this text, so it must hold the record
                // path even though the group showing it is hidden.
                this.txtRectPath.Text = this.mod.RectPath;
                this.GridYsingleColor.BackColor = Color.FromArgb(this.mod.GridColor);
                this.GraphYsingleBackColor.BackColor = Color.FromArgb(this.mod.BackColor);
                this.txtFileName.Text = this.mod.RecordName;
                // The Y range comes from the first rectangle's main data, not from mod, and OK
                // writes it back to the same object.
                this.txtYMin.Text = ((ModMeDataMain)this.m_rManage.ListRect[0].meDataMain).YMin.ToString();
                this.txtYMax.Text = ((ModMeDataMain)this.m_rManage.ListRect[0].meDataMain).YMax.ToString();
                // Shows the record span as begin time, then "-->", then end time.
                this.lbRecordTime.Text = this.mod.AllBeginTime.ToString() + "-->" + this.mod.AllEndTime.ToString();
                // ShowGrid 0 means the grid is shown, matching how btnOk_Click saves it.
                if (this.mod.ShowGrid == 0)
                {
                    this.chbYsingleShowGrid.Checked = true;
                }
                else
                {
                    this.chbYsingleShowGrid.Checked = false;
                }
            }
        }

        /// <summary>
        /// Replaces the designer captions with resource strings for the current UI culture.
        /// </summary>
        public void LoadResource()
        {
            // Most keys match the control names; the checkbox, grid label, channel group and range
            // label use the keys lblShowGrid, lblfdz, lblGroup and lblFw.
            this.Text = this.m_R.GetString("FileInfo");
            this.GroupYShowMode.Text = this.m_R.GetString("GroupYShowMode");
            this.GroupXGrid.Text = this.m_R.GetString("GroupXGrid");
            this.lbspan.Text = this.m_R.GetString("lbspan");
            this.lbCurveBackColor.Text = this.m_R.GetString("lbCurveBackColor");
            this.lbGridColor.Text = this.m_R.GetString("lbGridColor");
            this.GroupCurveSet.Text = this.m_R.GetString("GroupCurveSet");
            this.lbChNO.Text = this.m_R.GetString("lbChNO");
            this.lbChName.Text = this.m_R.GetString("lbChName");
            this.lbChTag.Text = this.m_R.GetString("lbChTag");
            this.lbChDesc.Text = this.m_R.GetString("lbChDesc");
            this.lbUnit.Text = this.m_R.GetString("lbUnit");
            this.lbColor.Text = this.m_R.GetString("lbColor");
            this.lbSample.Text = this.m_R.GetString("lbSample");
            this.lbDecimal.Text = this.m_R.GetString("lbDecimal");
            this.lbUserDef.Text = this.m_R.GetString("lbUserDef");
            this.lbHigh.Text = this.m_R.GetString("lbHigh");
            this.lbLow.Text = this.m_R.GetString("lbLow");
            this.btnLast.Text = this.m_R.GetString("btnLast");
            this.btnNext.Text = this.m_R.GetString("btnNext");
            this.GroupFileInfo.Text = this.m_R.GetString("GroupFileInfo");
            this.lbRecPath.Text = this.m_R.GetString("lbRecPath");
            this.lbFileName.Text = this.m_R.GetString("lbFileName");
            this.lbRtime.Text = this.m_R.GetString("lbRtime");
            this.lbspan.Text = this.m_R.GetString("lbspan");
            this.btnDefault.Text = this.m_R.GetString("btnDefault");
            this.btnOk.Text = this.m_R.GetString("btnOk");
            this.btnCancel.Text = this.m_R.GetString("btnCancel");
            this.chbYsingleShowGrid.Text = this.m_R.GetString("lblShowGrid");
            this.lbYGridNO.Text = this.m_R.GetString("lblfdz");
            this.groupCHName.Text = this.m_R.GetString("lblGroup");
            this.label1.Text = this.m_R.GetString("lblFw");
        }

        /// <summary>
        /// Writes the boxes back into the channel at index. Many of these boxes are read-only, so
        /// they only return the loaded values. A value that fails to parse throws before the
        /// remaining fields are written.
        /// </summary>
        public void SetCfg(int index)
        {
            // Mirror of InitCfg, field for field, into the same listCfg entry.
            ModMeDataCfgDtl cfg = (ModMeDataCfgDtl)this.listCfg[index];
            // The channel number box is read-only, so this parses back the number InitCfg wrote.
            cfg.HisChlNum = short.Parse(this.txtChNo.Text);
            cfg.RlyChlName = this.txtChName.Text;
            cfg.Tag = this.txtTag.Text;
            cfg.ChlDesc = this.txtDesc.Text;
            cfg.Unit = this.cmbUnit.Text;
            // Example: Color.Black gives ToArgb -16777216, stored as the text "-16777216".
            cfg.ChlColor = this.picColorChanel.BackColor.ToArgb().ToString();
            // txtAISample is hidden and read-only, so it returns the loaded value.
            cfg.AISample = int.Parse(this.txtAISample.Text);
            cfg.Decimals = short.Parse(this.txtDecimal.Text);
            cfg.ChlUserInfo = this.txtUserDef.Text;
            cfg.ChlRangeL = Convert.ToDouble(this.txtLrange.Text.Trim());
            cfg.ChlRangeH = Convert.ToDouble(this.txtHrange.Text.Trim());
        }

        private void txtHrange_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key filter shared with the Y range boxes; the range boxes are read-only, so it
            // applies only if that setting changes.
            HISCurrFun.CheckNumber(sender, e);
        }

        private void txtLrange_KeyPress(object sender, KeyPressEventArgs e)
        {
            HISCurrFun.CheckNumber(sender, e);
        }

        private void txtUserDef_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Limits the custom text to 15 characters after trimming. It cuts the untrimmed text to
        /// its first 15 characters. With leading spaces, the cut can keep fewer than 15 visible
        /// characters.
        /// </summary>
        private void txtUserDef_Leave(object sender, EventArgs e)
        {
            if (this.txtUserDef.Text.Trim().Length > 15)
            {
                // MsgErro2 is the length message, separate from the MsgErro range message.
                MessageBox.Show(this.m_R.GetString("MsgErro2"), this.m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Example: two leading spaces plus 16 letters is 18 long, trims to 16 and is cut
                // to 15, which keeps the 2 spaces and 13 letters.
                this.txtUserDef.Text = this.txtUserDef.Text.Substring(0, 15);
                // Focus returns the user to the box so the shortened text can be edited at once.
                this.txtUserDef.Focus();
            }
        }

        private void txtXSingleRecord_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Uses HISCurrFun.TextBox_KeyPress, a different filter from the CheckNumber used on
            // the range boxes; the Y grid box shares it.
            HISCurrFun.TextBox_KeyPress(sender, e);
        }

        private void txtYMax_KeyPress(object sender, KeyPressEventArgs e)
        {
            HISCurrFun.CheckNumber(sender, e);
        }

        /// <summary>
        /// The upper Y limit must be at most 100 and greater than the lower limit. Text that is not
        /// a number lands in the catch. Every failure resets the value to 100.
        /// </summary>
        private void txtYMax_Leave(object sender, EventArgs e)
        {
            // Runs as the box loses focus, so a bad value is reset before OK can parse it.
            try
            {
                // Example: if YMin is "1", then YMax "0.5" is rejected and "50" is kept.
                if (double.Parse(this.txtYMax.Text.Trim()) > 100.0)
                {
                    // Over 100 is rejected first, before YMin is consulted.
                    MessageBox.Show(this.m_R.GetString("MsgErro"), this.m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.txtYMax.Text = "100";
                    this.txtYMax.Focus();
                }
                else if (double.Parse(this.txtYMax.Text.Trim()) <= double.Parse(this.txtYMin.Text.Trim()))
                {
                    MessageBox.Show(this.m_R.GetString("MsgErro"), this.m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Equal values are rejected too: YMin "50" with YMax "50" resets YMax to 100.
                    this.txtYMax.Text = "100";
                    this.txtYMax.Focus();
                }
            }
            catch
            {
                // Text in txtYMin that is not a number also throws inside the try, so YMax is
                // reset here even when its own text is valid.
                MessageBox.Show(this.m_R.GetString("MsgErro"), this.m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.txtYMax.Text = "100";
                this.txtYMax.Focus();
            }
        }

        private void txtYMin_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same filter as txtYMax.
            HISCurrFun.CheckNumber(sender, e);
        }

        /// <summary>
        /// The lower Y limit must be at least 0 and below the upper limit. Every failure resets it
        /// to 0. That reset can still be invalid if the upper limit is 0 or less.
        /// </summary>
        private void txtYMin_Leave(object sender, EventArgs e)
        {
            try
            {
                // A negative value is rejected before the comparison with YMax.
                if (double.Parse(this.txtYMin.Text.Trim()) < 0.0)
                {
                    MessageBox.Show(this.m_R.GetString("MsgErro"), this.m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.txtYMin.Text = "0";
                    this.txtYMin.Focus();
                }
                else if (double.Parse(this.txtYMin.Text.Trim()) >= double.Parse(this.txtYMax.Text.Trim()))
                {
                    MessageBox.Show(this.m_R.GetString("MsgErro"), this.m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.txtYMin.Text = "0";
                    this.txtYMin.Focus();
                }
            }
            catch
            {
                // Text in txtYMax that is not a number also lands here and resets YMin.
                MessageBox.Show(this.m_R.GetString("MsgErro"), this.m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.txtYMin.Text = "0";
                this.txtYMin.Focus();
            }
        }

        private void txtYSingleRecord_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same filter as the X grid box.
            HISCurrFun.TextBox_KeyPress(sender, e);
        }

        /// <summary>
        /// The Y grid value must be between 1 and 100 inclusive. Anything outside that range, or
        /// text that is not a number, resets it to 10.
        /// </summary>
        private void txtYSingleRecord_Leave(object sender, EventArgs e)
        {
            try
            {
                // Example: "0" fails this check and "150" fails the next one; both reset the box
                // to "10", while "25" passes.
                if (double.Parse(this.txtYSingleRecord.Text.Trim()) < 1.0)
                {
                    MessageBox.Show(this.m_R.GetString("MsgYGrid"), this.m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.txtYSingleRecord.Text = "10";
                    this.txtYSingleRecord.Focus();
                }
                else if (double.Parse(this.txtYSingleRecord.Text.Trim()) > 100.0)
                {
                    MessageBox.Show(this.m_R.GetString("MsgYGrid"), this.m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.txtYSingleRecord.Text = "10";
                    this.txtYSingleRecord.Focus();
                }
            }
            catch
            {
                // Empty text throws in double.Parse, so clearing the box also resets it to "10".
                MessageBox.Show(this.m_R.GetString("MsgYGrid"), this.m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.txtYSingleRecord.Text = "10";
                this.txtYSingleRecord.Focus();
            }
        }
    }
}
