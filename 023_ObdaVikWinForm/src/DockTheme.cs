using System;
using System.Reflection;
using WeifenLuo.WinFormsUI.Docking;

namespace ObdaVik.WinForm
{
    /// <summary>
    /// 主窗口 DockPanel 的主题。DockPanelSuite 3.x 要求设置主题后才能显示停靠窗体，而其默认主题是内部类，
    /// 这里沿用默认主题的外观(Skin、ColorPalette)和各窗体工厂。
    /// </summary>
    internal class DockTheme : ThemeBase
    {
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
