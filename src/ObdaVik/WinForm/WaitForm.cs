using System;
using System.Resources;
using System.Windows.Forms;

namespace ObdaVik.WinForm
{
    /// <summary>
    /// 等待提示窗体：长时间操作前显示“请稍候”，操作结束后隐藏。
    /// A modeless "please wait" box. The callers run their work on the UI thread right after
    /// Show(msg), so Show paints the box at once; Hide (Form.Hide) takes it away again. One
    /// instance is kept per caller and shown and hidden many times, so the user can't close it.
    /// </summary>
    public partial class WaitForm : Form
    {
        private ResourceManager m_R = null;

        public WaitForm()
        {
            InitializeComponent();
            m_R = new ResourceManager(typeof(WaitForm));
            this.Text = m_R.GetString("WaitForm");
            // The text shown by a plain Show() before any message was given.
            lblMessage.Text = m_R.GetString("lblMessage");
        }

        /// <summary>
        /// Shows the box with the message (e.g. "正在加载数据，请稍候...") and paints it before
        /// returning, because the caller then blocks the UI thread with its work.
        /// </summary>
        public void Show(string msg)
        {
            lblMessage.Text = msg;
            if (!Visible)
            {
                Show();
            }
            BringToFront();
            // One pass of the message loop lets the window appear (on X11 it is mapped only
            // then); Refresh then paints the new text synchronously.
            Application.DoEvents();
            Refresh();
        }

        /// <summary>
        /// The box is shown without taking the focus from the window that is working, and is
        /// not top-most, so message boxes and dialogs opened meanwhile stay in front of it.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        /// <summary>
        /// Closing by the user (Alt+F4) only hides the box: the caller's instance must stay
        /// usable for its next Show.
        /// </summary>
        private void WaitForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
