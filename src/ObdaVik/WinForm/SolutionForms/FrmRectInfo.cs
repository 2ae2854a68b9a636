/*
 * Edits one meter's configuration: its name and storage path (read-only), series and model, meter
 * address, and either serial or Ethernet settings, then saves it to the meter config database
 * under that path. The first constructor serves creation from the add dialog. The second loads an
 * existing meter from the project manager and switches to modify mode. InitCombox must fill the
 * lookup lists from the history database before any stored value is selected, because loading sets
 * SelectedValue on those lists. isCreatRect decides at OK whether AddRecInfo or ModifyRecInfo
 * runs, and whether Cancel deletes the storage folder.
 */
using System;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Bll;
using Bll.HisCfg;
using Bll.MeterCfg;
using Model.DB;
using Model.DB.HisCfg;
using Model.DB.MeterCfg;
using Model.DB.ProjectCfg;

namespace ObdaVik.WinForm.SolutionForms
{
    public partial class FrmRectInfo : Form
    {
        private AppPara appPara = null;
        /// <summary>
        /// Creation path. frm and ProjectDb are kept so AddRecInfo can call frm.CreatRec(ProjectDb)
        /// and refresh the add dialog's tree. isCreatRect keeps its default of true, and the name
        /// shown is the project database name.
        /// </summary>
        public FrmRectInfo(FrmAddInstrument _frm,ModProjectDB _proDB,string RectPath)
        {
            InitializeComponent();
            frm = _frm;
            // m_R has to exist before InitCombox, because LoadResource takes every label text from
            // it.
            m_R = new ResourceManager(typeof(FrmRectInfo));
            InitCombox();
            ProjectDb = _proDB;
            tbpath.Text = RectPath;
            tbrectName.Text = _proDB.DBName;
            appPara = new AppPara();

        }

        /// <summary>
        /// Modify path. frm stays null here, so OK and Cancel leave any add dialog alone. The
        /// storage path is the project's ShmPath joined to the selected meter's DBDiscPath.
        /// </summary>
        public FrmRectInfo(ProManager.ProManager p_Manage, bool isCreat)
        {
            InitializeComponent();

            m_R = new ResourceManager(typeof(FrmRectInfo));
            InitCombox();
            tbpath.Text = p_Manage.ModProjectMain.ShmPath + p_Manage.MeterList[p_Manage.SelectIndex].ModProjectDB.DBDiscPath;
            tbrectName.Text = ((ModMeterInfo)p_Manage.MeterList[p_Manage.SelectIndex]).MeterName;

            // Binding the series list in GetRectType selects its first row, so this fills the
            // model list for that first series and then loads its picture.
            int TypeId = Convert.ToInt32(cmbSeriesRect.SelectedValue.ToString());
            GetRecVerison(TypeId);
            this.cmbRecVertion_SelectedIndexChanged(null, null);

            // GetMeterInfo sets the stored series, which rebinds the model list through
            // cmbSeriesRect_SelectedIndexChanged, and then sets the stored model. The picture is
            // loaded again because both may have changed.
            GetMeterInfo(((ModMeterInfo)p_Manage.MeterList[p_Manage.SelectIndex]).MeterName);
            this.cmbRecVertion_SelectedIndexChanged(null, null);
            // The argument is overwritten, so this constructor always opens the form in modify
            // mode, whatever the caller passes.
            isCreat = false;
            this.isCreatRect = isCreat;

        }
        /// <summary>
        /// The one record this form edits. GetMeterInfo replaces it in modify mode, and AddRecInfo
        /// and ModifyRecInfo fill it from the controls. The same instance is handed to FrmAdvance,
        /// so values set there are saved with it at OK.
        /// </summary>
        private ModMeterInfo ModMeterInfo = new ModMeterInfo();
        public bool isCreatRect = true;
        private ResourceManager m_R=null;
        /// <summary>
        /// The add dialog that opened this form; it stays null when the form is opened through the
        /// project manager.
        /// </summary>
        private FrmAddInstrument frm = null;
        private ModProjectDB ProjectDb = null;
        /// <summary>
        /// LoadResource runs first because GetRectType and GetParity pick the language from
        /// btnOK.Text, which LoadResource sets. A text of "OK" selects LanguageId 0, and the
        /// designer text 确定 selects 1.
        /// </summary>
        public void InitCombox()
        {
           LoadResource();
         
            GetRectType();
            GetCom();
            GetBandRate();
            GetParity();
            GetDataBits();
            GetStopBits();
            // The communication group starts hidden, which matches the designer default of "no
            // communication" being checked. CalFrmSize measures the form before that, while the
            // group still takes its place above the button panel.
            CalFrmSize();
            this.EnableGroup(false);
            
        }

