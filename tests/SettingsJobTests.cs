using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Model.DB;
using ObdaVik.WinForm;
using ObdaVik.WinForm.SolutionForms;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

[assembly: Tests.Ui.WatchFailures]

namespace Tests
{
    /// <summary>
    /// Drives the window program's handlers as a user's clicks would, and the modal windows they
    /// open: a timer that ticks inside the modal loop acts on the window once it is shown.
    /// </summary>
    internal static class Ui
    {
        public static readonly string App = Application.StartupPath;

        /// <summary>
        /// The program folder is shared by the tests: the list of groups (AccessDB/HisConfig.mdb),
        /// the files named here and a Project folder made meanwhile are put back as found.
        /// </summary>
        public sealed class Folder : IDisposable
        {
            private readonly Dictionary<string, byte[]> _files = new Dictionary<string, byte[]>();
            private readonly bool _projects = Directory.Exists(Path.Combine(App, "Project"));

            public Folder(params string[] files)
            {
                foreach (string f in files.Concat(new[] { Path.Combine("AccessDB", "HisConfig.mdb") }))
                    _files[Path.Combine(App, f)] = File.ReadAllBytes(Path.Combine(App, f));
            }

            public void Dispose()
            {
                foreach (var f in _files) File.WriteAllBytes(f.Key, f.Value);
                if (!_projects && Directory.Exists(Path.Combine(App, "Project"))) Directory.Delete(Path.Combine(App, "Project"), true);
            }
        }
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static void Pump(int ms)
        {
            DateTime until = DateTime.Now.AddMilliseconds(ms);
            do
            {
                Application.DoEvents();
                Thread.Sleep(20);
            } while (DateTime.Now < until);
        }

        public static void WaitFor(Func<bool> done, int seconds = 30)
        {
            DateTime until = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < until)
            {
                Pump(20);
            }
            Assert.True(done());
        }

