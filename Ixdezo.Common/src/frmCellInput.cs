/*
 * Builds in code a small modal editor for one spreadsheet cell. The constructor stacks the line
 * reference, row and column labels, a text box filled from the cell's current value, and OK/Cancel
 * buttons, each below the one before it. The caller reads InputValue after ShowDialog returns, and
 * the OK click handler is the only place that sets it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SpreadsheetGear;

namespace Ixdezo.Common
{
    /// <summary>
    /// F3 editor for the active grid cell, showing its row and column labels; InputValue stays
    /// null unless OK is pressed with an entry.
    /// </summary>
    internal class frmCellInput : BaseStyleForm
    {
        private readonly Label lblLineRef;
        private readonly Label lblRow;
        private readonly Label lblColumn;
        private readonly TextBox txtValue;
        private readonly Button cmdOK;
        private readonly Button cmdCancel;

        public object InputValue { get; private set; }

        public frmCellInput(string formCaption, string lineRef, string rowLabels, string columnLabels, IRange cell)
        {
            Text = formCaption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(12);

            lblLineRef = new Label { AutoSize = true, Location = new Point(12, 12), Text = string.IsNullOrEmpty(lineRef) ? string.Empty : "Line: " + lineRef };
            lblRow = new Label { AutoSize = true, Location = new Point(12, 40), Text = rowLabels };
            lblColumn = new Label { AutoSize = true, Location = new Point(12, 40), Text = columnLabels };
            Controls.Add(lblLineRef);
            Controls.Add(lblRow);
            Controls.Add(lblColumn);
            // The column label starts at the same point as the row label and is moved here, once
            // both are on the form, to 8 pixels below the row label's bottom edge; the text box
            // then goes 8 pixels below that.
            lblColumn.Top = lblRow.Bottom + 8;

            txtValue = new TextBox { Location = new Point(12, lblColumn.Bottom + 8), Width = 260, Text = cell.Value?.ToString() };
            txtValue.AccessibleName = (rowLabels + " " + columnLabels).Trim();
            cmdOK = new Button { Name = "cmdOK", Text = "OK", Size = new Size(76, 29), DialogResult = DialogResult.OK };
            cmdCancel = new Button { Name = "cmdCancel", Text = "CANCEL", Size = new Size(76, 29), DialogResult = DialogResult.Cancel };
            // Both buttons are right-aligned to the text box with a 12-pixel gap between them: its
            // right edge is 12 + 260 = 272, so Cancel starts at 272 - 76 = 196 and OK at 272 - 152
            // - 12 = 108.
            cmdOK.Location = new Point(txtValue.Right - 2 * cmdOK.Width - 12, txtValue.Bottom + 12);
            cmdCancel.Location = new Point(txtValue.Right - cmdCancel.Width, cmdOK.Top);
            cmdOK.Click += cmdOK_Click;
            Controls.Add(txtValue);
            Controls.Add(cmdOK);
            Controls.Add(cmdCancel);
            AcceptButton = cmdOK;
            CancelButton = cmdCancel;
        }

        /// <summary>
        /// This runs before the button's DialogResult closes the form, whether OK is clicked or
        /// triggered by Enter through AcceptButton. The text is kept as a string, not converted.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            // An empty entry leaves the cell as it was.
            InputValue = string.IsNullOrEmpty(txtValue.Text) ? null : txtValue.Text;
        }
    }
}
