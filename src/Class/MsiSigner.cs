/*
 * Signs generated MSI files by starting signtool.exe with a sign command, and asks for a
 * certificate password in a small modal dialog. Sign builds the command line with Quote, logs the
 * combined output through Form1.BT_LogInfo, and reports success by the exit code.
 * PasswordDialog.Ask shows the dialog and hands back the typed text.
 */
using System.Diagnostics;
using System.Windows.Forms;

namespace BrandingTool.Class
{
    /// <summary>
    /// Runs signtool.exe on a generated MSI.
    /// </summary>
    internal static class MsiSigner
    {
        /// <summary>
        /// Wraps the argument in double quotes and puts a backslash before each quote inside it, so
        /// a"b becomes "a\"b" with outer quotes added.
        /// </summary>
        public static string Quote(string argument)
        {
            return "\"" + argument.Replace("\"", "\\\"") + "\"";
        }

        /// <summary>
        /// "signtool sign arguments msi"; true when it exits with 0.
        /// </summary>
        public static bool Sign(string signtool, string arguments, string msi)
        {
            // Only the MSI path is quoted here; arguments is passed as given, so callers quote any
            // paths or passwords inside it themselves.
            ProcessStartInfo start = new ProcessStartInfo(signtool, "sign " + arguments + " " + Quote(msi));
            // Redirecting the output streams needs UseShellExecute set to false, and no console
            // window is shown while signtool runs.
            start.UseShellExecute = false;
            start.CreateNoWindow = true;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            try
            {
                using (Process process = Process.Start(start))
                {
                    // Both streams are read to the end before waiting, so the logged text is
                    // complete; standard output comes first in the log line.
                    string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                    process.WaitForExit();
                    Form1.BT_LogInfo("signtool " + msi + ": " + output.Trim());
                    return process.ExitCode == 0;
                }
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                // A Win32Exception from Process.Start, such as one for a signtool.exe that cannot
                // be found, is logged and returned as a failed signing instead of being thrown.
                Form1.BT_LogInfo("signtool: " + ex.Message);
                return false;
            }
        }
    }

    /// <summary>
    /// Asks for the password of a certificate file.
    /// </summary>
    internal class PasswordDialog : Form
    {
        private TextBox txtPassword = new TextBox();

        private PasswordDialog(string caption)
        {
            Button btnOK = new Button();
            Button btnCancel = new Button();
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(300, 75);
            txtPassword.UseSystemPasswordChar = true;
            txtPassword.SetBounds(12, 12, 276, 20);
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(132, 42, 75, 23);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(213, 42, 75, 23);
            Controls.AddRange(new Control[] { txtPassword, btnOK, btnCancel });
            // Enter presses OK and Escape presses Cancel; each button's DialogResult closes the
            // form and becomes ShowDialog's result.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// The password entered, or null when cancelled.
        /// </summary>
        public static string Ask(string caption)
        {
            using (PasswordDialog dialog = new PasswordDialog(caption))
            {
                // The text is read before the using block disposes the dialog; any close other
                // than OK, including the title-bar button, gives null.
                return dialog.ShowDialog() == DialogResult.OK ? dialog.txtPassword.Text : null;
            }
        }
    }
}
