/*
 * Lists the project's records from the project configuration database and lets the user give each
 * one a Modbus start address, or NULL, from a combo list. It can also export the checked records'
 * addresses to a CSV file. The address ID stored in each record's ModbusSTAdrressID column indexes
 * two parallel lists, one of descriptions and one of start addresses. Row i of m_RectList is
 * assumed to match grid row i. An address edit is checked against the other records and written to
 * the database, then m_RectList is reloaded. CellBeginEdit caches the old text for CellEndEdit to
 * restore, and FormClosing replays CellEndEdit for the current row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using Model.DB;
using Model.DB.ProjectCfg;
using Bll.ProjectCfg;

namespace ObdaVik.WinForm.SolutionForms
{
    public partial class FrmModbusServerAddr : Form
    {
        /// <summary>
        /// Combo descriptions indexed by address ID; index 0 is "NULL", and this list runs parallel
        /// to m_ListAllAddress.
        /// </summary>
        List<string> m_listAllAddressDesc = new List<string>();
        /// <summary>
        /// Start address for each address ID, with -1 for the NULL entry at index 0.
        /// </summary>
        List<int> m_ListAllAddress = new List<int>();
        /// <summary>
        /// Address cell text before the current edit, put back when the new choice duplicates
        /// another record.
        /// </summary>
        string m_PreviewAddressDesc = "";
        /// <summary>
        /// Records for this project, reloaded after each successful address update so duplicate
        /// checks see saved IDs.
        /// </summary>
        DataTable m_RectList;
        ModProjectMain m_mpMain=null;

        /// <summary>
        /// Looks up the title, column headers and message texts by key from this form's resources.
        /// </summary>
        ResourceManager m_R = new ResourceManager(typeof(FrmModbusServerAddr));//资源管理器

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="mpMain">工程配置主项</param>
        public FrmModbusServerAddr(ModProjectMain mpMain)
        {
            InitializeComponent();
            // Under Mono the grid makes its BindingContext on first asking, when a combo cell
            // begins its first edit, and making it ends that edit at once (empty, so the address
            // is refused and cleared): the grid gets its own before any edit.
            this.dataGridViewAddr.BindingContext = new BindingContext();
            // Must be set before InitCtrlInfo, which builds the connection string from ShmPath and
            // filters by Id.
            this.m_mpMain = mpMain;
            this.Text = m_R.GetString("this");
            this.btnExportAddr.Text = m_R.GetString("btnExportAddr");
            InitCtrlInfo();
        }

        /// <summary>
        /// 初始化控件信息，绑定数据
        /// </summary>
        void InitCtrlInfo()
        {
            // Any exception during column setup or loading, such as a stored ID outside 0..64, is
            // swallowed and leaves the grid partly filled.
            try
            {
                //设置列--选中列
                DataGridViewColumn colCheckBox = new DataGridViewCheckBoxColumn();
                colCheckBox.Name = "IsSelect";
                colCheckBox.HeaderText = "";
                colCheckBox.Width = 25;
                DataGridViewCheckBoxCell CheckBoxCell = new DataGridViewCheckBoxCell();
                dataGridViewAddr.Columns.Add(colCheckBox);

                //设置列--序号列
                DataGridViewColumn colRecNo = new DataGridViewTextBoxColumn();
                colRecNo.Name = "RecNo";
                colRecNo.HeaderText = "No.";
                colRecNo.Width = 25;
                DataGridViewTextBoxCell CellRecNo = new DataGridViewTextBoxCell();
                dataGridViewAddr.Columns.Add(colRecNo);


                //设置列--记录名称列
                DataGridViewColumn colRecName = new DataGridViewTextBoxColumn();
                colRecName.Name = "RecName";
                colRecName.HeaderText = m_R.GetString("dataGridViewAddrCol0");
                // With the grid's 434-pixel width this gives (434-50)/2-20 = 172; the address
                // column gets 192.
                colRecName.Width = (dataGridViewAddr.Width - 50) / 2-20;
                DataGridViewTextBoxCell CellRecName = new DataGridViewTextBoxCell();
                dataGridViewAddr.Columns.Add(colRecName);


                //设置列--通讯地址
                DataGridViewComboBoxColumn colSTAddr = new DataGridViewComboBoxColumn();
                colSTAddr.Name = "STAddr";
                colSTAddr.HeaderText = m_R.GetString("dataGridViewAddrCol1");
                colSTAddr.Width = (dataGridViewAddr.Width - 50) / 2;
                DataGridViewComboBoxCell CellSTAddr = new DataGridViewComboBoxCell();

                //给通讯地址列添加数据
                int Address = 0;
                string sAddress = "NULL";
                string sAddressDesc = "";
                // The NULL entry goes into the combo and both lists at the same time, so combo
                // position, description index and address ID stay equal.
                CellSTAddr.Items.Add(sAddress);
                m_listAllAddressDesc.Add(sAddress);//地址表提示条目
                m_ListAllAddress.Add(-1);//地址
                for (int i = 1; i <= 64; i++)
                {
                    // Each of the 64 blocks is 1024 apart, starting at 1: i=1 gives 1, i=2 gives
                    // 1025 (hex "401"), and i=64 gives 64513 (hex "fc01").
                    Address = 1024 * (i - 1) + 1;
                    m_ListAllAddress.Add(Address);
                    sAddress = Convert.ToString(Address, 16);
                    // Pads block numbers below 10 to two digits, so i=5 shows as "05".
                    if (i >= 10)
                    {
                        sAddressDesc = m_R.GetString("MsgAddrContent1") + i.ToString() + m_R.GetString("MasgAddrContent2") + sAddress;
                    }
                    else
                    {
                        sAddressDesc = m_R.GetString("MsgAddrContent1") + "0" + i.ToString() + m_R.GetString("MasgAddrContent2") + sAddress;
                    }
                    m_listAllAddressDesc.Add(sAddressDesc);
                    CellSTAddr.Items.Add(sAddressDesc);
                }
                // Every row's address cell is created from this template, so it offers the same 65
                // items.
                colSTAddr.CellTemplate = CellSTAddr;
                dataGridViewAddr.Columns.Add(colSTAddr);


                //绑定数据
                m_RectList = ((Bll.Base.ProjectCfg.BllProjectDB)BllProjectDB.Instance()).GetSelectList(HIS_DB.ACCESS_DB_DEFCONN + m_mpMain.ShmPath + HIS_DB.PROJECT_CONFIG_PATH, 0, "", "ProjectMainId=" + m_mpMain.Id.ToString(), "");
                for (int i = 0; i < m_RectList.Rows.Count; i++)
                {
                    DataRow dr = m_RectList.Rows[i];
                    dataGridViewAddr.Rows.Add();
                    // Every record starts checked for export.
                    dataGridViewAddr.Rows[i].Cells[0].Value = true;
                    dataGridViewAddr.Rows[i].Cells[1].Value = (i + 1).ToString();
                    dataGridViewAddr.Rows[i].Cells[1].ReadOnly = true;
                    dataGridViewAddr.Rows[i].Cells[2].Value = dr["DBName"].ToString();
                    dataGridViewAddr.Rows[i].Cells[2].ReadOnly = true;
                    int ModbusSTAdrressID = 0;
                    ModbusSTAdrressID = (int)dr["ModbusSTAdrressID"];
                    // The stored ID is used directly as an index into the descriptions.
                    dataGridViewAddr.Rows[i].Cells[3].Value = m_listAllAddressDesc[ModbusSTAdrressID];
                }
            }
            catch
            { }
        }

        /// <summary>
        /// 导出Modbus服务器地址表
        /// </summary>
        private void btnExportAddr_Click(object sender, EventArgs e)
        {
            try
            {
                // The button stays disabled while the dialog is open and is enabled again on both
                // the OK and cancel paths.
                btnExportAddr.Enabled = false;
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.DefaultExt = "csv";
                saveFileDialog1.Filter = m_R.GetString("MsgAddrExport3");
                if (DialogResult.OK == saveFileDialog1.ShowDialog())
                {
                    string strFileName;
                    strFileName = saveFileDialog1.FileName;
                    string fileContent = "";
                    string recContent = "";
                    string startAddr = "";
                    for (int i = 0; i < m_RectList.Rows.Count; i++)
                    {
                        // Grid row i is taken to be the record in m_RectList row i; unchecked rows
                        // are left out of the file.
                        if ((bool)dataGridViewAddr.Rows[i].Cells[0].Value == false)
                            continue;
                        DataRow dr = m_RectList.Rows[i];
                        int ModbusSTAdrressID = 0;
                        ModbusSTAdrressID = (int)dr["ModbusSTAdrressID"];
                        recContent = m_R.GetString("MsgAddrExport1") + dr["DBName"] + "," + m_listAllAddressDesc[ModbusSTAdrressID] + "\r\n";

                        // Each AI, AO and DI block is offset by twice its point count.
                        int AINumber = 64;//模拟量输入
                        int AONumber = 32;//模拟量输出
                        int DINumber = 32;//数字量输入
                        int DONumber = 32;//数字量输出

                        int startAI = 0;//模拟量输入起始地址
                        int startAO = 0;//模拟量输出起始地址
                        int startDI = 0;//数字量输入起始地址
                        int startDO = 0;//数字量输出起始地址
                        // For address ID 2, AI starts at 1025 (0x401), AO at 1153 (0x481), DI at
                        // 1217 (0x4c1) and DO at 1281 (0x501).
                        startAI = m_ListAllAddress[ModbusSTAdrressID];
                        startAO = startAI + 2 * AINumber;
                        startDI = startAO + 2 * AONumber;
                        startDO = startDI + 2 * DINumber;

                        string descAI = "";
                        string descAO = "";
                        string descDI = "";
                        string descDO = "";
                        // Convert gives bare lowercase hex, so "0x" is added in front.
                        descAI = "AI_01:," + "0x" + Convert.ToString(startAI, 16) + "\r\n";
                        descAO = "AO_01:," + "0x" + Convert.ToString(startAO, 16) + "\r\n";
                        descDI = "DI_01:," + "0x" + Convert.ToString(startDI, 16) + "\r\n";
                        descDO = "DO_01:," + "0x" + Convert.ToString(startDO, 16) + "\r\n";

                        fileContent += recContent + descAI + descAO + descDI + descDO;
                    }

                    // If writing fails, the writer is closed and no message is shown.
                    StreamWriter sw = null;
                    try
                    {
                        string strFileName1;
                        strFileName1 = saveFileDialog1.FileName;
                        // The writer is opened in overwrite mode, so exporting again to an existing
                        // file replaces its content.
                        sw = new StreamWriter(strFileName1, false, System.Text.Encoding.UTF8);
                        // WriteLine adds one more line break after the last record's lines.
                        sw.WriteLine(fileContent);
                        sw.Flush();
                        sw.Close();
                        MessageBox.Show(m_R.GetString("MsgAddrExport2"), m_R.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    catch (Exception)
                    {
                        if (sw != null)
                        {
                            sw.Close();
                            sw = null;
                        }
                    }
                }
                else
                {
                    // On cancel the file is not written, and the method returns with the button
                    // enabled.
                    btnExportAddr.Enabled = true;
                    return;
                }
                btnExportAddr.Enabled = true;
            }
            catch
            { }
        }

        /// <summary>
        /// 获得地址编号
        /// </summary>
        /// <param name="AddressDesc">地址描述</param>
        /// <returns>地址编号</returns>
        private int GetAddressID(string AddressDesc)
        {
            // Linear exact-text search; the matching index is the address ID, or -1 when the text
            // is not in the list.
            for (int i = 0; i < m_listAllAddressDesc.Count; i++)
            {
                if (AddressDesc == m_listAllAddressDesc[i])
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// 判断地址编号是否重复出现，没有则返回-1，有则返回数据表里的序号
        /// </summary>
        /// <param name="AddressID">地址编号</param>
        /// <param name="RowIndex">当前行序号</param>
        /// <returns>数据表里的编号</returns>
        private int GetRevID(int AddressID,int RowIndex)
        {
            // Compares against the IDs last loaded into m_RectList, skipping the row being edited.
            for (int i = 0; i < this.m_RectList.Rows.Count; i++)
            {
                if (i == RowIndex)
                    continue;
                DataRow dr = m_RectList.Rows[i];
                // Index 0 ("NULL") is never reported as a duplicate, so several records may be
                // left at "NULL" through this dialog.
                if(AddressID!=0 && AddressID==(int)dr["ModbusSTAdrressID"])
                    return i;
            }
            return -1;
        }

        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Only the address column (index 3) is checked and saved.
            if (e.ColumnIndex != 3)
                return;
            // Reads the text currently shown in the address cell.
            string sAddressDesc = dataGridViewAddr.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString();
            int iAddressID = GetAddressID(sAddressDesc);
            // Text not found in the list: a message is shown and nothing is saved.
            if (iAddressID == -1)
            {
                MessageBox.Show(m_R.GetString("MsgAddrSelectError"), m_R.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            
            //检查是否有其它项目已经选择了该地址
            int RevIndex=-1;
            RevIndex = GetRevID(iAddressID, e.RowIndex);
            if(RevIndex!=-1)
            {
                // Rows are shown 1-based: if row index 2 clashes with row index 0, the message
                // names 3 and 1.
                string errMsg = m_R.GetString("MsgAddrSelectError1") + (e.RowIndex+1).ToString() + m_R.GetString("MsgAddrSelectError2") + (RevIndex+1).ToString() + m_R.GetString("MsgAddrSelectError3");
                MessageBox.Show(errMsg);
                // Puts back the description cached when the edit began.
                dataGridViewAddr.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = m_PreviewAddressDesc;
                return;
            }
            string connstr = HIS_DB.ACCESS_DB_DEFCONN + m_mpMain.ShmPath + HIS_DB.PROJECT_CONFIG_PATH;
            // The record name in column 2 identifies which record gets the new address ID.
            string TableName = dataGridViewAddr.Rows[e.RowIndex].Cells[2].EditedFormattedValue.ToString();
            // If the update fails, a message is shown and m_RectList keeps its old IDs.
            if (!BllProjectDB.Instance().updateProModbusAddress(connstr, TableName, iAddressID))
            {
                MessageBox.Show(m_R.GetString("MsgAddrSelectError4"), m_R.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Reloads so later duplicate checks and exports see the newly saved ID.
            this.m_RectList = ((Bll.Base.ProjectCfg.BllProjectDB)BllProjectDB.Instance()).GetSelectList(HIS_DB.ACCESS_DB_DEFCONN + m_mpMain.ShmPath + HIS_DB.PROJECT_CONFIG_PATH, 0, "", "ProjectMainId=" + m_mpMain.Id.ToString(), "");
        }

        /// <summary>
        /// 缓存修改单元格前的值
        /// </summary>
        void dataGridView1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.ColumnIndex != 3 )
                return;
            // Every row was given an address value on load, so Value is not null here.
            m_PreviewAddressDesc=dataGridViewAddr.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
        }

        private void FrmModbusServerAddr_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With no rows, CurrentRow would be null.
            if (dataGridViewAddr.RowCount <= 0)
                return;

            // Runs the address check and save for the current row, so a choice still in the combo
            // is stored before the form closes; this happens even if nothing changed.
            int index = dataGridViewAddr.CurrentRow.Index;
            DataGridViewCellEventArgs ce = new DataGridViewCellEventArgs(3, index);
            dataGridView1_CellEndEdit(sender, ce);
        }
    }
}
