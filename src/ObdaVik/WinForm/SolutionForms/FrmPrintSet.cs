/*
 * Lets the user pick which channel columns of a copied DataSet to print, name the device and
 * choose a row interval, then builds a filtered and reformatted table and sends it to
 * DataGridViewPrinter for preview. The constructor fills listPrint with one item per channel
 * column and pre-checks up to PritChCount of them. btnNext_Click filters rows, then
 * Formating(DataSet) rescales VAC channels, drops unchecked columns and binds the result to the
 * hidden dataGridView1. Formating() then rebuilds the Decimals and VAC lists that the printer
 * receives. List item j, table column j + StartIndex and ListRect[0].mRectInfoList[j] all describe
 * the same channel.
 */
using System;
using System.Resources;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Printing;
using UIManage;
using Model.DB;
using Model.DB.MeterCfg;
using Assistant;

namespace ObdaVik.WinForm.SolutionForms
{
    #region << 类 说 明 >>

    /// <summary>
    /// 类名：FrmPrintSet.cs
    /// 功能描述：预览
    /// 创建标识：2012-3-1 
    /// </summary>
    #endregion
    public partial class FrmPrintSet : Form
    {
        # region    << 成 員 変 数>>
        //列表控件显示通道个数
        private int PritChCount = 8;
        //列表首个通道索引位置
        private int StartIndex = 2;
        //多语言支持
        private ResourceManager m_R = null;
        //曲线视图参数用于表格显示
        public DataSet dt;
        //小小数位数
        private List<int> Decimals = new List<int>();
        //VAC标识
        private List<bool> VAC = new List<bool>();
        //图形显示模块
        private SingleRectManage _manager;
        //调用方的表格控件
        private DataGridView dataGrid;
        private int intColumnsChl = 2;

        #endregion

        #region    << 構 築 >>
        /// <summary>
        /// Takes the curve data, the display module whose first rect supplies per-channel settings,
        /// and the caller's grid.
        /// </summary>
        public FrmPrintSet(DataSet _dt, SingleRectManage m_rManage, DataGridView _dataGrid)
        {
            InitializeComponent();
            //语言
            m_R = new ResourceManager(typeof(FrmPrintSet));
            LoadResource();
            m_R = new ResourceManager(typeof(FrmPrintSet));
            // Works on a copy, so the caller's DataSet is not changed by this form.
            dt = _dt.Copy();
            _manager = m_rManage;

            //默认设备命名为显示模块第一通道名
            tbDevName.Text = m_rManage.ListRect[0].meDataMain.RecName;
            // InitializeComponent subscribes the limit handler. Detaching it here keeps it from
            // running while GetCheckBoxList sets the default checks. FrmPrintSet_Load attaches it
            // again.
            listPrint.ItemChecked -= new ItemCheckedEventHandler(listPrint_ItemChecked);
            dataGrid = _dataGrid;
            // The order matters: columns must exist before items are added, and items before they
            // can be checked.
            ListViewHead();
            ListViewData();
            GetCheckBoxList();
        }

        # endregion

        # region    << 共 有 関 数>>

        /// <summary>
        /// 加载资源文件
        /// </summary>
        public void LoadResource()
        {
            this.Text = m_R.GetString("FrmPrintSet");
            lblDevName.Text = m_R.GetString("lblDevName");
            lblPrint.Text = m_R.GetString("lblPrint");
            lblPrintCount.Text = m_R.GetString("lblprintcount");
            groupBox1.Text = m_R.GetString("groupBox1");
            btnNext.Text = m_R.GetString("btnNext");
            btnCancel.Text = m_R.GetString("btnCancel");
        }

        /// <summary>
        /// 列表头初始化
        /// </summary>
        public void ListViewHead()
        {
            
            listPrint.Columns.Clear();
            // The first narrow column holds the checkbox. The second shows the channel colour
            // swatch set in ListViewData.
            listPrint.Columns.Add("", 20);
            listPrint.Columns.Add("", 15);
            listPrint.Columns.Add(m_R.GetString("ListCHLNO"), 60, HorizontalAlignment.Left);
            listPrint.Columns.Add(m_R.GetString("ListCHL"), listPrint.Width - 60, HorizontalAlignment.Left);
        }


