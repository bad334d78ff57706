/*
 * Stand-in for the maker's SupervisorPrompt: a small dialog in which a supervisor signs off an
 * action with their user name and password. The ERP's sign-in is not rebuilt and no password store
 * exists, so the password is asked for but not checked: a user may approve when their dbo.Users
 * row has the StocktakeFinalise right.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MelvinixDataLib;

namespace MelvinixCore
{
    /// <summary>Asks a supervisor to approve.</summary>
    public static class SupervisorPrompt
    {
        /// <summary>
        /// Shows the dialog until a user who may approve signs off, or the user cancels; on cancel
        /// shows message. Gives the approving user's name, or null when cancelled.
        /// </summary>
        public static string Ask(IWin32Window owner, string title, string message)
        {
            using (var form = new Form { Name = "frmSupervisorPrompt", Text = title, Width = 340, Height = 190, FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false, StartPosition = FormStartPosition.CenterParent })
            {
                var txtUserName = new TextBox { Name = "txtUserName", Left = 110, Top = 34, Width = 200 };
                var txtPassword = new TextBox { Name = "txtPassword", Left = 110, Top = 62, Width = 200, UseSystemPasswordChar = true };
                var lblError = new Label { Name = "lblError", Left = 10, Top = 90, Width = 300, ForeColor = System.Drawing.Color.Firebrick };
                var btnOK = new Button { Name = "btnOK", Text = "OK", Left = 150, Top = 115, Width = 75 };
                var btnCancel = new Button { Name = "btnCancel", Text = "Cancel", Left = 235, Top = 115, Width = 75, DialogResult = DialogResult.Cancel };
                form.Controls.AddRange(new Control[]
                {
                    new Label { Text = "A supervisor must approve this.", Left = 10, Top = 10, Width = 300 },
                    new Label { Text = "User name", Left = 10, Top = 37, Width = 95 },
                    new Label { Text = "Password", Left = 10, Top = 65, Width = 95 },
                    txtUserName, txtPassword, lblError, btnOK, btnCancel,
                });
                form.AcceptButton = btnOK;
                form.CancelButton = btnCancel;
                btnOK.Click += (s, e) =>
                {
                    string name = txtUserName.Text.Trim();
                    if (Erp.Scalar(null, "SELECT StocktakeFinalise FROM Users WHERE UserName = @p0", name) as bool? == true)
                    {
                        form.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        lblError.Text = "'" + name + "' may not approve this.";
                    }
                };
                if (form.ShowDialog(owner) == DialogResult.OK)
                {
                    return txtUserName.Text.Trim();
                }
                XtraMessageBox.Show(owner, message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }
        }
    }
}
