/*
 * Removes one project, identified by ProId and folder ProPath, from the main window's list. The
 * "list only" option keeps the folder on disk, and the other option also deletes the folder with
 * everything in it. The list row removed is the one currently selected in listViewMain. After
 * removal, it clears the detail views if the deleted project was the selected one, clears the tree
 * and closes the file views. Finally it either disables menus when the list is empty, or selects a
 * default project and refreshes the list.
 */
using System;
using System.IO;
using System.Collections.Generic; 
using System.Windows.Forms;
using System.Resources;

namespace ObdaVik.WinForm.SolutionForms
{
    public partial class FrmDelProForm : Form
    {

        private MainForm m_main = null;

        private int ProId = 0 ;

        private string ProPath = string.Empty;

       
        private ResourceManager m_R=null;

        public FrmDelProForm(MainForm main, int proId,string path)
        {
            InitializeComponent();
            m_R = new ResourceManager(typeof(FrmDelProForm));
            // Replaces the designer texts with localized strings, so m_R has to be created first.
            LoadResource();
            m_main = main;
            ProId = proId;
            ProPath = path;
        }

        public void LoadResource()
        {
            this.Text = m_R.GetString("FrmDelProForm");
            this.groupBox1.Text = m_R.GetString("groupBox1");
            this.rdoDelList.Text = m_R.GetString("rdoDelList");
            this.rdoDelAll.Text = m_R.GetString("rdoDelAll");
            this.btnCancel.Text = m_R.GetString("btnCancel");
            this.btnOK.Text = m_R.GetString("btnOK");
        }
                
        /// <summary>
        /// Any exception outside the inner try just closes the dialog, skipping the remaining
        /// steps.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {             
                if(this.rdoDelList.Checked)
                {
                   
                    m_main._FirstForm.DelSelectSolution(ProId);                   
                    // Relies on the selected list row being this project; with no selection,
                    // SelectedItems[0] throws and the outer catch closes the form.
                    m_main._FirstForm.listViewMain.SelectedItems[0].Remove();
                    m_main.SetMenuAndToolMenuEnable(false);
                }
                else
                {
                    // A failure anywhere in this block, including the list removal, shows
                    // MsgExist, and execution then continues with the cleanup below.
                    try
                    {
                        
                        m_main._FirstForm.DelSelectSolution(ProId);                        
                        m_main._FirstForm.listViewMain.SelectedItems[0].Remove();
                        if (Directory.Exists(this.ProPath))
                        {
                            // The recursive flag deletes every file and subfolder; the existence
                            // check skips a folder that is already gone.
                            Directory.Delete(ProPath,true);
                        }
                        m_main.SetMenuAndToolMenuEnable(false);
                    }
                    catch 
                    {
                        MessageBox.Show(m_R.GetString("MsgExist"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        
                    }
                }

                // The detail fields and the loaded resources are cleared only when the deleted
                // project was the selected one.
                if (m_main._FirstForm.proManger.SelectProID==this.ProId) 
                {
                    if (m_main._FirstForm.m_instru._SingelFileInfo != null)
                    {
                        m_main._FirstForm.m_instru._SingelFileInfo.txtProName.Clear();
                        m_main._FirstForm.m_instru._SingelFileInfo.txtRectName.Clear();
                        m_main._FirstForm.m_instru._SingelFileInfo.FileListView.Items.Clear();
                        m_main._FirstForm.m_instru._SingelFileInfo.ChCfgListView.Items.Clear();
                        m_main._FirstForm.m_instru.DisposeResource();
                    }   
                }

               
                if (m_main._FirstForm.m_instru != null)
                {
                    m_main._FirstForm.m_instru.treeViewGuid.Nodes.Clear();
                }
                if (m_main._FirstForm.m_instru._FileInfo != null)
                {
                    m_main._FirstForm.m_instru._FileInfo.Close();
                }
                if (m_main._FirstForm.m_instru._SingelFileInfo != null)
                {
                    m_main._FirstForm.m_instru._SingelFileInfo.Close();
                }

                // An empty list leaves nothing to select, so menus and BakToolStripMenuItem are
                // disabled and the dialog closes at once.
                if (m_main._FirstForm.listViewMain.Items.Count == 0)
                {
                    m_main.SetMenuAndToolMenuEnable(false);
                    m_main.BakToolStripMenuItem.Enabled = false;
                    this.Close();
                    return;
                }
                if (m_main._FirstForm.listViewMain.Items.Count > 0)
                {
                    // Another project becomes selected so the menus and views have a current
                    // project again.
                    m_main._FirstForm.SelectDefaultPro();
                    m_main._FirstForm.RefurbishListView();//刷新
                }             
                this.Close();
            }
            catch
            {
                this.Close();
            }

           
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
              
    }
}