        /// <summary>
        /// 列表中显示全部通道
        /// </summary>
        public void ListViewData()
        {
            string[] Subitem = new string[4];
            //从记录仪通道显示，不考虑数据库是否使用，直接显示在列表中
            for (int i = StartIndex; i < dt.Tables[0].Columns.Count; i++)
            {
                Subitem[0] = "";
                Subitem[1] = "";
                // Table columns before StartIndex are not channels, so column i maps to channel
                // info i - StartIndex. With StartIndex 2, columns 2, 3 and 4 become items 0, 1 and
                // 2.
                Subitem[2] = m_R.GetString("ListCHLNO")+((ModMeDataCfgDtl)_manager.ListRect[0].mRectInfoList[i - StartIndex]).HisChlNum.ToString();
                // Holds the table column name. Formating later uses it to remove the column of an
                // unchecked channel.
                Subitem[3] = dt.Tables[0].Columns[i].ColumnName.ToString();
                ListViewItem lv = new ListViewItem(Subitem, 0);
                // Without this, the sub-item BackColor below would be ignored and the item's own
                // style used.
                lv.UseItemStyleForSubItems = false;
                // ChlColor is parsed as an integer ARGB value. A non-numeric string throws here,
                // inside the constructor.
                lv.SubItems[1].BackColor = Color.FromArgb(int.Parse(((ModMeDataCfgDtl)_manager.ListRect[0].mRectInfoList[i - StartIndex]).ChlColor));
                listPrint.Items.Add(lv);
            }
        }

        /// <summary>
        /// 设置勾选PritChCount个子项
        /// </summary>
        public void GetCheckBoxList()
        {
            for (int i = 0; i < listPrint.Items.Count; i++)
            {
                // CheckedItems grows as items are checked. With 12 items, items 0 to 7 get checked
                // and the method returns at i = 8.
                if (listPrint.CheckedItems.Count < PritChCount)
                    listPrint.Items[i].Checked = true;
                else
                    return;
            }
        }

        #endregion

        # region    << 非 公 有 変 数 >>
        /// <summary>
        /// Called by the printer for the page header. Draws the device label and name 100 units
        /// below the top margin and returns that y position.
        /// </summary>
        float printer_OnPrintHeader(PrintPageEventArgs e)
        {
            string PrintInfo = m_R.GetString("lblDev") + tbDevName.Text;

            e.Graphics.DrawString(PrintInfo, new Font("Arial", 9), Brushes.Black, e.MarginBounds.Left, e.MarginBounds.Top + 100);
            return e.MarginBounds.Top + 100;
        }

