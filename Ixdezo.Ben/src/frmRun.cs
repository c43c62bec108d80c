/*
 * A dialog for one run's dates and costs, bound by BaseForm to the run's RUN section. Each box's
 * Tag gives the key that Globals.LoadSS copies to the Input sheet. The Options button edits a
 * clone through frmOptions and copies both the OPTIONS and SPECIFIC sections back on OK. The
 * Statute button shows frmStatute on a clone whose changes are then dropped. InitializeComponent
 * builds the layout through small helpers: four groups stacked down the window and a row of four
 * buttons below them.
 */
#pragma warning disable 1591

#region

using System;
using System.Drawing;
using System.Windows.Forms;
using Ixdezo.Common;

#endregion

namespace Ixdezo.Ben
{
    /// <summary>Run window: the dates and costs of one run, as Globals.LoadSS reads them.</summary>
    internal class frmRun : BaseForm
    {
        /// <summary>
        /// The run's name. It is the key into the RUNS tree for both child dialogs and the second
        /// half of the title.
        /// </summary>
        private readonly string _run;

        private GroupBox frDates;
        private GroupBox frCapital;
        private GroupBox frOneTime;
        private GroupBox frAnnual;
        private Label lblNoncomplianceDate;
        private Label lblComplianceDate;
        private Label lblCICost;
        private Label lblCIDate;
        private Label lblOTCost;
        private Label lblOTDate;
        private Label lblAnnualCost;
        private Label lblAnnualDate;
        private MaskedTextBox txtNoncomplianceDate;
        private MaskedTextBox txtComplianceDate;
        private MaskedTextBox txtCICost;
        private MaskedTextBox txtCIDate;
        private MaskedTextBox txtOTCost;
        private MaskedTextBox txtOTDate;
        private MaskedTextBox txtAnnualCost;
        private MaskedTextBox txtAnnualDate;
        private Button cmdOptions;
        private Button cmdStatute;
        private Button cmdOK;
        private Button cmdCancel;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The run's RUN section is looked up in the base call, before the body runs.
        /// </summary>
        public frmRun(IniTree colMain, string run)
            : base(colMain, colMain[Constants.RUNS_SEC][(Section)run][Constants.RUN_SEC], "1030")
        {
            _run = run;
            InitializeComponent();

            // Input types are set only after InitializeComponent, which creates the boxes. The
            // date boxes get no bounds.
            Util.SetInputType(txtNoncomplianceDate, ControlType.Date);
            Util.SetInputType(txtComplianceDate, ControlType.Date);
            // frmSpecific parses CI_Cost and OT_Cost, so both are required and have no default.
            Util.SetInputType(txtCICost, ControlType.Currency, 0, null);
            Util.SetInputType(txtCIDate, ControlType.Date);
            Util.SetInputType(txtOTCost, ControlType.Currency, 0, null);
            Util.SetInputType(txtOTDate, ControlType.Date);
            // The annual cost has the same floor of zero and no upper limit as the other two
            // costs.
            Util.SetInputType(txtAnnualCost, ControlType.Currency, 0, null);
            Util.SetInputType(txtAnnualDate, ControlType.Date);
        }

        protected override void Load_FormCustom()
        {
            // A case "Plant 1" with run "Base" gives the title "Plant 1: Base".
            Text = _colMain[Constants.CASE_SEC]["Case_Name"] + ": " + _run;
        }

