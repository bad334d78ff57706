/*
 * Stand-in for DevExpress.XtraEditors.XtraMessageBox: shows a plain Windows Forms message box and
 * returns the button the user chose.
 */
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>A message box in the program's look; here the plain Windows Forms one.</summary>
    public static class XtraMessageBox
    {
        /// <summary>Shows the text with an OK button.</summary>
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text);
        }

        /// <summary>Shows the text and caption with the given buttons and icon.</summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }

        /// <summary>Shows the text and caption over the owner window with the given buttons and icon.</summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }
}
