/*
 * Lets the user edit display and export limits and chart options, stores them in the application
 * settings and, for the limit fields, also in the appSettings section of the executable's config
 * file. The constructor builds the controls, replaces their captions with localized strings and
 * fills them from the stored settings while _FORM_INIT is true. Only after the Shown event clears
 * that flag do the TextChanged and Leave handlers act. Each limit has a digit-only text box, a
 * Leave check that warns on out-of-range values, and a check box that marks it to be saved. The OK
 * button saves only the checked limits; the function-config button saves the chart flags and the Y
 * range.
 */
using System;
using System.Windows.Forms;
using System.Configuration;
using System.Resources;

namespace ObdaVik.WinForm.SolutionForms {
    public partial class FrmConfigSetting : Form {
        /// <summary>
        /// Fallback values for the six limit text boxes. They are used by the "show defaults"
        /// button and whenever a Leave check finds an unparsable or non-positive value.
        /// </summary>
        private readonly int DEF_MAX_CHL_COUNT      = 16;
        private readonly int DEF_MAX_CURVE_COUNT    = 60000;
        private readonly int DEF_PAGE_COUNT         = 3600;
        private readonly int DEF_MAX_REPORT_RECORD  = 320000;
        private readonly int DEF_MAX_TO_EXCEL       = 1800000;
        private readonly int DEF_MAXEXCEL_PAGE_COUNT= 65535;

        /// <summary>
        /// Holds the localized captions and message texts, looked up by key under this form's type.
        /// </summary>
        private ResourceManager m_Rm = null;
        /// <summary>
        /// True from construction until the form is first shown. While it is true, TextChanged does
        /// not tick the matching check box and Leave skips validation, so the values InitConfig
        /// loads are not marked as user edits.
        /// </summary>
        private bool          _FORM_INIT = true;

        /// <summary>
        /// The order matters. InitializeComponent must create the controls before LoadResource and
        /// InitConfig write to them. The designer's captions and sample numbers are overwritten by
        /// those two calls.
        /// </summary>
        public FrmConfigSetting() {
            InitializeComponent();
            _FORM_INIT  = true;
            m_Rm   = new System.Resources.ResourceManager(typeof(FrmConfigSetting));
            LoadResource();
            InitConfig();
        }

        #region 从文件中加载配置参数
        /// <summary>
        /// Copies the stored settings into the controls. Each assignment fires the box's
        /// TextChanged handler, which does nothing here because _FORM_INIT is still true.
        /// </summary>
        private void InitConfig() {
            tbxMaxChlCount.Text     = ObdaVik.WinForm.Properties.Settings.Default.MaxChlCount.ToString();
            tbxMaxCurveCount.Text   = ObdaVik.WinForm.Properties.Settings.Default.MaxCurveCount.ToString();
            tbxPageCount.Text       = ObdaVik.WinForm.Properties.Settings.Default.PageCount.ToString();
            tbxReportRecord.Text    = ObdaVik.WinForm.Properties.Settings.Default.ReportRecord.ToString();
            tbxToExcel.Text         = ObdaVik.WinForm.Properties.Settings.Default.ToExcel.ToString();
            tbxMaxExcelPageCount.Text   = ObdaVik.WinForm.Properties.Settings.Default.MaxExcelPageCount.ToString();

            //功能配置
            cbxIsCurveMerge.Checked = ObdaVik.WinForm.Properties.Settings.Default.IsCurveMerge;
            cbxIsEnableVZoom.Checked= ObdaVik.WinForm.Properties.Settings.Default.IsEnableVZoom;
            cbxUsedFixedMulY.Checked= ObdaVik.WinForm.Properties.Settings.Default.IsUsedFixedMulY;
            tbxYMax.Text            = ObdaVik.WinForm.Properties.Settings.Default.QuantitiesYMax.ToString();
            tbxYMin.Text            = ObdaVik.WinForm.Properties.Settings.Default.QuantitiesYMin.ToString();
            cbxDefShowQuantityCurve.Checked = ObdaVik.WinForm.Properties.Settings.Default.IsDefShowQuantityCurve;
        }
        #endregion