        private void cmdOptions_Click(object sender, EventArgs e)
        {
            // The options dialog opens only once the required fields are filled; otherwise the
            // click does nothing.
            if (!AreRequiredFieldsFilled())
                return;

            // The options dialog edits a copy, so cancelling it leaves _colMain untouched. On OK
            // both its options and the specific estimates frmOptions keeps in its copy come back.
            IniTree tmpIni = _colMain.Clone();
            using (var frm = new frmOptions(tmpIni, _run))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // Both sections are replaced whole with the copies from tmpIni, so the copy's
                    // values win even when they are empty.
                    IniTree colRun = _colMain[Constants.RUNS_SEC][(Section)_run];
                    colRun.Remove(Globals.OPTIONS_SEC);
                    colRun.Add(Globals.OPTIONS_SEC, tmpIni[Constants.RUNS_SEC][(Section)_run][Globals.OPTIONS_SEC]);
                    colRun.Remove(Globals.SPECIFIC_SEC);
                    colRun.Add(Globals.SPECIFIC_SEC, tmpIni[Constants.RUNS_SEC][(Section)_run][Globals.SPECIFIC_SEC]);
                    // Only a non-empty OPTIONS section goes on to cmdOK_Click, called with null
                    // sender and arguments.
                    if (colRun[Globals.OPTIONS_SEC].Count > 0)
                        cmdOK_Click(null, null);
                }
            }
        }

        /// <summary>
        /// The dialog result is ignored and the clone is dropped afterwards, so nothing done in
        /// frmStatute reaches _colMain.
        /// </summary>
        private void cmdStatute_Click(object sender, EventArgs e)
        {
            // A copy, because frmStatute's Load marks the tree it is given as saved.
            using (var frm = new frmStatute(_colMain.Clone(), _run))
            {
                frm.ShowDialog(this);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>Adds one label and its input box to a group at the given row.</summary>
        private static void AddField(GroupBox frame, Label label, MaskedTextBox text, int row, string caption, string field, string name)
        {
            // Rows are 30 px apart, and labels sit 4 px below their boxes. Row 1 puts the label at
            // y 57 and the box at y 53, with tab indexes 2 and 3. Tab indexes count within the
            // group.
            label.Name = "lbl" + name;
            text.Name = "txt" + name;
            label.Location = new Point(9, 27 + row * 30);
            label.Size = new Size(190, 15);
            label.TabIndex = row * 2;
            label.Text = caption;
            text.Location = new Point(205, 23 + row * 30);
            text.Size = new Size(100, 23);
            text.TabIndex = row * 2 + 1;
            text.Tag = "F=" + field + ";";
            frame.Controls.Add(label);
            frame.Controls.Add(text);
        }

        /// <summary>
        /// Every group is 320 by 86 at x 13. The tops 12, 106, 200 and 294 step by 94, which leaves
        /// an 8 px gap, and tab indexes 0 to 3 order the groups top to bottom.
        /// </summary>
        private static void SetFrame(GroupBox frame, string name, int top, int tabIndex, string text)
        {
            frame.Location = new Point(13, top);
            frame.Name = name;
            frame.Size = new Size(320, 86);
            frame.TabIndex = tabIndex;
            frame.TabStop = false;
            frame.Text = text;
        }

        /// <summary>
        /// All buttons share y 392 and a size of 76 by 29. The lefts 13, 97, 181 and 265 step by
        /// 84, which leaves 8 px gaps, and tab indexes 4 to 7 follow the groups.
        /// </summary>
        private static void SetButton(Button button, string name, int left, int tabIndex, string text)
        {
            button.Location = new Point(left, 392);
            button.Name = name;
            button.Size = new Size(76, 29);
            button.TabIndex = tabIndex;
            button.Text = text;
        }

        /// <summary>
        /// Layout stays suspended while controls are added and resumes at the end without forcing a
        /// layout pass. Only Options and Statute get Click handlers here; Cancel closes the dialog
        /// through its DialogResult.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            frDates = new GroupBox();
            frCapital = new GroupBox();
            frOneTime = new GroupBox();
            frAnnual = new GroupBox();
            lblNoncomplianceDate = new Label();
            lblComplianceDate = new Label();
            lblCICost = new Label();
            lblCIDate = new Label();
            lblOTCost = new Label();
            lblOTDate = new Label();
            lblAnnualCost = new Label();
            lblAnnualDate = new Label();
            txtNoncomplianceDate = new MaskedTextBox();
            txtComplianceDate = new MaskedTextBox();
            txtCICost = new MaskedTextBox();
            txtCIDate = new MaskedTextBox();
            txtOTCost = new MaskedTextBox();
            txtOTDate = new MaskedTextBox();
            txtAnnualCost = new MaskedTextBox();
            txtAnnualDate = new MaskedTextBox();
            cmdOptions = new Button();
            cmdStatute = new Button();
            cmdOK = new Button();
            cmdCancel = new Button();
            frDates.SuspendLayout();
            frCapital.SuspendLayout();
            frOneTime.SuspendLayout();
            frAnnual.SuspendLayout();
            SuspendLayout();

            AddField(frDates, lblNoncomplianceDate, txtNoncomplianceDate, 0, "Noncompliance Date (On-Time):", "Noncompliance_Date", "NoncomplianceDate");
            AddField(frDates, lblComplianceDate, txtComplianceDate, 1, "Compliance Date (Delayed):", "Compliance_Date", "ComplianceDate");
            SetFrame(frDates, "frDates", 12, 0, "Installation Date");

            AddField(frCapital, lblCICost, txtCICost, 0, "Cost Estimate:", "CI_Cost", "CICost");
            AddField(frCapital, lblCIDate, txtCIDate, 1, "Date of Cost Estimate:", "CI_Date", "CIDate");
            SetFrame(frCapital, "frCapital", 106, 1, "Capital Investment");

            AddField(frOneTime, lblOTCost, txtOTCost, 0, "Cost Estimate:", "OT_Cost", "OTCost");
            AddField(frOneTime, lblOTDate, txtOTDate, 1, "Date of Cost Estimate:", "OT_Date", "OTDate");
            SetFrame(frOneTime, "frOneTime", 200, 2, "One-Time, Nondepreciable Expenditure");

            AddField(frAnnual, lblAnnualCost, txtAnnualCost, 0, "Annual Cost Estimate:", "Annual_Cost", "AnnualCost");
            AddField(frAnnual, lblAnnualDate, txtAnnualDate, 1, "Date of Cost Estimate:", "Annual_Date", "AnnualDate");
            SetFrame(frAnnual, "frAnnual", 294, 3, "Annual Costs");

            SetButton(cmdOptions, "cmdOptions", 13, 4, "OPTIONS");
            cmdOptions.Click += new EventHandler(cmdOptions_Click);
            SetButton(cmdStatute, "cmdStatute", 97, 5, "STATUTE");
            cmdStatute.Click += new EventHandler(cmdStatute_Click);
            SetButton(cmdOK, "cmdOK", 181, 6, "OK");
            SetButton(cmdCancel, "cmdCancel", 265, 7, "CANCEL");
            cmdCancel.DialogResult = DialogResult.Cancel;

            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(346, 433);
            Controls.Add(frDates);
            Controls.Add(frCapital);
            Controls.Add(frOneTime);
            Controls.Add(frAnnual);
            Controls.Add(cmdOptions);
            Controls.Add(cmdStatute);
            Controls.Add(cmdOK);
            Controls.Add(cmdCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmRun";
            frDates.ResumeLayout(false);
            frCapital.ResumeLayout(false);
            frOneTime.ResumeLayout(false);
            frAnnual.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
