/*
 * Shows a dockable channel table for the first rectangle in Manager: one row per channel with a
 * checkbox, a colour swatch, a label, a name, a percentage, a scaled value and a unit, plus a time
 * label above. The constructor builds the columns and rows from Manager through InitListHeader and
 * then InitFlat. InitFlatListView later fills the value columns from an array whose entries match
 * the rows by index. A check change passes through ItemCheck, then ItemChecked (count limits),
 * then RefreshChl. RefreshChl writes the new state back into Manager's channel info and updates
 * the curves of the FrmCurve passed in, according to its ChartType.
 */
using System;
using System.Collections.Generic; 
using System.Windows.Forms;
using System.Resources;
using System.Drawing;

using UIManage;
using ZedGraph;
using ObdaVik.WinForm.Class;
using ObdaVik.WinForm.Properties;


namespace ObdaVik.WinForm.SolutionForms
{
    public partial class FrmChInfo : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// Shared with FrmCurve; list row i always corresponds to
        /// Manager.ListRect[0].mRectInfoList[i].
        /// </summary>
        public SingleRectManage Manager = null;

        private FrmCurve frmCurve = null;
        private CurveMangers cManage = null;

        /// <summary>
        /// Upper limit on the number of entries returned by CurveMangers.UnitList in chart types 2
        /// and 3; going over it reverts the check.
        /// </summary>
        private static int MaxMulYChl = 6;
        private ResourceManager m_R = null;
        
        /// <summary>
        /// Passed to every CurveMangers built in RefreshChl; 0 when the localized title is "Print",
        /// otherwise 1.
        /// </summary>
        int lng = 0;

        /// <summary>
        /// Milliseconds below this value are dropped from the shown time, and above MaxSpec the
        /// time rounds up to the next second; values from 125 to 875 are shown unchanged.
        /// </summary>
        private static int MinSpec = 125;

        private static int MaxSpec = 875;

        public FrmChInfo(FrmCurve _FrmCuve, SingleRectManage _manager)
        {
            InitializeComponent();
            // m_R must exist before InitListHeader, because the column headers and row labels are
            // read from it.
            m_R = new ResourceManager(typeof(FrmChInfo));
            this.Text = m_R.GetString("FrmChInfo");
            this.TabText = m_R.GetString("FrmChInfo");

            if (this.Text == "Print")
            {
                lng = 0;   
            }
            else
            {
                lng = 1;
            }

            Manager = _manager;
            // frmCurve has to be assigned before InitListHeader, since InitFlat reads
            // frmCurve.ChartType for each row.
            frmCurve = _FrmCuve;
          
            InitListHeader(Manager);

            DockHandler.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight;

            // The form is hidden instead of disposed on close and cannot be dragged elsewhere, so
            // the list and its checked state survive.
            this.HideOnClose = true;

            this.DockHandler.AllowEndUserDocking = false;
            this.DockHandler.HideOnClose = true;
            this.DockHandler.CloseButton = false;
           
        }

        /// <summary>
        /// Column indexes are fixed: 1 is the colour swatch, 4 the percentage and 5 the scaled
        /// value; InitFlat and InitFlatListView address sub-items by these positions.
        /// </summary>
        public void InitListHeader(SingleRectManage Manager) 
        {
            this.listView1.Columns.Clear();
            this.listView1.Columns.Add("", 20);
            this.listView1.Columns.Add("", 15);

            this.listView1.Columns.Add("", 50);
            this.listView1.Columns.Add(m_R.GetString("listName"), 60);
            this.listView1.Columns.Add(m_R.GetString("listPer"), 50);
            this.listView1.Columns.Add(m_R.GetString("listM"), 50);
            this.listView1.Columns.Add(m_R.GetString("listunit"), this.listView1.Width - 300);

            InitFlat(Manager);
       
        }


        private void SetColor()
        {
           
        }
       
