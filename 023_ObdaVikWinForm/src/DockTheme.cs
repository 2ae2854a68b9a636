using System;
using System.Drawing;
using System.Drawing.Drawing2D;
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
            Extender.DockPaneStripFactory = new TabStripFactory();
        }

        private class TabStripFactory : DockPanelExtender.IDockPaneStripFactory
        {
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane)
            {
                return new TabStrip(pane);
            }
        }

        /// <summary>
        /// 文档窗格的标签条：默认主题的标签条高度为 0、不绘制，无法在起始页、曲线和数据表之间切换。
        /// 每个文档一个按文字宽度排开的标签，单击切换。
        /// </summary>
        private class TabStrip : DockPaneStripBase
        {
            public TabStrip(DockPane pane)
                : base(pane)
            {
            }

            protected override int MeasureHeight()
            {
                return Appearance == DockPane.AppearanceStyle.Document ? Font.Height + 8 : 0;
            }

            protected override void EnsureTabVisible(IDockContent content)
            {
            }

            /// <summary>文档打开、关闭或改了标题时重画标签条。</summary>
            protected override void OnRefreshChanges()
            {
                Invalidate();
            }

            protected override int HitTest(Point point)
            {
                for (int i = 0; i < Tabs.Count; i++)
                {
                    if (GetTabBounds(Tabs[i]).Contains(point))
                    {
                        return i;
                    }
                }
                return -1;
            }

            public override GraphicsPath GetOutline(int index)
            {
                GraphicsPath path = new GraphicsPath();
                path.AddRectangle(RectangleToScreen(GetTabBounds(Tabs[index])));
                return path;
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                int x = 0;
                foreach (Tab t in Tabs)
                {
                    int width = TextRenderer.MeasureText(t.Content.DockHandler.TabText, Font).Width + 16;
                    if (t == tab)
                    {
                        return new Rectangle(x, 0, width, Height);
                    }
                    x += width;
                }
                return Rectangle.Empty;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                foreach (Tab t in Tabs)
                {
                    Rectangle r = GetTabBounds(t);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                    TextRenderer.DrawText(e.Graphics, t.Content.DockHandler.TabText, Font, r, SystemColors.ControlText);
                }
            }
        }
    }
}