        #region 根据配置文件设置界面风格
        /// <summary>
        /// Replaces every caption with the string stored under the given key. The form title, the
        /// group boxes, the check boxes, the buttons and the Y-range labels are all set here.
        /// </summary>
        private void LoadResource() {
            this.Text     = m_Rm.GetString("MainForm");
            GroupRange.Text         = m_Rm.GetString("GroupRangeText");
            cbxMaxChlCount.Text     = m_Rm.GetString("CbxMaxChlCountText");
            cbxMaxCurveCount.Text   = m_Rm.GetString("CbxMaxCurveCountText");
            cbxPageCount.Text       = m_Rm.GetString("CbxPageCountText");
            cbxReportRecord.Text    = m_Rm.GetString("CbxReportRecordText");
            cbxToExcel.Text         = m_Rm.GetString("CbxToExcelText");
            cbxMaxExcelPageCount.Text   = m_Rm.GetString("CbxMaxExcelPageCountText");
            btnShowDefault.Text     = m_Rm.GetString("BtnShowDefaultText");
            btnOK.Text              = m_Rm.GetString("BtnOKText");
            btnClose.Text           = m_Rm.GetString("BtnCloseText");

            cbxIsCurveMerge.Text    = m_Rm.GetString("CbxIsCurveMergeText");
            cbxIsEnableVZoom.Text   = m_Rm.GetString("CbxIsEnableVZoomText");
            gbxFunctionConfig.Text  = m_Rm.GetString("GbxFunctionConfigText");
            cbxUsedFixedMulY.Text   = m_Rm.GetString("CbxUsedFixedMulYText");
            lblYMax.Text            = m_Rm.GetString("LblYMaxText");
            lblYMin.Text            = m_Rm.GetString("LblYMinText");
            btnFunctionSet.Text     = m_Rm.GetString("BtnFunctionSetText");
            cbxDefShowQuantityCurve.Text = m_Rm.GetString("CbxDefShowQuantityCurveText");
        }
        #endregion

        #region 设置配置参数为默认值
        /// <summary>
        /// Fills only the six limit boxes. The function-config controls keep their values. Once the
        /// form is shown, each assignment also ticks the matching check box through TextChanged.
        /// </summary>
        private void SetDefConfigValue() {
            tbxMaxChlCount.Text     = DEF_MAX_CHL_COUNT.ToString();
            tbxMaxCurveCount.Text   = DEF_MAX_CURVE_COUNT.ToString();
            tbxPageCount.Text       = DEF_PAGE_COUNT.ToString();
            tbxReportRecord.Text    = DEF_MAX_REPORT_RECORD.ToString();
            tbxToExcel.Text         = DEF_MAX_TO_EXCEL.ToString();
            tbxMaxExcelPageCount.Text   = DEF_MAXEXCEL_PAGE_COUNT.ToString();
        }
        #endregion

