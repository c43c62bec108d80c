/*
 * Shows a fixed-size modal dialog with the helpline's phone number and an email link. Both come
 * from the two constants below, so the labels and the mail link always show the same values.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Ixdezo.Common
{
    /// <summary>How to reach the IXDEZO helpline (Help menu).</summary>
    internal class frmHelpLine : BaseStyleForm
    {
        private const string PHONE = "800-555-0199";
        private const string EMAIL = "helpline@mail.example";

        public frmHelpLine()
        {
            Text = "IXDEZO Helpline";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 150);

            var lblInfo = new Label { AutoSize = true, Location = new Point(12, 12), Text = "For help with " + Application.ProductName + ", contact the helpline:" };
            var lblPhone = new Label { AutoSize = true, Location = new Point(12, 44), Text = "Phone: " + PHONE };
            var lblEmail = new LinkLabel { AutoSize = true, Location = new Point(12, 70), Text = EMAIL };
            // UseShellExecute is set explicitly because a mailto: address must go through the
            // shell, which opens the default mail handler; on .NET Core and later it defaults to
            // false.
            lblEmail.LinkClicked += (s, e) => Process.Start(new ProcessStartInfo("mailto:" + EMAIL) { UseShellExecute = true });
            var cmdOK = new Button { Name = "cmdOK", Text = "OK", Size = new Size(76, 29), Location = new Point(272, 109), DialogResult = DialogResult.OK };
            Controls.Add(lblInfo);
            Controls.Add(lblPhone);
            Controls.Add(lblEmail);
            Controls.Add(cmdOK);
            AcceptButton = cmdOK;
            CancelButton = cmdOK;
        }
    }
}
