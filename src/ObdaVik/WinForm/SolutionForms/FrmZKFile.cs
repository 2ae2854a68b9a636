/*
 * Keeps the list of vacuum-degree files stored in the HIS database: browsing puts a chosen path
 * into zkPath and the read-only text box, importing checks that path and adds a ModZKFile row, and
 * deleting removes the checked list items by the Id held in each item's Tag. The constructor loads
 * the localized texts, builds the two list columns and then fills the list. Every successful add
 * or delete reloads the whole list through GetList, so the shown items always come from the
 * database.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using Bll;
using Model.DB;
using Bll.Base;
using Model.DB.HisCfg;
using Bll.HisCfg;
using System.Resources;

namespace ObdaVik.WinForm.SolutionForms
{
    public partial class FrmZKFile : Form
    {
        /// <summary>
        /// Supplies every caption, filter and message text, keyed by the form type.
        /// </summary>
        private ResourceManager m_R = null;

        public FrmZKFile()
        {
            InitializeComponent();
            m_R = new ResourceManager(typeof(FrmZKFile));
            LoadResource();
            // The columns must exist before GetList adds two-field items, or the Details view has
            // nothing to show them in.
            GetListHead();
            GetList();
        }

        /// <summary>
        /// Set only by a successful browse; it stays empty until then, which btnImport_Click
        /// rejects.
        /// </summary>
        string zkPath = string.Empty;
        #region 公共

        //资源
        public void LoadResource()
        {
            this.Text = m_R.GetString("MainFrom");
            lblFileName.Text = m_R.GetString("LblFileName");
            gbxZKFileList.Text = m_R.GetString("GbxZKFileList");
            btnBrowse.Text = m_R.GetString("BtnBrowse");
            btnImport.Text = m_R.GetString("BtnImport");
            btnDel.Text = m_R.GetString("BtnDel");
            btnClose.Text = m_R.GetString("BtnClose");
        }
        //浏览按钮
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            openFileDialog1.FileName = string.Empty;
            openFileDialog1.Filter = m_R.GetString("StringZkFile");

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The dialog's result is made absolute before it is shown, stored and later
                // compared against existing rows.
                zkPath = System.IO.Path.GetFullPath(openFileDialog1.FileName);
                tbRectPath.Text = zkPath;
            }

        }
        //表头
        public void GetListHead()
        {
            listZK.Columns.Clear();
            listZK.Columns.Add(m_R.GetString("ListFileName"), 100, HorizontalAlignment.Left);
            // The path column takes the list width that remains when the header is built; a
            // 417-pixel list gives 100 and 317.
            listZK.Columns.Add(m_R.GetString("ListFilePath"), listZK.Width - 100, HorizontalAlignment.Left);
        }
        //查询列表
        public void GetList()
        {
            listZK.Items.Clear();
            // Each row becomes one item with the name and path columns, and its Id goes into the
            // Tag for deletion.
            DataTable dt = BllZKFile.Instance().GetSelectList(HIS_DB.GetHisSqlConn(), 0, "", "", "");
            foreach (DataRow dr in dt.Rows)
            {
                String[] items = { dr["ZKFileName"].ToString(), dr["ZKFilePath"].ToString() };
                ListViewItem li = new ListViewItem(items, 0);
                li.Tag = dr["Id"].ToString();
                listZK.Items.Add(li);
            }
        }

        #endregion

        #region 导入
        /// <summary>
        /// Checks run in order (path chosen, .vac name, not already stored) before the insert, and
        /// the first one that fails shows its message and stops.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            //非空验证
            if (zkPath == string.Empty)
            {
                MessageBox.Show(m_R.GetString("MsgPath"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (!IsVacFile(zkPath))
            {
                MessageBox.Show(m_R.GetString("MsgVac"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            //检查是否已经存在
            if (BllZKFile.Instance().isCheckZKFileExist(HIS_DB.GetHisSqlConn(), zkPath))
            {
                MessageBox.Show(zkPath + m_R.GetString("MsgPathisExist"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            //添加真空度文件
            ModZKFile ModZK = new ModZKFile();
            // The name is the text after the last separator, e.g. C:\data\a.vac gives a.vac; Mono's
            // dialogs give '/'.
            ModZK.ZKFileName = zkPath.Substring(zkPath.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
            ModZK.ZKFilePath = zkPath;
            // On success the list is reloaded so the new row appears with its database Id in the
            // Tag.
            bool result = BllZKFile.Instance().AddNoReturn(HIS_DB.GetHisSqlConn(), ModZK);

            if (result == true)
            {
                GetList();
            }
            else
            {
                MessageBox.Show(m_R.GetString("MsgAddErro"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

        }

        //判断是不是vac文件
        public bool IsVacFile(String path)
        {
            // A case-insensitive test for ".vac" anywhere in the path, so "D:\a.VAC" passes and so
            // does "D:\a.vac.txt".
            if (path.ToLower().Contains(".vac"))
            {
                return true;
            }
            else
            {
                return false;
            }
                
        }
        #endregion

        #region 删除
        private void btnDel_Click(object sender, EventArgs e)
        {
            if (listZK.CheckedItems.Count == 0)
            {
                MessageBox.Show(m_R.GetString("MsgDelInfo"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Answering No leaves every row untouched.
            if (MessageBox.Show(m_R.GetString("MsgDel2"), m_R.GetString("MsgTip"), MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
            {
                return;
            }

            foreach (ListViewItem item in listZK.CheckedItems)
            {
                // The Tag holds the row Id that GetList stored as text.
                int id = int.Parse(item.Tag.ToString());
                // Deletion stops at the first failure; rows deleted before it stay deleted.
                if (!BllZKFile.Instance().Delete(HIS_DB.GetHisSqlConn(), id))
                {
                    MessageBox.Show(m_R.GetString("MsgDel"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                GetList();
            }
        }
        #endregion

        #region 关闭
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion
        
    }
}
