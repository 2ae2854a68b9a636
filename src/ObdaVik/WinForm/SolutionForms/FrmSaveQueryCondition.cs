using System;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Assistant;
using Bll.MeterCfg;
using Model.DB;
using Model.DB.MeterCfg;

namespace ObdaVik.WinForm.SolutionForms
{
    /// <summary>
    /// 保存查询条件：为文件信息窗体当前的查询条件（仪表、时间范围、文件名、显示模式）命名并保存，
    /// 以后可在导航树“查询条件”中重新打开。
    /// Names and stores the search fields of FrmSingleFileInfoMange or FrmFileInfoMange. The
    /// caller fills the condition; this dialog adds SaveName and SaveTime and writes it to the
    /// QueryCondition table of the group's ProjectConfig.mdb (CurrentProLocation is the group
    /// folder), the database Querycondition lists it from.
    /// </summary>
    public partial class FrmSaveQueryCondition : Form
    {
        private ResourceManager m_R = null;
        private ModQueryCondition m_Condition = null;

        public FrmSaveQueryCondition(ModQueryCondition condition)
        {
            InitializeComponent();
            m_R = new ResourceManager(typeof(FrmSaveQueryCondition));
            LoadResource();
            m_Condition = condition;
            // The condition is shown read-only so the user sees what is being saved.
            txtMeter.Text = condition.CurrentRect;
            txtTime.Text = condition.CurrentStartTime + " ~ " + condition.CurrentEndTime;
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 加载资源
        /// </summary>
        public void LoadResource()
        {
            this.Text = m_R.GetString("FrmSaveQueryCondition");
            lblSaveName.Text = m_R.GetString("lblSaveName");
            lblMeter.Text = m_R.GetString("lblMeter");
            lblTime.Text = m_R.GetString("lblTime");
            btnOK.Text = m_R.GetString("btnOK");
            btnCancel.Text = m_R.GetString("btnCancel");
        }

        /// <summary>
        /// Checks the name and saves the condition. The dialog stays open when the name is empty,
        /// holds a quote (refused as in FrmReNameFile), or is already taken in this
        /// group, and when the group's database is missing or the insert fails.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string name = txtSaveName.Text.Trim();
            if (name == string.Empty)
            {
                MessageBox.Show(m_R.GetString("MsgNULL"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (name.Contains("'"))
            {
                MessageBox.Show(m_R.GetString("MsgFlag"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            string dbPath = m_Condition.CurrentProLocation + HIS_DB.PROJECT_CONFIG_PATH;
            if (!File.Exists(dbPath))
            {
                MessageBox.Show(m_R.GetString("MsgBreak"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            string sqlConn = HIS_DB.ACCESS_DB_DEFCONN + dbPath;
            try
            {
                if (BllQueryCondition.Instance().CheckTblIsExist(sqlConn, name))
                {
                    MessageBox.Show(m_R.GetString("MsgExist"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                m_Condition.SaveName = name;
                m_Condition.SaveTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // FrmFileInfoMange leaves the group name empty; it is the last part of the folder.
                if (string.IsNullOrEmpty(m_Condition.CurrentProject))
                {
                    m_Condition.CurrentProject = m_Condition.CurrentProLocation.Substring(m_Condition.CurrentProLocation.LastIndexOf("\\") + 1);
                }
                // Add returns the scalar of an INSERT, which carries no new id here, so success is
                // "no exception".
                BllQueryCondition.Instance().Add(sqlConn, m_Condition);
            }
            catch (Exception ex)
            {
                Syslog.Instance.AppLog(Syslog.LOG_LEVEL.ERROR, "FrmSaveQueryCondition btnOK_Click:" + ex.Message);
                MessageBox.Show(m_R.GetString("MsgFail"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            MessageBox.Show(m_R.GetString("MsgSuccess"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
