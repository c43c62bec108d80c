/*
 * Shows a fixed-size modal notice that sends product questions to the helpline entry of the Help
 * menu, naming the running application through Application.ProductName.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Ixdezo.Common
{
    /// <summary>COVID-19 notice (frmMain.mnuHelpCovid_Click); it points to the helpline.</summary>
    internal class frmHelpCovid : BaseStyleForm
    {
        public frmHelpCovid()
        {
            Text = "COVID-19";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 110);

            var lblInfo = new Label { Location = new Point(12, 12), Size = new Size(336, 50), Text = "For questions about " + Application.ProductName + ", use Help > IXDEZO Helpline." };
            var cmdOK = new Button { Name = "cmdOK", Text = "OK", Size = new Size(76, 29), Location = new Point(272, 69), DialogResult = DialogResult.OK };
            Controls.Add(lblInfo);
            Controls.Add(cmdOK);
            AcceptButton = cmdOK;
            // The single button is both accept and cancel button, so Enter and Escape each close
            // the notice.
            CancelButton = cmdOK;
        }
    }
}
