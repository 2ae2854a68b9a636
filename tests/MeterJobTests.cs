using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Assistant;
using Model.DB;
using ObdaVik.WinForm.SolutionForms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Meters as a user runs them, in the default group that the window
    /// program opens at start, through the navigation tree's handlers and the meter dialogs
    /// (FrmAddInstrument, FrmRectInfo), answered as JobUi describes.
    /// </summary>
    public class MeterJobTests : JobUi
    {
        [Fact]
        public void NewMeterRefusesABadNameThenKeepsItsModelAndEthernetSettings()
        {
            FrmInstrumentTreeView tree = Tree();
            string model = null;
            int collapsed = 0, below = -1, full = 0;
            _onShow[typeof(FrmRectInfo)] = f =>             // after 下一步: the series' first model, Ethernet
            {
                model = ((FrmRectInfo)f).cmbRecVertion.Text;
                // No communication at first: the form is shorter, its buttons still inside it.
                Control buttons = Ctl<Button>(f, "btnOK").Parent;
                collapsed = f.Height;
                below = f.ClientSize.Height - f.RectangleToClient(buttons.RectangleToScreen(buttons.ClientRectangle)).Bottom;
                Ctl<RadioButton>(f, "rdoNet").Checked = true;
                full = f.Height;
                Ctl<TextBox>(f, "ipAddress").Text = "127.0.0.1";
                Ctl<TextBox>(f, "txtRbus").Text = "33071";
                Call(f, "btnOK_Click", null, EventArgs.Empty);
            };
            var add = new FrmAddInstrument(tree.p_Manager.ModProjectMain, tree);
            add.Show();
            add.txtDbName.Text = "1M";
            Call(add, "btnNewRec_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { Res(typeof(FrmAddInstrument), "MsgCheck") }, _messages);
            add.txtDbName.Text = "M11";
            Call(add, "btnNewRec_Click", null, EventArgs.Empty);
            add.Dispose();                                  // shown here without its modal loop, which 确定 ends
            Assert.Equal("M11", tree.treeViewGuid.SelectedNode.Text);   // the new meter chosen, its files shown
            Assert.Equal("M11", tree._SingelFileInfo.txtRectName.Text);

            DataRow meter = Query(Group() + "\\M11" + HIS_DB.METER_CONFIG_PATH, "select * from MeterInfo").Rows.Cast<DataRow>().Single();
            Assert.False(string.IsNullOrEmpty(model), "the model list is empty");
            Assert.True(collapsed < full && below >= 0, "heights " + collapsed + ", " + below + ", " + full);
            Assert.Equal(new object[] { (int)Model(model), "127.0.0.1", "33071", 1 },
                new[] { meter["RecInfoId"], meter["IPAddress"], meter["RBusPort"], meter["CommTypeId"] });
            Assert.Contains(All(tree.treeViewGuid.Nodes), n => n.Text == "M11");
        }

        [Fact]
        public void NewMeterFromTheImportWizardIsSavedOnceAndClosesBothDialogs()
        {
            // 导入文件 → 配置仪表组 (the wizard, modal) → 新建仪表 → 下一步 → 仪表组态信息, with the wizard
            // the active window, as after the user's last click on it: 取消 and 上一步 go back to
            // 新建仪表, whose 取消 closes it; then a second 新建仪表 and 确定.
            ObdaVik.WinForm.MainForm main = Main();
            bool wizardActive = false, folderLeft = true;
            Form wizard = null;
            var stayed = new List<string>();
            int adds = 0;
            _onShow[typeof(FrmDropForms2)] = w =>
            {
                wizard = w;
                Ui.Focus(w);
                wizardActive = Form.ActiveForm == w;
                Call(w, "btnNewRec_Click", null, EventArgs.Empty);
                Call(w, "btnNewRec_Click", null, EventArgs.Empty);
                w.Close();
            };
            _onShow[typeof(FrmAddInstrument)] = f =>
            {
                var add = (FrmAddInstrument)f;
                add.txtDbName.Text = "W11";
                foreach (string button in ++adds == 1 ? new[] { "btnClose_Click", "btnLast_Click" } : new[] { "btnOK_Click" })
                {
                    // 确定 ends 新建仪表 as well.
                    Ui.On<FrmRectInfo>(r => ClickWithWizardActive(wizard, button, stayed, button == "btnOK_Click" ? new Form[] { r, add } : new Form[] { r }));
                    Call(add, "btnNewRec_Click", null, EventArgs.Empty);    // back when 仪表组态信息 has ended
                    if (button == "btnClose_Click") folderLeft = Directory.Exists(Group() + "\\W11");
                }
                if (adds == 1) ClickWithWizardActive(wizard, "btnCancel_Click", stayed, add);
            };
            var drop = new FrmDropForm1(Path.Combine(_dir, "W11.HIS"), ".HIS", main);
            drop.rdbJoin.Checked = true;
            drop.Close();
            Assert.True(wizardActive);
            Assert.Empty(stayed);
            Assert.Equal(2, adds);
            Assert.False(folderLeft, "取消 left the new meter's folder");
            Assert.Single(Query(Group() + HIS_DB.PROJECT_CONFIG_PATH, "select * from ProjectDB where DBName='W11'").Rows);
        }

        /// <summary>Clicks the first dialog's button with the wizard the active window. A dialog
        /// that is still open 5 s later is noted and cancelled, so that the test ends.</summary>
        private static void ClickWithWizardActive(Form wizard, string handler, List<string> stayed, params Form[] dialogs)
        {
            Ui.Focus(wizard);
            var ended = new HashSet<Form>();
            foreach (Form dialog in dialogs)
                dialog.VisibleChanged += (s, e) => ended.Add(dialog);
            Call(dialogs[0], handler, null, EventArgs.Empty);
            var check = new System.Windows.Forms.Timer { Interval = 5000 };
            check.Tick += delegate
            {
                check.Dispose();
                foreach (Form dialog in dialogs.Where(d => !ended.Contains(d)))
                {
                    stayed.Add(dialog.Name + "." + handler);
                    dialog.DialogResult = DialogResult.Cancel;
                }
            };
            check.Start();
        }

        [Fact]
        public void MeterConfigurationIsShownAndAChangeStored()
        {
            FrmInstrumentTreeView tree = Meter("M12");
            string shown = null;
            _onShow[typeof(FrmRectInfo)] = f =>             // 组态信息
            {
                shown = ((FrmRectInfo)f).cmbSeriesRect.Text + "/" + ((FrmRectInfo)f).cmbRecVertion.Text;
                Ctl<TextBox>(f, "txtRbus").Text = "33071";
                Call(f, "btnOK_Click", null, EventArgs.Empty);
            };
            Call(tree, "ToolStripMenuItemCFG_Click", null, EventArgs.Empty);
            Assert.Equal("R7000/C7000", shown);
            Assert.Equal(new[] { Res(typeof(FrmRectInfo), "MsgInfo") }, _messages);
            Assert.Equal("33071", Query(Group() + "\\M12" + HIS_DB.METER_CONFIG_PATH, "select RBusPort from MeterInfo").Rows[0][0]);
        }

        [Fact]
        public void MeterIsDeletedWithItsFolderAndRow()
        {
            FrmInstrumentTreeView tree = Meter("M13");
            // The delete is refused while an acquisition program runs on this machine.
            Assert.True(Wait(() => !Process.GetProcesses().Any(StartExe.IsAcquisition), 60000));
            Call(tree, "toolDel_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { Res(typeof(FrmInstrumentTreeView), "MsgDel") }, _messages);
            Assert.False(Directory.Exists(Group() + "\\M13"));
            Assert.Empty(Query(Group() + HIS_DB.PROJECT_CONFIG_PATH, "select * from ProjectDB where DBName='M13'").Rows);
            Assert.DoesNotContain(All(tree.treeViewGuid.Nodes), n => n.Text == "M13");
        }

        [Fact]
        public void MeterRenameRefusesABadNameThenRenamesFolderAndRecords()
        {
            FrmInstrumentTreeView tree = Meter("M14");
            Rename(tree, "9x");
            Assert.Equal(new[] { Res(typeof(FrmInstrumentTreeView), "MsgCheck") }, _messages);
            Rename(tree, "M14b");
            Assert.Equal("M14b", Query(Group() + "\\M14b" + HIS_DB.METER_CONFIG_PATH, "select MeterName from MeterInfo").Rows[0][0]);
            Assert.Equal("M14b", Query(Group() + HIS_DB.PROJECT_CONFIG_PATH, "select DBName from ProjectDB where DBName like 'M14%'").Rows[0][0]);
            Assert.False(Directory.Exists(Group() + "\\M14"));
            Assert.Contains(All(tree.treeViewGuid.Nodes), n => n.Text == "M14b");
        }

        /// <summary>重命名 on the chosen meter, the label typed and ended with Enter.</summary>
        private static void Rename(FrmInstrumentTreeView tree, string label)
        {
            // Renaming is refused while an acquisition program runs on this machine.
            Assert.True(Wait(() => !Process.GetProcesses().Any(StartExe.IsAcquisition), 60000));
            Call(tree, "ToolStripMenuItemReName_Click", null, EventArgs.Empty);
            All(tree.treeViewGuid).OfType<TextBox>().Single(t => t.Visible).Text = label;
            tree.treeViewGuid.SelectedNode.EndEdit(false);
        }

        private FrmInstrumentTreeView _tree;

        private FrmInstrumentTreeView Tree()
        {
            return _tree ?? (_tree = Main()._FirstForm.m_instru);
        }

        private string Group()
        {
            return Tree().p_Manager.ModProjectMain.ShmPath;
        }

        /// <summary>The default group open with one meter of its own, chosen in the tree.</summary>
        private FrmInstrumentTreeView Meter(string name)
        {
            FrmInstrumentTreeView tree = Tree();
            MakeMeter(Group(), tree.p_Manager.ModProjectMain.Id, name, "C7000");
            tree.InitTreeViewList(tree.p_Manager.ModProjectMain);
            tree.treeViewGuid.SelectedNode = All(tree.treeViewGuid.Nodes).Single(n => n.Text == name);
            tree.p_Manager.SelectIndex = (int)tree.treeViewGuid.SelectedNode.Tag;
            return tree;
        }
    }
}
