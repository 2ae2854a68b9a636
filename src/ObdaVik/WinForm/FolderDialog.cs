using System;
using System.Resources;
using System.Windows.Forms;

namespace ObdaVik.WinForm
{
    /// <summary>
    /// 文件夹选择对话框：新建仪表组（FrmNewProject）的“浏览”和恢复仪表组（FirstForm）选择目标文件夹时使用。
    /// A folder chooser around FolderBrowserDialog: DisplayDialog() shows it, and after OK Path
    /// holds the chosen folder (a drive root such as "C:\" keeps its trailing backslash, which
    /// FirstForm relies on).
    /// </summary>
    public class FolderDialog
    {
        private ResourceManager m_R = null;
        private string _path = string.Empty;

        public FolderDialog()
        {
            m_R = new ResourceManager(typeof(FolderDialog));
        }

        /// <summary>
        /// The folder chosen by the last DisplayDialog that ended with OK; empty before that.
        /// </summary>
        public string Path
        {
            get { return _path; }
        }

        /// <summary>
        /// Shows the folder chooser modally, with the new-folder button, and returns OK when a
        /// folder was chosen; any other result leaves Path unchanged.
        /// </summary>
        public DialogResult DisplayDialog()
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = m_R.GetString("Description");
                dialog.ShowNewFolderButton = true;
                if (_path.Length > 0)
                {
                    dialog.SelectedPath = _path;
                }
                DialogResult result = dialog.ShowDialog();
                // An OK without a selection (possible when nothing was highlighted) counts as
                // cancelled, so callers never get an empty path with OK.
                if (result == DialogResult.OK && string.IsNullOrEmpty(dialog.SelectedPath))
                {
                    result = DialogResult.Cancel;
                }
                if (result == DialogResult.OK)
                {
                    _path = dialog.SelectedPath;
                }
                return result;
            }
        }
    }
}