        /// <summary>
        /// 准备打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            
            // Checks run in order: no channel selected, too many selected, then an empty device
            // name. Only when all pass is anything printed.
            if (listPrint.CheckedItems.Count == 0)
            {

                MessageBox.Show(m_R.GetString("MsgNochl"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (listPrint.CheckedItems.Count > PritChCount)
            {
                MessageBox.Show(m_R.GetString("MsgMaxChl") + PritChCount.ToString() + m_R.GetString("MsgSelectAagin"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (tbDevName.Text == "")
            {
                MessageBox.Show(m_R.GetString("MsgDevName"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {

                DataSet ds = new DataSet();
                // An interval of n keeps rows by their ID column. Values of 0 or less fall to the
                // else branch, which keeps every row.
                if (int.Parse(txtPrintCount.Text) > 0)//如果设置间隔为n,每n条记录打印一次
                {
                    if (int.Parse(txtPrintCount.Text) == 1)
                    {
                        // Any ID % 1 equals 0, so an interval of 1 keeps every row.
                        ds.Tables.Add(GetNewDataTable(dt.Copy().Tables[0], "[ID] %" + int.Parse(txtPrintCount.Text).ToString() + "=0"));
                    }
                    else
                    {
                        // Keeps IDs that leave remainder 1. For n = 3 that is IDs 1, 4, 7 and so
                        // on.
                        ds.Tables.Add(GetNewDataTable(dt.Copy().Tables[0], "[ID] %" + int.Parse(txtPrintCount.Text).ToString() + "=1"));
                    }
                }
                else//每条记录都打印
                {
                    ds = dt.Copy();
                }
                // Changes ds in place and binds it to dataGridView1. It also refills Decimals and
                // VAC, which the printer below needs.
                Formating(ds);
                
                try
                {
                    DataGridViewPrinter MyDataGridViewPrinter = new DataGridViewPrinter(dataGridView1, Decimals, VAC);

                    MyDataGridViewPrinter.HeaderText = m_R.GetString("lblT");
                    MyDataGridViewPrinter.OnPrintHeader += new DataGridViewPrinter.PrintHeaderFooterEventHandler(printer_OnPrintHeader);

                    MyDataGridViewPrinter.Print();
                }
                catch
                {
                    // Any exception while building or running the printer ends up in this single
                    // message.
                    MessageBox.Show(m_R.GetString("lblP"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// 用于处理后的值在预览界面的显示
        /// </summary>
        public void Formating(DataSet dataset)
        {
            // Only the first table is used. It is changed in place: values are rewritten and
            // columns removed.
            DataTable dataTable = dataset.Tables[0];
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                for (int j = 0; j < listPrint.Items.Count; j++)
                {
                    // Only checked channels flagged for VAC are converted. Cells equal to the
                    // BREAK marker (compared as text) are left as they are.
                    if ((listPrint.Items[j].Checked)
                        && (_manager.ListRect[0].mRectInfoList[j].VACChecked)
                        && (dataTable.Rows[i][(j + StartIndex)].ToString() != ((double)StaticMember.BREAK).ToString()))
                    {
                        double H = ((ModMeDataCfgDtl)_manager.ListRect[0].mRectInfoList[j]).ChlRangeH;
                        double L = ((ModMeDataCfgDtl)_manager.ListRect[0].mRectInfoList[j]).ChlRangeL;

                        // DBNull cells keep DBNull; only non-null values are converted.
                        if (dataTable.Rows[i][(j + StartIndex)] == System.DBNull.Value)
                        {
                            dataTable.Rows[i][(j + StartIndex)] = System.DBNull.Value;
                        }
                        else
                        {
                            // Normalises the value against the channel range. With L = 0 and H =
                            // 10, a raw 2.5 becomes 0.25.
                            double v = (double.Parse(dataTable.Rows[i][(j + StartIndex)].ToString()) - L) / (H - L);
                            //计算VAC转化值
                            string str = ObdaVik.WinForm.Class.VAC.CalTableVAC(v, _manager.ListRect[0].mRectInfoList[j].VacMod);
                            // Stores the converted value in scientific form with one decimal, for
                            // example 0.000123 becomes "1.2E-004".
                            dataTable.Rows[i][(j + StartIndex)] = double.Parse(str).ToString("E1");
                        }
                    }
                }
            }
            //剔除未选中的通道列
            for (int i = 0; i < listPrint.Items.Count; i++)
            {
                // Runs after the value loop, because that loop addresses cells by the original
                // column positions j + StartIndex.
                if (!listPrint.Items[i].Checked)
                {
                    dataTable.Columns.Remove(listPrint.Items[i].SubItems[3].Text);
                }
            }

            // The grid is hidden; it only serves as the data source for DataGridViewPrinter.
            dataGridView1.DataSource = dataTable;//初始化双控件绑定
            dataGridView1.Columns[0].Visible = true;
            // Sets the column's Name, not its HeaderText.
            dataGridView1.Columns[0].Name = m_R.GetString("lblNO");

            Formating();
           
        }

        public void Formating()
        {
            //根据表中小数位数控制初始化表格显示
            for (int i = StartIndex; i < dataGridView1.Columns.Count; i++)
            {
                // "F" plus the channel's decimal count, so 2 decimals shows 3.14159 as 3.14.
                dataGridView1.Columns[i].DefaultCellStyle.Format = "F" + ((ModMeDataCfgDtl)_manager.ListRect[0].mRectInfoList[i - StartIndex]).Decimals.ToString();
            }
            //然后重新更新小数位数
            Decimals.Clear();
            // Both lists get one entry per checked item, in list order. This matches the order of
            // the channel columns left in the grid.
            VAC.Clear();
            foreach (ListViewItem item in listPrint.Items)
            {
                if (item.Checked)
                {
                    Decimals.Add((((ModMeDataCfgDtl)_manager.ListRect[0].mRectInfoList[item.Index]).Decimals));
                    VAC.Add(_manager.ListRect[0].mRectInfoList[item.Index].VACChecked);
                }
            }
        }

        /// <summary>
        /// 根据指定条件将原始表格获得打印表格
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        private DataTable GetNewDataTable(DataTable dt, string condition)
        {
            DataTable newDataTable = new DataTable();//复制
            //复制个dt表格式一样的结构
            newDataTable = dt.Clone();
            // Select evaluates the condition as a DataColumn expression, for example "[ID] %3=1".
            DataRow[] foundRows = dt.Select(condition);//在原始表格中通过条件搜索出需要的数据行
            foreach (DataRow dr in foundRows)
            {
                newDataTable.ImportRow(dr);
            }
            // Marks the imported rows as unchanged.
            newDataTable.AcceptChanges();
            return newDataTable;
        }

        /// <summary>
        ///关闭预览界面 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Drops the form's copy of the data before closing.
            dt = null;
            this.Close();
            this.Dispose(true);
        }

        //屏蔽非数字输入
        /// <summary>
        /// 字符过滤，这里只能输入数字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPrintCount_KeyPress(object sender, KeyPressEventArgs e)
        {
            HISCurrFun.CheckNumber(sender, e);
        }

        /// <summary>
        /// 失去光标时条件判断，设置打印间隔在1～100之间，默认为1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPrintCount_Leave(object sender, EventArgs e)
        {
            try
            {
                // Clamps the interval: above 100 it becomes 100, below 1 it becomes 1. Text that
                // int.Parse rejects throws into the catch, which resets it to 1. Entering "250"
                // leaves "100".
                if (int.Parse(txtPrintCount.Text.Trim()) > 100)
                {
                    txtPrintCount.Focus();
                    txtPrintCount.Text = "100";
                    MessageBox.Show(m_R.GetString("MsgErro"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (int.Parse(txtPrintCount.Text.Trim()) < 1)
                {
                    txtPrintCount.Focus();
                    txtPrintCount.Text = "1";
                    MessageBox.Show(m_R.GetString("MsgErro"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            catch
            {
                txtPrintCount.Focus();
                txtPrintCount.Text = "1";
                MessageBox.Show(m_R.GetString("MsgErro"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 字符过滤，设置输入设备字符串长度不能超过20为
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbDevName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPress sees the text before the pressed key is applied. It clears the box once the
            // trimmed text is already longer than 20 characters. tbDevName_Leave applies the same
            // rule.
            if (tbDevName.Text.Trim().Length > 20)
            {
                tbDevName.Text = string.Empty;
                MessageBox.Show(m_R.GetString("MsgMaxLength"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                tbDevName.Focus();
                tbDevName.Text = "";
                return;
            }
        }

        /// <summary>
        /// 失去焦点时条件判断，设置输入设备字符串长度不能超过20为
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbDevName_Leave(object sender, EventArgs e)
        {
            if (tbDevName.Text.Trim().Length > 20)
            {
                tbDevName.Text = string.Empty;
                MessageBox.Show(m_R.GetString("MsgMaxLength"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                tbDevName.Focus();
                tbDevName.Text = "";
                return;
            }
        }

        /// <summary>
        /// 选中项监控，设置最大通道打印数为8
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listPrint_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Unchecks the item that pushed the count over the limit. That re-raises ItemChecked,
            // but the count is then back within the limit, so no further message appears.
            if (listPrint.CheckedItems.Count > PritChCount)
            {
                MessageBox.Show(m_R.GetString("MsgMaxChl") + PritChCount.ToString() + m_R.GetString("MsgSelectAagin"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                e.Item.Checked = false;
            }
        }
        private void FrmPrintSet_Load(object sender, EventArgs e)
        {
            // Attached only here, after the constructor's default checks, so those checks never
            // trigger the limit message.
            listPrint.ItemChecked += new ItemCheckedEventHandler(listPrint_ItemChecked);
        }

        #endregion

    }
}