        /// <summary>
        /// Rebuilds every row from Manager; any exception ends the fill silently, and rows added
        /// before the failure stay in the list.
        /// </summary>
        public void InitFlat(SingleRectManage Manager) 
        {
            try
            {
                this.lbTime.Text = "";
                this.listView1.Items.Clear();           
                ListViewItem[] items;
                items = new ListViewItem[Manager.ListRect[0].mRectInfoList.Count];
                for (int i = 0; i < Manager.ListRect[0].mRectInfoList.Count; i++)
                {

                    // ShowModel picks the text of the name column: 3 uses ChlUserInfo, 2 uses
                    // ChlDesc and 0 uses Tag; value columns start as "--".
                    if (Manager.ListRect[0].meDataMain.ShowModel == 3)
                    {
                        items[i] = new ListViewItem(new string[] { "", "", m_R.GetString("chl") + Manager.ListRect[0].mRectInfoList[i].HisChlNum.ToString(), Manager.ListRect[0].mRectInfoList[i].ChlUserInfo, "--", "--", Manager.ListRect[0].mRectInfoList[i].Unit });
                    }
                    if (Manager.ListRect[0].meDataMain.ShowModel == 2)
                    {
                        items[i] = new ListViewItem(new string[] { "", "", m_R.GetString("chl") + Manager.ListRect[0].mRectInfoList[i].HisChlNum.ToString(), Manager.ListRect[0].mRectInfoList[i].ChlDesc, "--", "--", Manager.ListRect[0].mRectInfoList[i].Unit });
                    }
                    if (Manager.ListRect[0].meDataMain.ShowModel == 0)
                    {
                        items[i] = new ListViewItem(new string[] { "", "", m_R.GetString("chl") + Manager.ListRect[0].mRectInfoList[i].HisChlNum.ToString(), Manager.ListRect[0].mRectInfoList[i].Tag, "--", "--", Manager.ListRect[0].mRectInfoList[i].Unit });
                    }

                    // Without this, the BackColor set on the swatch sub-item would be ignored and
                    // the row style used instead.
                    items[i].UseItemStyleForSubItems = false;
                    // Chart type 2 hides the swatch column by giving it zero width; other types
                    // show ChlColor, parsed as an integer ARGB value.
                    if (frmCurve.ChartType == 2)
                    {
                        this.listView1.Columns[1].Width = 0;
                    }
                    else
                    {
                        this.listView1.Columns[1].Width = 15;                        
                        items[i].SubItems[1].BackColor = Color.FromArgb((int.Parse(Manager.ListRect[0].mRectInfoList[i].ChlColor)));

                    }

                    // Checked is set before the item is added to the list, so the check handlers
                    // do not run for rows being built.
                    if (Manager.ListRect[0].mRectInfoList[i].Checked)
                    {
                        items[i].Checked = true;
                    }
                    
                    this.listView1.Items.Add(items[i]);
                }
            }
            catch { }
        }
      
        /// <summary>
        /// Shows a cursor time and, for each checked row, the percentage Y[i] and its scaled value;
        /// Y must have at least as many entries as the list has rows.
        /// </summary>
        public void InitFlatListView(double[] Y, string xTime) 
        {
            this.splitContainer1.Refresh();

            DateTime tims = DateTime.Parse(xTime);

            // Example: a time ending in .100 becomes the same second with .000, and one ending in
            // .900 becomes the next second with .000.
            if (tims.Millisecond < MinSpec)
            {
                tims = DateTime.Parse(xTime);
                xTime = tims.ToString("yyyy-MM-dd HH:mm:ss") + ".000";
            }

            tims = DateTime.Parse(xTime);
            if (tims.Millisecond > MaxSpec)
            {
                tims = DateTime.Parse(xTime);
                tims = tims.AddSeconds(1);
                xTime = tims.ToString("yyyy-MM-dd HH:mm:ss") + ".000";
            }

            this.lbTime.Text = xTime;
         
            // With no values, only the time label changes and the value columns keep their
            // previous text.
            if (Y == null) return;          

            for (int i = 0; i < this.listView1.Items.Count; i++)
            {

                // Unchecked rows and NaN values both show "--" in the two value columns.
                if (!this.listView1.Items[i].Checked)
                {
                    this.listView1.Items[i].SubItems[5].Text = "--";
                    this.listView1.Items[i].SubItems[4].Text = "--";
                }
                else if (double.IsNaN(Y[i]))
                {
                    this.listView1.Items[i].SubItems[5].Text = "--";
                    this.listView1.Items[i].SubItems[4].Text = "--";
                }
                else
                {

                    // VAC channels pass the fraction Y[i]/100 and VacMod to VAC.CalTableVAC for
                    // the value column; the percentage column below is still filled as for other
                    // channels.
                    if (Manager.ListRect[0].mRectInfoList[i].VACChecked)
                    {
                        this.listView1.Items[i].SubItems[5].Text = Class.VAC.CalTableVAC(Y[i] / 100, Manager.ListRect[0].mRectInfoList[i].VacMod);

                    }
                    else
                    {
                        // The two OverRange values mark readings outside the range and are shown
                        // as "+...." (high) or "-...." (low) instead of a number.
                        if (Y[i] == CurveFuc.OverRange.OverRangeL || Y[i] == CurveFuc.OverRange.OverRangeH)
                        {
                            if (Y[i] == CurveFuc.OverRange.OverRangeH)
                            {
                                this.listView1.Items[i].SubItems[5].Text = "+....";
                            }
                            else
                            {
                                this.listView1.Items[i].SubItems[5].Text = "-....";
                            }
                        }
                        else
                        {
                            // The percentage maps linearly onto the channel range: Y=25,
                            // ChlRangeL=0 and ChlRangeH=200 give 25/100*200+0 = 50, shown with
                            // Decimals places.
                            this.listView1.Items[i].SubItems[5].Text = (Y[i] / 100 * (Manager.ListRect[0].mRectInfoList[i].ChlRangeH - Manager.ListRect[0].mRectInfoList[i].ChlRangeL) + Manager.ListRect[0].mRectInfoList[i].ChlRangeL).ToString("F" + Manager.ListRect[0].mRectInfoList[i].Decimals);
                        }
                    }
                    if (Y[i] == CurveFuc.OverRange.OverRangeH || Y[i] == CurveFuc.OverRange.OverRangeL)
                    {
                        if (Y[i] == CurveFuc.OverRange.OverRangeH)
                        {
                            this.listView1.Items[i].SubItems[4].Text = "+....";
                        }
                        else
                        {
                            this.listView1.Items[i].SubItems[4].Text = "-....";
                        }
                    }
                    else
                    {
                        this.listView1.Items[i].SubItems[4].Text = Y[i].ToString("F2") + "%";
                    }
                }

            }
        }

