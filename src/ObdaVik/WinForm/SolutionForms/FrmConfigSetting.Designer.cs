namespace ObdaVik.WinForm.SolutionForms
{
    partial class FrmConfigSetting
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.GroupRange = new System.Windows.Forms.GroupBox();
            this.cbxMaxExcelPageCount = new System.Windows.Forms.CheckBox();
            this.cbxPageCount = new System.Windows.Forms.CheckBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.cbxReportRecord = new System.Windows.Forms.CheckBox();
            this.cbxToExcel = new System.Windows.Forms.CheckBox();
            this.cbxMaxChlCount = new System.Windows.Forms.CheckBox();
            this.cbxMaxCurveCount = new System.Windows.Forms.CheckBox();
            this.tbxMaxExcelPageCount = new System.Windows.Forms.TextBox();
            this.tbxPageCount = new System.Windows.Forms.TextBox();
            this.tbxReportRecord = new System.Windows.Forms.TextBox();
            this.tbxToExcel = new System.Windows.Forms.TextBox();
            this.tbxMaxChlCount = new System.Windows.Forms.TextBox();
            this.tbxMaxCurveCount = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnShowDefault = new System.Windows.Forms.Button();
            this.cbxIsCurveMerge = new System.Windows.Forms.CheckBox();
            this.cbxIsEnableVZoom = new System.Windows.Forms.CheckBox();
            this.gbxFunctionConfig = new System.Windows.Forms.GroupBox();
            this.cbxDefShowQuantityCurve = new System.Windows.Forms.CheckBox();
            this.lblYMin = new System.Windows.Forms.Label();
            this.lblYMax = new System.Windows.Forms.Label();
            this.btnFunctionSet = new System.Windows.Forms.Button();
            this.tbxYMin = new System.Windows.Forms.TextBox();
            this.tbxYMax = new System.Windows.Forms.TextBox();
            this.cbxUsedFixedMulY = new System.Windows.Forms.CheckBox();
            this.GroupRange.SuspendLayout();
            this.gbxFunctionConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupRange
            // 
            this.GroupRange.Controls.Add(this.cbxMaxExcelPageCount);
            this.GroupRange.Controls.Add(this.cbxPageCount);
            this.GroupRange.Controls.Add(this.btnClose);
            this.GroupRange.Controls.Add(this.cbxReportRecord);
            this.GroupRange.Controls.Add(this.cbxToExcel);
            this.GroupRange.Controls.Add(this.cbxMaxChlCount);
            this.GroupRange.Controls.Add(this.cbxMaxCurveCount);
            this.GroupRange.Controls.Add(this.tbxMaxExcelPageCount);
            this.GroupRange.Controls.Add(this.tbxPageCount);
            this.GroupRange.Controls.Add(this.tbxReportRecord);
            this.GroupRange.Controls.Add(this.tbxToExcel);
            this.GroupRange.Controls.Add(this.tbxMaxChlCount);
            this.GroupRange.Controls.Add(this.tbxMaxCurveCount);
            this.GroupRange.Location = new System.Drawing.Point(12, 12);
            this.GroupRange.Name = "GroupRange";
            this.GroupRange.Size = new System.Drawing.Size(413, 296);
            this.GroupRange.TabIndex = 1;
            this.GroupRange.TabStop = false;
            this.GroupRange.Text = "配置参数设定：";
            // 
            // cbxMaxExcelPageCount
            // 
            this.cbxMaxExcelPageCount.AutoSize = true;
            this.cbxMaxExcelPageCount.Location = new System.Drawing.Point(36, 185);
            this.cbxMaxExcelPageCount.Name = "cbxMaxExcelPageCount";
            this.cbxMaxExcelPageCount.Size = new System.Drawing.Size(138, 16);
            this.cbxMaxExcelPageCount.TabIndex = 11;
            this.cbxMaxExcelPageCount.Text = "Excel单页最大记录数";
            this.cbxMaxExcelPageCount.UseVisualStyleBackColor = true;
            // 
            // cbxPageCount
            // 
            this.cbxPageCount.AutoSize = true;
            this.cbxPageCount.Location = new System.Drawing.Point(36, 71);
            this.cbxPageCount.Name = "cbxPageCount";
            this.cbxPageCount.Size = new System.Drawing.Size(120, 16);
            this.cbxPageCount.TabIndex = 5;
            this.cbxPageCount.Text = "曲线一屏显示记录";
            this.cbxPageCount.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(285, 264);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 14;
            this.btnClose.TabStop = false;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // cbxReportRecord
            // 
            this.cbxReportRecord.AutoSize = true;
            this.cbxReportRecord.Location = new System.Drawing.Point(36, 109);
            this.cbxReportRecord.Name = "cbxReportRecord";
            this.cbxReportRecord.Size = new System.Drawing.Size(132, 16);
            this.cbxReportRecord.TabIndex = 7;
            this.cbxReportRecord.Text = "数据搜索最大记录数";
            this.cbxReportRecord.UseVisualStyleBackColor = true;
            // 
            // cbxToExcel
            // 
            this.cbxToExcel.AutoSize = true;
            this.cbxToExcel.Location = new System.Drawing.Point(36, 147);
            this.cbxToExcel.Name = "cbxToExcel";
            this.cbxToExcel.Size = new System.Drawing.Size(138, 16);
            this.cbxToExcel.TabIndex = 9;
            this.cbxToExcel.Text = "Excel导出最大记录数";
            this.cbxToExcel.UseVisualStyleBackColor = true;
            // 
            // cbxMaxChlCount
            // 
            this.cbxMaxChlCount.AutoSize = true;
            this.cbxMaxChlCount.Location = new System.Drawing.Point(36, 33);
            this.cbxMaxChlCount.Name = "cbxMaxChlCount";
            this.cbxMaxChlCount.Size = new System.Drawing.Size(108, 16);
            this.cbxMaxChlCount.TabIndex = 1;
            this.cbxMaxChlCount.Text = "最大显示通道数";
            this.cbxMaxChlCount.UseVisualStyleBackColor = true;
            // 
            // cbxMaxCurveCount
            // 
            this.cbxMaxCurveCount.AutoSize = true;
            this.cbxMaxCurveCount.Location = new System.Drawing.Point(36, 223);
            this.cbxMaxCurveCount.Name = "cbxMaxCurveCount";
            this.cbxMaxCurveCount.Size = new System.Drawing.Size(132, 16);
            this.cbxMaxCurveCount.TabIndex = 3;
            this.cbxMaxCurveCount.Text = "压缩显示最大记录数";
            this.cbxMaxCurveCount.UseVisualStyleBackColor = true;
            // 
            // tbxMaxExcelPageCount
            // 
            this.tbxMaxExcelPageCount.Location = new System.Drawing.Point(260, 182);
            this.tbxMaxExcelPageCount.Name = "tbxMaxExcelPageCount";
            this.tbxMaxExcelPageCount.Size = new System.Drawing.Size(100, 21);
            this.tbxMaxExcelPageCount.TabIndex = 12;
            this.tbxMaxExcelPageCount.Text = "65535";
            this.tbxMaxExcelPageCount.TextChanged += new System.EventHandler(this.tbxMaxExcelPageCount_TextChanged);
            this.tbxMaxExcelPageCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxMaxExcelPageCount_KeyPress);
            this.tbxMaxExcelPageCount.Leave += new System.EventHandler(this.tbxMaxExcelPageCount_Leave);
            // 
            // tbxPageCount
            // 
            this.tbxPageCount.Location = new System.Drawing.Point(260, 68);
            this.tbxPageCount.Name = "tbxPageCount";
            this.tbxPageCount.Size = new System.Drawing.Size(100, 21);
            this.tbxPageCount.TabIndex = 6;
            this.tbxPageCount.Text = "1800";
            this.tbxPageCount.TextChanged += new System.EventHandler(this.tbxPageCount_TextChanged);
            this.tbxPageCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxPageCount_KeyPress);
            this.tbxPageCount.Leave += new System.EventHandler(this.tbxPageCount_Leave);
            // 
            // tbxReportRecord
            // 
            this.tbxReportRecord.Location = new System.Drawing.Point(260, 106);
            this.tbxReportRecord.Name = "tbxReportRecord";
            this.tbxReportRecord.Size = new System.Drawing.Size(100, 21);
            this.tbxReportRecord.TabIndex = 8;
            this.tbxReportRecord.Text = "65535";
            this.tbxReportRecord.TextChanged += new System.EventHandler(this.tbxReportRecord_TextChanged);
            this.tbxReportRecord.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxReportRecord_KeyPress);
            this.tbxReportRecord.Leave += new System.EventHandler(this.tbxReportRecord_Leave);
            // 
            // tbxToExcel
            // 
            this.tbxToExcel.Location = new System.Drawing.Point(260, 144);
            this.tbxToExcel.Name = "tbxToExcel";
            this.tbxToExcel.Size = new System.Drawing.Size(100, 21);
            this.tbxToExcel.TabIndex = 10;
            this.tbxToExcel.Text = "655350";
            this.tbxToExcel.TextChanged += new System.EventHandler(this.tbxToExcel_TextChanged);
            this.tbxToExcel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxToExcel_KeyPress);
            this.tbxToExcel.Leave += new System.EventHandler(this.tbxToExcel_Leave);
            // 
            // tbxMaxChlCount
            // 
            this.tbxMaxChlCount.Location = new System.Drawing.Point(260, 30);
            this.tbxMaxChlCount.Name = "tbxMaxChlCount";
            this.tbxMaxChlCount.Size = new System.Drawing.Size(100, 21);
            this.tbxMaxChlCount.TabIndex = 2;
            this.tbxMaxChlCount.Text = "16";
            this.tbxMaxChlCount.TextChanged += new System.EventHandler(this.tbxMaxChlCount_TextChanged);
            this.tbxMaxChlCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxMaxChlCount_KeyPress);
            this.tbxMaxChlCount.Leave += new System.EventHandler(this.tbxMaxChlCount_Leave);
            // 
            // tbxMaxCurveCount
            // 
            this.tbxMaxCurveCount.Location = new System.Drawing.Point(260, 220);
            this.tbxMaxCurveCount.Name = "tbxMaxCurveCount";
            this.tbxMaxCurveCount.Size = new System.Drawing.Size(100, 21);
            this.tbxMaxCurveCount.TabIndex = 4;
            this.tbxMaxCurveCount.Text = "60000";
            this.tbxMaxCurveCount.TextChanged += new System.EventHandler(this.tbxMaxCurveCount_TextChanged);
            this.tbxMaxCurveCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxMaxCurveCount_KeyPress);
            this.tbxMaxCurveCount.Leave += new System.EventHandler(this.tbxMaxCurveCount_Leave);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(193, 276);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "设置";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnShowDefault
            // 
            this.btnShowDefault.Location = new System.Drawing.Point(69, 276);
            this.btnShowDefault.Name = "btnShowDefault";
            this.btnShowDefault.Size = new System.Drawing.Size(99, 23);
            this.btnShowDefault.TabIndex = 15;
            this.btnShowDefault.Text = "显示默认值";
            this.btnShowDefault.UseVisualStyleBackColor = true;
            this.btnShowDefault.Click += new System.EventHandler(this.btnShowDefault_Click);
            // 
            // cbxIsCurveMerge
            // 
            this.cbxIsCurveMerge.AutoSize = true;
            this.cbxIsCurveMerge.Location = new System.Drawing.Point(201, 29);
            this.cbxIsCurveMerge.Name = "cbxIsCurveMerge";
            this.cbxIsCurveMerge.Size = new System.Drawing.Size(138, 16);
            this.cbxIsCurveMerge.TabIndex = 13;
            this.cbxIsCurveMerge.Text = "多Y轴曲线按单位合并";
            this.cbxIsCurveMerge.UseVisualStyleBackColor = true;
            // 
            // cbxIsEnableVZoom
            // 
            this.cbxIsEnableVZoom.AutoSize = true;
            this.cbxIsEnableVZoom.Location = new System.Drawing.Point(201, 62);
            this.cbxIsEnableVZoom.Name = "cbxIsEnableVZoom";
            this.cbxIsEnableVZoom.Size = new System.Drawing.Size(114, 16);
            this.cbxIsEnableVZoom.TabIndex = 14;
            this.cbxIsEnableVZoom.Text = "允许Y轴拖拽放大";
            this.cbxIsEnableVZoom.UseVisualStyleBackColor = true;
            // 
            // gbxFunctionConfig
            // 
            this.gbxFunctionConfig.Controls.Add(this.cbxDefShowQuantityCurve);
            this.gbxFunctionConfig.Controls.Add(this.lblYMin);
            this.gbxFunctionConfig.Controls.Add(this.lblYMax);
            this.gbxFunctionConfig.Controls.Add(this.btnFunctionSet);
            this.gbxFunctionConfig.Controls.Add(this.tbxYMin);
            this.gbxFunctionConfig.Controls.Add(this.tbxYMax);
            this.gbxFunctionConfig.Controls.Add(this.cbxUsedFixedMulY);
            this.gbxFunctionConfig.Controls.Add(this.cbxIsCurveMerge);
            this.gbxFunctionConfig.Controls.Add(this.cbxIsEnableVZoom);
            this.gbxFunctionConfig.Location = new System.Drawing.Point(12, 322);
            this.gbxFunctionConfig.Name = "gbxFunctionConfig";
            this.gbxFunctionConfig.Size = new System.Drawing.Size(413, 161);
            this.gbxFunctionConfig.TabIndex = 16;
            this.gbxFunctionConfig.TabStop = false;
            this.gbxFunctionConfig.Text = "功能配置：";
            // 
            // cbxDefShowQuantityCurve
            // 
            this.cbxDefShowQuantityCurve.AutoSize = true;
            this.cbxDefShowQuantityCurve.Location = new System.Drawing.Point(201, 99);
            this.cbxDefShowQuantityCurve.Name = "cbxDefShowQuantityCurve";
            this.cbxDefShowQuantityCurve.Size = new System.Drawing.Size(132, 16);
            this.cbxDefShowQuantityCurve.TabIndex = 20;
            this.cbxDefShowQuantityCurve.Text = "默认显示工程量曲线";
            this.cbxDefShowQuantityCurve.UseVisualStyleBackColor = true;
            // 
            // lblYMin
            // 
            this.lblYMin.AutoSize = true;
            this.lblYMin.Location = new System.Drawing.Point(22, 100);
            this.lblYMin.Name = "lblYMin";
            this.lblYMin.Size = new System.Drawing.Size(53, 12);
            this.lblYMin.TabIndex = 19;
            this.lblYMin.Text = "量程下限";
            // 
            // lblYMax
            // 
            this.lblYMax.AutoSize = true;
            this.lblYMax.Location = new System.Drawing.Point(22, 62);
            this.lblYMax.Name = "lblYMax";
            this.lblYMax.Size = new System.Drawing.Size(53, 12);
            this.lblYMax.TabIndex = 18;
            this.lblYMax.Text = "量程上限";
            // 
            // btnFunctionSet
            // 
            this.btnFunctionSet.Location = new System.Drawing.Point(285, 132);
            this.btnFunctionSet.Name = "btnFunctionSet";
            this.btnFunctionSet.Size = new System.Drawing.Size(75, 23);
            this.btnFunctionSet.TabIndex = 17;
            this.btnFunctionSet.Text = "设置";
            this.btnFunctionSet.UseVisualStyleBackColor = true;
            this.btnFunctionSet.Click += new System.EventHandler(this.btnFunctionSet_Click);
            // 
            // tbxYMin
            // 
            this.tbxYMin.Location = new System.Drawing.Point(88, 96);
            this.tbxYMin.Name = "tbxYMin";
            this.tbxYMin.Size = new System.Drawing.Size(77, 21);
            this.tbxYMin.TabIndex = 17;
            this.tbxYMin.Text = "0";
            // 
            // tbxYMax
            // 
            this.tbxYMax.Location = new System.Drawing.Point(88, 60);
            this.tbxYMax.Name = "tbxYMax";
            this.tbxYMax.Size = new System.Drawing.Size(77, 21);
            this.tbxYMax.TabIndex = 16;
            this.tbxYMax.Text = "100";
            // 
            // cbxUsedFixedMulY
            // 
            this.cbxUsedFixedMulY.AutoSize = true;
            this.cbxUsedFixedMulY.Location = new System.Drawing.Point(22, 29);
            this.cbxUsedFixedMulY.Name = "cbxUsedFixedMulY";
            this.cbxUsedFixedMulY.Size = new System.Drawing.Size(108, 16);
            this.cbxUsedFixedMulY.TabIndex = 15;
            this.cbxUsedFixedMulY.Text = "启用固定工程量";
            this.cbxUsedFixedMulY.UseVisualStyleBackColor = true;
            // 
            // FrmConfigSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(437, 496);
            this.Controls.Add(this.gbxFunctionConfig);
            this.Controls.Add(this.btnShowDefault);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.GroupRange);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmConfigSetting";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "参数设置";
            this.Shown += new System.EventHandler(this.FrmConfigSetting_Shown);
            this.GroupRange.ResumeLayout(false);
            this.GroupRange.PerformLayout();
            this.gbxFunctionConfig.ResumeLayout(false);
            this.gbxFunctionConfig.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox GroupRange;
        private System.Windows.Forms.TextBox tbxMaxCurveCount;
        private System.Windows.Forms.TextBox tbxMaxChlCount;
        private System.Windows.Forms.TextBox tbxToExcel;
        private System.Windows.Forms.TextBox tbxReportRecord;
        private System.Windows.Forms.TextBox tbxPageCount;
        private System.Windows.Forms.TextBox tbxMaxExcelPageCount;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.CheckBox cbxMaxExcelPageCount;
        private System.Windows.Forms.CheckBox cbxPageCount;
        private System.Windows.Forms.CheckBox cbxReportRecord;
        private System.Windows.Forms.CheckBox cbxToExcel;
        private System.Windows.Forms.CheckBox cbxMaxChlCount;
        private System.Windows.Forms.CheckBox cbxMaxCurveCount;
        private System.Windows.Forms.Button btnShowDefault;
        private System.Windows.Forms.CheckBox cbxIsCurveMerge;
        private System.Windows.Forms.CheckBox cbxIsEnableVZoom;
        private System.Windows.Forms.GroupBox gbxFunctionConfig;
        private System.Windows.Forms.Label lblYMax;
        private System.Windows.Forms.Button btnFunctionSet;
        private System.Windows.Forms.TextBox tbxYMin;
        private System.Windows.Forms.TextBox tbxYMax;
        private System.Windows.Forms.CheckBox cbxUsedFixedMulY;
        private System.Windows.Forms.Label lblYMin;
        private System.Windows.Forms.CheckBox cbxDefShowQuantityCurve;
    }
}