        #region 配置项输入数据的类型检查与数值校验
        /// <summary>
        /// Character 8 is backspace. Any other key that is not a digit is swallowed, so the box can
        /// only be typed into with digits and deleted from. Text that arrives by other means is
        /// still handled by the Leave check, which resets unparsable text.
        /// </summary>
        private void tbxMaxChlCount_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar != 8 && !Char.IsDigit(e.KeyChar)) {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Validates on focus loss, in the same way as the five other Leave handlers. Empty or
        /// unparsable text, or a number too big for Int32, makes Convert.ToInt32 throw; the catch
        /// then restores the default. Leading zeros are dropped by writing the value back, so
        /// "0016" becomes "16".
        /// </summary>
        private void tbxMaxChlCount_Leave(object sender, EventArgs e) {
            if (_FORM_INIT) {
                return;
            }

            try {
                Int32 Value = Convert.ToInt32(tbxMaxChlCount.Text.Trim());

                // The warning does not correct the value. For example, 40 shows the message but
                // stays 40. Only values below 1 are replaced: 0 shows the message and then becomes
                // 16.
                if (Value < 1 || Value > 32) {
                    MessageBox.Show(m_Rm.GetString("MsgMaxChlCount"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                if (Value < 1) {
                    tbxMaxChlCount.Text = DEF_MAX_CHL_COUNT.ToString();
                }
                else {
                    tbxMaxChlCount.Text = Value.ToString();
                }
            }
            catch {
                tbxMaxChlCount.Text = DEF_MAX_CHL_COUNT.ToString();
            }
        }

        private void tbxMaxCurveCount_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar != 8 && !Char.IsDigit(e.KeyChar)) {
                e.Handled = true;
            }
        }

        private void tbxMaxCurveCount_Leave(object sender, EventArgs e) {
            if (_FORM_INIT) {
                return;
            }

            try {
                Int32 Value = Convert.ToInt32(tbxMaxCurveCount.Text.Trim());

                // The allowed range here is 20000–80000. A value such as 100000 is warned about
                // but kept; a value below 1 is replaced by 60000.
                if (Value < 20000 || Value > 80000) {
                    MessageBox.Show(m_Rm.GetString("MsgMaxCurveCount"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                if (Value < 1) {
                    tbxMaxCurveCount.Text = DEF_MAX_CURVE_COUNT.ToString();
                }
                else {
                    tbxMaxCurveCount.Text = Value.ToString();
                }
            }
            catch {
                tbxMaxCurveCount.Text = DEF_MAX_CURVE_COUNT.ToString();
            }
        }

        private void tbxPageCount_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar != 8 && !Char.IsDigit(e.KeyChar)) {
                e.Handled = true;
            }
        }

        private void tbxPageCount_Leave(object sender, EventArgs e) {
            if (_FORM_INIT) {
                return;
            }

            try {
                Int32 Value = Convert.ToInt32(tbxPageCount.Text.Trim());

                // The allowed range here is 1800–60000. Writing the value back fires TextChanged,
                // which ticks cbxPageCount even if the text did not change in content.
                if (Value < 1800 || Value > 60000) {
                    MessageBox.Show(m_Rm.GetString("MsgPageCount"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                if (Value < 1) {
                    tbxPageCount.Text = DEF_PAGE_COUNT.ToString();
                }
                else {
                    tbxPageCount.Text = Value.ToString();
                }
            }
            catch {
                tbxPageCount.Text = DEF_PAGE_COUNT.ToString();
            }
        }

        private void tbxReportRecord_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar != 8 && !Char.IsDigit(e.KeyChar)) {
                e.Handled = true;
            }
        }

        private void tbxReportRecord_Leave(object sender, EventArgs e) {
            if (_FORM_INIT) {
                return;
            }

            try {
                Int32 Value = Convert.ToInt32(tbxReportRecord.Text.Trim());

                // The allowed range here is 100000–600000. A value below 1 falls back to 320000.
                if (Value < 100000 || Value > 600000) {
                    MessageBox.Show(m_Rm.GetString("MsgMaxReportRecord"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                if (Value < 1) {
                    tbxReportRecord.Text = DEF_MAX_REPORT_RECORD.ToString();
                }
                else {
                    tbxReportRecord.Text = Value.ToString();
                }
            }
            catch {
                tbxReportRecord.Text = DEF_MAX_REPORT_RECORD.ToString();
            }
        }

        private void tbxToExcel_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar != 8 && !Char.IsDigit(e.KeyChar)) {
                e.Handled = true;
            }
        }

        private void tbxToExcel_Leave(object sender, EventArgs e) {
            if (_FORM_INIT) {
                return;
            }

            try {
                Int32 Value = Convert.ToInt32(tbxToExcel.Text.Trim());

                // The allowed range here is 300000–3000000. Values above Int32's maximum never
                // reach this test; they throw and become 1800000.
                if (Value < 300000 || Value > 3000000) {
                    MessageBox.Show(m_Rm.GetString("MsgMaxToExcel"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                if (Value < 1) {
                    tbxToExcel.Text = DEF_MAX_TO_EXCEL.ToString();
                }
                else {
                    tbxToExcel.Text = Value.ToString();
                }
            }
            catch {
                tbxToExcel.Text = DEF_MAX_TO_EXCEL.ToString();
            }
        }

        private void tbxMaxExcelPageCount_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar != 8 && !Char.IsDigit(e.KeyChar)) {
                e.Handled = true;
            }
        }

        private void tbxMaxExcelPageCount_Leave(object sender, EventArgs e) {
            if (_FORM_INIT) {
                return;
            }

            try {
                Int32 Value = Convert.ToInt32(tbxMaxExcelPageCount.Text.Trim());

                // The allowed range here is 60000–600000. The default of 65535 is itself inside
                // that range.
                if (Value < 60000 || Value > 600000) {
                    MessageBox.Show(m_Rm.GetString("MsgMaxExcelPageCount"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                if (Value < 1) {
                    tbxMaxExcelPageCount.Text = DEF_MAXEXCEL_PAGE_COUNT.ToString();
                }
                else {
                    tbxMaxExcelPageCount.Text = Value.ToString();
                }
            }
            catch {
                tbxMaxExcelPageCount.Text = DEF_MAXEXCEL_PAGE_COUNT.ToString();
            }
        }
        #endregion

        #region 关闭窗体
        /// <summary>
        /// Used both by the close button and at the end of the two save handlers. It closes the
        /// form and then releases it, so the instance cannot be shown again.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e) {
            this.Close();
            this.Dispose();
        }
        #endregion

        #region 保存配置参数
        /// <summary>
        /// Saves only the limits whose check boxes are ticked. Each one is written both to the
        /// config file's appSettings and to the application settings, and then the form closes. Any
        /// exception leads to the error message and a reset of all six boxes to their defaults.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            try {
                #region 验证用户为输入
                // Typing in a box ticks its check box, so this message appears only when the user
                // changed nothing and ticked nothing.
                if (!cbxMaxChlCount.Checked &&
                    !cbxMaxCurveCount.Checked &&
                    !cbxPageCount.Checked &&
                    !cbxReportRecord.Checked &&
                    !cbxToExcel.Checked &&
                    !cbxMaxExcelPageCount.Checked) {
                    MessageBox.Show(m_Rm.GetString("MsgNoCbxChecked"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                #endregion

                #region 如果从配置项
                ExeConfigurationFileMap FileMap = new ExeConfigurationFileMap();
                // The config file is located next to the running executable, under a fixed file
                // name rather than one derived from the actual executable.
                FileMap.ExeConfigFilename = Application.StartupPath + "\\ObdaVik.EXE.config";
                Configuration Config = ConfigurationManager.OpenMappedExeConfiguration(FileMap, ConfigurationUserLevel.None);

                AppSettingsSection Section = (AppSettingsSection)Config.GetSection("appSettings");
                // An indexer lookup for a key that is not in the file returns null, so setting its
                // Value throws and the catch below runs. The same happens if the text cannot be
                // converted to Int32.
                if (cbxMaxChlCount.Checked) {
                    Section.Settings["MaxChlCount"].Value   = tbxMaxChlCount.Text.Trim();
                    ObdaVik.WinForm.Properties.Settings.Default.MaxChlCount = Convert.ToInt32(tbxMaxChlCount.Text.Trim());
                }
                if (cbxMaxCurveCount.Checked) {
                    Section.Settings["MaxCurveCount"].Value = tbxMaxCurveCount.Text.Trim();
                    ObdaVik.WinForm.Properties.Settings.Default.MaxCurveCount = Convert.ToInt32(tbxMaxCurveCount.Text.Trim());
                }
                if (cbxPageCount.Checked) {
                    Section.Settings["PageCount"].Value     = tbxPageCount.Text.Trim();
                    ObdaVik.WinForm.Properties.Settings.Default.PageCount = Convert.ToInt32(tbxPageCount.Text.Trim());
                }
                if (cbxReportRecord.Checked) {
                    Section.Settings["ReportRecord"].Value  = tbxReportRecord.Text.Trim();
                    ObdaVik.WinForm.Properties.Settings.Default.ReportRecord = Convert.ToInt32(tbxReportRecord.Text.Trim());
                }
                if (cbxToExcel.Checked) {
                    Section.Settings["ToExcel"].Value       = tbxToExcel.Text.Trim();
                    ObdaVik.WinForm.Properties.Settings.Default.ToExcel = Convert.ToInt32(tbxToExcel.Text.Trim());
                }
                if (cbxMaxExcelPageCount.Checked) {
                    Section.Settings["MaxExcelPageCount"].Value = tbxMaxExcelPageCount.Text.Trim();
                    ObdaVik.WinForm.Properties.Settings.Default.MaxExcelPageCount = Convert.ToInt32(tbxMaxExcelPageCount.Text.Trim());
                }

                // The config file is written only if every checked item succeeded.
                // Settings.Default values assigned before an exception remain changed in memory
                // but are not saved by this method.
                Config.Save();
                ObdaVik.WinForm.Properties.Settings.Default.Save();
                #endregion

                MessageBox.Show(m_Rm.GetString("MsgSetSuccess"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                btnClose_Click(sender, e);
            }
            catch {
                MessageBox.Show(m_Rm.GetString("MsgSetError"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // After a failure, all six check boxes are ticked and the boxes show the defaults.
                // Pressing OK again would then try to save the defaults.
                btnShowDefault_Click(sender, e);
            }
        }

        /// <summary>
        /// Ticking all boxes means a following OK saves all six defaults. SetDefConfigValue would
        /// tick them anyway through TextChanged once the form is shown.
        /// </summary>
        private void btnShowDefault_Click(object sender, EventArgs e) {
            SetCbxAllSelected();
            SetDefConfigValue();
        }

        private void SetCbxAllSelected() {
            cbxMaxChlCount.Checked      = true;
            cbxMaxCurveCount.Checked    = true;
            cbxPageCount.Checked        = true;
            cbxReportRecord.Checked     = true;
            cbxToExcel.Checked          = true;
            cbxMaxExcelPageCount.Checked= true;
        }

        /// <summary>
        /// Fires once, after the constructor's loading has finished. From here on, edits tick check
        /// boxes and Leave checks run.
        /// </summary>
        private void FrmConfigSetting_Shown(object sender, EventArgs e) {
            _FORM_INIT = false;
        }
        #endregion

        #region 界面设置变化事件
        /// <summary>
        /// Typing, a Leave correction or a default reset all count as a change. Each one marks this
        /// limit for saving on OK; unticking is left to the user.
        /// </summary>
        private void tbxMaxChlCount_TextChanged(object sender, EventArgs e) {
            if (!_FORM_INIT) {
                cbxMaxChlCount.Checked = true;
            }
        }

        private void tbxMaxCurveCount_TextChanged(object sender, EventArgs e) {
            if (!_FORM_INIT) {
                cbxMaxCurveCount.Checked = true;
            }
        }

        private void tbxPageCount_TextChanged(object sender, EventArgs e) {
            if (!_FORM_INIT) {
                cbxPageCount.Checked = true;
            }
        }

        private void tbxReportRecord_TextChanged(object sender, EventArgs e) {
            if (!_FORM_INIT) {
                cbxReportRecord.Checked = true;
            }
        }

        private void tbxToExcel_TextChanged(object sender, EventArgs e) {
            if (!_FORM_INIT) {
                cbxToExcel.Checked = true;
            }
        }

        private void tbxMaxExcelPageCount_TextChanged(object sender, EventArgs e) {
            if (!_FORM_INIT) {
                cbxMaxExcelPageCount.Checked = true;
            }
        }

        #endregion

        #region 功能配置
        /// <summary>
        /// Stores the chart options only in the application settings, not in the config file's
        /// appSettings. Unlike OK, it writes every option whether or not it changed, and it needs
        /// no check box.
        /// </summary>
        private void btnFunctionSet_Click(object sender, EventArgs e) {
            ObdaVik.WinForm.Properties.Settings.Default.IsCurveMerge  = cbxIsCurveMerge.Checked;
            ObdaVik.WinForm.Properties.Settings.Default.IsEnableVZoom = cbxIsEnableVZoom.Checked;
            ObdaVik.WinForm.Properties.Settings.Default.IsDefShowQuantityCurve = cbxDefShowQuantityCurve.Checked;
            // The Y range is read only when the fixed quantity is enabled. When it is disabled,
            // the stored range is left as it was.
            if (cbxUsedFixedMulY.Checked) {
                ObdaVik.WinForm.Properties.Settings.Default.IsUsedFixedMulY = true;
                try {
                    // A parse failure is swallowed. If YMax parses but YMin does not, only YMax is
                    // updated. For example, "150" and "x" store 150 and keep the old minimum.
                    ObdaVik.WinForm.Properties.Settings.Default.QuantitiesYMax = Double.Parse(tbxYMax.Text.Trim());
                    ObdaVik.WinForm.Properties.Settings.Default.QuantitiesYMin = Double.Parse(tbxYMin.Text.Trim());
                }
                catch { }
            } else {
                ObdaVik.WinForm.Properties.Settings.Default.IsUsedFixedMulY = false;
            }
            ObdaVik.WinForm.Properties.Settings.Default.Save();

            // Refreshing the boxes from the settings shows what was actually stored. Any text that
            // failed to parse is replaced by the previous value before the form closes.
            tbxYMax.Text    = ObdaVik.WinForm.Properties.Settings.Default.QuantitiesYMax.ToString();
            tbxYMin.Text    = ObdaVik.WinForm.Properties.Settings.Default.QuantitiesYMin.ToString();

            MessageBox.Show(m_Rm.GetString("MsgSetSuccess"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            btnClose_Click(sender, e);
        }
        #endregion
    }
}
