/*
 * A window that shows one row per meter on every route while historical data is read: a name
 * label, a status label, a progress bar, a percent label and an interrupt/continue button. Load
 * builds the rows from RouteManager's route list. Each route's ProgressEvent then goes through
 * OnParseSucceed onto the UI thread, where UpdateCommDevInfo finds a row's controls by name (route
 * name plus a tag plus the meter index) and refreshes them from the meter's commStatistic. The
 * buttons pause or resume the shared comm manager, and timer1 keeps calling Pass on every route.
 * Closing asks about unfinished meters, then stops communication and disposes each meter's config
 * object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CommProc;
using Device;
using Manager;
using Assistant;
using DeviceService;
using System.Text.RegularExpressions;
using System.Resources;
using ObdaVik.WinForm;
using ObdaVik.WinForm.SolutionForms;
using System.Threading;

namespace ObdaVik
{
    /// <summary>
    /// The row controls are not fields; they are created at run time and found again only through
    /// panel1.Controls and their Name.
    /// </summary>
    public class ReadHisData : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Signature used to re-post OnParseSucceed through BeginInvoke; it takes the Route that
        /// raised the progress event as sender.
        /// </summary>
        public delegate void OnParseSucceedHandler(object sender);
        /// <summary>
        /// Result of the latest BeginInvoke from OnParseSucceed; each cross-thread call overwrites
        /// it.
        /// </summary>
        private IAsyncResult _asyncResultResult;
        private Manager.CommManager _commManager;
        /// <summary>
        /// Routes given to the constructor. Button clicks and the closing handlers walk this list,
        /// but the rows are built from RouteManager.Instance.RouteList, so the two are matched only
        /// by RouteName.
        /// </summary>
        public List<Device.Route> routeList = null;
        private System.Windows.Forms.Timer timer1;
        private Panel panel1;
        private NotifyIcon notifyIcon1;
        private System.Windows.Forms.Timer timer2;
        /// <summary>
        /// Resource lookup for MsgTip, MsgInfo and MsgInfo2, used by the balloon tip and the
        /// closing prompt.
        /// </summary>
        private ResourceManager m_R = null;
        /// <summary>
        /// Display strings chosen once in the constructor by language. Interrupt and Continue also
        /// carry the button state, since CreateBtn_click compares the button text to them.
        /// </summary>
        private string Title = "";
        private string Compelet = "";
        private string Interrupt = "";

        private string Continue = "";
        private string save = "";

        /// <summary>
        /// One-shot flag for UpdateCommDevInfo. The first time any meter reports ChlOut equal to 3,
        /// that update is skipped and this turns true; after that, such meters no longer skip
        /// updates for the form's lifetime.
        /// </summary>
        private Boolean ret = false;

        public ReadHisData(List<Device.Route> _CurAllRouteList)
        { 
            this.m_R = new ResourceManager(typeof(ReadHisData));
            InitializeComponent();

             // Language "1" selects the Chinese texts; any other value falls back to English.
             if (Program.LangId == "1")
            {
                Title = "历史数据读取";
                Compelet = "完成";
                Interrupt = "中断";
                Continue = "继续";
                save = "正在保存数据";
            }
            else
            {
                Title = "Historical data read";
                Compelet = "Complete";
                Interrupt = "Interrupt";
                Continue = "Continue";
                save = "waiting...";
            }

            this.Text = Title;
            // Pause, resume and stop are all sent to this one shared instance, not to a per-meter
            // object.
            _commManager = DeviceService.CommProcManager.Instance;
            routeList = _CurAllRouteList;

            this.m_R = new ResourceManager(typeof(ReadHisData));
            timer2.Start();
        }

        /// <summary>
        /// Route progress callback, which may arrive on a non-UI thread. In that case it re-posts
        /// itself with BeginInvoke and returns at once, and the second pass on the UI thread does
        /// the refresh. Errors on either pass are logged, not thrown, so a failed update leaves the
        /// row controls as they were.
        /// </summary>
        public void OnParseSucceed(object sender)
        {
            OnParseSucceedHandler onparsesucceedhandler = new OnParseSucceedHandler(this.OnParseSucceed);
            if (this.InvokeRequired)
            {
                try
                {
                    _asyncResultResult = this.BeginInvoke(onparsesucceedhandler, new object[] { sender });
                }
                catch (Exception e)
                {
                    Syslog.Instance.AppLog(Syslog.LOG_LEVEL.ERROR, e.Message);
                }
            }
            else
            {
                try
                {
                    // Senders that are not a Route are ignored.
                    if (sender is Route)
                    {
                        Route currentRoute = (Route)sender;
                        this.UpdateCommDevInfo(currentRoute);
                        if (_asyncResultResult != null && _asyncResultResult.AsyncState != null)
                        {
                            this.EndInvoke(_asyncResultResult);
                        }
                    }
                }
                catch (Exception e)
                {
                    Syslog.Instance.AppLog(Syslog.LOG_LEVEL.ERROR, e.Message);
                }
            }
        }

        /// <summary>
        /// Walks the route's meters by index i. For each meter whose ReceivePercent is nonzero it
        /// rescans all panel controls and refreshes the bar, percent and status label of every
        /// meter of that route, so with three active meters the same controls are set three times
        /// per call. Matching is by exact control Name, which keeps other routes' rows untouched.
        /// </summary>
        public void UpdateCommDevInfo(Route route)
        {
            for (int i = 0; i < route.MeterList.Count; i++)
            {
                // ChlOut 3 aborts the whole call, not just this meter, but only once, because ret
                // stays true afterwards.
                if (route.MeterList[i].ChlOut == 3 && ret == false)
                {
                    ret = true;
                    return;
                }

                // A meter still at 0 percent goes to the else branch, where only the status labels
                // are refreshed; bars and buttons stay as they are.
                if (route.MeterList[i].commStatistic.ReceivePercent != 0)
                {
                    foreach (Control crl in this.panel1.Controls)
                    {
                        //更新进度条
                        if (crl.GetType() == typeof(ProgressBar))
                        {
                            for (int j = 0; j < route.MeterList.Count; j++)
                            {
                                if (crl.Name == route.RouteName + "prog" + j.ToString())
                                {
                                    ProgressBar pb = (ProgressBar)crl;
                                    // ProgressBar throws when Value falls outside Minimum to
                                    // Maximum (0 to 100 by default); that exception lands in
                                    // OnParseSucceed's catch and ends this update.
                                    pb.Value = Convert.ToInt32(route.MeterList[j].commStatistic.ReceivePercent);
                                    break;
                                }
                            }
                        }

                        //更新进度条旁边的百分比
                        if (crl.GetType() == typeof(Label))
                        {
                            for (int j = 0; j < route.MeterList.Count; j++)
                            {
                                if (crl.Name == route.RouteName + "lbPercent" + j.ToString())
                                {
                                    Label lb = (Label)crl;
                                    // Format f1 keeps one decimal, so 57 is shown as "57.0%".
                                    lb.Text = Convert.ToString(route.MeterList[j].commStatistic.ReceivePercent.ToString("f1")) + "%";
                                    break;
                                }
                            }
                        }

                        //更新按钮的状态
                        if (crl.GetType() == typeof(Button))
                        {
                            for (int j = 0; j < route.MeterList.Count; j++)
                            {
                                // The button is matched on the outer index i, not j, so only meter
                                // i's button is enabled, and only while it is below 100 percent;
                                // the inner loop repeats the same test.
                                if (crl.Name == route.RouteName + "bt" + i.ToString() && route.MeterList[i].commStatistic.ReceivePercent != 100)
                                {
                                    Button b = (Button)crl;
                                    b.Enabled = true;
                                    break;
                                }
                            }
                        }

                        //更新表计状态
                        if (crl.GetType() == typeof(Label))
                        {
                            for (int j = 0; j < route.MeterList.Count; j++)
                            {
                                if (crl.Name == route.RouteName + "lbcommDesc" + j.ToString())
                                {
                                    Label lb = (Label)crl;
                                    if (Program.LangId == "1")
                                    {
                                        // Known English descriptions are replaced in the model
                                        // itself, so the Chinese text stays in
                                        // commStatistic.CommDesc after this call; other texts are
                                        // shown unchanged.
                                        if (route.MeterList[j].commStatistic.CommDesc == "Exception")
                                        {
                                            route.MeterList[j].commStatistic.CommDesc = "通讯异常";
                                        }
                                        if (route.MeterList[j].commStatistic.CommDesc == "None")
                                        {
                                            route.MeterList[j].commStatistic.CommDesc = "无数据";
                                        }
                                        if (route.MeterList[j].commStatistic.CommDesc == "U6 below V1.5 can not read")
                                        {
                                            route.MeterList[j].commStatistic.CommDesc = "U6 V1.5以下版本无法联网读取，请单独操作";
                                        }
                                        lb.Text = route.MeterList[j].commStatistic.CommDesc;
                                    }
                                    else
                                    {
                                        lb.Text = route.MeterList[j].commStatistic.CommDesc;
                                    }
                                    
                                    break;
                                }
                            }
                        }
                    }
                    // Once meter i reaches 100, its button shows the Complete text and is
                    // disabled; the enabling branch above skips meters at 100, so it stays that
                    // way.
                    if (route.MeterList[i].commStatistic.ReceivePercent == 100)
                    {

                        foreach (Control crl in this.panel1.Controls)
                        {
                            //更新按钮的状态
                            if (crl.GetType() == typeof(Button))
                            {

                                for (int j = 0; j < route.MeterList.Count; j++)
                                {
                                    if (crl.Name == route.RouteName + "bt" + i.ToString())
                                    {
                                        Button b = (Button)crl;
                                        b.Text = Compelet;
                                        b.Enabled = false;
                                        break;
                                    }
                                }
                            }
                        }

                    }
                }
                else
                {
                    // Meters at 0 percent only get their status labels refreshed, with the same
                    // translation as above; this loop has no break, so it keeps scanning after a
                    // match.
                    foreach (Control crl in this.panel1.Controls)
                    {
                        //更新表计状态
                        if (crl.GetType() == typeof(Label))
                        {
                            for (int j = 0; j < route.MeterList.Count; j++)
                            {
                                if (crl.Name == route.RouteName + "lbcommDesc" + j.ToString())
                                {
                                    Label lb = (Label)crl;
                                    if (Program.LangId == "1")
                                    {
                                        if (route.MeterList[j].commStatistic.CommDesc == "Exception")
                                        {
                                            route.MeterList[j].commStatistic.CommDesc = "通讯异常";
                                        }
                                        if (route.MeterList[j].commStatistic.CommDesc == "None")
                                        {
                                            route.MeterList[j].commStatistic.CommDesc = "无数据";
                                        }
                                        if (route.MeterList[j].commStatistic.CommDesc == "U6 below V1.5 can not read")
                                        {
                                            route.MeterList[j].commStatistic.CommDesc = "U6 V1.5以下版本无法联网读取，请单独操作";
                                        }
                                        lb.Text = route.MeterList[j].commStatistic.CommDesc;
                                    }
                                    else
                                    {
                                        lb.Text = route.MeterList[j].commStatistic.CommDesc;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Toggle for a row's button. The name has the form RouteName + "bt" + index, and the split
        /// expects "bt" (case-insensitive) to occur once, so "R1bt2" gives route "R1" and meter
        /// index 2.
        /// </summary>
        private void CreateBtn_click(object sender, EventArgs e)
        {
            Button bt = (Button)sender;
            string[] ary1 = Regex.Split(bt.Name, "bt", RegexOptions.IgnoreCase);
            int index = Convert.ToInt32(ary1[1]);

            foreach (Route route in routeList)
            {
                if (route.RouteName == ary1[0])
                {
                    // The current caption tells the state: Interrupt means running, so the click
                    // pauses and flips the caption to Continue; any other caption resumes.
                    if (bt.Text == Interrupt)
                    {
                        route.MeterList[index].CommState = false;
                        _commManager.PauseComm();
                        bt.Text = Continue;
                    }
                    else
                    {
                        route.MeterList[index].CommState = true;
                        _commManager.ResumeComm();
                        bt.Text = Interrupt;
                    }
                }
            }
        }

        /// <summary>
        /// Calls Pass on every route each tick. timer1 is enabled in InitializeComponent with the
        /// default 100 ms interval, so ticks start before Load.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            foreach (Device.Route route in Manager.RouteManager.Instance.RouteList)
            {
                route.Pass();
            }
        }

        /// <summary>
        /// Order matters: FrmMin hooks the tray behaviour, AddCtrl creates the named controls, and
        /// only then is ProgressEvent subscribed, so progress updates find their rows already in
        /// place.
        /// </summary>
        private void ReadHisData_Load(object sender, EventArgs e)
        {
            FrmMin();

            this.AddCtrl(Manager.RouteManager.Instance.RouteList);  
            for (int i = 0; i < DeviceService.CommProcManager.Instance.routeCommProcList.Count; i++)
            {
                DeCommProc dPacket = DeviceService.CommProcManager.Instance.routeCommProcList[i];
                // Each comm processor's RemoveMeter event is forwarded to
                // RouteManager.RemoveMeter.
                dPacket.RemoveMeter +=
                    new CommProc.DeCommProc.RemoveMeterFromList(
                        Manager.RouteManager.Instance.RemoveMeter);
            }

            foreach (Route route in Manager.RouteManager.Instance.RouteList)
            {
                route.ProgressEvent +=
                    new Route.ProgressHandler(this.OnParseSucceed);
            }
        }
        /// <summary>
        /// Builds one row per meter, numbered continuously across routes by labRow and spaced 45
        /// pixels apart. For row 2, the name and status labels sit at top 90, the bar and button at
        /// 105 and the percent label at 110; left positions are 0, 200, 1, 280 and 320. The index
        /// in control names restarts at 0 for each route, and the route name prefix keeps the names
        /// apart.
        /// </summary>
        private void AddCtrl(List<Device.Route> routeList)
        {
            int labRow = 0;//CommDescLab索引
            for (int i = 0; i < routeList.Count; i++)
            {
                for (int j = 0; j < routeList[i].MeterList.Count; j++)
                {
                    Label lbcom = new Label();
                    lbcom.Top = labRow * 45;
                    lbcom.AutoSize = (true);
                    // CommTypeId 0 labels the meter with its port name; any other type uses the
                    // text after the last dot of IPAddress.
                    if (routeList[i].MeterList[j].viewModMeterInfo.CommTypeId == 0)
                    {
                        lbcom.Text = routeList[i].MeterList[j].viewModMeterInfo.MeterName + "_" + routeList[i].MeterList[j].viewModMeterInfo.CommPortNoName + "_" + routeList[i].MeterList[j].viewModMeterInfo.RecAddress.ToString();
                    }
                    else
                    {
                        lbcom.Text = routeList[i].MeterList[j].viewModMeterInfo.MeterName + "_" + routeList[i].MeterList[j].viewModMeterInfo.IPAddress.Substring(routeList[i].MeterList[j].viewModMeterInfo.IPAddress.LastIndexOf(".") + 1) + "_" + routeList[i].MeterList[j].viewModMeterInfo.RecAddress.ToString();
                    }
 

                    Label lbdesc = new Label();
                    lbdesc.Top = labRow * 45;
                    lbdesc.Left = 200;
                    lbdesc.AutoSize = (true);
                    lbdesc.Name = routeList[i].RouteName + "lbcommDesc" + j.ToString();
                    // Same in-model translation as in UpdateCommDevInfo; the label text is
                    // assigned after the branch either way.
                    if (Program.LangId == "1")
                    {
                        if (routeList[i].MeterList[j].commStatistic.CommDesc == "Exception")
                        {
                            routeList[i].MeterList[j].commStatistic.CommDesc = "通讯异常";
                        }
                        if (routeList[i].MeterList[j].commStatistic.CommDesc == "None")
                        {
                            routeList[i].MeterList[j].commStatistic.CommDesc = "无数据";
                        }
                        if (routeList[i].MeterList[j].commStatistic.CommDesc == "U6 below V1.5 can not read")
                        {
                            routeList[i].MeterList[j].commStatistic.CommDesc = "U6 V1.5以下版本无法联网读取，请单独操作";
                        }
                    }
                    else
                    {
                        lbdesc.Text = routeList[i].MeterList[j].commStatistic.CommDesc;
                    }
                    lbdesc.Text = routeList[i].MeterList[j].commStatistic.CommDesc;

                    ProgressBar prog = new ProgressBar();
                    prog.Top = (15) + (labRow) * 45;
                    prog.Left = 1;
                    prog.Width = 270;
                    prog.Height = 25;
                    prog.Value = Convert.ToInt32(routeList[i].MeterList[j].ModReadHis.Percent);

                    // initPercent records the progress the meter had before this read starts.
                    routeList[i].MeterList[j].initPercent = routeList[i].MeterList[j].ModReadHis.Percent;//读取历史数据前的进度

                    prog.Name = routeList[i].RouteName + "prog" + j.ToString();
                    Label lbPercent = new Label();
                    lbPercent.Top = (20) + (labRow) * 45;
                    lbPercent.Left = 280;
                    lbPercent.AutoSize = (true);
                    lbPercent.Name = routeList[i].RouteName + "lbPercent" + j.ToString();
                    lbPercent.Text = routeList[i].MeterList[j].ModReadHis.Percent.ToString("f1") + "%";

                    Button bt = new Button();
                    bt.Top = (15) + (labRow) * 45;
                    bt.Left = 320;
                    bt.AutoSize = (true);
                    bt.Name = routeList[i].RouteName + "bt" + j.ToString();
                    bt.Text = Interrupt;
                    bt.Click += new System.EventHandler(this.CreateBtn_click);
                    // Buttons start disabled; UpdateCommDevInfo enables one once its meter reports
                    // nonzero progress below 100.
                    bt.Enabled = false;

                    this.panel1.Controls.Add(lbcom);
                    this.panel1.Controls.Add(prog);
                    
                    this.panel1.Controls.Add(lbdesc);
                    this.panel1.Controls.Add(lbPercent);
                    this.panel1.Controls.Add(bt);

                    labRow++;
                }
            }
        }
        /// <summary>
        /// Runs once closing was not cancelled. It stops communication on the shared manager, then
        /// disposes every non-null M_MyCom_MeterConfig in the constructor's route list.
        /// </summary>
        private void ReadHisData_FormClosed(object sender, FormClosedEventArgs e)
        {

            _commManager.StopComm();
            for (int i = 0; i < this.routeList.Count; i++)
            {
                for (int j = 0; j < this.routeList[i].MeterList.Count; j++)
                {
                    if (routeList[i].MeterList[j].M_MyCom_MeterConfig != null)
                    {
                        this.routeList[i].MeterList[j].M_MyCom_MeterConfig.Dispose();
                    }
                }
            }
        }

        #region  程序最小化 弹出提示框
        /// <summary>
        /// Hides the tray icon until the window is minimized, and hooks the tray click and resize
        /// handlers.
        /// </summary>
        private void FrmMin()
        {
            this.notifyIcon1.Visible = false;
            this.notifyIcon1.Click += new EventHandler(notifyIcon1_Click);
            this.SizeChanged += new System.EventHandler(this.ReadHisData_SizeChanged);
        }
        /// <summary>
        /// 最小化事件
        /// </summary>
        private void ReadHisData_SizeChanged(object sender, EventArgs e)
        {
            // Minimizing moves the window to the tray: the taskbar button is hidden, the tray icon
            // is shown, and a balloon with MsgTip and MsgInfo appears.
            if (this.WindowState == FormWindowState.Minimized)   //监视是否是最小化
            {
                this.ShowInTaskbar = false;   //不显示任务栏图标
                this.notifyIcon1.Visible = true;   //显示托盘图标
                this.notifyIcon1.ShowBalloonTip(3, m_R.GetString("MsgTip"),
                    m_R.GetString("MsgInfo"), ToolTipIcon.Info);
            }
        }
        /// <summary>
        /// 打开程序
        /// </summary>
        private void notifyIcon1_Click(object sender, EventArgs e)
        {
            // Restores and activates the window, then swaps the tray icon back for the taskbar
            // button; any exception is swallowed.
            try
            {
                if (this.WindowState == FormWindowState.Minimized)
                    this.WindowState = FormWindowState.Normal;
                this.Activate();
                this.notifyIcon1.Visible = false;   //隐藏托盘图标
                this.ShowInTaskbar = true;
            }
            catch { }
        }
        /// <summary>
        /// Shows a wait form, then looks for the first meter whose ReceivePercent is not 100. That
        /// meter's ReadState is set to -1 before the user answers MsgInfo2; Cancel keeps the form
        /// open and OK lets it close. Either way the handler returns after that first meter, so
        /// later unfinished meters keep their ReadState. If every meter is at 100, it blocks the UI
        /// thread for 5 seconds before hiding the wait form.
        /// </summary>
        private void ReadHisData_FormClosing(object sender, FormClosingEventArgs e)
        {
            WaitForm wf = new WaitForm();
            wf.Show(save);
            for (int i = 0; i < this.routeList.Count; i++)
            {
                for (int j = 0; j < this.routeList[i].MeterList.Count; j++)
                {
                    if (this.routeList[i].MeterList[j].commStatistic.ReceivePercent != 100)
                    {
                        this.routeList[i].MeterList[j].ModReadHis.ReadState = -1;
                        if (MessageBox.Show(m_R.GetString("MsgInfo2"), m_R.GetString("MsgTip"),
                            MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                            e.Cancel = true;
                        wf.Hide();//提示语句后，关闭 提示框
                        return;
                    }
                }
            }
            Thread.Sleep(5000);
            wf.Hide();//提示语句后，关闭 提示框

        }
        #endregion

        private void timer2_Tick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Disposes the timers and tray icon, which were created into components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: timer1 is enabled here, timer2 gets a one-hour interval, and Load,
        /// FormClosing, FormClosed and SizeChanged are wired to this form's handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReadHisData));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.Location = new System.Drawing.Point(4, 10);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(361, 30);
            this.panel1.TabIndex = 4;
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "历史数据读取";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.Click += new System.EventHandler(this.notifyIcon1_Click);
            // 
            // timer2
            // 
            this.timer2.Interval = 3600000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // ReadHisData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(368, 47);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ReadHisData";
            this.Text = "历史数据读取";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ReadHisData_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ReadHisData_FormClosed);
            this.Load += new System.EventHandler(this.ReadHisData_Load);
            this.SizeChanged += new System.EventHandler(this.ReadHisData_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }


    }
}
