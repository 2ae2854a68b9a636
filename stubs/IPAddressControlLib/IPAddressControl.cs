// Stand-in for IPAddressControlLib.IPAddressControl (an outside WinForms control that is not served
// here), written from its users in src/ObdaVik/WinForm: QueryPraSetting, FrmSchMeterCommPara and
// FrmRectInfo. Their designers set BackColor, Location, MinimumSize, Name, ReadOnly, Size and
// TabIndex; the forms set Enabled and read and write Text as a dotted IPv4 address "a.b.c.d"
// (checked afterwards by Util.IsIPSect). All of these are TextBox members, so the stand-in is a
// TextBox that takes only digits and at most three dots, up to 15 characters.
using System.Windows.Forms;

namespace IPAddressControlLib
{
    /// <summary>
    /// A one-line box for an IPv4 address in dotted form. Typing is limited to digits and the dots
    /// between the four fields; Text is not checked further, as the forms check it themselves.
    /// </summary>
    public class IPAddressControl : TextBox
    {
        public IPAddressControl()
        {
            // "255.255.255.255" is the longest address.
            MaxLength = 15;
        }

        /// <summary>
        /// Drops every typed character except digits, a dot while fewer than three are present,
        /// and control keys (Backspace, Ctrl+C, Ctrl+V ...).
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // A selection being replaced may hold dots, so only the dots outside it are counted.
            bool allowed = char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar)
                || (e.KeyChar == '.' && CountDots(Text) - CountDots(SelectedText) < 3);
            if (!allowed)
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        private static int CountDots(string text)
        {
            int count = 0;
            foreach (char c in text ?? string.Empty)
            {
                if (c == '.')
                {
                    count++;
                }
            }
            return count;
        }
    }
}
