using System;
using System.Reflection;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace ObdaVik.WinForm
{
    /// <summary>
    /// 主窗口 DockPanel 的主题。DockPanelSuite 3.x 要求设置主题后才能显示停靠窗体，而其默认主题是内部类，
    /// 这里沿用默认主题的外观(Skin、ColorPalette)和各窗体工厂。
    /// </summary>
    internal class DockTheme : ThemeBase
    {
        /// <summary>
        /// 设置主题。自动隐藏标签条占满整个 DockPanel，而 Mono 不按其区域裁剪，会盖住停靠在两侧的窗体，
        /// 所以放到最底层。
        /// </summary>
        public static void SetTo(DockPanel dockPanel)
        {
            dockPanel.Theme = new DockTheme();
            foreach (Control control in dockPanel.Controls)
            {
                if (control is AutoHideStripBase)
                {
                    control.SendToBack();
                    break;
                }
            }
            // 新建的停靠窗格先按 200x100 排一次版，Mono 会把 AutoScroll 窗体滚动，锚定的控件停在滚动后的位置、
            // 之后不再复原(文件信息窗体的列表因此不见)。所以在 Mono 下停靠的窗体不用 AutoScroll。
            if (Type.GetType("Mono.Runtime") != null)
            {
                dockPanel.ContentAdded += (sender, e) => ((Form)e.Content).AutoScroll = false;
            }
        }

        public DockTheme()
        {
            ThemeBase def = (ThemeBase)Activator.CreateInstance(
                typeof(ThemeBase).Assembly.GetType("WeifenLuo.WinFormsUI.Docking.DefaultTheme"), true);
            Skin = def.Skin;
            ColorPalette = def.ColorPalette;
            foreach (PropertyInfo p in typeof(DockPanelExtender).GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (p.CanWrite && p.Name.EndsWith("Factory"))
                {
                    p.SetValue(Extender, p.GetValue(def.Extender, null), null);
                }
            }
        }
    }
}