        private static FieldInfo FieldOf(Type t, string name)
        {
            for (; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any);
                if (f != null) return f;
            }
            throw new MissingFieldException(name);
        }

        public static T Field<T>(object o, string name)
        {
            return (T)FieldOf(o.GetType(), name).GetValue(o);
        }

        public static void SetField(object o, string name, object value)
        {
            FieldOf(o.GetType(), name).SetValue(o, value);
        }

        /// <summary>Runs a click handler (sender, EventArgs).</summary>
        public static void Click(object o, string handler)
        {
            o.GetType().GetMethod(handler, Any).Invoke(o, new object[] { null, EventArgs.Empty });
        }

        /// <summary>The main window as the user sees it after the start: its group opened in the tree.</summary>
        public static MainForm Start()
        {
            MainForm main = new MainForm();
            main.Show();
            WaitFor(() => main._FirstForm != null && main._FirstForm.m_instru != null
                && main._FirstForm.m_instru.treeViewGuid.Nodes.Count > 0);
            return main;
        }

        /// <summary>Acts once on the next shown window of type T.</summary>
        public static System.Windows.Forms.Timer On<T>(Action<T> act) where T : Form
        {
            return Watch(f => f is T, f => act((T)f), true);
        }

        /// <summary>Answers every message box with <paramref name="answer"/> and keeps its text,
        /// until disposed.</summary>
        public static System.Windows.Forms.Timer Boxes(DialogResult answer, List<string> said)
        {
            return Watch(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                said.Add(f.GetType().GetFields(Any).Where(x => x.FieldType == typeof(string))
                    .Select(x => (string)x.GetValue(f)).First(s => !string.IsNullOrEmpty(s) && s != f.Text));
                f.DialogResult = answer;
            }, false);
        }

        public static System.Windows.Forms.Timer Watch(Func<Form, bool> match, Action<Form> act, bool once)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            List<Form> done = new List<Form>();
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && !done.Contains(f) && match(f));
                if (form == null) return;
                done.Add(form);
                if (once) timer.Dispose();
                try
                {
                    act(form);
                }
                catch (Exception ex)
                {
                    // Mono shows an exception thrown here in a modal dialog that no one closes: the
                    // window is closed instead and the test fails when it ends (WatchFailures).
                    _failed = _failed ?? ex;
                    if (!form.IsDisposed) form.Close();
                }
            };
            timer.Start();
            return timer;
        }

        private static Exception _failed;

        /// <summary>Fails each test whose watch's action threw.</summary>
        public sealed class WatchFailures : Xunit.Sdk.BeforeAfterTestAttribute
        {
            public override void After(MethodInfo methodUnderTest)
            {
                Exception failed = _failed;
                _failed = null;
                if (failed != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failed).Throw();
            }
        }

        /// <summary>
        /// Clicks the print button of a print preview as the user does, waits for the PDF that the
        /// printer (the cups-pdf queue that build/test.sh starts, stubs/hosts/printer.sh) writes
        /// into $OBDAVIK_PDF, closes the preview and returns the PDF's text (with pdftotext's options).
        /// </summary>
        public static string PrintFromPreview(PrintPreviewDialog preview, string options = "")
        {
            string pdf = Environment.GetEnvironmentVariable("OBDAVIK_PDF");
            DateTime sent = DateTime.Now.AddSeconds(-1);
            Func<FileInfo> printed = () => Directory.Exists(pdf) ? new DirectoryInfo(pdf).GetFiles("*.pdf").FirstOrDefault(f => f.LastWriteTime > sent && f.Length > 0) : null;
            ToolBar bar = preview.Controls.OfType<ToolBar>().Single();
            bar.GetType().GetMethod("OnButtonClick", Any).Invoke(bar, new object[] { new ToolBarButtonClickEventArgs(bar.Buttons[0]) });
            WaitFor(() => printed() != null, 120);
            Pump(1000);
            preview.Close();
            return System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", options + " \"" + printed().FullName + "\" -") { UseShellExecute = false, RedirectStandardOutput = true }).StandardOutput.ReadToEnd();
        }

        [System.Runtime.InteropServices.DllImport("libX11.so.6")]
        private static extern IntPtr XOpenDisplay(IntPtr name);
        [System.Runtime.InteropServices.DllImport("libX11.so.6")]
        private static extern int XSetInputFocus(IntPtr display, IntPtr window, int revertTo, IntPtr time);
        [System.Runtime.InteropServices.DllImport("libX11.so.6")]
        private static extern int XCloseDisplay(IntPtr display);

        /// <summary>Gives a window the X input focus, as the user's click on it does: under Mono
        /// the window that has it is Form.ActiveForm.</summary>
        public static void Focus(Form form)
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            XSetInputFocus(display, form.Handle, 2, IntPtr.Zero);   // RevertToParent, CurrentTime
            XCloseDisplay(display);
            Pump(200);
        }

        /// <summary>The texts a user reads on a window: its title, labels, buttons, frames and list headers.</summary>
        public static IEnumerable<string> Texts(Control c)
        {
            if (c is Form || c is Label || c is ButtonBase || c is GroupBox) yield return c.Text;
            if (c is ListView) foreach (ColumnHeader h in ((ListView)c).Columns) yield return h.Text;
            foreach (Control child in c.Controls)
                foreach (string s in Texts(child)) yield return s;
        }
    }

    /// <summary>
    /// Parameter settings, language, user manual, About,
    /// navigation bar and start page, exit, and the vacuum files list, run through the handlers of
    /// the window program in the runner's program folder (bin/testrun, where build/test.sh puts
    /// ObdaVik.EXE.config and an empty ExcelTable folder).
    /// </summary>
    public class SettingsJobTests : IDisposable
    {
        private static readonly Regex Cjk = new Regex("[\u4e00-\u9fff]");
        private readonly Ui.Folder _folder = new Ui.Folder("ObdaVik.EXE.config");

        public void Dispose()
        {
            _folder.Dispose();
        }

        private static string ConfigValue(string key)
        {
            var map = new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(Ui.App, "ObdaVik.EXE.config") };
            var app = (AppSettingsSection)ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None).GetSection("appSettings");
            return app.Settings[key].Value;
        }

        [Fact]
        public void ParameterSettingsAreStoredAndInForceAfterARestart()
        {
            var settings = (ApplicationSettingsBase)typeof(MainForm).Assembly.GetType("ObdaVik.WinForm.Properties.Settings")
                .GetProperty("Default").GetValue(null, null);
            object chl = settings["MaxChlCount"], records = settings["ReportRecord"];
            try
            {
                var said = new List<string>();
                using (var frm = new FrmConfigSetting())
                using (Ui.Boxes(DialogResult.OK, said))
                {
                    frm.Show();
                    Ui.Pump(100);
                    // Typing in a box ticks its check box; only ticked limits are written.
                    Ui.Field<TextBox>(frm, "tbxMaxChlCount").Text = "12";
                    Ui.Field<TextBox>(frm, "tbxReportRecord").Text = "250000";
                    Ui.Click(frm, "btnOK_Click");
                }
                Assert.Equal(new[] { new ResourceManager(typeof(FrmConfigSetting)).GetString("MsgSetSuccess") }, said);
                // After a restart: the program's config file and the stored user settings read afresh.
                Assert.Equal(new[] { "12", "250000" }, new[] { ConfigValue("MaxChlCount"), ConfigValue("ReportRecord") });
                settings.Reload();
                Assert.Equal(new object[] { 12, 250000 }, new[] { settings["MaxChlCount"], settings["ReportRecord"] });
            }
            finally
            {
                settings["MaxChlCount"] = chl;
                settings["ReportRecord"] = records;
                settings.Save();
            }
        }

        [Fact]
        public void ChosenLanguageIsWrittenAndTheWindowsShowItAfterARestart()
        {
            CultureInfo before = Thread.CurrentThread.CurrentUICulture;
            try
            {
                foreach (string lang in new[] { "en-US", "zh-CHS" })
                {
                    using (MainForm main = new MainForm())
                    {
                        main.WriteConfig(lang);
                    }
                    // At the restart the program sets its UI culture from this key.
                    Assert.Equal(lang, ConfigValue("Language"));
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(ConfigValue("Language"));
                    foreach (Form form in new Form[] { new FrmConfigSetting(), new FrmZKFile(), new FrmAbout() })
                    {
                        using (form)
                        {
                            List<string> texts = Ui.Texts(form).ToList();
                            Assert.DoesNotContain(texts, t => t == null);
                            Assert.Equal(lang == "zh-CHS", Cjk.IsMatch(form.Text));
                            if (lang == "en-US") Assert.DoesNotContain(texts, t => Cjk.IsMatch(t));
                        }
                    }
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = before;
            }
        }

        [Fact]
        public void UserManualIsLookedUpInTheProgramFolderUnderItsLocalName()
        {
            using (MainForm main = new MainForm())
            {
                var rm = new ResourceManager(typeof(MainForm));
                string manual = Path.Combine(Ui.App, rm.GetString("lblHelp"));
                var said = new List<string>();
                using (Ui.Boxes(DialogResult.OK, said))
                {
                    Ui.Click(main, "UserHelpToolStripMenuItem_Click_1");
                    Assert.Equal(new[] { rm.GetString("MsgViewFile") }, said);
                    File.WriteAllText(manual, "%PDF-1.4");
                    try
                    {
                        said.Clear();
                        // Found, it goes to the system's viewer; without one the "cannot open" message.
                        Ui.Click(main, "UserHelpToolStripMenuItem_Click_1");
                        Ui.Pump(200);
                        Assert.DoesNotContain(rm.GetString("MsgViewFile"), said);
                    }
                    finally
                    {
                        File.Delete(manual);
                    }
                }
            }
        }

        [Fact]
        public void AboutShowsTheProgramNameVersionAndCompany()
        {
            using (MainForm main = new MainForm())
            {
                List<string> shown = null;
                Ui.On<FrmAbout>(f => { shown = Ui.Texts(f).ToList(); f.Close(); });
                Ui.Click(main, "toolAbout_Click");
                Assert.Contains(ConfigAppCode.SOFTNAME.Trim(), shown);
                Assert.Contains(shown, t => t.EndsWith(ConfigAppCode.EDITION));
                Assert.Contains(shown, t => t.Contains(ConfigAppCode.COMPANY_NAME));
            }
        }

        [Fact]
        public void StartPageAndNavigationBarComeBackFromTheViewMenu()
        {
            using (MainForm main = Ui.Start())
            {
                main._FirstForm.Hide();
                main._FirstForm.m_instru.Hide();
                Ui.Click(main, "FirstPageToolStripMenuItem_Click");
                Ui.Click(main, "NavigationToolStripMenuItem_Click");
                Ui.Pump(100);
                Assert.Equal(DockState.Document, main._FirstForm.DockState);
                Assert.Equal(DockState.DockLeftAutoHide, main._FirstForm.m_instru.DockState);
                Assert.False(main._FirstForm.IsHidden || main._FirstForm.m_instru.IsHidden);
                main.Hide();
            }
        }

        [Fact]
        public void ClosingAsksFirstAndNoKeepsTheProgramOpen()
        {
            using (MainForm main = Ui.Start())
            {
                var said = new List<string>();
                using (Ui.Boxes(DialogResult.No, said))
                {
                    main.Close();
                }
                Assert.Equal(new[] { new ResourceManager(typeof(MainForm)).GetString("MsgClose") }, said);
                Assert.True(main.Visible);
                using (Ui.Boxes(DialogResult.Yes, said))
                {
                    main.Close();
                }
                Assert.True(main.IsDisposed);
            }
        }

        [Fact]
        public void VacuumFilesAreImportedAndDeletedFromTheHelpMenu()
        {
            string vac = Path.Combine(Path.GetTempPath(), "zk" + Guid.NewGuid().ToString("N") + ".vac");
            File.WriteAllLines(vac, new[] { "START" }.Concat(Enumerable.Range(0, 251).Select(i => (i * 0.4).ToString(CultureInfo.InvariantCulture))).Concat(new[] { "END" }));
            try
            {
                using (MainForm main = new MainForm())
                {
                    int listed = -1, left = -1;
                    DataTable stored = null;
                    Ui.On<FrmZKFile>(f =>
                    {
                        Ui.SetField(f, "zkPath", vac);   // as the Browse button leaves it
                        Ui.Click(f, "btnImport_Click");
                        ListView list = Ui.Field<ListView>(f, "listZK");
                        listed = list.Items.Count;
                        stored = Bll.HisCfg.BllZKFile.Instance().GetSelectList(HIS_DB.GetHisSqlConn(), 0, "", "", "");
                        list.Items[0].Checked = true;
                        using (Ui.Boxes(DialogResult.Yes, new List<string>()))
                        {
                            Ui.Click(f, "btnDel_Click");
                        }
                        left = Bll.HisCfg.BllZKFile.Instance().GetSelectList(HIS_DB.GetHisSqlConn(), 0, "", "", "").Rows.Count + list.Items.Count;
                        f.Close();
                    });
                    Ui.Click(main, "ZKFileToolStripMenuItem_Click");
                    Assert.Equal(1, listed);
                    Assert.Equal(vac, stored.Rows[0]["ZKFilePath"]);
                    Assert.Equal(0, left);
                }
            }
            finally
            {
                File.Delete(vac);
            }
        }
    }
}