        /// <summary>
        /// Hides the whole communication group and disables the advanced button together, so
        /// advanced settings are only reachable while a communication type is shown.
        /// </summary>
        public void EnableGroup(bool boolSate)
        {
            groupTranPara.Visible = boolSate;
            btnAdvance.Enabled = boolSate;
        }

        public void GetPortNumbers()
        {

        }
        /// <summary>
        /// FrmHeight is the full height and InitHeigh the collapsed one. Both are set once by
        /// CalFrmSize and later applied by the radio handlers.
        /// </summary>
        public int FrmHeight = 0;
        public int InitHeigh = 0;
        /// <summary>
        /// With the designer layout, panel1 sits at Y = 158 inside the flow panel, so the form
        /// shrinks by 158 - 10 = 148 pixels.
        /// </summary>
        public void CalFrmSize() {
            FrmHeight = this.Height;
            // Collapses the form by the button panel's offset in its parent, less 10 pixels: with
            // the communication group laid out above the panel, that offset is the group's place.
            // The full designer height is kept in FrmHeight, and the radio handlers switch between
            // the two heights.
            this.Height = this.Height - btnAdvance.Parent.Location.Y + 10;

            this.InitHeigh = this.Height;
        }

        /// <summary>
        /// Every caption comes from m_R by key. The default IP is set here too, so it shows in
        /// create mode; GetMeterInfo overwrites it in modify mode.
        /// </summary>
        public void LoadResource()
        {
            //1.窗体名称
            this.Text = m_R.GetString("RectInfo");
            //2.第一组，“仪表信息”
            groupRecInfo.Text = m_R.GetString("groupRecInfo");
            //2.1.label_仪表名
            this.lblRecName.Text = m_R.GetString("lbRecName");
            //2.2.label_仪表存储路径
            this.lblRecSavePath.Text = m_R.GetString("lbRecSavePath");
            //2.3.label_仪表系列
            this.lblRecSeri.Text = m_R.GetString("lbRecSeri");
            //2.4.label_仪表型号
            this.lblRecType.Text = m_R.GetString("lbRecType");

            this.GroupTranslate.Text = m_R.GetString("GroupTranslate");
            this.rdoCom.Text = m_R.GetString("radCom");
            this.rdoNet.Text = m_R.GetString("radNet");
            

            //3.第二组，“仪表组态”
            //3.1.groupbox_仪表组态
            this.groupTranPara.Text = m_R.GetString("groupTranPara");
            this.groupComPara.Text = m_R.GetString("groupComPara");
            // 3.1.1.label_仪表地址
            this.lb1RecAddr.Text = m_R.GetString("lbRecAddr");
            // 3.1.3.label_波特率
            this.lb1Baudrate.Text = m_R.GetString("lbBaudrate");
            // 3.1.5.label_数据位
            this.lb1DataBits.Text = m_R.GetString("lbDataBits");
            // 3.1.6.label_串口选择
            this.lb1ComPort.Text = m_R.GetString("lbComPort");
            // 3.1.7.label_CRC检验
            this.lb1CRC.Text = m_R.GetString("lbCRC");
            // 3.1.8.label_停止位
            this.lb1Stop.Text = m_R.GetString("lbStop");

            // 3.2.groupbox_高级设置
            this.GroupNetPara.Text = m_R.GetString("GroupNetPara");
            // 3.2.1.label_IP
            this.lblIPaddr.Text = m_R.GetString("lpIPaddr");
            // 3.2.3.label_Modbus
            this.lblModbus.Text = m_R.GetString("lbModbus");
            // 3.2.4.label_Rbus
            this.lblRbus.Text = m_R.GetString("lbRbus");


            //没有通讯
            this.rdoNoCom.Text = m_R.GetString("rdoNoCom");
            //4.button_上一步
            this.btnLast.Text = m_R.GetString("btnLast");
            //5.button_关闭
            this.btnClose.Text = m_R.GetString("btnClose");
            //6.button_确定
            this.btnOK.Text = m_R.GetString("btnOK");
            //7.button_高级设置
            this.btnAdvance.Text = m_R.GetString("btnAdvance");

            this.ipAddress.Text = "192.168.1.100";
        }
        /// <summary>
        /// Fills ModMeterInfo from the controls and asks the add dialog to create the meter
        /// storage. It then inserts the record into the database at ACCESS_DB_DEFCONN + path +
        /// METER_CONFIG_PATH and refreshes the add dialog's tree. Fields not set here keep what
        /// FrmAdvance or the defaults left.
        /// </summary>
        public void AddRecInfo()
        {
            ModMeterInfo.MeterName = this.tbrectName.Text;
            // The model id is looked up by series id and the model's display text, not by
            // cmbRecVertion.SelectedValue. Storing it narrows it through Int16, so only ids from
            // -32768 to 32767 keep their value; for example, 70000 would become 4464.
            int RedieTypeId = Bll.HisCfg.BllRecInfo.Instance().GetRecInfoTypeId(HIS_DB.GetHisSqlConn(), Convert.ToInt32(this.cmbSeriesRect.SelectedValue), this.cmbRecVertion.Text);
       
            ModMeterInfo.CommRednyId = 0;
            //仪表表类id
            ModMeterInfo.RecInfoId = (int)(Int16)RedieTypeId;
            //获取仪表地址
            ModMeterInfo.RecAddress = Convert.ToInt16(this.txtrectAddr.Text);
            //获取串口
            ModMeterInfo.CommPortNoId = (int)Convert.ToInt16(this.cmbCom.SelectedValue.ToString());
            // Each combo contributes its TypeId value, not its shown text, so the stored baud is a
            // type id, not a rate.
            ModMeterInfo.BaudRateId = Convert.ToInt16(this.cmbRectBaud.SelectedValue.ToString());
            ModMeterInfo.ParityId = Convert.ToInt16(this.cmbCRC.SelectedValue.ToString());
            ModMeterInfo.DataBitsId = Convert.ToInt16(this.cmbRectDatabit.SelectedValue.ToString());
            ModMeterInfo.StopBitId = (int)Convert.ToInt16(this.cmbStopBits.SelectedValue.ToString());
            ModMeterInfo.IPAddress = ipAddress.Text;
            ModMeterInfo.RBusPort = this.txtRbus.Text.ToString();
            // txtModBus is hidden by the designer, so it holds 502 or the value GetMeterInfo
            // loaded, unless the code changes it.
            ModMeterInfo.ModbusPort = Convert.ToInt32(this.txtModBus.Text.ToString());
            // Creation and modification times share one local "yyyy-MM-dd HH:mm:ss" string.
            ModMeterInfo.CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            ModMeterInfo.ModifyTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            ModMeterInfo.MeterState = 1;
            // Runs at OK, after any advanced dialog, so the 2 that btnAdvance_Click sets in create
            // mode is replaced by the interval for the shown baud text, e.g. GetSendInterval(9600,
            // 600). This happens whatever communication type is chosen.
            ModMeterInfo.DefSample = Convert.ToInt32(HISCurrFun.GetSendInterval(int.Parse(this.cmbRectBaud.Text), 600));
        
            // The three buttons share one group box, so only one branch applies: 0 for serial, 1
            // for Ethernet, -1 for none.
            if(rdoCom.Checked)
            {
                ModMeterInfo.CommTypeId = 0;
            }
            if (rdoNet.Checked)
            {
                ModMeterInfo.CommTypeId = 1;
            }
            if (rdoNoCom.Checked)
            {
                ModMeterInfo.CommTypeId = -1;
            }

            // The add dialog's creation step runs before the insert, which writes into the
            // database under tbpath.
            frm.CreatRec(ProjectDb);

            BllMeterInfo.Instance().Add(HIS_DB.ACCESS_DB_DEFCONN + this.tbpath.Text + HIS_DB.METER_CONFIG_PATH, ModMeterInfo);
            // The tree is refreshed only when the add dialog holds an ins; both display modes then
            // call FileClick.
            if(frm.ins!= null)
            {
                frm.ins.InitTreeViewList(frm._pro);
                if (Globle._ShowModel == 0)
                {
                    frm.ins.FileClick();
                }
                else
                {
                    frm.ins.FileClick();
                }
            }
        }
        /// <summary>
        /// 修改仪表组态文件
        /// </summary>
        public void ModifyRecInfo()
        {
             // Uses the same mapping as AddRecInfo, except that CreateTime and DefSample are left
             // as GetMeterInfo loaded them or FrmAdvance set them.
             ModMeterInfo.MeterName = this.tbrectName.Text;
            int RedieTypeId = Bll.HisCfg.BllRecInfo.Instance().GetRecInfoTypeId(HIS_DB.GetHisSqlConn(), Convert.ToInt32(this.cmbSeriesRect.SelectedValue), this.cmbRecVertion.Text);
            
            ModMeterInfo.CommRednyId = 0;
            //仪表表类id
            ModMeterInfo.RecInfoId =(int) (Int16)RedieTypeId;
            //获取仪表地址
            ModMeterInfo.RecAddress = Convert.ToInt16(this.txtrectAddr.Text);
            //获取串口
            ModMeterInfo.CommPortNoId = (int)Convert.ToInt16(this.cmbCom.SelectedValue.ToString());
            ModMeterInfo.BaudRateId = Convert.ToInt16(this.cmbRectBaud.SelectedValue.ToString());
            ModMeterInfo.ParityId = Convert.ToInt16(this.cmbCRC.SelectedValue.ToString());
            ModMeterInfo.DataBitsId = Convert.ToInt16(this.cmbRectDatabit.SelectedValue.ToString());
            ModMeterInfo.StopBitId = (int)Convert.ToInt16(this.cmbStopBits.SelectedValue.ToString());
            ModMeterInfo.IPAddress = ipAddress.Text;
            ModMeterInfo.RBusPort = this.txtRbus.Text.ToString();
            ModMeterInfo.ModbusPort = Convert.ToInt32(this.txtModBus.Text.ToString());
            ModMeterInfo.ModifyTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            ModMeterInfo.MeterState = 1;
            if (rdoCom.Checked)
            {
                ModMeterInfo.CommTypeId = 0;
            }
            if (rdoNet.Checked)
            {
                ModMeterInfo.CommTypeId = 1;
            }
            if (rdoNoCom.Checked)
            {
                ModMeterInfo.CommTypeId = -1;
            }

            // Update reports success as a bool, and each outcome shows its own resource message.
            if (BllMeterInfo.Instance().Update(HIS_DB.ACCESS_DB_DEFCONN + this.tbpath.Text + HIS_DB.METER_CONFIG_PATH, ModMeterInfo))
            {
                MessageBox.Show(m_R.GetString("MsgInfo"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show(m_R.GetString("MsgInfoErro"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk); 
            }
            // The form is hidden here; btnOK_Click then ends it through DialogResult.
            this.Visible = false;
        }

        /// <summary>
        /// 获取组态文件信息
        /// </summary>
        public void GetMeterInfo(string meterName)
        {


            // The lookup uses tbrectName.Text rather than the meterName parameter; the modify
            // constructor sets both from the same meter name.
            ModMeterInfo = BllMeterInfo.Instance().GetModel(HIS_DB.ACCESS_DB_DEFCONN + this.tbpath.Text + HIS_DB.METER_CONFIG_PATH, this.tbrectName.Text);//查找名称为MeterName的仪表；

            ModRecInfo mrec = Bll.HisCfg.BllRecInfo.Instance().GetModel(HIS_DB.GetHisSqlConn(), ModMeterInfo.RecInfoId);
            // If the stored model id is not found in the history database, a fixed fallback series
            // id and model name are shown instead.
            if (mrec == null)
            {
                mrec = new ModRecInfo();
                mrec.ClassId = 43;
                mrec.Name = "U6-200";
            }

            //仪表系列
            // ClassId is a short and the list's Id column an Int32: .NET's DataView converts the
            // value while finding it, Mono's ListControl compares with Equals and finds nothing,
            // so the value is given as the column's type.
            this.cmbSeriesRect.SelectedValue = (int)mrec.ClassId;//显示仪表系列；
            // This must come after the series is set, because changing the series rebinds this
            // list to that series' models.
            this.cmbRecVertion.Text = mrec.Name;//显示仪表版本；
            //仪表地址
            this.txtrectAddr.Text = ModMeterInfo.RecAddress.ToString();
            //串口选择
            this.cmbCom.SelectedValue = ModMeterInfo.CommPortNoId == 0 ? 1 : ModMeterInfo.CommPortNoId;
            this.cmbRectBaud.SelectedValue = ModMeterInfo.BaudRateId != 0 ? ModMeterInfo.BaudRateId : 1;
            this.cmbCRC.SelectedValue = ModMeterInfo.ParityId != 0 ? ModMeterInfo.ParityId : 0;
            this.cmbRectDatabit.SelectedValue = ModMeterInfo.DataBitsId != 0 ? ModMeterInfo.DataBitsId : 1;
            this.cmbStopBits.SelectedValue = ModMeterInfo.StopBitId == 0 ? 1: ModMeterInfo.StopBitId;
            
            // An empty stored IP is replaced, so the IP control never receives an empty string
            // from here.
            if (ModMeterInfo.IPAddress == "")
            {
                ModMeterInfo.IPAddress = "192.168.1.1";
            }

            ipAddress.Text = ModMeterInfo.IPAddress;
            // Ports stored as 0 show the designer defaults 32760 and 502, the same values the
            // Leave handlers restore.
            this.txtRbus.Text = ModMeterInfo.RBusPort.ToString() == "0" ? "32760": ModMeterInfo.RBusPort.ToString();
            this.txtModBus.Text = ModMeterInfo.ModbusPort.ToString() == "0"?"502":ModMeterInfo.ModbusPort.ToString();
         
            // Checking a button fires its CheckedChanged handler, which shows the matching group
            // and resizes the form. Any other CommTypeId leaves the designer default of no
            // communication checked.
            if (ModMeterInfo.CommTypeId == 0)
            {
                rdoCom.Checked = true;
            }
            if (ModMeterInfo.CommTypeId == 1)
            {
                rdoNet.Checked = true;
            }
            if (ModMeterInfo.CommTypeId == -1)
            {
                rdoNoCom.Checked = true;
            }
        }

        public void GetRecVerison(int TypeId)
        {

            // Lists the models of one series whose State is not 1, with columns Id and Name.
            // TypeId is an int, so the filter holds only digits.
            DataTable dbTransfer = BllRecInfo.Instance().GetSelectList(HIS_DB.GetHisSqlConn(), 0, "Id,Name", "State<>1 and ClassId=" + TypeId.ToString(), "");
            if (dbTransfer.Rows.Count > 0)
            {
                this.cmbRecVertion.DisplayMember = "Name";
                this.cmbRecVertion.ValueMember = "Id";
                this.cmbRecVertion.DataSource = dbTransfer;
            }
            else
            {
                // With no rows the list is unbound and empty, and
                // cmbRecVertion_SelectedIndexChanged then falls into its catch and shows NULL.png.
                this.cmbRecVertion.DisplayMember = "Name";
                this.cmbRecVertion.ValueMember = "Id";
                this.cmbRecVertion.DataSource = null;
            }
        }
        /// <summary>
        /// Loads the series in the language chosen by btnOK's text. If there are no rows the list
        /// stays unbound and empty.
        /// </summary>
        public void GetRectType()
        {

            int semNumber = 1;
            if (this.btnOK.Text == "OK")
            {
                semNumber = 0;
            }
            else
            {
                semNumber = 1;
            }

            DataTable dbTransfer = Bll.Base.HisCfg.BllRecClass.Instance().GetSelectList(HIS_DB.GetHisSqlConn(), 0, "", "LanguageId=" + semNumber.ToString(), "");
            if (dbTransfer.Rows.Count > 0)
            {
                this.cmbSeriesRect.DisplayMember = "ClassName";
                this.cmbSeriesRect.ValueMember = "Id";
                this.cmbSeriesRect.DataSource = dbTransfer;
            }

        }

        public void GetCom()
        {
            // Lists all port types, showing CommPortNoName and using TypeId as the value.
            DataTable dbCom = BllCommPortNoType.Instance().GetSelectList(HIS_DB.GetHisSqlConn(), 0, "", "", "");
            if (dbCom.Rows.Count > 0)
            {
                this.cmbCom.DisplayMember = "CommPortNoName";
                this.cmbCom.ValueMember = "TypeId";
                this.cmbCom.DataSource = dbCom;
            }
        }

        public void GetBandRate()
        {
            // Lists baud rows by Id descending, so SelectedIndex 4 is the fifth-highest Id and the
            // table must have at least five rows. Without rows the designer items stay in place,
            // and index 4 is "115200".
            DataTable dtTemp = BllBaudRateType.Instance().GetSelectList(HIS_DB.GetHisSqlConn(), 0, "", "", "Id desc");
            if (dtTemp.Rows.Count > 0)
            {
                this.cmbRectBaud.DisplayMember = "BaudRateName";
                this.cmbRectBaud.ValueMember = "TypeId";
                this.cmbRectBaud.DataSource = dtTemp;

            }
            // Setting the index raises cmbRectBaud_SelectedIndexChanged; at that point the serial
            // button is unchecked, so DefSample is not touched.
            this.cmbRectBaud.SelectedIndex = 4;
        }

        public void GetParity()
        {
            int semNumber = 1;
            if (this.btnOK.Text == "OK")
            {
                semNumber = 0;
            }
            else
            {
                semNumber = 1;
            }

            // Parity names follow the same LanguageId rule as the series list.
            DataTable dtTemp = BllParityType.Instance().GetSelectList(HIS_DB.GetHisSqlConn(), 0, "", "LanguageId=" + semNumber.ToString(),"");
            if (dtTemp.Rows.Count > 0)
            {
                this.cmbCRC.DisplayMember = "ParityName";
                this.cmbCRC.ValueMember = "TypeId";
                this.cmbCRC.DataSource = dtTemp;

            }
        }
        public void GetDataBits()
        {
            DataTable dtTemp = Bll.Base.HisCfg.BllDataBitsType.Instance().GetSelectList(HIS_DB.GetHisSqlConn(), 0, "", "", "");
            if (dtTemp.Rows.Count > 0)
            {
                this.cmbRectDatabit.DisplayMember = "DataBitsName";
                this.cmbRectDatabit.ValueMember = "TypeId";
                this.cmbRectDatabit.DataSource = dtTemp;

            }
            // Selects the first row, so the data bits table must return at least one row.
            this.cmbRectDatabit.SelectedIndex = 0;
        }
        public void GetStopBits()
        {
            // No index is set here; binding selects the first row.
            DataTable dtTemp = BllStopBitType.Instance().GetSelectList(HIS_DB.GetHisSqlConn(), 0, "", "", "");
            if (dtTemp.Rows.Count > 0)
            {
                this.cmbStopBits.DisplayMember = "StopBitName";
                this.cmbStopBits.ValueMember = "TypeId";
                this.cmbStopBits.DataSource = dtTemp;

            }
        }

        private void btnAdvance_Click(object sender, EventArgs e)
        {
            // In create mode each click resets delay, real-data delay, sample and resend to 2, 2,
            // 2 and 3 before the dialog opens, so values chosen in an earlier visit are replaced.
            // The sample is recomputed at OK anyway.
            if (isCreatRect)
            {

                this.ModMeterInfo.DelayTime = 2;
                this.ModMeterInfo.RealDataDelay = 2;
                ModMeterInfo.DefSample = 2;
                this.ModMeterInfo.ReSendTime = 3;
                FrmAdvance frm = new FrmAdvance(ModMeterInfo,this);
                frm.TopMost = true;
                frm.ShowDialog();
            }
            else
            {
                // In modify mode the dialog receives the loaded record as it is.
                FrmAdvance frm = new FrmAdvance(ModMeterInfo, this);
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Only the handler of the newly checked button does work. Serial shows the communication
        /// group with the serial settings, hides the Ethernet settings and restores the full
        /// height.
        /// </summary>
        private void rdoCom_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoCom.Checked)
            {
                groupTranPara.Visible = true;
                GroupNetPara.Visible = false;
                groupComPara.Visible = true;
                btnAdvance.Enabled = true;
                this.Height = this.FrmHeight;
            }

        }

        /// <summary>
        /// Ethernet shows the network settings in place of the serial ones at full height.
        /// </summary>
        private void rdoNet_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoNet.Checked)
            {
                groupTranPara.Visible = true;
                GroupNetPara.Visible = true;
                groupComPara.Visible = false;
                btnAdvance.Enabled = true;
                this.Height = this.FrmHeight;
            }
        }
        /// <summary>
        /// No communication hides the group and returns the form to the collapsed height from
        /// CalFrmSize.
        /// </summary>
        private void rdoNoCom_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoNoCom.Checked)
            {
                this.groupTranPara.Visible = false;
                btnAdvance.Enabled = false;
                this.Height = this.InitHeigh;
              
            }

        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Saving comes first; if a conversion in AddRecInfo or ModifyRecInfo throws,
            // DialogResult is never set.
            if (isCreatRect)
            {

                this.AddRecInfo();
            }
            else
            {
                this.ModifyRecInfo();
            }
            // This form is closed first. When it was opened from the add dialog, that dialog is
            // closed as well. Both are modal: their DialogResult ends them, where Mono ignores
            // Close() while another modal form (an import wizard) is the active one.
            DialogResult = DialogResult.OK;
            if (frm != null)
            {
                frm.DialogResult = DialogResult.OK;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Only in create mode: the folder at tbpath, which the caller passed in, is deleted
            // recursively with all its contents. Modify mode leaves existing storage alone.
            if(isCreatRect)
            {
                //如果不生成文件则删除配置文件夹
                if (Directory.Exists(this.tbpath.Text))
                {
                    Directory.Delete(this.tbpath.Text, true);
                }

            }
            // Ended by its DialogResult, as 确定 is: Mono ignores Close() while a wizard is active.
            DialogResult = DialogResult.Cancel;
            if (frm != null)
            {
                // The add dialog is shown again so the user returns to it.
                frm.Show();
            }
        }

