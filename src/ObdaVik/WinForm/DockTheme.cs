/*
 * Gives the DockPanel a theme that is built from the library's internal default theme, then swaps
 * in its own document tab strip, auto-hide strip and auto-hide window. SetTo installs the theme
 * and, on Mono, hooks every added content. The constructor copies the default theme's skin,
 * palette and factories by reflection, then overrides three factories. The factories hand the dock
 * panel the nested controls. TabStrip and AutoHideStrip measure every tab's text on each call, so
 * bounds, hit testing and painting always agree without cached state.
 */
using System;
using System.Collections.Generic;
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
            // Only the first AutoHideStripBase child is moved; if none is found, nothing changes.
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
            // 不在前面的窗体也会填充列表、随窗格改变大小(打开曲线时文档区变窄)；Mono 的 ListView 隐藏时重排，
            // 列表头被压在列表区下面，不再显示。所以窗体到前面时把其中的列表重排一次。
            if (Type.GetType("Mono.Runtime") != null)
            {
                dockPanel.ContentAdded += (sender, e) =>
                {
                    // The cast assumes every docked content is a Form; any other IDockContent
                    // would throw InvalidCastException here.
                    Form form = (Form)e.Content;
                    form.AutoScroll = false;
                    // Only the hidden-to-shown change lays out the lists again; hiding a form does
                    // nothing.
                    form.VisibleChanged += (s, a) =>
                    {
                        if (form.Visible)
                        {
                            LayOutLists(form);
                        }
                    };
                };
            }
        }

        /// <summary>
        /// Walks the control tree depth-first and does not descend into a ListView's own children.
        /// An empty BeginUpdate/EndUpdate pair makes each list lay itself out and redraw without
        /// changing its items.
        /// </summary>
        private static void LayOutLists(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                ListView list = control as ListView;
                if (list != null)
                {
                    list.BeginUpdate();
                    list.EndUpdate();
                }
                else
                {
                    LayOutLists(control);
                }
            }
        }

        public DockTheme()
        {
            // Passing true lets Activator call the non-public constructor of the internal default
            // theme. If that type name is missing from the assembly, GetType returns null and
            // CreateInstance throws.
            ThemeBase def = (ThemeBase)Activator.CreateInstance(
                typeof(ThemeBase).Assembly.GetType("WeifenLuo.WinFormsUI.Docking.DefaultTheme"), true);
            Skin = def.Skin;
            ColorPalette = def.ColorPalette;
            // Non-public properties are included so that every writable factory on the extender,
            // not just the public ones, starts out as the default theme's.
            foreach (PropertyInfo p in typeof(DockPanelExtender).GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (p.CanWrite && p.Name.EndsWith("Factory"))
                {
                    p.SetValue(Extender, p.GetValue(def.Extender, null), null);
                }
            }
            // These three must come after the copy loop, which would otherwise overwrite them with
            // the default factories.
            Extender.DockPaneStripFactory = new TabStripFactory();
            Extender.AutoHideStripFactory = new AutoHideStripFactory();
            Extender.AutoHideWindowFactory = new AutoHideWindowFactory();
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
                // Tool-window panes get a zero-height strip and show no tabs. For a 12 px font,
                // document tabs are 20 px high.
                return Appearance == DockPane.AppearanceStyle.Document ? Font.Height + 8 : 0;
            }

            /// <summary>
            /// Tabs are always laid out from x = 0 with no scrolling, so tabs past the right edge
            /// are simply clipped.
            /// </summary>
            protected override void EnsureTabVisible(IDockContent content)
            {
            }

            /// <summary>
            /// 文档打开、关闭、切换或改了标题时重画标签条。Mono 下 DockPanelSuite 不跟踪焦点，窗格换了当前内容
            /// (单击标签、新显示的文档)时 DockPanel.ActiveDocument 不变，也不引发 ActiveDocumentChanged：
            /// 挂起再恢复焦点跟踪，DockPanel 恢复时重新取当前文档。
            /// </summary>
            protected override void OnRefreshChanges()
            {
                // Invalidate only queues the repaint; the suspend and resume that follow run at
                // once.
                Invalidate();
                DockPane.DockPanel.SuspendLayout(false);
                DockPane.DockPanel.ResumeLayout(true, false);
            }

            protected override int HitTest(Point point)
            {
                // Returns the first tab whose rectangle holds the point, or -1 for a point past
                // the last tab.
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
                // The outline is in screen coordinates; index must be a valid tab index.
                path.AddRectangle(RectangleToScreen(GetTabBounds(Tabs[index])));
                return path;
            }

            /// <summary>
            /// Each tab is its text width plus 16 px, placed left to right. With text widths 40 and
            /// 60, tab 0 is at x 0 with width 56, and tab 1 is at x 56 with width 76. A tab not in
            /// Tabs yields Rectangle.Empty.
            /// </summary>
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
                    // Width and height are reduced by 1 so the right and bottom edges fall inside
                    // the tab.
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                    TextRenderer.DrawText(e.Graphics, t.Content.DockHandler.TabText, Font, r, SystemColors.ControlText);
                }
            }
        }

        private class AutoHideWindowFactory : DockPanelExtender.IAutoHideWindowFactory
        {
            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel)
            {
                return new AutoHideWindow(panel);
            }
        }

        /// <summary>
        /// 自动隐藏窗体滑出时所在的窗口：默认主题不给其中的窗格排版(大小为 0)，滑出的导航栏是空的。
        /// 滑出的窗格占满显示区域，其余的移到显示区域之外。
        /// </summary>
        private class AutoHideWindow : DockPanel.AutoHideWindowControl
        {
            public AutoHideWindow(DockPanel panel)
                : base(panel)
            {
            }

            protected override void OnLayout(LayoutEventArgs levent)
            {
                Rectangle displaying = DisplayingRectangle;
                foreach (Control control in Controls)
                {
                    if (control is DockPane)
                    {
                        // Inactive panes keep the displayed size but sit one width to the left of
                        // it. A 200x300 display at (0,0) puts them at (-200,0).
                        control.Bounds = control == ActivePane ? displaying : new Rectangle(-displaying.Width, displaying.Y, displaying.Width, displaying.Height);
                    }
                }
                // The base layout runs after the bounds are set.
                base.OnLayout(levent);
            }
        }

        private class AutoHideStripFactory : DockPanelExtender.IAutoHideStripFactory
        {
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel)
            {
                return new AutoHideStrip(panel);
            }
        }

        /// <summary>
        /// 自动隐藏窗体的标签条：默认主题的标签条宽度为 0、不绘制，自动隐藏的导航栏无法再滑出。
        /// 每个自动隐藏的窗体一个标签，沿所在的一边按文字长度排开，单击或悬停时滑出。
        /// </summary>
        private class AutoHideStrip : AutoHideStripBase
        {
            public AutoHideStrip(DockPanel panel)
                : base(panel)
            {
            }

            protected override int MeasureHeight()
            {
                // The strip is the same thickness on every side, whether its tabs run vertically
                // or horizontally.
                return Font.Height + 8;
            }

            /// <summary>各标签及其位置：左右两边竖排，上下两边横排。</summary>
            private IEnumerable<KeyValuePair<Tab, Rectangle>> TabsAndBounds()
            {
                // The sides are walked in a fixed order. The offset restarts for each side but
                // carries over between panes on the same side, so their tabs follow one another.
                foreach (DockState state in new[] { DockState.DockLeftAutoHide, DockState.DockRightAutoHide, DockState.DockTopAutoHide, DockState.DockBottomAutoHide })
                {
                    Rectangle strip = GetTabStripRectangle(state);
                    bool vertical = state == DockState.DockLeftAutoHide || state == DockState.DockRightAutoHide;
                    int at = 0;
                    foreach (Pane pane in GetPanes(state))
                    {
                        foreach (Tab tab in pane.AutoHideTabs)
                        {
                            // The text is measured horizontally even for vertical sides, because
                            // OnPaint rotates the text to match.
                            int length = TextRenderer.MeasureText(tab.Content.DockHandler.TabText, Font).Width + 16;
                            yield return new KeyValuePair<Tab, Rectangle>(tab, vertical
                                ? new Rectangle(strip.X, strip.Y + at, strip.Width, length)
                                : new Rectangle(strip.X + at, strip.Y, length, strip.Height));
                            at += length;
                        }
                    }
                }
            }

            /// <summary>
            /// Linear search over the same layout that painting uses; returns Empty when the tab is
            /// not on any side.
            /// </summary>
            protected override Rectangle GetTabBounds(Tab tab)
            {
                foreach (KeyValuePair<Tab, Rectangle> t in TabsAndBounds())
                {
                    if (t.Key == tab)
                    {
                        return t.Value;
                    }
                }
                return Rectangle.Empty;
            }

            /// <summary>
            /// Returns null for points between or beyond the tabs.
            /// </summary>
            protected override IDockContent HitTest(Point point)
            {
                foreach (KeyValuePair<Tab, Rectangle> t in TabsAndBounds())
                {
                    if (t.Value.Contains(point))
                    {
                        return t.Key.Content;
                    }
                }
                return null;
            }

            /// <summary>画标签；左右两边的标签文字转 90 度。</summary>
            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                // The using block disposes the StringFormat after all tabs are drawn.
                using (StringFormat centered = new StringFormat())
                {
                    centered.Alignment = StringAlignment.Center;
                    centered.LineAlignment = StringAlignment.Center;
                    foreach (KeyValuePair<Tab, Rectangle> t in TabsAndBounds())
                    {
                        Rectangle r = t.Value;
                        e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                        // Saving and restoring the graphics state keeps one tab's rotation from
                        // leaking into the next tab.
                        GraphicsState state = e.Graphics.Save();
                        // Whether to rotate is decided from the rectangle's shape alone, not from
                        // the side it belongs to.
                        if (r.Height > r.Width)
                        {
                            // Moves the origin to the tab's top-right corner and turns it 90°
                            // clockwise, so the rotated x axis runs down the tab. The rectangle is
                            // then swapped to height by width at the origin. A tab at (0,40,20,60)
                            // gets its origin at (20,40) and a 60x20 text box.
                            e.Graphics.TranslateTransform(r.Right, r.Top);
                            e.Graphics.RotateTransform(90);
                            r = new Rectangle(0, 0, r.Height, r.Width);
                        }
                        e.Graphics.DrawString(t.Key.Content.DockHandler.TabText, Font, SystemBrushes.ControlText, r, centered);
                        e.Graphics.Restore(state);
                    }
                }
            }
        }
    }
}
