/*
 * Drives the window program end to end. A class fixture starts one MainForm and waits until its
 * default group is open. Tests write recorder files byte by byte into a temp folder, add meters to
 * that group, run the import wizards and file views by invoking their handlers through reflection,
 * and check the meter databases. Forms run on the test thread, so Pump keeps the message loop
 * moving with Application.DoEvents until a condition holds or time runs out. OnDialog answers
 * dialogs, modal ones too, from a WinForms timer. Meters pile up in the shared group across tests,
 * and tests that make a temporary group delete it in finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Assistant;
using Bll.MeterCfg;
using Bll.ProjectCfg;
using Model.DB;
using Model.DB.MeterCfg;
using Model.DB.ProjectCfg;
using ObdaVik.WinForm;
using ObdaVik.WinForm.SolutionForms;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace Tests
{
    /// <summary>The main window, started once for the file jobs, with its default group opened.</summary>
    public class MainWindow : IDisposable
    {
        /// <summary>
        /// Shared by every test in FileJobTests through the class fixture.
        /// </summary>
        public readonly MainForm Main;
        /// <summary>
        /// The default group's ShmPath, the folder that AddMeter builds meter folders under.
        /// </summary>
        public readonly string Group;
        /// <summary>
        /// The default group's Id, used as ProjectMainId for the meters the tests add.
        /// </summary>
        public readonly int GroupId;

        public MainWindow()
        {
            // Set before MainForm is created, so the forms it loads take this UI culture.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CHS");
            Main = new MainForm();
            Main.Show();
            // Waits up to 20 s until the first form, its tree and at least one tree node exist.
            // Pump does not fail on timeout, so a slow start shows up as an error on the next
            // line.
            FileJobTests.Pump(() => Main._FirstForm != null && Main._FirstForm.m_instru != null
                && Main._FirstForm.m_instru.treeViewGuid.Nodes.Count > 0, 20);
            Group = Main._FirstForm.m_instru.p_Manager.ModProjectMain.ShmPath;
            GroupId = Main._FirstForm.m_instru.p_Manager.ModProjectMain.Id;
        }

        public void Dispose()
        {
            // The window is hidden before it is disposed.
            Main.Hide();
            Main.Dispose();
        }
    }

    /// <summary>
    /// Importing recorder files and managing a meter's files in the
    /// window program's forms, on HIS, HDA and HDGF files made here, in meters of the default group.
    /// </summary>
    public class FileJobTests : IClassFixture<MainWindow>
    {
        private readonly MainForm _main;
        private readonly string _group;
        private readonly int _groupId;
        /// <summary>
        /// A GUID folder per test instance, holding the recorder files that Write produces.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "fjt" + Guid.NewGuid().ToString("N"));

        public FileJobTests(MainWindow window)
        {
            _main = window.Main;
            _group = window.Group;
            _groupId = window.GroupId;
            Directory.CreateDirectory(_dir);
        }

        public static void Pump(Func<bool> until, int seconds)
        {
            // The deadline is measured in wall-clock time, so the time spent inside until() and
            // DoEvents also counts.
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // Returns silently on timeout, and callers check the outcome themselves; Pump(() =>
            // false, n) is simply an n-second wait that keeps messages flowing.
            while (!until() && DateTime.Now < end)
            {
                // DoEvents handles pending messages, which lets BackgroundWorker completion events
                // and form timers run on this thread.
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static object Field(object o, string name)
        {
            // Reads a field by name, public or not; a wrong name makes GetField return null and
            // the call throw.
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        private static void Click(object o, string handler)
        {
            // Calls the handler with a null sender and EventArgs.Empty, so a handler that relies
            // on sender would fail here.
            o.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(o, new object[] { null, EventArgs.Empty });
        }

        /// <summary>Acts once on the next dialog whose type name is <paramref name="typeName"/> (a modal one too).</summary>
        private static void OnDialog(string typeName, Action<Form> act)
        {
            // A WinForms timer ticks on the UI thread while any message loop runs, a modal
            // dialog's own loop included. That lets the callback reach a dialog that ShowDialog is
            // blocking on, which is why OnDialog must be called before the action that opens the
            // dialog.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Only visible forms match, so a hidden or closing instance of the same type is
                // skipped.
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == typeName && x.Visible);
                if (f != null)
                {
                    // The timer stops before act runs, so act fires once even if it opens further
                    // message loops.
                    timer.Stop();
                    act(f);
                }
            };
            timer.Start();
        }

        private static void AnswerMessageBox(DialogResult answer)
        {
            // Setting DialogResult on a modal form closes it, and the answer becomes the result of
            // the call that showed it.
            OnDialog("MessageBoxForm", f => f.DialogResult = answer);
        }

        // ---- recorder files ----

        private static void Put(byte[] b, int at, byte[] v)
        {
            // Copies v into b starting at byte offset at; it throws if v would run past the end of
            // b.
            Array.Copy(v, 0, b, at, v.Length);
        }

        /// <summary>HIS: 3 channels of 10 (or count) unsigned samples, 1 s apart from 2024-03-05 06:07:08, ranges 0-100/200/300.</summary>
        private string His(string name, int count = 10)
        {
            // Each channel takes 2 bytes per sample, rounded up to a multiple of 512: count 10
            // gives 20 bytes, so 512; count 20000 gives 40000 bytes, so 40448.
            int stride = (2 * count + 511) / 512 * 512;
            // A 512-byte header is followed by the channels, each one stride long; channel c
            // starts at 512 + c * stride.
            byte[] b = new byte[512 + 3 * stride];
            b[0] = 3;
            // The value is 116, that is 32 plus 28 bytes for each of 3 channels, matching where
            // the channel entries are placed below.
            Put(b, 2, BitConverter.GetBytes((ushort)(32 + 28 * 3)));
            Put(b, 4, new byte[] { 24, 3, 5, 6, 7, 8 });
            Put(b, 10, BitConverter.GetBytes((uint)256));
            Put(b, 14, BitConverter.GetBytes((uint)count));
            for (int c = 0; c < 3; c++)
            {
                // Channel entries are 28 bytes each from offset 32: tag text first, then the unit
                // at +8 and the range top float at +16 (100, 200 and 300).
                Put(b, 32 + 28 * c, Encoding.ASCII.GetBytes("TAG" + c));
                Put(b, 32 + 28 * c + 8, Encoding.ASCII.GetBytes("kPa"));
                Put(b, 32 + 28 * c + 16, BitConverter.GetBytes(100f * (c + 1)));
                for (int j = 0; j < count; j++)
                {
                    // In integer arithmetic 65535 * (j % 10) / 9 gives 0 at j = 0 and 65535 at j =
                    // 9, repeating every 10 samples; the import test expects the range tops 100,
                    // 200 and 300 at row 9.
                    Put(b, 512 + c * stride + 2 * j, BitConverter.GetBytes((ushort)(65535 * (j % 10) / 9)));
                }
            }
            // Returned in the backslash form that Write produces.
            return Write(name, b);
        }

        private static byte[] HdaTime(int second)
        {
            // Only the last byte varies with second; HdaTime(0) and HdaTime(5) are written as the
            // file's two times.
            return new byte[] { 0xE8, 0x07, 6, 3, 8, 7, 0, (byte)second };
        }

        /// <summary>HDA: 2 channels, one block of 6 samples at 1 s ending 2024-03-06 07:08:05, ranges 0-10/20; the first channel's decimals.</summary>
        private string Hda(string name, byte decimals = 0)
        {
            // A 64-byte header, two 64-byte channel entries, a 16-byte block header and two
            // channels of 12 data bytes add up to 256; the offsets 64, 192 and 208 written below
            // are the starts of these parts.
            byte[] b = new byte[64 + 128 + 16 + 2 * 12];
            Put(b, 0, Encoding.ASCII.GetBytes("HDAT"));
            // The file's total length, 256.
            Put(b, 4, BitConverter.GetBytes((uint)b.Length));
            Put(b, 8, BitConverter.GetBytes((uint)64));
            Put(b, 12, BitConverter.GetBytes((uint)192));
            Put(b, 16, BitConverter.GetBytes((uint)208));
            Put(b, 20, HdaTime(0));
            Put(b, 28, HdaTime(5));
            Put(b, 36, BitConverter.GetBytes((uint)2));
            Put(b, 40, BitConverter.GetBytes((uint)1));
            Put(b, 44, BitConverter.GetBytes((uint)6));
            Put(b, 52, BitConverter.GetBytes((uint)12));
            for (int c = 0; c < 2; c++)
            {
                // Channel entries are 64 bytes each from offset 64: name, unit at +12 and range
                // float at +20 (10 and 20).
                Put(b, 64 + 64 * c, Encoding.ASCII.GetBytes("CH" + c));
                Put(b, 64 + 64 * c + 12, Encoding.ASCII.GetBytes("m"));
                Put(b, 64 + 64 * c + 20, BitConverter.GetBytes(10f * (c + 1)));
                for (int j = 0; j < 6; j++)
                {
                    // Six ushort samples per channel, 12 bytes per channel starting at 208; 13107
                    // * j runs from 0 to 65535 as j goes from 0 to 5.
                    Put(b, 208 + 12 * c + 2 * j, BitConverter.GetBytes((ushort)(13107 * j)));
                }
            }
            // Written into channel 0's entry at offset 10; the value 100 is used by the test of a
            // record that can't be stored.
            b[64 + 10] = decimals;
            // The block header at 192 carries the same end time and sample count as the file
            // header.
            Put(b, 192, HdaTime(5));
            Put(b, 200, BitConverter.GetBytes((uint)6));
            b[204] = 1;
            b[205] = 1;
            return Write(name, b);
        }

        /// <summary>HDGF (carried as .HDA): 2 channels, 6 records 1 s apart from 2024-03-07 09:10:00, ranges 0-100/200.</summary>
        private string Hdgf(string name)
        {
            byte[] time = { 10, 9, 0, 0, 0xE8, 0x07, 7, 3 };
            // The header is 48 + 192 * 2 + 16 = 448 bytes, so the file is 128 + 448 + 128 = 704
            // bytes, and its records start at 576.
            int block = 128, header = 48 + 192 * 2 + 16;
            byte[] b = new byte[block + header + 128];
            Put(b, 0, Encoding.ASCII.GetBytes("HDGF"));
            Put(b, 4, BitConverter.GetBytes((uint)b.Length));
            Put(b, 10, BitConverter.GetBytes((ushort)1000));
            Put(b, 12, BitConverter.GetBytes((ushort)1));
            b[14] = 3;
            Put(b, 16, BitConverter.GetBytes((ushort)64));
            Put(b, 18, BitConverter.GetBytes((ushort)16));
            Put(b, 28, BitConverter.GetBytes((ushort)1));
            Put(b, 30, BitConverter.GetBytes((ushort)64));   // the index table's address: after the header
            Put(b, 32, time);
            // The index entry at 64 gives 6 records and the block's offset, 128.
            Put(b, 64 + 8, BitConverter.GetBytes((uint)6));
            Put(b, 64 + 12, BitConverter.GetBytes((uint)block));
            Put(b, block + 8, time);
            Put(b, block + 16, BitConverter.GetBytes((ushort)header));
            Put(b, block + 24, BitConverter.GetBytes((uint)header));
            Put(b, block + 30, BitConverter.GetBytes((ushort)2));
            Put(b, block + 32, BitConverter.GetBytes((ushort)1));
            Put(b, block + 36, BitConverter.GetBytes((uint)6));
            b[block + 42] = 2;
            b[block + 43] = 1;
            for (int c = 0; c < 2; c++)
            {
                // Channel entries are 192 bytes each, starting 48 bytes into the block.
                int at = block + 48 + 192 * c;
                Put(b, at + 28, BitConverter.GetBytes(100f * (c + 1)));
                Put(b, at + 32, Encoding.ASCII.GetBytes("GF" + c));
                for (int r = 0; r < 6; r++)
                {
                    // Records are 8 bytes, with a 2-byte short per channel at 4 * c. The values
                    // run from -30000 at r = 0 to 30000 at r = 5, which the temporary-group test
                    // expects as 0 and 200 for channel 2's 0-200 range.
                    Put(b, block + header + 8 * r + 4 * c, BitConverter.GetBytes((short)(-30000 + 12000 * r)));
                }
            }
            return Write(name, b);
        }

        private string Write(string name, byte[] b)
        {
            // Written into this instance's temp folder, under the exact name given, so the
            // extension in name is what the wizards see.
            File.WriteAllBytes(Path.Combine(_dir, name), b);
            // Written as the program's dialogs hand it on: folder + "\" + name.
            return _dir + "\\" + name;
        }

        // ---- meters of the default group ----

        /// <summary>Adds a meter as FrmAddInstrument does: its folder with a copy of the MeterConfig template and its ProjectDB row.</summary>
        private string AddMeter(string name)
        {
            // The meter folder sits right under the group folder and is joined with a backslash,
            // as the program does.
            string meter = _group + "\\" + name;
            Directory.CreateDirectory(meter);
            // Overwrite is true, so a meter name used again replaces the MeterConfig copy instead
            // of throwing.
            File.Copy(Application.StartupPath + "\\AccessDB\\MeterConfig.mdb", meter + HIS_DB.METER_CONFIG_PATH, true);
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            var db = new ModProjectDB { ProjectMainId = _groupId, DBName = name, DBKey = "K" + name,
                CreateTime = now, DBCreateTime = now, ModifyTime = now, DBDiscPath = "\\" + name + HIS_DB.METER_CONFIG_PATH, DBAbsPath = meter + HIS_DB.METER_CONFIG_PATH };
            // The free Modbus address is read before Add, as in the data-layer test.
            db.ModbusSTAddressID = BllProjectDB.Instance().GetAnPerfectAddressID(Conn(_group + HIS_DB.PROJECT_CONFIG_PATH));
            BllProjectDB.Instance().Add(Conn(_group + HIS_DB.PROJECT_CONFIG_PATH), db);
            return meter;
        }

        private static string Conn(string mdb)
        {
            return HIS_DB.ACCESS_DB_DEFCONN + mdb;
        }

        private static DataTable Files(string meter)
        {
            // Only files in the ENABLE state are listed, so a deleted file drops out of this
            // table.
            return BllMeDataMain.Instance().GetTblByState(Conn(meter + HIS_DB.METER_CONFIG_PATH), STATE.ENABLE);
        }

        /// <summary>The rows imported for a file, read from its MeterDB####.mdb.</summary>
        private static DataTable Rows(string meter, DataRow file)
        {
            // The data database's path is the meter folder followed, as it stands, by the name
            // stored for the file's SaveDBInfoId.
            string db = meter + BllMeDBInfo.Instance().GetDbNameByID(Conn(meter + HIS_DB.METER_CONFIG_PATH), Convert.ToInt32(file["SaveDBInfoId"]));
            return BllPubOperate.Instance().GetAllTbl(HIS_DB.GetSqlConn(db), file["TableName"].ToString());
        }

        /// <summary>The channel descriptions stored for a file.</summary>
        private static IEnumerable<object> Descriptions(string meter, DataRow file)
        {
            // Returns one ChlDesc for each stored channel row of the file's configuration.
            return BllMeDataMain.Instance().GetFileCfg(Conn(meter + HIS_DB.METER_CONFIG_PATH), Convert.ToInt32(file["MeDataCfgMainId"]), 8).Rows.Cast<DataRow>().Select(r => r["ChlDesc"]);
        }

        /// <summary>The import wizard in join mode, the group and meter chosen as FrmDropForms2 hands them on; 转存.</summary>
        private FrmDropForm1 Import(string file, string meter)
        {
            // The extension is taken from the last '.', so "A.HIS" gives ".HIS".
            var drop = new FrmDropForm1(file, file.Substring(file.LastIndexOf(".")), _main);
            // Unchecking rdbTemp selects join mode. ProPath and MeterPath are set directly, in
            // place of the choice made in FrmDropForms2.
            drop.rdbTemp.Checked = false;
            drop.ProPath = _group;
            drop.MeterPath = meter;
            Click(drop, "btnNext_Click");
            var worker = (System.ComponentModel.BackgroundWorker)Field(drop, "backgroundWorker1");
            // btnNext starts the background worker. After it stops, one more second of pumping
            // lets its completion handlers run.
            Pump(() => !worker.IsBusy, 20);
            Pump(() => false, 1);
            return drop;
        }

        private FrmSingleFileInfoMange FileView(string meterName)
        {
            // The view is registered as the tree's current file view, as it would be when opened
            // from the tree.
            var view = new FrmSingleFileInfoMange(_main, _group, meterName);
            _main._FirstForm.m_instru._SingelFileInfo = view;
            // Docked as a document in the main window's dock panel.
            view.Show(_main.DockPanelMain, DockState.Document);
            Pump(() => false, 1);
            return view;
        }

        private static void Select(ListView list, int index)
        {
            // Sets both the selection and the focused item, so either one reads the chosen row.
            list.Items[index].Selected = true;
            list.FocusedItem = list.Items[index];
        }

        [Fact]
        public void OneHisFileIsImportedIntoTheChosenMeterThroughAdodb()
        {
            string meter = AddMeter("J21");
            // The path as Mono's file dialog gives it, with '/'.
            var drop = new FrmDropForm1(His("A.HIS").Replace('\\', '/'), ".HIS", _main);
            // 导入仪表组 opens the group and meter dialog (FrmDropForms2), where J21 is chosen.
            OnDialog("FrmDropForms2", f =>
            {
                // The meter tree of FrmDropForms2, where J21 is picked by its node text.
                var meters = (TreeView)Field(f, "TreeViewRect");
                meters.SelectedNode = meters.Nodes.Cast<TreeNode>().Single(n => n.Text == "J21");
                Click(f, "btnOK_Click");
            });
            // Checking join mode opens FrmDropForms2, and the OnDialog handler set up above
            // answers it.
            drop.rdbJoin.Checked = true;
            // MeterPath now holds the folder AddMeter returned for J21, taken from the dialog's
            // choice.
            Assert.Equal(meter, drop.MeterPath);
            Click(drop, "btnNext_Click");
            var worker = (System.ComponentModel.BackgroundWorker)Field(drop, "backgroundWorker1");
            Pump(() => !worker.IsBusy, 20);
            Pump(() => false, 1);
            var progress = (ProgressBar)Field(drop, "progressBar1");
            // A full progress bar shows that the copy ran to its end.
            Assert.Equal(progress.Maximum, progress.Value);
            Click(drop, "btnCancel_Click");
            // The main window and its docked windows are usable again after the wizard.
            Assert.True(_main.Enabled && _main._FirstForm.m_instru.Enabled);

            DataTable files = Files(meter);
            // Single also shows the meter had no other enabled file.
            Assert.Equal("A.HIS", files.Rows.Cast<DataRow>().Single()["RecordName"]);
            DataTable rows = Rows(meter, files.Rows[0]);
            Assert.Equal(10, rows.Rows.Count);
            // 10 samples 1 s apart starting at 06:07:08 put the last one at 06:07:17.
            Assert.Equal(new DateTime(2024, 3, 5, 6, 7, 17), Convert.ToDateTime(rows.Rows[9]["Time"]));
            // Sample 9 is at full scale, so each channel reads its range top.
            Assert.Equal(new[] { 100.0, 200.0, 300.0 }, new[] { 1, 2, 3 }.Select(c => Convert.ToDouble(rows.Rows[9]["Data" + c])));
            // The file gives no descriptions: each channel gets its own default.
            Assert.Equal(new[] { "Desc_Chl1", "Desc_Chl2", "Desc_Chl3" }, Descriptions(meter, files.Rows[0]));
        }

        [Fact]
        public void AnHdgfFileIsViewedInATemporaryGroupThatTheWindowOpens()
        {
            try
            {
                // A new wizard starts in temporary-view mode.
                var drop = new FrmDropForm1(Hdgf("G.HDA"), ".HDA", _main);
                Assert.True(drop.rdbTemp.Checked);
                Click(drop, "btnNext_Click");
                var worker = (System.ComponentModel.BackgroundWorker)Field(drop, "backgroundWorker1");
                Pump(() => !worker.IsBusy, 20);
                // Exactly one temporary group is expected in HisConfig.
                DataTable temp = BllProjectMain.Instance().GetSelectList(HIS_DB.GetHisSqlConn(), 0, "", "State=" + STATE.TEMP_PR0, "");
                // The file was stored in the temporary group's meter Meter001.
                string meter = temp.Rows.Cast<DataRow>().Single()["ShmPath"] + "\\Meter001";
                DataTable rows = Rows(meter, Files(meter).Rows.Cast<DataRow>().Single());
                Assert.Equal(6, rows.Rows.Count);
                // Channel 2 goes from -30000 at the first record to 30000 at the last, which reads
                // back as 0 and 200.
                Assert.Equal(new[] { 0.0, 200.0 }, new[] { Convert.ToDouble(rows.Rows[0]["Data2"]), Convert.ToDouble(rows.Rows[5]["Data2"]) });
                // Its one block done: 取消 (which would delete it) is off and its detail row enabled.
                Assert.False(((Button)Field(drop, "btncancels")).Enabled);
                Assert.Equal(1, JobUi.Query(meter + HIS_DB.METER_CONFIG_PATH, "select ADState from MeDataDtl").Rows.Cast<DataRow>().Single()[0]);

                // Closing the wizard opens the temporary group in the tree.
                drop.CloseWindow();
                // The temporary group is shown as the first node of the tree.
                Assert.Equal(temp.Rows[0]["ProName"], _main._FirstForm.m_instru.treeViewGuid.Nodes[0].Text);
            }
            finally
            {
                // The temporary group goes as at the next start (Program.Main); the default group is opened again.
                _main._FirstForm.m_instru.DisposeResource();
                ((Bll.Base.ProjectCfg.BllProjectMain)BllProjectMain.Instance()).DeleteTempro(HIS_DB.GetHisSqlConn(), STATE.TEMP_PR0);
                // The group list is reloaded and the default group reopened, so later tests find
                // the window as the fixture left it.
                _main._FirstForm.GetListViewData();
                _main._FirstForm.OpenPro2();
            }
        }

        [Fact]
        public void AnImportThatCannotBeDoneIsReportedAndACancelledOneStopsFirst()
        {
            // A record that can't be stored (a channel of 100 decimals) is reported; the wizard goes and the window is usable.
            var drop = new FrmDropForm1(Hda("C.HDA", 100), ".HDA", _main);
            // Shown, unlike the other wizards here, so the test can wait for it to dispose itself.
            drop.Show();
            var said = new List<string>();
            using (Ui.Boxes(DialogResult.OK, said))
            {
                Click(drop, "btnNext_Click");
                // Waits until the wizard has closed itself after the failure.
                Pump(() => drop.IsDisposed, 20);
            }
            // Exactly one message was recorded for the failed record.
            Assert.Single(said);
            Assert.True(drop.IsDisposed && _main.Enabled);

            // 取消 during a long copy: the copy has stopped when the wizard has gone.
            drop = new FrmDropForm1(His("L.HIS", 20000), ".HIS", _main);
            // Join mode into a new meter J28, with 20000 samples per channel, so the copy is still
            // running when cancel is clicked.
            drop.rdbTemp.Checked = false;
            drop.ProPath = _group;
            drop.MeterPath = AddMeter("J28");
            Click(drop, "btnNext_Click");
            var progress = (ProgressBar)Field(drop, "progressBar1");
            // Waits until the copy has started.
            Pump(() => progress.Value > 0, 20);
            using (Ui.Boxes(DialogResult.Yes, new List<string>()))
            {
                Click(drop, "btncancels_Click");
            }
            Assert.False(((System.ComponentModel.BackgroundWorker)Field(drop, "backgroundWorker1")).IsBusy);
            // The bar stopped short of the 20000 samples.
            Assert.True(progress.Value < 20000);

            // A temporary group that can't be made (no meter template): its folder goes and the file is not read.
            string template = Application.StartupPath + "/AccessDB/MeterConfig.mdb";
            string temp = new AppPara().DefProjectTempPath.Replace('\\', '/');
            // Counts the temporary folders before the attempt, so a folder left behind would show.
            int folders = Directory.GetDirectories(temp).Length;
            // Moving the meter template away makes creating the temporary group fail; finally
            // moves it back even if an assertion fails.
            File.Move(template, template + ".away");
            try
            {
                said.Clear();
                using (Ui.Boxes(DialogResult.OK, said))
                using (drop = new FrmDropForm1(His("A.HIS"), ".HIS", _main))
                {
                    Click(drop, "btnNext_Click");
                }
                Assert.Single(said);
                Assert.Equal(folders, Directory.GetDirectories(temp).Length);
            }
            finally
            {
                File.Move(template + ".away", template);
                ((Bll.Base.ProjectCfg.BllProjectMain)BllProjectMain.Instance()).DeleteTempro(HIS_DB.GetHisSqlConn(), STATE.TEMP_PR0);
            }
        }

        [Fact]
        public void AStartWithAFileOpensItsTemporaryGroupWithItsData()
        {
            // The file path is set in the static field before the new MainForm is created, as a
            // start with a file argument would set it.
            MainForm.XcfFilePath = His("A.HIS").Replace('\\', '/');  // mono ObdaVik.exe <file>
            // Set up before the form is created, because the new window opens the wizard itself
            // while starting.
            OnDialog("FrmDropForm1", f =>
            {
                Click(f, "btnNext_Click");              // 转存 in 临时查看, then 关闭
                var worker = (System.ComponentModel.BackgroundWorker)Field(f, "backgroundWorker1");
                Pump(() => !worker.IsBusy, 20);
                Click(f, "btnCancel_Click");
            });
            try
            {
                using (var started = new MainForm())
                {
                    started.Show();
                    // Waits up to 30 s until the started window has loaded data.
                    Pump(() => started._Data != null, 30);
                    DataTable temp = BllProjectMain.Instance().GetSelectList(HIS_DB.GetHisSqlConn(), 0, "", "State=" + STATE.TEMP_PR0, "");
                    Assert.Equal(temp.Rows.Cast<DataRow>().Single()["ProName"], started._FirstForm.m_instru.treeViewGuid.Nodes[0].Text);
                    Assert.NotNull(started._Data);
                    started.Hide();
                }
            }
            finally
            {
                // Cleared so that later MainForm instances start without a file.
                MainForm.XcfFilePath = string.Empty;
                ((Bll.Base.ProjectCfg.BllProjectMain)BllProjectMain.Instance()).DeleteTempro(HIS_DB.GetHisSqlConn(), STATE.TEMP_PR0);
            }
        }

        [Fact]
        public void AFolderIsImportedAndTheFileThatIsNoRecorderFileIsListedAsFailed()
        {
            string meter = AddMeter("J23");
            // A .HIS name holding plain text, which the import must list as failed.
            string note = Write("NOTE.HIS", Encoding.ASCII.GetBytes("a note, not a recorder file\n"));
            var list = new List<string> { Hda("B.HDA"), Hdgf("G.HDA"), His("A.HIS"), note };
            using (var drop = new FrmDropFiles(list, _main))
            {
                drop.ProPath = _group;
                drop.MeterPath = meter;
                Click(drop, "btnNext_Click");
                // Waits until m_FileIndex has passed the list's length, that is, every file has
                // been handled.
                Pump(() => (int)Field(drop, "m_FileIndex") > list.Count, 30);
                Assert.Equal(new[] { note }, ((ListBox)Field(drop, "lbFailedFiles")).Items.Cast<string>());
            }
            // Only the first five characters of each RecordName are compared, in sorted order, so
            // any text after the name does not matter.
            Assert.Equal(new[] { "A.HIS", "B.HDA", "G.HDA" }, Files(meter).Rows.Cast<DataRow>().Select(r => r["RecordName"].ToString().Substring(0, 5)).OrderBy(n => n));
            // The HIS file's three channels get their default descriptions here too, as in a
            // single-file import.
            Assert.Equal(new[] { "Desc_Chl1", "Desc_Chl2", "Desc_Chl3" }, Descriptions(meter, Files(meter).Rows.Cast<DataRow>().Single(r => r["RecordName"].ToString().StartsWith("A.HIS"))));
        }

        [Fact]
        public void TheMetersFilesAreListedSearchedAndTheirChannelsSelected()
        {
            string meter = AddMeter("J24");
            // Each wizard is disposed right after its import has finished.
            Import(His("A.HIS"), meter).Dispose();
            Import(Hda("B.HDA"), meter).Dispose();
            // A 512-byte file named VACTAB01.xls in ExcelTable, so GetVacFiles has a table to list
            // by name.
            File.WriteAllBytes(Application.StartupPath + "\\ExcelTable\\VACTAB01.xls", new byte[512]);
            // At a start the group opens with a meter's file view docked in a new pane: under Mono
            // its lists keep their height.
            using (var again = new MainForm())
            {
                again.Show();
                // Waits until the new window has docked its meter file view.
                Pump(() => again._FirstForm != null && again._FirstForm.m_instru != null && again._FirstForm.m_instru._SingelFileInfo != null, 20);
                Pump(() => false, 1);
                // A height over 100 pixels shows the channel list has not collapsed.
                Assert.True(again._FirstForm.m_instru._SingelFileInfo.ChCfgListView.Height > 100);
                again.Hide();
            }
            FrmSingleFileInfoMange view = FileView("J24");
            // The view lists both imported files.
            Assert.Equal(2, view.FileListView.Items.Count);

            view.txtFile.Text = "B";
            Click(view, "btnSerch_Click");
            // The search on "B" leaves only B.HDA.
            Assert.Equal("B.HDA", view.FileListView.Items.Cast<ListViewItem>().Single().Text);
            Select(view.FileListView, 0);
            Click(view, "FileListView_Click");
            Assert.Equal(new[] { "CH0", "CH1" }, view.ChCfgListView.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
            // Every channel is checked when a file is selected.
            Assert.True(view.ChCfgListView.Items.Cast<ListViewItem>().All(i => i.Checked));
            Click(view, "btnSelectOpposte_Click");
            // Inverting the selection unchecks every channel.
            Assert.True(view.ChCfgListView.Items.Cast<ListViewItem>().All(i => !i.Checked));
            Click(view, "btnSelectAll_Click");
            Assert.True(view.ChCfgListView.Items.Cast<ListViewItem>().All(i => i.Checked));

            // The VAC tables under <app>\ExcelTable are offered by name.
            Assert.Contains("VACTAB01", VACDLL2._0.GetVACFile.GetVacFiles(Application.StartupPath + "\\ExcelTable\\").Rows.Cast<DataRow>().Select(r => r["ZKFilePath"]));
            // Only the view is disposed here; the second window was disposed at the end of its
            // using.
            view.Dispose();
        }

        [Fact]
        public void AFileIsDeletedRestoredAndPurged()
        {
            string meter = AddMeter("J27");
            Import(His("A.HIS"), meter).Dispose();
            Import(Hda("B.HDA"), meter).Dispose();
            FrmSingleFileInfoMange view = FileView("J27");
            // Row 1 is B.HDA, which the check below confirms by what remains.
            Select(view.FileListView, 1);
            Click(view, "删除ToolStripMenuItem_Click");
            Assert.Equal(new[] { "A.HIS" }, Files(meter).Rows.Cast<DataRow>().Select(r => r["RecordName"]));

            // The J27 ProjectDB row, passed as the meter table FrmHaveDelData expects.
            DataTable meters = BllProjectDB.Instance().GetSelectList(Conn(_group + HIS_DB.PROJECT_CONFIG_PATH), 0, "", "DBName='J27'", "");
            var deleted = new FrmHaveDelData(_group, meters, _main);
            deleted.Show();
            var list = (ListView)Field(deleted, "DelListView");
            Assert.Equal("B.HDA", list.Items.Cast<ListViewItem>().Single().Text);
            Select(list, 0);
            // Restores the selected file, and the open file view is refreshed too, so both now
            // show two files.
            deleted.RecoverFile();
            Assert.Equal(2, Files(meter).Rows.Count);
            Assert.Equal(2, view.FileListView.Items.Count);

            Select(view.FileListView, 1);
            Click(view, "删除ToolStripMenuItem_Click");
            // Refreshes the list of deleted files after the second delete.
            deleted.GetHaveDelListView();
            Select(list, 0);
            // B.HDA was the meter's second import, and its data sits in MeterDB0002.mdb.
            string db = meter + "\\MeterDB0002.mdb";
            Assert.True(File.Exists(db));
            // Set up before btnDel, because the confirmation box it shows is modal.
            AnswerMessageBox(DialogResult.Yes);
            Click(deleted, "btnDel_Click");
            Assert.Empty(list.Items);
            Assert.False(File.Exists(db));
            // Only A.HIS remains in MeDataMain: purging removes the row as well as its database
            // file.
            Assert.Equal(1, BllMeDataMain.Instance().GetSelectList(Conn(meter + HIS_DB.METER_CONFIG_PATH), 0, "", "", "").Rows.Count);
            deleted.Dispose();
            view.Dispose();
        }

        [Fact]
        public void AFileIsRenamedAndAChannelsUserTextEdited()
        {
            string meter = AddMeter("J28");
            Import(His("A.HIS"), meter).Dispose();
            FrmSingleFileInfoMange view = FileView("J28");
            string shown = null;
            // Set up before the menu click, because the rename dialog is modal.
            OnDialog("FrmReNameFile", f =>
            {
                var rename = (FrmReNameFile)f;
                shown = rename.txtFileName.Text;
                rename.txtFileName.Text = "Boiler";
                Click(rename, "btnOK_Click");
            });
            Click(view, "ReFileNameToolStripMenuItem_Click");
            // The dialog opens with the file's current name.
            Assert.Equal("A.HIS", shown);
            Assert.Equal("Boiler", view.FileListView.Items[0].Text);

            // Picks the second channel, whose default user text is User_Chl2.
            Select(view.ChCfgListView, 1);
            OnDialog("FrmReNameFile", f =>
            {
                var edit = (FrmReNameFile)f;
                shown = edit.txtFileName.Text;
                edit.txtFileName.Text = "Inlet";
                Click(edit, "btnOK_Click");
            });
            Click(view, "ReUserDefToolMenu_Click");
            Assert.Equal("User_Chl2", shown);
            // The user text is shown in the seventh column, SubItems[6].
            Assert.Equal("Inlet", view.ChCfgListView.Items[1].SubItems[6].Text);
            view.Dispose();
        }

        [Fact]
        public void AnUnfinishedRealTimeFileIsRecoveredWithItsLastSampleTime()
        {
            string meter = AddMeter("J30");
            Import(His("A.HIS"), meter).Dispose();
            // A real-time file as the acquisition program opens it (DataSaveManager.AddRTRecord),
            // left unfinished when the program was stopped: its data went to the table of A.HIS.
            string conn = Conn(meter + HIS_DB.METER_CONFIG_PATH);
            // A.HIS's detail row gives its database and table, so RT1's data is A.HIS's samples.
            ModMeDataDtl data = BllMeDataDtl.Instance().GetModel(conn, 1);
            DateTime start = new DateTime(2024, 3, 5, 6, 7, 8);
            // The end time equals the start time, and the state is NOT_ENABLE, as for a file left
            // open.
            BllMeDataMain.Instance().AddNoReturn(conn, new ModMeDataMain { RecordName = "RT1", MeDataCfgMainId = 1, AllBeginTime = start, AllEndTime = start,
                ShowGrid = 1, AMState = (short)STATE.NOT_ENABLE, DelTime = string.Empty, ReadChlNum = 3 });
            // GetMaxID right after the insert gives the Id of the RT1 main row.
            BllMeDataDtl.Instance().AddNoReturn(conn, new ModMeDataDtl { MeDataMainId = BllMeDataMain.Instance().GetMaxID(conn), FileName = "RT1", HisChanNum = 3,
                BeginTime = start, EndTime = start, SaveDBInfoId = data.SaveDBInfoId, TableName = data.TableName, FileGetTypeId = (short)FILE_GET_TYPE.REAL_COMM, ADState = (short)STATE.NOT_ENABLE });

            FileView("J30");
            DataTable meters = BllProjectDB.Instance().GetSelectList(Conn(_group + HIS_DB.PROJECT_CONFIG_PATH), 0, "", "DBName='J30'", "");
            using (var recover = new FrmRecoverFile(_main, _group, meters))
            {
                recover.Show();
                var list = (ListView)Field(recover, "ListFile");
                Assert.Equal("RT1", list.Items.Cast<ListViewItem>().Single().Text);
                list.Items[0].Checked = true;
                // Recovers every checked file; the list then becomes empty.
                recover.RecoverData();
                Assert.Empty(list.Items);
            }
            ModMeDataMain rt = BllMeDataMain.Instance().GetModel(conn, 2);
            // RT1 is main row 2. Recovery enabled it and set its end time to the last sample in
            // the table, 06:07:17.
            Assert.Equal(new object[] { (short)STATE.ENABLE, new DateTime(2024, 3, 5, 6, 7, 17) }, new object[] { rt.AMState, rt.AllEndTime });
        }

        [Fact]
        public void ASavedQueryConditionIsReopenedFromTheTree()
        {
            string meter = AddMeter("J26");
            Import(His("A.HIS"), meter).Dispose();
            Import(Hda("B.HDA"), meter).Dispose();
            FrmSingleFileInfoMange view = FileView("J26");
            view.txtFile.Text = "B";
            Click(view, "btnSerch_Click");
            var tree = _main._FirstForm.m_instru;
            SaveThenOpen(view, "J26 files");
            // Opening the saved condition creates a new view and registers it with the tree.
            Assert.NotSame(view, tree._SingelFileInfo);
            Assert.Equal("B", tree._SingelFileInfo.txtFile.Text);
            Assert.Equal("B.HDA", tree._SingelFileInfo.FileListView.Items.Cast<ListViewItem>().Single().Text);
            tree._SingelFileInfo.Dispose();
            view.Dispose();

            // A view of two meters, saved with their names joined by spaces, searches both again.
            AddMeter("J26b");
            // A table with a DBName column, the form this FrmSingleFileInfoMange constructor takes
            // for several meters.
            var names = new DataTable();
            names.Columns.Add("DBName");
            names.Rows.Add("J26");
            names.Rows.Add("J26b");
            view = new FrmSingleFileInfoMange(_main, _group, names);
            view.Show(_main.DockPanelMain, DockState.Document);
            SaveThenOpen(view, "J26 meters");
            // The saved condition searches both meters again; only J26 holds files.
            Assert.Equal(new[] { "A.HIS", "B.HDA" }, tree._SingelFileInfo.FileListView.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));
            tree._SingelFileInfo.Dispose();
            view.Dispose();
        }

        /// <summary>The view's query saved under name (保存), then opened from the group's list of conditions.</summary>
        private void SaveThenOpen(FrmSingleFileInfoMange view, string name)
        {
            // Set up before btnSave, because the save dialog is modal; inside it, the message box
            // is answered before btnOK shows it.
            OnDialog("FrmSaveQueryCondition", f =>
            {
                ((TextBox)Field(f, "txtSaveName")).Text = name;
                AnswerMessageBox(DialogResult.OK);
                Click(f, "btnOK_Click");
            });
            Click(view, "btnSave_Click");
            // Lists the conditions saved in the group's ProjectConfig.
            using (var conditions = new Querycondition(_main, _group, _group + HIS_DB.PROJECT_CONFIG_PATH))
            {
                conditions.Show();
                var list = (ListView)Field(conditions, "listQuery");
                // Single makes sure exactly one saved condition has this name.
                Select(list, list.Items.Cast<ListViewItem>().Single(i => i.Text == name).Index);
                Click(conditions, "btnOpen_Click");
            }
        }
    }
}