        /// <summary>
        /// Sets the new state from the current one: Unchecked becomes Checked, and any other state
        /// becomes Unchecked.
        /// </summary>
        private void listView1_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (e.CurrentValue == CheckState.Unchecked)
                e.NewValue = CheckState.Checked;
            else
                e.NewValue = CheckState.Unchecked;

        }

        /// <summary>
        /// The handlers are attached only here, after the constructor has filled the list, so the
        /// initial check states do not trigger limit messages or curve updates.
        /// </summary>
        private void FrmChInfo_Load(object sender, EventArgs e)
        {
            this.listView1.ItemCheck += new ItemCheckEventHandler(listView1_ItemCheck);
            this.listView1.ItemChecked += new ItemCheckedEventHandler(listView1_ItemChecked);
        }

        /// <summary>
        /// Keeps the number of checked rows between 1 and Settings.MaxChlCount. Reverting
        /// e.Item.Checked raises the check events again, and that second pass reaches RefreshChl
        /// with the reverted state.
        /// </summary>
        private void listView1_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            int _MaxChlCount = Settings.Default.MaxChlCount;
            if (this.listView1.CheckedItems.Count > _MaxChlCount)
            {
                e.Item.Checked = false;
                MessageBox.Show(string.Format(m_R.GetString("MaxCurve"), _MaxChlCount), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else if (listView1.CheckedItems.Count < 1)
            {
                e.Item.Checked = true;
                MessageBox.Show(m_R.GetString("MinCurve"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else
                RefreshChl(e);
        }

        /// <summary>
        /// Maps a 1-based row number to a curve index in mypaneY through V_CurveIndexMap; a key
        /// missing from the map throws KeyNotFoundException.
        /// </summary>
        protected int GetKeyValue(int key)
        {
            Dictionary<int, int> dict = frmCurve.V_CurveIndexMap;
            int index = int.Parse(dict[key].ToString());
            return index;
        }

        /// <summary>
        /// Applies a row's check state to the chart. Type 1 uses the row index as the curve index
        /// directly. Type 2 maps the row to a curve and adjusts its Y axis. Type 3 rebuilds the
        /// multi-axis chart. Each early return skips RefreshCurve.
        /// </summary>
        public void RefreshChl(ItemCheckedEventArgs e) 
        {           
            switch (frmCurve.ChartType) 
            {
                case 1:
                    Manager.ListRect[0].mRectInfoList[e.Item.Index].Checked = e.Item.Checked;
                    frmCurve.myPane.CurveList[e.Item.Index].IsVisible = e.Item.Checked;
                    frmCurve.myPane.CurveList[e.Item.Index].Label.IsVisible = e.Item.Checked;
                    break;
                case 2:
                    // The flag is written into Manager first, so the CurveMangers built next
                    // counts units including this change.
                    Manager.ListRect[0].mRectInfoList[e.Item.Index].Checked = e.Item.Checked;
                    cManage = new CurveMangers(Manager, lng);

                    if (cManage.UnitList().Count > MaxMulYChl)
                    {
                        e.Item.Checked = false;
                        MessageBox.Show(m_R.GetString("MsgMaxCurveByMUL"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                   
                    // Row 0 is looked up with key 1, row 1 with key 2, and so on.
                    int index=GetKeyValue(e.Item.Index+1);                 
                    int _yAxisIndex = frmCurve.mypaneY.CurveList[index].YAxisIndex;
                    bool isY2Axis = frmCurve.mypaneY.CurveList[index].IsY2Axis;

                    // Called before the curve's visibility changes, with the curve's axis side and
                    // index and the event carrying the new state.
                    CurveMangers.CheckYAxisIsExit(isY2Axis, _yAxisIndex, e, frmCurve.mypaneY);

                    frmCurve.mypaneY.CurveList[index].Label.IsVisible = e.Item.Checked;
                    frmCurve.mypaneY.CurveList[index].IsVisible = e.Item.Checked;
                    
                    break;
                case 3:

                    Manager.ListRect[0].mRectInfoList[e.Item.Index].Checked = e.Item.Checked;
                    cManage = new CurveMangers(Manager, lng);

                    if (cManage.UnitList().Count > MaxMulYChl)
                    {
                        e.Item.Checked = false;
                        MessageBox.Show(m_R.GetString("MsgMaxCurveByMUL"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    // Here the whole multi-axis chart is rebuilt from Manager rather than one
                    // curve being toggled.
                    frmCurve.H_MulYCurve();
                    break;
            
               default :
                    break;
            
            }      
         
            frmCurve.RefreshCurve();
            
        }

    }

}
