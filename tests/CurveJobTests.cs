/*
 * Builds a throwaway project folder holding one meter's config database and a 120-record data
 * table. It then drives the history viewing forms (view settings, data grid, search, find, export,
 * statistics, labels and printing) by setting their private controls and invoking their click
 * handlers through reflection. The constructor seeds both databases through Sql and starts a timer
 * that closes each message box and records its text, so tests assert on _messages instead of
 * blocking on a modal box. Data docks each FrmData into one host window that Dispose tears down
 * along with the folder. Viewed and File1 rebuild the file row and checked channels the same way,
 * so the tests start from one fixed range and channel setup.
 */
extern alias core;

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Bll.MeterCfg;
using core::System.Data.OleDb;
using Model.DB;
using Model.DB.MeterCfg;
using ObdaVik.WinForm;
using ObdaVik.WinForm.SolutionForms;
using UIManage;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace Tests
{
    /// <summary>
    /// History curves and the data table, under Xvfb, on one meter file as
    /// the import leaves it (MeterConfig rows and a MeterDB data table) with 120 records of two
    /// channels, 1 s apart from 2024-03-05 06:00:00: ch1 = j % 60, ch2 = 100 - j % 60. The views
    /// are opened as FrmSingleFileInfoMange.btnView_Click opens them; message boxes are answered
    /// as they come and their texts kept.
    /// </summary>
    public class CurveJobTests : IDisposable
    {
        /// <summary>
        /// Folder under the program's start directory with the empty MeterConfig.mdb and
        /// MeterDB.mdb templates that the constructor copies.
        /// </summary>
        private static readonly string Templates = Path.Combine(Application.StartupPath, "Templates");
        private static readonly DateTime Begin = new DateTime(2024, 3, 5, 6, 0, 0);
        /// <summary>
        /// With Begin and 1 s steps, record j is at Begin + j s, so the last one (j = 119) is
        /// 06:01:59.
        /// </summary>
        private const int Records = 120;
        /// <summary>
        /// A new folder for each test instance keeps the databases of different tests apart;
        /// Dispose deletes it.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "cjt" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Meter folder used as the prefix of the HIS_DB connection strings and config paths below.
        /// </summary>
        private readonly string _meter;
        /// <summary>
        /// Texts of the message boxes the timer closed, in order; tests search it with Contains,
        /// and the export test clears it between its two phases.
        /// </summary>
        private readonly List<string> _messages = new List<string>();
        /// <summary>
        /// A Windows Forms timer: its ticks run on the UI thread, so they only fire while a modal
        /// dialog, Show or DoEvents is pumping messages.
        /// </summary>
        private readonly Timer _answer = new Timer();
        /// <summary>
        /// Created by the first Data call and reused by later calls within the same test.
        /// </summary>
        private Form _host;
        private DockPanel _dock;

        public CurveJobTests()
        {
            Directory.CreateDirectory(_dir);
            _meter = _dir + "\\M1";
            Directory.CreateDirectory(Path.Combine(_dir, "M1"));
            File.Copy(Path.Combine(Templates, "MeterConfig.mdb"), Path.Combine(_dir, "M1", "MeterConfig.mdb"));
            // Named MeterDB0001.mdb to match the DBAbsPath of the MeDBInfo row inserted below.
            File.Copy(Path.Combine(Templates, "MeterDB.mdb"), Path.Combine(_dir, "M1", "MeterDB0001.mdb"));
            // Seeds config 1 with two channels (T1 in C and P2 in kPa, both ranged 0..100 with one
            // decimal), one database entry, the file row 'T.HIS' spanning all records, and its
            // detail row pointing at table TblT of database entry 1; the literal 1 foreign keys
            // rely on each template table numbering its first row 1.
            Sql(_meter + HIS_DB.METER_CONFIG_PATH,
                "insert into MeDataCfgMain ([Desc],NumAI,MeterState) values ('MeterDBTemp',2,1)",
                "insert into MeDataCfgDtl (MeDataCfgId,HisChlNum,RlyChlName,Tag,Decimals,AISample,Unit,ChlRangeL,ChlRangeH,ChlDesc,ChlUserInfo,ChlColor,ChlType,[Check],IsShowVAC) values (1,1,'HIS1','T1',1,0,'C',0,100,'D1','U1','-65536',0,1,0)",
                "insert into MeDataCfgDtl (MeDataCfgId,HisChlNum,RlyChlName,Tag,Decimals,AISample,Unit,ChlRangeL,ChlRangeH,ChlDesc,ChlUserInfo,ChlColor,ChlType,[Check],IsShowVAC) values (1,2,'HIS2','P2',1,0,'kPa',0,100,'D2','U2','-16776961',0,1,0)",
                "insert into MeDBInfo (DBName,DBKey,DBDiscPath,DBAbsPath,DBState) values ('MeterDB0001','K','\\MeterDB0001.mdb','" + _meter + "\\MeterDB0001.mdb',1)",
                "insert into MeDataMain (RecordName,MeDataCfgMainId,AllBeginTime,AllEndTime,GridColor,BackColor,XGrid,YGrid,ShowGrid,InterVal,AMState,ReadChlNum) values ('T.HIS',1,'" + Time(0) + "','" + Time(Records - 1) + "',-16744448,-16777216,3,10,1,0,1,2)",
                "insert into MeDataDtl (MeDataMainId,FileGetTypeId,FileName,HisChanNum,BeginTime,EndTime,SaveDBInfoId,TableName,ADState) values (1,0,'T.HIS',2,'" + Time(0) + "','" + Time(Records - 1) + "',1,'TblT',1)");
            // Creates TblT with two channel columns through the library, so its columns (Time,
            // Data1, Data2) are the ones the viewers query.
            Assert.True(BllPubOperate.Instance().CreateMeterDBTbl(HIS_DB.GetSqlConn(_meter + "\\MeterDB0001.mdb"), 2, "TblT"));
            // Record j gets ID j + 1, ch1 = j % 60 and ch2 = 100 - j % 60, with ".000"
            // milliseconds on the time; for example, j = 65 stores 5 and 95.
            Sql(_meter + "\\MeterDB0001.mdb", Enumerable.Range(0, Records).Select(j =>
                "insert into TblT ([Time],Data1,Data2) values ('" + Time(j) + ".000'," + (j % 60) + "," + (100 - j % 60) + ")").ToArray());

            // Message boxes and the wait box are answered or hidden as they appear.
            _answer.Interval = 100;
            _answer.Tick += delegate
            {
                // ToList takes a snapshot first, because closing a form changes
                // Application.OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Matched by type name, since the message box form's type is not public.
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        // Mono's message box draws its text itself.
                        _messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f));
                        // Closing the box lets the code that opened it carry on.
                        f.Close();
                    }
                }
            };
            _answer.Start();
        }

        public void Dispose()
        {
            // Stopping the timer first keeps its ticks away from forms that are being disposed.
            _answer.Stop();
            // The host only exists if the test called Data.
            if (_host != null)
            {
                _host.Dispose();
            }
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Seconds precision only; stored times end in ".000", so assertions append it.
        /// </summary>
        private static string Time(int j)
        {
            return Begin.AddSeconds(j).ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// Runs all the commands on one open connection; the first command that throws stops the
        /// rest.
        /// </summary>
        private static void Sql(string mdb, params string[] commands)
        {
            using (OleDbConnection db = new OleDbConnection(HIS_DB.GetSqlConn(mdb)))
            {
                db.Open();
                foreach (string command in commands)
                {
                    new OleDbCommand(command, db).ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Reads an instance field of any visibility declared on the object's runtime type; an
        /// unknown name makes GetField return null, and the call then fails with a
        /// NullReferenceException.
        /// </summary>
        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        /// <summary>
        /// Finds the method by name alone, so an overloaded name throws AmbiguousMatchException.
        /// </summary>
        private static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        private static void Click(object form, string handler)
        {
            // Calls an event handler by name with a null sender, as a plain click on it would run
            // with no control in hand.
            Call(form, handler, null, EventArgs.Empty);
        }

        /// <summary>
        /// Shows the dialog modally over a window, runs act from the dialog's message loop as a
        /// button click runs, and tells whether the window is usable again afterwards (Mono keeps
        /// it disabled if the dialog is disposed while shown).
        /// </summary>
        private static bool OwnerUsableAfter(Form dialog, Action act)
        {
            using (Form owner = new Form())
            {
                // The owner must be shown, so that ShowDialog has a window to disable and later
                // re-enable.
                owner.Show();
                Timer start = new Timer { Interval = 50 };
                // The timer stops before act runs, so act runs only once, about 50 ms after the
                // dialog appears, inside its modal loop.
                start.Tick += delegate { start.Stop(); act(); };
                dialog.Shown += delegate { start.Start(); };
                // Returns only once act (or a message-box close) ends the dialog; if act never
                // closes it, the test blocks here.
                dialog.ShowDialog(owner);
                // XplatUI is internal to the Windows Forms assembly, so IsEnabled is reached
                // through reflection on the owner's handle.
                Type xplat = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI");
                return (bool)xplat.GetMethod("IsEnabled", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(null, new object[] { owner.Handle });
            }
        }

        /// <summary>The file row and its checked channels as btnView_Click hands them on.</summary>
        private ViewMeDataMain File1(out List<RectInfo> channels)
        {
            // Id 1 and MeDataCfgMainId 1 match the seeded MeDataMain row and config; the search
            // range defaults to the whole file.
            ViewMeDataMain view = new ViewMeDataMain { Id = 1, RecordName = "T.HIS", AllBeginTime = Begin, AllEndTime = Begin.AddSeconds(Records - 1), MeDataCfgMainId = 1, ProPath = _meter, RecName = "M1" };
            view.SchBeginTime = view.AllBeginTime;
            view.SchEndTime = view.AllEndTime;
            // Fills the view's database path and table name from the seeded detail and MeDBInfo
            // rows.
            Assert.True(BllMeDataDtl.Instance().GetDBAbsPathAndTblName(HIS_DB.GetSqlConn(_meter + HIS_DB.METER_CONFIG_PATH), view, 1));
            channels = new List<RectInfo>();
            foreach (DataRow row in BllMeDataMain.Instance().GetFileCfg(HIS_DB.ACCESS_DB_DEFCONN + _meter + HIS_DB.METER_CONFIG_PATH, 1, 2).Rows)
            {
                // Each seeded channel row becomes a checked RectInfo with the fixed 0..100 range
                // the seed gave it.
                channels.Add(new RectInfo { Id = int.Parse(row["Id"].ToString()), MeDataCfgId = 1, HisChlNum = short.Parse(row["HisChlNum"].ToString()), Tag = row["Tag"].ToString(), Unit = row["Unit"].ToString(), Decimals = short.Parse(row["Decimals"].ToString()), ChlRangeL = 0, ChlRangeH = 100, ChlDesc = row["ChlDesc"].ToString(), ChlUserInfo = row["ChlUserInfo"].ToString(), ChlColor = row["ChlColor"].ToString(), Checked = true });
            }
            return view;
        }

        /// <summary>The manager and report after the view settings were accepted for start..end.</summary>
        private SingleRectManage Viewed(int start, int end)
        {
            List<RectInfo> channels;
            ViewMeDataMain view = File1(out channels);
            // start and end are seconds after Begin, both inclusive; with IntervalTime 1,
            // Viewed(0, Records - 1) covers all 120 records.
            view.SchBeginTime = Begin.AddSeconds(start);
            view.SchEndTime = Begin.AddSeconds(end);
            view.IntervalTime = 1;
            SingleRectManage manager = new SingleRectManage();
            manager.rAddMangeInfo(view, channels);
            // The report table the grid and curve show, read for the range set above.
            manager.TblReport = BllPubOperate.Instance().getTblByViewMeDataMain(view, 1);
            // Labels of file 1, filtered on MeDataMainId=1.
            manager.Label = BllMeDataTag.Instance().GetSelectList(HIS_DB.ACCESS_DB_DEFCONN + _meter + HIS_DB.METER_CONFIG_PATH, 0, "", "MeDataMainId=1", "");
            return manager;
        }

        /// <summary>The data document, docked as a document as the main window docks it.</summary>
        private FrmData Data(SingleRectManage manager)
        {
            if (_host == null)
            {
                _host = new Form();
                _dock = new DockPanel();
                _dock.Dock = DockStyle.Fill;
                _host.Controls.Add(_dock);
                // DockTheme is looked up by name and its static SetTo applied to the panel before
                // anything is docked into it.
                typeof(MainForm).Assembly.GetType("ObdaVik.WinForm.DockTheme").GetMethod("SetTo").Invoke(null, new object[] { _dock });
                _host.Show();
            }
            FrmData data = new FrmData(null, manager, manager.TblReport);
            data.Show(_dock, DockState.Document);
            // Lets the docked grid bind its data before the tests read its columns and rows.
            Application.DoEvents();
            return data;
        }

        [Fact]
        public void ViewSettingsPickTheRangeThenTheTableShowsItUnderChannelNames()
        {
            List<RectInfo> channels;
            ViewMeDataMain view = File1(out channels);
            using (FrmViewDataSetting setting = new FrmViewDataSetting(view, (FrmSingleFileInfoMange)null))
            {
                // Sliders move the pickers (whole seconds from the file start); a reversed range
                // is refused and the start slider snaps back to the end.
                Field<TrackBar>(setting, "trackBarEndTime").Value = 90;
                // The end slider is already at 90, so 100 is a reversed range: the start snaps
                // back to 90, and a message box is shown whose text is checked after the dialog.
                Field<TrackBar>(setting, "trackBarStartTime").Value = 100;
                Assert.Equal(90, Field<TrackBar>(setting, "trackBarStartTime").Value);
                Field<TrackBar>(setting, "trackBarStartTime").Value = 30;
                Assert.Equal(Begin.AddSeconds(30).TimeOfDay, Field<DateTimePicker>(setting, "dtStartTime").Value.TimeOfDay);
                Assert.Equal(Begin.AddSeconds(90).TimeOfDay, Field<DateTimePicker>(setting, "dtEndTime").Value.TimeOfDay);
                // A span of 2 keeps records with even IDs: j = 30..90 gives IDs 31..91, of which
                // 32..90 are even, which is 30 rows, the top one being ID 90, that is Time(89).
                Field<TextBox>(setting, "txtRecordSpan").Text = "2";
                Click(setting, "btnOK_Click");
                Assert.Equal(DialogResult.OK, setting.DialogResult);
                // The OK handler's wait form is hidden here, since the timer only closes message
                // boxes.
                setting._waitform.Hide();
            }
            // Accepting the dialog writes the picked range back into the view.
            Assert.Equal(new[] { Begin.AddSeconds(30), Begin.AddSeconds(90) }, new[] { view.SchBeginTime, view.SchEndTime });
            Assert.Contains(_messages, m => m.Contains("起始时间不能晚于结束时间"));

            // The same steps as Viewed, but on the view the settings dialog edited.
            SingleRectManage manager = new SingleRectManage();
            manager.rAddMangeInfo(view, channels);
            manager.TblReport = BllPubOperate.Instance().getTblByViewMeDataMain(view, 1);
            // Every second record (even IDs; ID = j + 1) of 06:00:30..06:01:30, newest first.
            Assert.Equal(30, manager.TblReport.Rows.Count);
            Assert.Equal(Time(89) + ".000", manager.TblReport.Rows[0]["Time"]);
            using (FrmData data = Data(manager))
            {
                DataGridView grid = data.dataGridView1;
                // Channel headers are the Tag with its Unit from the seeded rows; Decimals 1 gives
                // the F1 format.
                Assert.Equal(new[] { "序号", "时间", "T1(C)", "P2(kPa)" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                Assert.Equal("F1", grid.Columns[2].DefaultCellStyle.Format);
            }
        }

        [Fact]
        public void SearchByTimeReloadsTheTable()
        {
            SingleRectManage manager = Viewed(0, Records - 1);
            using (FrmData data = Data(manager))
            using (FrmSerchData search = new FrmSerchData(manager, data))
            {
                search.Show();
                // Sliders are seconds from Begin, inclusive: 10..19 is 10 records, newest first,
                // so the top row is Time(19).
                Field<TrackBar>(search, "trackBarStartTime").Value = 10;
                Field<TrackBar>(search, "trackBarEndTime").Value = 19;
                Click(search, "btnOK_Click");
                Assert.Equal(10, data.dataGridView1.Rows.Count);
                Assert.Equal(Time(19) + ".000", data.dataGridView1.Rows[0].Cells[1].Value);
                // The reload keeps the channel headers.
                Assert.Equal("T1(C)", data.dataGridView1.Columns[2].HeaderText);
            }
        }

        [Fact]
        public void FindAValueGoesDownThenUpTheGrid()
        {
            using (FrmData data = Data(Viewed(0, Records - 1)))
            using (FrmLocationData find = new FrmLocationData(data))
            {
                // Rows are newest first: ch2 = 100 - j % 60 is 55 at j = 105 and j = 45.
                Field<ComboBox>(find, "cmbChl").SelectedIndex = 1;
                Field<TextBox>(find, "txt").Text = "55";
                // The first search from the top stops at j = 105, at row 119 - 105 = 14; the next
                // goes on to j = 45, at row 74.
                find.DownQuery();
                Assert.Equal(Records - 1 - 105, data.dataGridView1.CurrentCell.RowIndex);
                find.DownQuery();
                Assert.Equal(Records - 1 - 45, find.CurrentRow);
                // Turning round starts again at the row found last.
                Field<RadioButton>(find, "rdoUp").Checked = true;
                find.UPQuery();
                find.UPQuery();
                Assert.Equal(Records - 1 - 105, find.CurrentRow);
                // Down again for a whole value: ch1 = 5 at j = 65, not the 5 inside 45 (j = 105) on the way.
                Field<ComboBox>(find, "cmbChl").SelectedIndex = 0;
                Field<TextBox>(find, "txt").Text = "5";
                find.DownQuery();
                // From row 14 (j = 105, where ch1 is 45), going down means lower j; the first ch1
                // equal to 5 is j = 65, at row 54.
                Assert.Equal(Records - 1 - 65, find.CurrentRow);
            }
        }

        [Fact]
        public void ExportWritesPagesThatReadBackAndFreesTheOwner()
        {
            SingleRectManage manager = Viewed(0, Records - 1);
            string folder = Path.Combine(_dir, "out");
            Directory.CreateDirectory(folder);
            DataTable rows;
            using (FrmExcel excel = new FrmExcel(manager))
            {
                // As btnExcel_Click prepares it: every 2nd record, columns renamed, then split by
                // the page limit into numbered files in the chosen folder; the dialog then closes.
                rows = BllPubOperate.Instance().GetSelectList(HIS_DB.ACCESS_DB_DEFCONN + _meter + "\\MeterDB0001.mdb", 0, " ID,Time, Data1, Data2", "[ID] MOD 2=0", "Id desc", "TblT");
                rows.Columns[0].ColumnName = "序号";
                rows.Columns[1].ColumnName = "时间";
                // The page limit is a private static field set to 40; with 60 rows that makes one
                // page of 40 and one of 20, each with its header line. It stays 40 for later
                // FrmExcel instances in the same run.
                typeof(FrmExcel).GetField("EXCEL_PAGE_MAX", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 40L);
                // WriteExcel runs inside the dialog's modal loop, so the check covers the owner
                // after the dialog closes itself.
                Assert.True(OwnerUsableAfter(excel, () => excel.WriteExcel(rows, folder, 2)));
            }
            Assert.Contains(_messages, m => m.Contains("导出完成"));
            string[] files = Directory.GetFiles(folder).OrderBy(f => f).ToArray();
            Assert.Equal(2, files.Length);
            // Pages are tab-separated text in GB2312, each value led by a space and each line
            // ending in a tab.
            string[] page1 = File.ReadAllLines(files[0], Encoding.GetEncoding("gb2312"));
            string[] page2 = File.ReadAllLines(files[1], Encoding.GetEncoding("gb2312"));
            Assert.Equal("序号\t时间\tData1\tData2\t", page1[0]);
            Assert.Equal(new[] { 41, 21 }, new[] { page1.Length, page2.Length });
            // The first data line is ID 120 (j = 119): ch1 = 59, ch2 = 41; the last line of page 2
            // is ID 2 (j = 1): 1 and 99.
            Assert.Equal(" 120\t " + Time(119) + ".000\t 59\t 41\t", page1[1]);
            Assert.Equal(" 2\t " + Time(1) + ".000\t 1\t 99\t", page2[20]);

            // Closed while it writes, and the user confirms (the close handlers set IsBreak): the
            // file begun is deleted, and neither a failure nor the end of the export is reported.
            _messages.Clear();
            string stopped = Path.Combine(_dir, "stopped.xls");
            using (FrmExcel excel = new FrmExcel(manager))
            {
                // IsBreak is set before writing starts, as if the user had already confirmed the
                // close.
                typeof(FrmExcel).GetField("IsBreak", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(excel, true);
                excel.WriteExcel(rows, stopped, 1);
            }
            Assert.False(File.Exists(stopped));
            Assert.Empty(_messages);
        }

        [Fact]
        public void StatisticsAndOverLimitLogOfAChannel()
        {
            SingleRectManage manager = Viewed(0, Records - 1);
            // The alarm log is written in the program's start directory; it is deleted after it
            // has been read.
            string log = Path.Combine(Application.StartupPath, "AlarmLog.txt");
            using (FrmData data = Data(manager))
            using (FrmTotal total = new FrmTotal(manager, data.DSet))
            {
                total.Show();
                // 06:00:00..06:00:59 holds one whole period of each channel.
                Field<TrackBar>(total, "trackBarEndTime").Value = 59;
                Click(total, "btnCal_Click");
                ListView list = Field<ListView>(total, "listView1");
                Assert.Equal(new[] { "59.0", " " + Time(59) + ".000", "0.0", " " + Time(0) + ".000", "29.5" }, list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Select(s => s.Text));
                Assert.Equal("100.0", list.Items[1].SubItems[1].Text);

                Field<TextBox>(total, "txtAlarmValue").Text = "57";
                // The limit 57 is compared on channel 1, whose values 58 and 59 at j = 58 and 59
                // exceed it.
                Click(total, "btnAla_Click");
            }
            string[] lines = File.ReadAllLines(log);
            File.Delete(log);
            Assert.Contains("超限值：57", lines[1]);
            // j = 58 and 59 are over 57 and nothing after them is back below it.
            Assert.StartsWith(Time(58) + ".000", lines[3]);
            Assert.EndsWith("超限", lines[3]);
            Assert.Equal(4, lines.Length);
        }

        [Fact]
        public void LabelAddedFromTheTableIsDrawnThenDeletedInTheManager()
        {
            SingleRectManage manager = Viewed(0, Records - 1);
            MainForm main = new MainForm();
            // Stops the main window's own timer so it does not act on the window during the test.
            Field<Timer>(main, "timer1").Stop();
            try
            {
                // The label dialogs draw on and remove from this curve's pane, which drawn counts.
                main._Curve = new FrmCurve(main, manager, manager.TblReport);
                using (FrmData data = Data(manager))
                {
                    // Rows are newest first, so row 119 - 42 = 77 holds j = 42.
                    data.dataGridView1.CurrentCell = data.dataGridView1.Rows[Records - 1 - 42].Cells[1];
                    DateTime at = Convert.ToDateTime(data.dataGridView1.CurrentRow.Cells[1].Value);
                    using (FrmAddLable add = new FrmAddLable(main, manager, at))
                    {
                        Assert.True(OwnerUsableAfter(add, () =>
                        {
                            // OK with an empty name shows a message and leaves the dialog open;
                            // the second OK, with a name, closes it with DialogResult.OK.
                            Click(add, "btnOk_Click");
                            Field<TextBox>(add, "txtLabelName").Text = "PumpStart";
                            Click(add, "btnOk_Click");
                        }));
                        Assert.Equal(DialogResult.OK, add.DialogResult);
                    }
                    Assert.Contains(_messages, m => m.Contains("标签名称不能为空"));
                }
                DataTable tags = manager.GetDataTag(HIS_DB.ACCESS_DB_DEFCONN + _meter + HIS_DB.METER_CONFIG_PATH, 1, "");
                Assert.Equal(Time(42), Assert.Single(tags.Rows.Cast<DataRow>())["TagTime"].ToString());
                // Counts the pane's graph objects tagged "MeDataTag", the marks of the saved
                // labels.
                Func<int> drawn = () => main._Curve.myPane.GraphObjList.Count(o => "MeDataTag".Equals(o.Tag));
                Assert.NotEqual(0, drawn());

                using (FrmLableManage manage = new FrmLableManage(main, manager))
                {
                    ListView list = Field<ListView>(manage, "listLabel");
                    Assert.Equal("PumpStart", Assert.Single(list.Items.Cast<ListViewItem>()).Text);
                    Assert.True(OwnerUsableAfter(manage, () =>
                    {
                        // Checking the only label and deleting it removes it both from the list
                        // and from the config database.
                        list.Items[0].Checked = true;
                        Click(manage, "btnDel_Click");
                        Click(manage, "btnClose_Click");
                    }));
                    Assert.Empty(list.Items);
                }
                Assert.Equal(0, manager.GetDataTag(HIS_DB.ACCESS_DB_DEFCONN + _meter + HIS_DB.METER_CONFIG_PATH, 1, "").Rows.Count);
                Assert.Equal(0, drawn());
            }
            finally
            {
                main.Dispose();
            }
        }

        [Fact]
        public void PrintReportGoesThroughPageSetupAndPreviewToThePrinter()
        {
            string text = null;
            DataGridView table = null;
            SingleRectManage manager = Viewed(0, Records - 1);
            using (FrmData data = Data(manager))
            using (Ui.Watch(f => f.GetType().Name == "DialogForm", f => ((Button)f.AcceptButton).PerformClick(), true))
            using (Ui.On<PrintPreviewDialog>(preview => text = Ui.PrintFromPreview(preview)))
            using (Ui.On<FrmPrintSet>(print =>
            {
                // An empty device name is refused with a message mentioning the device name, and
                // the dialog stays on its first step.
                Field<TextBox>(print, "tbDevName").Text = "";
                Click(print, "btnNext_Click");
                Assert.Contains(_messages, m => m.Contains("设备名称"));
                Field<TextBox>(print, "tbDevName").Text = "Boiler";
                // A count of 4 keeps every fourth record (IDs 1, 5, ..., 117, which is 30 rows);
                // unchecking item 1 leaves three columns: ID, time and channel 1.
                Field<TextBox>(print, "txtPrintCount").Text = "4";
                Field<ListView>(print, "listPrint").Items[1].Checked = false;
                Click(print, "btnNext_Click");
                table = Field<DataGridView>(print, "dataGridView1");
                print.Close();
            }))
            {
                // The print button of the data window starts the print-settings and preview flow.
                Click(data, "toolStripButton2_Click");
            }
            Assert.DoesNotContain(_messages, m => m.Contains("打印机"));
            // Records 1, 5, 9...: ID, time and channel 1 with its one decimal.
            Assert.Equal(Records / 4, ((DataTable)table.DataSource).Rows.Count);
            Assert.Equal(3, table.Columns.Count);
            Assert.Contains("Boiler", text);
            // The last printed record is ID 117 (j = 116), whose ch1 is 116 % 60 = 56, printed
            // with one decimal; j = 117 is skipped.
            Assert.Contains(Time(116) + ".000", text);
            Assert.Contains("56.0", text);
            Assert.DoesNotContain(Time(117), text);
        }

        [Fact]
        public void PrintedReportHasThePagesOfItsPreview()
        {
            string text = null;
            int rowsPerPage = 0, pages = 0;
            SingleRectManage manager = Viewed(0, Records - 1);
            using (FrmData data = Data(manager))
            using (Ui.Watch(f => f.GetType().Name == "DialogForm", f => ((Button)f.AcceptButton).PerformClick(), true))
            using (Ui.On<PrintPreviewDialog>(preview =>
            {
                // The report's layout of the pages the preview shows.
                Ui.Pump(500);
                // The target of the document's PrintPage handler is the object that lays out the
                // pages; its private row and page counts are read before printing.
                object printer = Field<System.Drawing.Printing.PrintPageEventHandler>(preview.Document, "PrintPage").Target;
                rowsPerPage = Field<int>(printer, "m_RowsPerPage");
                pages = Field<int>(printer, "m_TotalPages");
                // With "-bbox", the text has a "<page " element per page and words carrying their
                // yMin position.
                text = Ui.PrintFromPreview(preview, "-bbox");
            }))
            using (Ui.On<FrmPrintSet>(print =>
            {
                Field<TextBox>(print, "tbDevName").Text = "Boiler";
                Click(print, "btnNext_Click");
                print.Close();
            }))
            {
                Click(data, "toolStripButton2_Click");
            }
            // Every record at interval 1, on the printed pages as on the previewed ones, and every
            // page drawn as the first: the device line and the page mark where page 1 has them.
            string[] printed = text.Split(new[] { "<page " }, StringSplitOptions.None).Skip(1).ToArray();
            // Gives the yMin of the first word with that text on page p, parsed with the invariant
            // culture.
            Func<int, string, double> top = (p, word) => double.Parse(System.Text.RegularExpressions.Regex.Match(printed[p], "yMin=\"([0-9.]+)\"[^>]*>[^<]*" + word + "</word>").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
            Assert.True(pages > 1);
            Assert.Equal(pages, printed.Length);
            for (int p = 0; p < pages; p++)
            {
                // Rows on a page are counted by their date prefix; the last page holds the
                // remainder, for example 120 - 2 * 50 = 20 with 50 rows per page.
                Assert.Equal(Math.Min(rowsPerPage, Records - p * rowsPerPage), printed[p].Split(new[] { Time(0).Substring(0, 10) }, StringSplitOptions.None).Length - 1);
                // Each page's device name and page mark lie within one unit of their height on
                // page 1.
                Assert.InRange(top(p, "Boiler"), top(0, "Boiler") - 1, top(0, "Boiler") + 1);
                Assert.InRange(top(p, "/"), top(0, "/") - 1, top(0, "/") + 1);
            }
        }
    }
}
