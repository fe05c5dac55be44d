// Replacement for AutoItX's ToolTip (AutoItX.Dotnet is not served here): a small topmost window
// at the mouse pointer.
using System.Drawing;
using System.Windows.Forms;

namespace AutoIt
{
    public static class AutoItX
    {
        private static Form tip;
        private static Label text;

        /// <summary>
        /// Shows the text at the mouse pointer; an empty text hides it. The same text again costs
        /// nothing.
        /// </summary>
        public static void ToolTip(string tipText)
        {
            if (tipText == "")
            {
                if (tip != null)
                    tip.Hide();
                return;
            }

            if (tip == null || tip.IsDisposed)
            {
                text = new Label { AutoSize = true, BackColor = SystemColors.Info, ForeColor = SystemColors.InfoText, BorderStyle = BorderStyle.FixedSingle };
                tip = new Form { FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, TopMost = true, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, StartPosition = FormStartPosition.Manual };
                tip.Controls.Add(text);
            }
            else if (tip.Visible && text.Text == tipText)
            {
                return;
            }

            text.Text = tipText;
            tip.Location = Cursor.Position + new Size(16, 16);
            tip.Show();
        }
    }
}
