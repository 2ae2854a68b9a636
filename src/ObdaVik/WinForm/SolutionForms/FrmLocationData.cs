/*
 * Finds the next or previous row in FrmData's grid whose cell in a chosen channel column matches a
 * typed number, and makes that cell current. The channel list comes from the first rect's config
 * entries, and the selected index plus 2 gives the column. Rows holds where the next search starts
 * and CurrentRow the last hit. Each hit moves Rows one step past it in the search direction, so
 * repeated clicks walk through the matches, and switching direction restarts from the last hit. A
 * wait form is shown while a search runs.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using Model.DB;
using MeterCfg = Model.DB.MeterCfg;

namespace ObdaVik.WinForm.SolutionForms
{
    /// <summary>
    /// 定位查询窗口
    /// </summary>
    public partial class FrmLocationData : Form
    {
        /// <summary>
        /// Owner of the searched grid and source of the channel config.
        /// </summary>
        private FrmData _frmData = null;
        /// <summary>
        /// Start row for the next search; each query clamps it to the grid's range before scanning.
        /// </summary>
        public int     Rows = 0;
        public int     CurrentRow = 0;
        /// <summary>
        /// Grid row count, read once in the constructor, so rows added later are not searched.
        /// </summary>
        int row = 0;
        int cell = 0;
        /// <summary>
        /// Searched column: channel index plus 2, so index 0 maps to column 2.
        /// </summary>
        int j = 2;
        private WaitForm wait = new WaitForm();
        private ResourceManager  m_R = new ResourceManager(typeof(FrmLocationData));
        public FrmLocationData(FrmData frm)
        {
            InitializeComponent();
            
            _frmData = frm;
            row = _frmData.dataGridView1.Rows.Count;
            // Reads row 0, so the grid must have at least one row when the form is built.
            cell =_frmData.dataGridView1.Rows[0].Cells.Count;
            BindChlCombox();
            this.Text = m_R.GetString("this");
            lblserch.Text = m_R.GetString( "lblSerch");
            lblChNO.Text = m_R.GetString("lblChNO");
            lblUPorDown.Text = m_R.GetString("lblUPorDown");
            rdoUp.Text = m_R.GetString("lblUP");
            rdoDown.Text = m_R.GetString("lblDown");
            btnFind.Text = m_R.GetString("this");
            btnCancel.Text = m_R.GetString("btnCancel");

        }
       
        public void BindChlCombox()
        {
            for (int i = 0; i < _frmData.m_rManage.ListRect[0].mRectInfoList.Count; i++)
            {
                cmbChl.Items.Add(((MeterCfg.ModMeDataCfgDtl)_frmData.m_rManage.ListRect[0].mRectInfoList[i]).HisChlNum);
            }

            // Selecting index 0 raises SelectedIndexChanged, which already sets j to 2.
            cmbChl.SelectedIndex = 0;
            j = 2;

        }
        
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // Both queries return after a hit or an empty text without hiding the wait form,
                // so the Hide calls below cover those paths.
                wait.Show(m_R.GetString("txtSerching"));
                if (rdoDown.Checked)
                {
                    DownQuery();
                    wait.Hide();
                }
                else
                {
                    UPQuery();
                    wait.Hide();
                }
            }
            catch
            {
                wait.Hide();
               
            }
        }
        //向下查询
        public void DownQuery()
        {
            try
            {
                string s = txt.Text.Trim();
                System.Text.RegularExpressions.Regex r = null;
                float fv = 0;
                // Empty text searches nothing and shows no message.
                if (s == "")
                {
                    return;
                }
                else if (s != "--")
                {
                    fv = float.Parse(s);
                    // The typed number is parsed to float and printed again, so "05" becomes "5".
                    // Its text is escaped and anchored, so only a cell whose whole text equals it
                    // matches.
                    r = new System.Text.RegularExpressions.Regex("^" + System.Text.RegularExpressions.Regex.Escape(fv.ToString()) + "$");
                }
                else
                {
                    // Typing "--" searches for DEF_VALUE.BREAK_AREA; that text is used without
                    // anchors, so any cell whose text contains it matches.
                    fv = DEF_VALUE.BREAK_AREA;
                    r = new System.Text.RegularExpressions.Regex(fv.ToString());
                }

                // A negative start, such as the -1 left after an upward hit on row 0, is raised to
                // 0.
                if (Rows <= 0)
                {
                    Rows = 0;
                }
                GC.Collect();
                Boolean isNull = false;
                for (int i = Rows; i < row; i++)
                {
                    // Value.ToString() runs before the DBNull check, so an empty cell must still
                    // yield an object. A DBNull cell never counts as a match.
                    System.Text.RegularExpressions.Match m = r.Match(_frmData.dataGridView1.Rows[i].Cells[j].Value.ToString());
                    if (_frmData.dataGridView1.Rows[i].Cells[j].Value == DBNull.Value)
                    {
                        isNull = true;
                    }
                    else
                    {
                        isNull = false;
                    }
                    if (m.Success && !isNull)
                    {
                        // The next downward search starts one row after this hit: a hit on row 4
                        // sets Rows to 5.
                        Rows = i + 1;
                        _frmData.dataGridView1.CurrentCell = _frmData.dataGridView1[j, i];
                        CurrentRow = i;
                        return;
                    }                    
                }
                GC.Collect();
                wait.Hide();
                MessageBox.Show(m_R.GetString( "txtSerching"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
              
            }
            
            catch
            {
                // A float.Parse failure on text like "abc", or any other exception in the scan,
                // ends here with the wait form hidden.
                wait.Hide();
                MessageBox.Show(m_R.GetString("txtSerching"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                GC.Collect();
                return;
            }
        }   
        //向上查询
        public void UPQuery()
        {
            try
            {
                string s = txt.Text.Trim();
                System.Text.RegularExpressions.Regex r = null;
                float fv = 0;
                if (s == "")
                {
                    return;
                }
                else if (s != "--")
                {
                    fv = float.Parse(s);
                    r = new System.Text.RegularExpressions.Regex("^" + System.Text.RegularExpressions.Regex.Escape(fv.ToString()) + "$");
                }
                else
                {
                    fv = DEF_VALUE.BREAK_AREA;
                    r = new System.Text.RegularExpressions.Regex(fv.ToString());
                }

                // A start past the last row, such as row after a downward hit on the last row, is
                // lowered to row - 1.
                if (Rows >= row)
                {
                    Rows = row - 1;
                }
                GC.Collect();
                Boolean isNull = false;
                for (int i = Rows; i >= 0; i--)
                {
                    System.Text.RegularExpressions.Match m = r.Match(_frmData.dataGridView1.Rows[i].Cells[j].Value.ToString());
                    if (_frmData.dataGridView1.Rows[i].Cells[j].Value == DBNull.Value)
                    {
                        isNull = true;
                    }
                    else
                    {
                        isNull = false; 
                    }
                    if (m.Success && !isNull)
                    {
                        // The next upward search starts one row above this hit; a hit on row 0
                        // leaves -1, so the next upward loop does not run and the not-found
                        // message shows.
                        Rows = i - 1;
                        _frmData.dataGridView1.CurrentCell = _frmData.dataGridView1[j, i]; 
                        CurrentRow = i;
                        return;
                    }                    
                }
                GC.Collect(); 
                wait.Hide();
                MessageBox.Show(m_R.GetString("txtSerching"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch
            {
                wait.Hide();
                MessageBox.Show( m_R.GetString("txtSerching"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                GC.Collect(); 
                return;
                
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cmbChl_SelectedIndexChanged(object sender, EventArgs e)
        {
            j = cmbChl.SelectedIndex + 2;
        }

        private void rdoUp_CheckedChanged(object sender, EventArgs e)
        {
            // Switching direction raises CheckedChanged on both buttons; each sets Rows to the
            // last hit, so the next search checks that row first.
            Rows = CurrentRow;
        }

        private void rdoDown_CheckedChanged(object sender, EventArgs e)
        {
            Rows = CurrentRow;
        }
    }
}
