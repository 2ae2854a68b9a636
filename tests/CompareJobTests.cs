/*
 * End-to-end UI tests of the comparison features, run on two meters that the ImportedFiles fixture
 * creates once per run from two generated record files, using the application's own dialogs. Each
 * test starts the main form with Ui.Start and drives it by invoking private click handlers. Each
 * expected dialog gets a handler registered with Ui.On before the click that shows it, and message
 * boxes are answered through Ui.Boxes. MultiFileMode sets the static Globle._ShowModel to 1, and
 * AddChannel and Compared build a two-file comparison on top of it. ClickTab, TextsFit and Drawn
 * probe the docked layout, and VacTable writes Excel tables into the program folder. Tests that
 * switch mode reset _ShowModel in finally, because the static outlives each main form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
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
    /// Two meters of the default group with one file each, made once per run as a user makes
    /// them: 新建仪表 (FrmAddInstrument, FrmRectInfo), then 导入 into that meter (FrmDropForm1
    /// joining the file to the meter chosen in FrmDropForms2). CA holds a HIS file from StartA,
    /// CB an HDA file from StartB; 600 samples at 1 s, channel 1 of 0..200, channel 2 of 0..100.
    /// </summary>
    public sealed class ImportedFiles : IDisposable
    {
        /// <summary>
        /// First sample times of file A and file B; B starts later than A, so an overlay has to use
        /// each file's own start.
        /// </summary>
        public static readonly DateTime StartA = new DateTime(2024, 3, 5, 8, 0, 0), StartB = new DateTime(2024, 3, 6, 9, 30, 0);
        /// <summary>
        /// Channel 1 of file A at sample j, 100 ± 50 and so inside the 0..200 range; A(60) = 100 +
        /// 50 × sin 1 ≈ 142.07.
        /// </summary>
        public static double A(int j) { return 100 + 50 * Math.Sin(j / 60.0); }
        /// <summary>
        /// Channel 1 of file B, 90 ± 40; B(0) = 130 and B(100) = 90 + 40 × cos 2 ≈ 73.35.
        /// </summary>
        public static double B(int j) { return 90 + 40 * Math.Cos(j / 50.0); }
        /// <summary>
        /// Samples per channel, one per second, so each file spans 599 s from its start.
        /// </summary>
        private const int N = 600;
        private readonly Ui.Folder _folder = new Ui.Folder();

        /// <summary>
        /// Copies all of v into b starting at offset at.
        /// </summary>
        private static void Put(byte[] b, int at, byte[] v) { Array.Copy(v, 0, b, at, v.Length); }

        /// <summary>
        /// Scales v to a 16-bit raw count with high as full scale: 100 of 200 is 32767.5, which
        /// Math.Round takes to the even 32768.
        /// </summary>
        private static ushort Raw(double v, double high) { return (ushort)Math.Round(v / high * 65535); }

        /// <summary>
        /// Builds a record in the HIS layout: a 32-byte header, two 28-byte channel entries, then
        /// from offset 512 one block of 2-byte samples per channel, each padded to a multiple of
        /// 512. Channel 1 holds f; channel 2 holds the ramp j / 10 (0 to 59.9) over a range of 100.
        /// </summary>
        private static byte[] His(Func<int, double> f)
        {
            // cfg is 32 + 56 = 88 bytes of header and entries. stride for 600 samples is 1200
            // bytes rounded up to 1536, so the file is 512 + 2 × 1536 = 3584 bytes.
            int cfg = 32 + 28 * 2, off = 512, stride = (2 * N + 511) / 512 * 512;
            byte[] b = new byte[off + 2 * stride];
            b[0] = 2;
            Put(b, 2, BitConverter.GetBytes((ushort)cfg));
            // Start time as year minus 2000, then month, day, hour, minute and second, one byte
            // each, so a year 2031 would be stored as 31.
            Put(b, 4, new byte[] { (byte)(StartA.Year - 2000), (byte)StartA.Month, (byte)StartA.Day, (byte)StartA.Hour, (byte)StartA.Minute, (byte)StartA.Second });
            Put(b, 10, BitConverter.GetBytes(256u));
            // Sample count as a 4-byte value in BitConverter's byte order.
            Put(b, 14, BitConverter.GetBytes((uint)N));
            for (int c = 0; c < 2; c++)
            {
                int at = 32 + 28 * c;   // tag[8], unit[8], high, low (0), decimals
                Put(b, at, Encoding.ASCII.GetBytes("TA" + c));
                Put(b, at + 8, Encoding.ASCII.GetBytes("C"));
                Put(b, at + 16, BitConverter.GetBytes(c == 0 ? 200f : 100f));
                b[at + 24] = 1;
                for (int j = 0; j < N; j++)
                    Put(b, off + c * stride + 2 * j, BitConverter.GetBytes(c == 0 ? Raw(f(j), 200) : Raw(j / 10.0, 100)));
            }
            return b;
        }

        /// <summary>
        /// Packs a time into 8 bytes for the HDA layout: a 2-byte year, then day, month, minute,
        /// hour, a zero byte and second. A time of 09:30:05 puts 30 at byte 4, 9 at byte 5 and 5 at
        /// byte 7.
        /// </summary>
        private static byte[] Time8(DateTime t)
        {
            byte[] r = new byte[8];
            Put(r, 0, BitConverter.GetBytes((short)t.Year));
            r[2] = (byte)t.Day; r[3] = (byte)t.Month; r[4] = (byte)t.Minute; r[5] = (byte)t.Hour; r[7] = (byte)t.Second;
            return r;
        }

        /// <summary>
        /// Builds a record in the HDA layout: a 64-byte header starting with "HDAT", a 64-byte
        /// entry per channel from offset 64, a 16-byte index entry, then one row of 2-byte samples
        /// per channel, 2608 bytes in all. Channel 1 holds f; channel 2 falls from 80 to 20.1 over
        /// a range of 100.
        /// </summary>
        private static byte[] Hda(Func<int, double> f)
        {
            // Offsets follow from each other: channel table at 64, index at 64 + 128 = 192, data
            // at 192 + 16 = 208; a row is 2 bytes × 600 samples = 1200.
            int chl = 64, idx = chl + 64 * 2, data = idx + 16, row = 2 * N;
            byte[] b = new byte[data + 2 * row];
            Put(b, 0, Encoding.ASCII.GetBytes("HDAT"));
            // Header words at fixed offsets: total length, the three section offsets, then further
            // words, among them the sample count at 44 and the row length at 52.
            foreach (var v in new[] { new { At = 4, V = (uint)b.Length }, new { At = 8, V = (uint)chl }, new { At = 12, V = (uint)idx }, new { At = 16, V = (uint)data },
                                      new { At = 36, V = 2u }, new { At = 40, V = 1u }, new { At = 44, V = (uint)N }, new { At = 52, V = (uint)row } })
                Put(b, v.At, BitConverter.GetBytes(v.V));
            Put(b, 20, Time8(StartB));
            // The end time is the last sample's, 599 s after StartB.
            Put(b, 28, Time8(StartB.AddSeconds(N - 1)));
            for (int c = 0; c < 2; c++)
            {
                // Each channel entry has its name at 0, its unit at 12 and its float full scale at
                // 20.
                Put(b, chl + 64 * c, Encoding.ASCII.GetBytes("TB" + c));
                b[chl + 64 * c + 10] = 1;
                Put(b, chl + 64 * c + 12, Encoding.ASCII.GetBytes("C"));
                Put(b, chl + 64 * c + 20, BitConverter.GetBytes(c == 0 ? 200f : 100f));
                for (int j = 0; j < N; j++)
                    Put(b, data + c * row + 2 * j, BitConverter.GetBytes(c == 0 ? Raw(f(j), 200) : Raw(80 - j / 10.0, 100)));
            }
            // The single index entry repeats the end time and the sample count.
            Put(b, idx, Time8(StartB.AddSeconds(N - 1)));
            Put(b, idx + 8, BitConverter.GetBytes((uint)N));
            b[idx + 12] = 1;
            b[idx + 13] = 1;
            return b;
        }

        /// <summary>
        /// Only _folder is disposed; nothing here removes the meters CA and CB, which the tests
        /// rely on.
        /// </summary>
        public void Dispose()
        {
            _folder.Dispose();
        }

        /// <summary>
        /// Writes both files to a fresh temporary folder and starts the application. For each file
        /// it creates a meter named CA or CB and imports the file into it. Every message box is
        /// answered OK and its text collected in said, and the fixture fails if any box appeared.
        /// </summary>
        public ImportedFiles()
        {
            // A GUID in "N" form gives a new folder name of 32 hex digits on each run.
            string dir = Path.Combine(Path.GetTempPath(), "cmp" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, "OVENA.HIS"), His(A));
            File.WriteAllBytes(Path.Combine(dir, "OVENB.HDA"), Hda(B));
            var said = new List<string>();
            using (MainForm main = Ui.Start())
            using (Ui.Boxes(DialogResult.OK, said))
            {
                var pro = main._FirstForm.m_instru.p_Manager.ModProjectMain;
                foreach (string[] m in new[] { new[] { "CA", "OVENA.HIS" }, new[] { "CB", "OVENB.HDA" } })
                {
                    // A new meter: its name typed, and the FrmRectInfo that btnNewRec_Click shows
                    // is confirmed by the handler registered just before the click.
                    var add = new FrmAddInstrument(pro, main._FirstForm.m_instru);
                    add.txtDbName.Text = m[0];
                    Ui.On<FrmRectInfo>(f => Ui.Click(f, "btnOK_Click"));
                    Ui.Click(add, "btnNewRec_Click");

                    // The import form gets the file's full path and its extension, ".HIS" or
                    // ".HDA", taken from the name in m[1].
                    var drop = new FrmDropForm1(Path.Combine(dir, m[1]), Path.GetExtension(m[1]), main);
                    Ui.On<FrmDropForms2>(f =>
                    {
                        Ui.Field<TextBox>(f, "txtIns").Text = m[0];   // as clicking the meter in its list
                        Ui.Click(f, "btnOK_Click");
                    });
                    // rdbJoin joins the file to an existing meter, the one FrmDropForms2 then
                    // picks by its typed name.
                    drop.rdbJoin.Checked = true;
                    Ui.Click(drop, "btnNext_Click");
                    // The import runs on the form's BackgroundWorker. The form is closed only once
                    // the worker is idle, waited for with a limit of 60, so the next meter is made
                    // after this import has ended.
                    BackgroundWorker worker = Ui.Field<BackgroundWorker>(drop, "backgroundWorker1");
                    Ui.WaitFor(() => !worker.IsBusy, 60);
                    drop.Close();
                }
                main.Hide();
            }
            // The temporary folder is removed before said is checked.
            Directory.Delete(dir, true);
            Assert.Empty(said);
        }
    }

    /// <summary>
    /// Multi-file mode, comparing files of two meters, display groups, and the
    /// assignment of vacuum tables to channels, on the files of <see cref="ImportedFiles"/>.
    /// </summary>
    public class CompareJobTests : IClassFixture<ImportedFiles>
    {
        /// <summary>
        /// Switches to multi-file mode, answering its confirmation with Yes, and returns the file
        /// list form the tree holds for that mode.
        /// </summary>
        private static FrmFileInfoMange MultiFileMode(MainForm main)
        {
            using (Ui.Boxes(DialogResult.Yes, new List<string>()))
            {
                Ui.Click(main, "CompareModeToolStripMenuItem_Click");
            }
            return main._FirstForm.m_instru._FileInfo;
        }

        /// <summary>Channel 1 of the meter's file into the comparison, from <paramref name="start"/>
        /// or, when null, from the file's start.</summary>
        private static void AddChannel(FrmFileInfoMange fi, string meter, DateTime? start)
        {
            // Selects the file rows whose fourth column names the meter; FileListView_Click then
            // loads that file's channels into ChCfgListView.
            ListView files = Ui.Field<ListView>(fi, "FileListView");
            foreach (ListViewItem item in files.Items) item.Selected = item.SubItems[3].Text == meter;
            Ui.Click(fi, "FileListView_Click");
            // Only the first channel is ticked for the comparison.
            fi.ChCfgListView.Items[0].Checked = true;
            // The start-time dialog shown by btnAdd_Click keeps its default when start is null;
            // otherwise the picker is set first.
            Ui.On<StartTimeSetting>(s =>
            {
                if (start != null) Ui.Field<DateTimePicker>(s, "dtStartTime").Value = start.Value;
                Ui.Click(s, "btnOK_Click");
            });
            Ui.Click(fi, "btnAdd_Click");
        }

        /// <summary>Channel 1 of CA's file (from <paramref name="startA"/>, or its start) and of
        /// CB's compared in multi-file mode: 查看 for one hour at the files' 1 s.</summary>
        private static FrmMulCurve Compared(MainForm main, DateTime? startA)
        {
            // Adding CA before CB makes curve 0 CA's channel and curve 1 CB's, the order the value
            // checks rely on.
            FrmFileInfoMange fi = MultiFileMode(main);
            AddChannel(fi, "CA", startA);
            AddChannel(fi, "CB", null);
            // FrmCompareInfo, shown by btnView_Click, is answered with its own 查看; the caller then
            // reads the curve form from main._mulCurve.
            Ui.On<FrmCompareInfo>(c => Ui.Click(c, "btnView_Click"));
            Ui.Click(fi, "btnView_Click");
            return main._mulCurve;
        }

        /// <summary>
        /// Expected curve value as a percentage of channel 1's range of 200, after rounding to the
        /// file's one decimal: A(60) ≈ 142.07 gives 142.1 and then 71.05.
        /// </summary>
        private static double Percent(double v) { return Math.Round(v, 1) / 200 * 100; }

        [Fact]
        public void MultiFileModeListsAllFilesAndAddsTheAnalysisNodes()
        {
            using (MainForm main = Ui.Start())
            {
                try
                {
                    FrmFileInfoMange fi = MultiFileMode(main);
                    Assert.Equal(1, Globle._ShowModel);
                    // Node texts are read from the form's resources, so the check holds whatever
                    // UI language is active.
                    var rm = new System.Resources.ResourceManager(typeof(FrmInstrumentTreeView));
                    List<string> nodes = main._FirstForm.m_instru.treeViewGuid.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToList();
                    // 全部数据 first, then the meters, 查询条件 and 自定义分析 (显示组) last.
                    Assert.Equal(rm.GetString("AllData"), nodes.First());
                    // The last two nodes must be the query conditions node and the display-group
                    // node.
                    Assert.Equal(new[] { rm.GetString("QueryCondition"), rm.GetString("GroupShow") }, nodes.Skip(nodes.Count - 2));
                    Assert.Subset(new HashSet<string>(nodes), new HashSet<string> { "CA", "CB" });
                    List<string> meters = Ui.Field<ListView>(fi, "FileListView").Items.Cast<ListViewItem>().Select(i => i.SubItems[3].Text).ToList();
                    Assert.Contains("CA", meters);
                    Assert.Contains("CB", meters);
                    // Switching back to single-file mode must set _ShowModel to 0 again.
                    using (Ui.Boxes(DialogResult.Yes, new List<string>()))
                    {
                        Ui.Click(main, "SingleModeToolStripMenuItem_Click");
                    }
                    Assert.Equal(0, Globle._ShowModel);
                }
                finally
                {
                    // Reset even after a failed assertion, since _ShowModel is static and the next
                    // test's main form would otherwise start in multi-file mode.
                    Globle._ShowModel = 0;
                    main.Hide();
                }
            }
        }

        [Fact]
        public void FilesOfTwoMetersAreOverlaidFromTheirOwnStartTimes()
        {
            using (MainForm main = Ui.Start())
            {
                try
                {
                    // CA starts one minute in, so CA's sample 60 lines up with CB's sample 0.
                    FrmMulCurve curve = Compared(main, ImportedFiles.StartA.AddMinutes(1));
                    // One curve per added channel.
                    Assert.Equal(2, curve.zedGraphSingelY.GraphPane.CurveList.Count);
                    // Second 0 is 08:01:00 of file A and 09:30:00 of file B; second 100 lies 100 s later in each.
                    double[] at0 = curve.RefreshFlatValue(0), at100 = curve.RefreshFlatValue(100);
                    // A tolerance of 0.06 percentage points is 0.12 of the 200 range, about one
                    // stored decimal step.
                    Assert.Equal(Percent(ImportedFiles.A(60)), at0[0], 0.06);
                    Assert.Equal(Percent(ImportedFiles.B(0)), at0[1], 0.06);
                    Assert.Equal(Percent(ImportedFiles.A(160)), at100[0], 0.06);
                    Assert.Equal(Percent(ImportedFiles.B(100)), at100[1], 0.06);

                    // Paging right and then left moves to the second of two pages and back, as the
                    // label shows.
                    ToolStripLabel page = Ui.Field<ToolStripLabel>(curve, "toolStripLabel1");
                    Ui.Click(curve, "toolRight_Click");
                    Assert.Equal("2/2", page.Text);
                    Ui.Click(curve, "toolLeft_Click");
                    Assert.Equal("1/2", page.Text);

                    // 曲线设置 (FrmMulFileInfo): a Y division of 20, stored and drawn.
                    var info = new FrmMulFileInfo(curve, Ui.Field<SingleRectManage>(curve, "Manage"));
                    // FrmMulFileInfo edits the same SingleRectManage the curve draws from, so a Y
                    // division of 20 confirmed with OK must reach the pane's MajorStep.
                    Ui.Field<TextBox>(info, "tbYSingleRecord").Text = "20";
                    Ui.Click(info, "btnOk_Click");
                    Assert.Equal(20, curve.zedGraphSingelY.GraphPane.YAxis.Scale.MajorStep);
                }
                finally
                {
                    Globle._ShowModel = 0;
                    main.Hide();
                }
            }
        }

        [Fact]
        public void PrintPutsTheTypedTitleOnThePrintedCurves()
        {
            using (MainForm main = Ui.Start())
            {
                try
                {
                    FrmMulCurve curve = Compared(main, null);

                    // 打印: the title asked for, the preview with it, its print button to the printer.
                    string previewed = null, text = null;
                    // Both handlers are in place before toolPrint_Click and removed when the using
                    // blocks end; FrmSetCurveT asks for the title, then the preview appears.
                    using (Ui.On<PrintPreviewDialog>(preview =>
                    {
                        // The title is captured while the preview is open, because afterwards it
                        // is cleared again, as the empty-title assertion checks.
                        previewed = curve.zedGraphSingelY.GraphPane.Title.Text;
                        // Ui.PrintFromPreview returns the printed text, which must hold the title,
                        // both file names and the X axis title.
                        text = Ui.PrintFromPreview(preview);
                    }))
                    using (Ui.On<FrmSetCurveT>(t =>
                    {
                        Ui.Field<TextBox>(t, "txtTitle").Text = "Boiler compare";
                        Ui.Click(t, "btnOK_Click");
                    }))
                    {
                        Ui.Click(curve, "toolPrint_Click");
                    }
                    Assert.Equal("Boiler compare", previewed);
                    Assert.Equal("", curve.zedGraphSingelY.GraphPane.Title.Text);
                    Assert.Contains("Boiler compare", text);
                    Assert.Contains("OVENA.HIS", text);
                    Assert.Contains("OVENB.HDA", text);
                    Assert.Contains(curve.zedGraphSingelY.GraphPane.XAxis.Title.Text, text);
                }
                finally
                {
                    Globle._ShowModel = 0;
                    main.Hide();
                }
            }
        }

        [Fact]
        public void DisplayGroupIsSavedReopenedAndDeletedFromTheTree()
        {
            using (MainForm main = Ui.Start())
            {
                try
                {
                    // Same comparison as Compared, but FrmCompareInfo saves it as group "Ovens"
                    // and is closed without 查看, so no curve form is opened.
                    FrmFileInfoMange fi = MultiFileMode(main);
                    AddChannel(fi, "CA", ImportedFiles.StartA.AddMinutes(1));
                    AddChannel(fi, "CB", null);
                    Ui.On<FrmCompareInfo>(c =>
                    {
                        Ui.On<SaveGroup>(g =>
                        {
                            Ui.Field<TextBox>(g, "tbGroupName").Text = "Ovens";
                            Ui.Click(g, "btnSave_Click");
                        });
                        Ui.Click(c, "btnSave_Click");
                        c.Close();
                    });
                    Ui.Click(fi, "btnView_Click");
                    Assert.Null(main._mulCurve);

                    // 显示组, double-clicked in the tree: Open, then 查看 in the comparison it fills.
                    FrmInstrumentTreeView tree = main._FirstForm.m_instru;
                    List<string> listed = null;
                    Ui.On<Group>(g =>
                    {
                        ListView groups = Ui.Field<ListView>(g, "GroupListView");
                        listed = groups.Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
                        groups.Items.Cast<ListViewItem>().First(i => i.Text == "Ovens").Selected = true;
                        Ui.On<FrmCompareInfo>(c => Ui.Click(c, "btnView_Click"));
                        Ui.Click(g, "btnOpen_Click");
                    });
                    // ShowGroupClick is private, so reflection stands in for the double-click on
                    // 显示组; the Group handler registered above opens "Ovens" and views it.
                    tree.GetType().GetMethod("ShowGroupClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(tree, null);
                    Assert.Contains("Ovens", listed);
                    // CA keeps its chosen start, and CB, added with no start, gets its file's
                    // start.
                    Assert.Equal(new[] { ImportedFiles.StartA.AddMinutes(1), ImportedFiles.StartB },
                                 Ui.Field<SingleRectManage>(main._mulCurve, "Manage").GetMulFilecfgFileInfo().Select(d => d.StartTime));
                    Assert.Equal(Percent(ImportedFiles.A(60)), main._mulCurve.RefreshFlatValue(0)[0], 0.06);

                    // Stays -1 unless the Group handler runs, so a dialog that never appeared
                    // fails the check below.
                    int left = -1;
                    Ui.On<Group>(g =>
                    {
                        ListView groups = Ui.Field<ListView>(g, "GroupListView");
                        groups.Items.Cast<ListViewItem>().First(i => i.Text == "Ovens").Selected = true;
                        using (Ui.Boxes(DialogResult.Yes, new List<string>()))
                        {
                            // Deletion is confirmed with Yes before the list is counted again.
                            Ui.Click(g, "btnDel_Click");
                        }
                        left = groups.Items.Cast<ListViewItem>().Count(i => i.Text == "Ovens");
                        g.Close();
                    });
                    tree.GetType().GetMethod("ShowGroupClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(tree, null);
                    Assert.Equal(0, left);
                    // The group's main row must also be gone from the project database, whose
                    // connection string is built from the project's ShmPath.
                    Assert.Equal(0, Bll.MeterCfg.BllMeGroupMain.Instance().GetSelectList(HIS_DB.ACCESS_DB_DEFCONN + tree.p_Manager.ModProjectMain.ShmPath + HIS_DB.PROJECT_CONFIG_PATH, 0, "", "GroupName='Ovens'", "").Rows.Count);
                }
                finally
                {
                    Globle._ShowModel = 0;
                    main.Hide();
                }
            }
        }

        /// <summary>A click where the strip shows <paramref name="content"/>'s tab, as the user clicks
        /// it: the pointer put there (DockPanelSuite reads its position), then the mouse-down.</summary>
        private static void ClickTab(Control strip, IDockContent content)
        {
            const BindingFlags any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            // Probes the strip on a 4-pixel grid from (2, 2) through its private HitTest. HitTest
            // returns either the content itself or an index into the pane's DisplayingContents,
            // negative for none. A 100 × 24 strip is probed at 25 × 6 = 150 points. The first hit
            // is clicked and messages are pumped for 300 so the activation settles; no hit throws.
            MethodInfo hitTest = strip.GetType().GetMethod("HitTest", any, null, new[] { typeof(Point) }, null);
            for (int x = 2; x < strip.Width; x += 4)
            {
                for (int y = 2; y < strip.Height; y += 4)
                {
                    object hit = hitTest.Invoke(strip, new object[] { new Point(x, y) });
                    if (hit == content || (hit is int && (int)hit >= 0 && ((DockPane)strip.Parent).DisplayingContents[(int)hit] == content))
                    {
                        Cursor.Position = strip.PointToScreen(new Point(x, y));
                        strip.GetType().GetMethod("OnMouseDown", any).Invoke(strip, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
                        Ui.Pump(300);
                        return;
                    }
                }
            }
            throw new InvalidOperationException("no tab shows " + content);
        }

        [Fact]
        public void NavigationTreeIsDockedBesideOtherTabsAndSlidesOutFromTheCurveTab()
        {
            using (MainForm main = Ui.Start())
            {
                try
                {
                    // CA's file view, then its curve as 查看 opens it: the tree auto-hidden.
                    FrmInstrumentTreeView tree = main._FirstForm.m_instru;
                    // The first child of meter CA, its Files node, is selected as a user would
                    // before FileClick.
                    tree.treeViewGuid.SelectedNode = tree.treeViewGuid.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "CA").Nodes[0];
                    tree.FileClick();
                    FrmSingleFileInfoMange files = tree._SingelFileInfo;
                    // Made at the start, in the group's first pane: its file list box stays above its buttons.
                    Assert.True(Ui.Field<GroupBox>(files, "GroupFileList").Bottom <= Ui.Field<Button>(files, "btnView").Top, "the file list covers 查看");
                    Ui.Field<ListView>(files, "FileListView").Items[0].Selected = true;
                    Ui.Click(files, "FileListView_Click");
                    // FrmViewDataSetting is accepted with its defaults, so 查看 opens CA's curve for
                    // the whole file.
                    Ui.On<FrmViewDataSetting>(s => Ui.Click(s, "btnOK_Click"));
                    Ui.Click(files, "btnView_Click");
                    FrmCurve curve = main._Curve;
                    Assert.Equal(DockState.DockLeftAutoHide, tree.DockState);

                    // 文件信息's tab: the tree docked, the channel panel hidden; the curve's tab: auto-hidden again.
                    DockPaneStripBase tabs = curve.Pane.Controls.OfType<DockPaneStripBase>().Single();
                    // The curve pane's one tab strip also holds the 文件信息, 历史数据 and 起始页 tabs, all
                    // clicked through it below.
                    ClickTab(tabs, files);
                    Assert.Equal(DockState.DockLeft, tree.DockState);
                    Assert.Equal(DockState.Hidden, curve.frmChinfo.DockState);
                    ClickTab(tabs, curve);
                    Assert.Equal(DockState.DockLeftAutoHide, tree.DockState);
                    // 历史数据 fits its tab, its record count above the main status bar.
                    ClickTab(tabs, main._Data);
                    Control count = Ui.Field<StatusStrip>(main._Data, "statusStrip1");
                    Assert.True(count.PointToScreen(new Point(0, count.Height)).Y <= main._Data.PointToScreen(new Point(0, main._Data.ClientSize.Height)).Y,
                        "历史数据's record count is below its tab");
                    // Its headers, times and values read in full after it is scrolled down by the wheel, sent
                    // behind the curve and shown again, and after 搜索 binds its rows again, shown from the top
                    // with the scroll bar there.
                    DataGridView grid = main._Data.dataGridView1;
                    // Twelve wheel notches downward, delta -120 each, at a point inside the grid.
                    for (int i = 0; i < 12; i++)
                        typeof(Control).GetMethod("OnMouseWheel", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.None, 0, 9, 40, -120) });
                    ClickTab(tabs, curve);
                    ClickTab(tabs, main._Data);
                    // The first row under the header, probed at (9, header height + 1), is past
                    // row 0 only if the wheel scrolled.
                    Assert.True(grid.HitTest(9, grid.ColumnHeadersHeight + 1).RowIndex > 0, "the wheel did not scroll 历史数据");
                    TextsFit(grid);
                    Ui.On<FrmSerchData>(f => Ui.Click(f, "btnOK_Click"));
                    Ui.Click(main._Data, "toolSerch_Click");
                    // After 搜索 rebinds the rows, the first row shown and the scroll bar are both
                    // back at the top.
                    Assert.Equal(0, grid.HitTest(9, grid.ColumnHeadersHeight + 1).RowIndex);
                    Assert.Equal(0, grid.Controls.OfType<VScrollBar>().Single().Value);
                    Assert.True(grid.Focused, "the wheel doesn't reach 历史数据 after 搜索");
                    TextsFit(grid);
                    // 文件信息 and 起始页, laid out narrower behind the curve, draw their list headers when they
                    // come in front from behind 历史数据.
                    foreach (DockContent page in new DockContent[] { files, main._FirstForm })
                    {
                        ClickTab(tabs, main._Data);
                        ClickTab(tabs, page);
                        foreach (ListView list in page == files ? new[] { Ui.Field<ListView>(files, "FileListView"), Ui.Field<ListView>(files, "ChCfgListView") } : new[] { main._FirstForm.listViewMain })
                            Assert.True(Drawn(list), page.Text + ": " + list.Name + "'s headers are blank");
                    }
                    ClickTab(tabs, curve);

                    // The tree's auto-hide tab slides it out, laid out in full.
                    ClickTab(main.DockPanelMain.Controls.OfType<AutoHideStripBase>().Single(), tree);
                    // Clicking the tree's tab on the main dock panel's auto-hide strip must make
                    // the tree the slid-out content.
                    Assert.Same(tree, main.DockPanelMain.ActiveAutoHideContent);
                    Assert.True(tree.treeViewGuid.Visible && tree.treeViewGuid.Height > 100, "the slid-out tree is not laid out");

                    // CB clicked there: its files, the curve closed and the tree docked again.
                    Rectangle cb = tree.treeViewGuid.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "CB").Bounds;
                    // The private click handler gets a point in the middle of CB's node row, just
                    // right of its left edge.
                    tree.GetType().GetMethod("treeViewGuid_MouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(tree, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, cb.X + 2, cb.Y + cb.Height / 2, 0) });
                    Assert.Equal("CB", tree._SingelFileInfo.txtRectName.Text);
                    // 文件信息, brought forward from behind the curve, draws its list headers.
                    Ui.Pump(500);
                    foreach (string list in new[] { "FileListView", "ChCfgListView" })
                        Assert.True(Drawn(Ui.Field<ListView>(files, list)), list + "'s headers are blank");
                    // Choosing another meter closes the curve form and docks the tree again.
                    Assert.Null(main._Curve);
                    Assert.Equal(DockState.DockLeft, tree.DockState);
                }
                finally
                {
                    main.Hide();
                }
            }
        }

        /// <summary>Every column is as wide as its header's text and the text of the table's first shown row.</summary>
        private static void TextsFit(DataGridView grid)
        {
            // Measures against the first row shown, found at (9, header height + 1), so a scrolled
            // grid is checked where it is seen.
            DataGridViewRow row = grid.Rows[grid.HitTest(9, grid.ColumnHeadersHeight + 1).RowIndex];
            foreach (DataGridViewColumn column in grid.Columns)
                foreach (string text in new[] { column.HeaderText, (string)row.Cells[column.Index].FormattedValue })
                {
                    // Header text and formatted cell text are both measured in the grid's default
                    // cell font.
                    int wide = TextRenderer.MeasureText(text, grid.DefaultCellStyle.Font).Width;
                    Assert.True(column.Width >= wide, "「" + text + "」 is " + wide + " wide in a column of " + column.Width);
                }
        }

        /// <summary>Whether the list's header shows more than one colour on the screen.</summary>
        private static bool Drawn(ListView list)
        {
            // The header control is taken from the list's private field and copied from the
            // screen, so it has to be visible and in front.
            Control header = Ui.Field<Control>(list, "header_control");
            using (var shot = new Bitmap(header.Width, header.Height))
            {
                using (Graphics g = Graphics.FromImage(shot))
                    g.CopyFromScreen(header.PointToScreen(Point.Empty), Point.Empty, header.Size);
                // Any pixel that differs from the top-left one counts as drawn; a blank header is
                // a single colour and gives false.
                Color first = shot.GetPixel(0, 0);
                for (int x = 0; x < shot.Width; x++)
                    for (int y = 0; y < shot.Height; y++)
                        if (shot.GetPixel(x, y) != first) return true;
                return false;
            }
        }

        /// <summary>A vacuum table as a user makes one in Excel: name.xls in the program folder's
        /// ExcelTable, its sheet named as the file, the header row first.</summary>
        private static string VacTable(string name, params object[][] rows)
        {
            // An .xls workbook built with NPOI's HSSF classes, with one sheet named as the table;
            // strings become text cells and everything else becomes a double.
            var book = new NPOI.HSSF.UserModel.HSSFWorkbook();
            NPOI.SS.UserModel.ISheet sheet = book.CreateSheet(name);
            for (int r = 0; r < rows.Length; r++)
            {
                NPOI.SS.UserModel.IRow row = sheet.CreateRow(r);
                for (int c = 0; c < rows[r].Length; c++)
                {
                    if (rows[r][c] is string) row.CreateCell(c).SetCellValue((string)rows[r][c]);
                    else row.CreateCell(c).SetCellValue(Convert.ToDouble(rows[r][c]));
                }
            }
            // Written into ExcelTable under the program folder, where FrmZkSet offers tables by
            // file name; the path is returned so the test can delete the file.
            string path = Path.Combine(Ui.App, "ExcelTable", name + ".xls");
            using (FileStream f = File.Create(path)) book.Write(f);
            return path;
        }

        [Fact]
        public void VacuumTablesConvertTheChannelsOfTheDataTable()
        {
            // Signals 0..10 V over each channel's range. Channel 1 by a lookup table (1000 Pa at
            // 0 V, 100 at 4 V, 1 at 10 V), channel 2 by segments: 10 x V up to 5 V, 2 x 10^(0.5 x (V - 5) + 1) above.
            string[] tables = {
                VacTable("VACTAB01", new object[] { "table", "V", "Pa" }, new object[] { 1000, 1 }, new object[] { 0, 1000 }, new object[] { 4, 100 }, new object[] { 10, 1 }),
                VacTable("VACTAB02", new object[] { "segment", "V", "Pa" }, new object[] { 1000, 0 }, new object[] { 0, 2, 1, 0, 0, 0 },
                         new object[] { 5, 2, 10, 0, 0, 0 }, new object[] { 10, 1, 0.5, -5, 1, 2 }) };
            try
            {
                using (MainForm main = Ui.Start())
                {
                    // The file view of meter CA (its Files node), and its data table as 查看 opens it for the whole file.
                    FrmInstrumentTreeView tree = main._FirstForm.m_instru;
                    // CA's Files node and its file view, as in the docking test.
                    tree.treeViewGuid.SelectedNode = tree.treeViewGuid.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "CA").Nodes[0];
                    tree.FileClick();
                    FrmSingleFileInfoMange sf = tree._SingelFileInfo;
                    ListView files = Ui.Field<ListView>(sf, "FileListView");
                    files.Items[0].Selected = true;
                    Ui.Click(sf, "FileListView_Click");
                    ListViewItem file = files.SelectedItems[0];
                    ViewMeDataMain m = sf.mDataMain;
                    // The record is described by hand from the selected row: the item's Name is
                    // the record ID, columns 1 and 2 its start and end, and column 3 its record
                    // name.
                    m.Id = int.Parse(file.Name);
                    m.AllBeginTime = m.SchBeginTime = Convert.ToDateTime(file.SubItems[1].Text);
                    m.AllEndTime = m.SchEndTime = Convert.ToDateTime(file.SubItems[2].Text);
                    string cfg = file.Tag.ToString();
                    // The row's Tag holds the config ID before its last dot, so a Tag of "7.x"
                    // gives 7.
                    m.MeDataCfgMainId = short.Parse(cfg.Substring(0, cfg.LastIndexOf(".")));
                    m.ProPath = Ui.Field<TextBox>(sf, "txtProLocation").Text + "\\" + file.SubItems[3].Text;
                    m.RecName = file.SubItems[3].Text;
                    // Resolves the record's database path and table name into m, which must
                    // succeed before its table can be read.
                    Assert.True(Bll.MeterCfg.BllMeDataDtl.Instance().GetDBAbsPathAndTblName(HIS_DB.GetSqlConn(m.ProPath + HIS_DB.METER_CONFIG_PATH), m, m.Id));
                    // The file view's manager is rebuilt for this record alone and given its data
                    // table, which FrmData then shows.
                    sf.rManger.Clear();
                    sf.rManger.rAddMangeInfo(m, Ui.Field<List<RectInfo>>(sf, "mlist"));
                    sf.rManger.TblReport = Bll.MeterCfg.BllPubOperate.Instance().getTblByViewMeDataMain(m, 1);
                    using (FrmData data = new FrmData(main, sf.rManger, sf.rManger.TblReport))
                    {
                        data.Show(main.DockPanelMain, DockState.Document);
                        // FrmZkSet, opened by toolZkSet_Click, gets both channels ticked and
                        // assigned VACTAB01 and VACTAB02.
                        Ui.On<FrmZkSet>(z =>
                        {
                            DataGridView grid = Ui.Field<DataGridView>(z, "dataGridView1");
                            for (int c = 0; c < 2; c++)
                            {
                                grid.Rows[c].Cells[0].Value = true;
                                grid.Rows[c].Cells[1].Value = Path.GetFileNameWithoutExtension(tables[c]);   // as offered from the program folder's ExcelTable
                            }
                            Ui.Click(z, "btnOK_Click");
                        });
                        Ui.Click(data, "toolZkSet_Click");
                        TextsFit(data.dataGridView1);   // the converted values read in full at once
                        // By hand, the last record (row 0): ch1 73.5 of 200 is 3.675 V, 1000 - 900 x 3.675 / 4 = 173;
                        // ch2 59.9 of 100 is 5.99 V, 2 x 10^1.495 = 62.5. 100 s in (row 499): ch1 149.8 is 7.49 V,
                        // 100 - 99 x 3.49 / 6 = 42.4; ch2 10.0 is 1 V, 10 x 1 = 10.
                        DataGridViewRowCollection rows = data.dataGridView1.Rows;
                        // Converted values are shown in scientific form with one decimal, so 173
                        // reads 1.7E+002 and 62.5 reads 6.3E+001.
                        Assert.Equal(new object[] { "1.7E+002", "6.3E+001", "4.2E+001", "1.0E+001" },
                                     new[] { rows[0].Cells[2], rows[0].Cells[3], rows[499].Cells[2], rows[499].Cells[3] }.Select(c => c.FormattedValue));
                    }
                    // The choice is stored with the file's channel config: both rows are flagged
                    // to show vacuum values, each with its table name.
                    DataTable chl = Bll.MeterCfg.BllMeDataMain.Instance().GetFileCfg(HIS_DB.ACCESS_DB_DEFCONN + m.ProPath + HIS_DB.METER_CONFIG_PATH, m.MeDataCfgMainId, 2);
                    Assert.Equal(new object[] { true, "VACTAB01", true, "VACTAB02" },
                                 new object[] { Convert.ToBoolean(chl.Rows[0]["isShowVAC"]), chl.Rows[0]["VacPath"].ToString(),
                                                Convert.ToBoolean(chl.Rows[1]["isShowVAC"]), chl.Rows[1]["VacPath"].ToString() });
                    // Shown again, the file's channels read their tables.
                    Ui.Click(sf, "FileListView_Click");
                    // Reloading the file's channels reads each table's kind: the lookup table sets
                    // IsTabel, and the segment table does not.
                    Assert.Equal(new[] { true, false }, Ui.Field<List<RectInfo>>(sf, "mlist").Select(r => r.VacMod.IsTabel));
                    main.Hide();
                }
            }
            finally
            {
                // The tables are deleted even when the test fails, so no stray table is offered on
                // later runs.
                foreach (string t in tables) File.Delete(t);
            }
        }
    }
}