        private void cmbSeriesRect_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new series rebinds the model list to that series' models.
            int TypeId = Convert.ToInt32(cmbSeriesRect.SelectedValue.ToString());
            GetRecVerison(TypeId);

            
        }

        private void cmbRecVertion_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The image name comes from the series id and model id. A missing file shows
                // NULL.png. Any exception, such as an empty model list with a null SelectedValue,
                // also ends with NULL.png, and the item list is cleared if it is unbound.
                int TypeId = Convert.ToInt32(cmbSeriesRect.SelectedValue.ToString());
                int TypeId2 = Convert.ToInt32(cmbRecVertion.SelectedValue.ToString());
                string tname = Bll.HisCfg.BllRecInfo.Instance().GetDevImgName(HIS_DB.GetHisSqlConn(), TypeId, TypeId2);

                if (System.IO.File.Exists(HIS_DB.GetDevImgPath(tname)))
                {                   
                    // The image is redrawn at the picture box's current size. With SizeMode
                    // AutoSize, the box then keeps that size.
                    Bitmap bitmap = new Bitmap(Image.FromFile(HIS_DB.GetDevImgPath(tname)), this.picDevImg.Width, this.picDevImg.Height);
                    picDevImg.Image = bitmap;                 

                }
                else
                {
                    Bitmap bitmap = new Bitmap(Image.FromFile(HIS_DB.GetDevImgPath("NULL.png")), this.picDevImg.Width, this.picDevImg.Height);
                    picDevImg.Image = bitmap;
                }
            }
            catch {
                if (this.cmbRecVertion.DataSource == null)
                {
                    this.cmbRecVertion.Items.Clear();
                }
                Bitmap bitmap = new Bitmap(Image.FromFile(HIS_DB.GetDevImgPath("NULL.png")), this.picDevImg.Width, this.picDevImg.Height);
                picDevImg.Image = bitmap;
            }
        }

        private void txtModBus_Leave(object sender, EventArgs e)
        {
            try
            {
                // Accepts 0 to 65535. Out-of-range text such as "70000" and unparsable text such
                // as "abc" (via the catch) both show the message, restore 502 and return focus.
                if (int.Parse(txtModBus.Text.Trim()) < 0 || int.Parse(txtModBus.Text.Trim()) > 65535)
                {
                    MessageBox.Show(txtModBus.Text.Trim() + m_R.GetString("MsgModBusRange"), m_R.GetString("MsgTip"),
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    txtModBus.Text = "502";
                    txtModBus.Focus();
                    return;
                }
            }
            catch
            {

                MessageBox.Show(txtModBus.Text.Trim() + m_R.GetString("MsgModBusRange"), m_R.GetString("MsgTip"),
                 MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txtModBus.Text = "502";
                txtModBus.Focus();
            }
        }
        /// <summary>
        /// RbusUdp端口是否合法
        /// </summary>
        private void txtRbus_Leave(object sender, EventArgs e)
        {
            try
            {
                // Same 0 to 65535 check for the UDP port, restoring 32760.
                if (int.Parse(txtRbus.Text.Trim()) < 0 || int.Parse(txtRbus.Text.Trim()) > 65535)
                {
                    MessageBox.Show(txtRbus.Text.Trim() + m_R.GetString("MsgModBusRange2"), m_R.GetString("MsgTip"),
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtRbus.Focus();
                    txtRbus.Text = "32760";
                    return;
                }

            }
            catch
            {
                MessageBox.Show(txtRbus.Text.Trim() + m_R.GetString("MsgModBusRange2"), m_R.GetString("MsgTip"),
                         MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txtRbus.Focus();
                txtRbus.Text = "32760";
            }
        }
        /// <summary>
        /// 仪表地址
        /// </summary>
        private void txtrectAddr_Leave(object sender, EventArgs e)
        {
            try
            {
                // The meter address must be between 6 and 254 inclusive; for example, "5" or "255"
                // restores 6.
                if (int.Parse(txtrectAddr.Text.Trim()) < 6 || int.Parse(txtrectAddr.Text.Trim()) > 254)
                {
                    MessageBox.Show( m_R.GetString("MsgModBusRange3"), m_R.GetString("MsgTip"),
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtrectAddr.Focus();
                    txtrectAddr.Text = "6";
                    return;
                }

            }
            catch
            {
                MessageBox.Show(m_R.GetString("MsgModBusRange3"), m_R.GetString("MsgTip"),
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txtrectAddr.Focus();
                txtrectAddr.Text = "6";
            }
        }

        private void btnLast_Click(object sender, EventArgs e)
        {
            // Goes back without deleting the storage folder, unlike Cancel, and shows the add
            // dialog again.
            DialogResult = DialogResult.Cancel;
            if (frm != null)
            {
                frm.Show();
            }
        }

        private void cmbRectBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            // DefSample follows the baud only while serial is chosen, and the shown baud text must
            // parse as an int; for example, "9600" gives GetSendInterval(9600, 600).
            if(rdoCom.Checked)
            ModMeterInfo.DefSample = Convert.ToInt32(HISCurrFun.GetSendInterval(int.Parse(this.cmbRectBaud.Text), 600));
        }

    }
}
