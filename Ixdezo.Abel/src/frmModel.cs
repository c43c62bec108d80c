/*
 * Case window for a tax-return model: firm, address, analyst, tax form, scale and year fields sit
 * in one frame, each input tagged "F=<field>;" so Util.GetBindingField can read its field name.
 * The window adds TAX and TAX_STATUS sections to the case tree, gives every new run an OPTIONS
 * section, and passes clones of the tax sections into the tree its run form edits. The two buttons
 * open the tax dialogs only once AreRequiredFieldsFilled returns true. The most recent year's
 * allowed range depends on the chosen number of years and on a year read from the template at
 * load.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ixdezo.Common;

namespace Ixdezo.Abel
{
    /// <summary>Case window: the firm, its tax returns and its runs.</summary>
    internal class frmModel : BaseModelForm
    {
        /// <summary>
        /// Latest year the most recent year may take, read from the template in Load_FormCustom; it
        /// stays 0 until then.
        /// </summary>
        private int _maxTaxYear;

        private GroupBox frCase;
        private Label lblFirmName;
        private Label lblAddress;
        private Label lblCity;
        private Label lblState;
        private Label lblZipCode;
        private Label lblRegion;
        private Label lblAnalyst;
        private Label lblForm;
        private Label lblTaxYear;
        private Label lblTaxYears;
        private Label lblScale;
        private TextBox txtFirmName;
        private TextBox txtAddress;
        private TextBox txtCity;
        private ComboBox cboState;
        private TextBox txtZipCode;
        private ComboBox cboRegion;
        private TextBox txtAnalyst;
        private ComboBox cboForm;
        private MaskedTextBox txtTaxYear;
        private ComboBox cboTaxYears;
        private ComboBox cboScale;
        private Button cmdTaxData;
        private Button cmdTaxStatus;

        private System.ComponentModel.IContainer components = null;

        public frmModel() : base("1020", Globals.FILE_VERSION, typeof(frmRun))
        {
            InitializeComponent();

            SetFormSize(frCase);
            // Several runs can be calculated side by side.
            Runs.MultiSelect = true;
        }

        protected override void Load_FormCustom()
        {
            // The template names the latest tax year it supports, as in the data request form.
            _maxTaxYear = int.Parse(Spreadsheet.Instance["Read", "B26"]);
            // Calling the handler directly applies the year range now that _maxTaxYear is known,
            // even when no count has been chosen yet.
            cboTaxYears_SelectedIndexChanged(null, null);
        }

        private void cboTaxYears_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 3, 4 or 5 years allow a most recent year from 1998, 1999 or 2000, as in frmDataForm.
            int years = cboTaxYears.SelectedIndex == -1 ? 3 : int.Parse((string)cboTaxYears.SelectedItem);
            // For example, 5 years gives a range of 2000 to _maxTaxYear. A later call only
            // replaces the range, because SetInputType attaches its handlers once per control, and
            // MaskedInput text must parse as a whole number.
            Util.SetInputType(txtTaxYear, ControlType.MaskedInput, 1995 + years, _maxTaxYear);
        }

        protected override void FillInCustomSections()
        {
            _colMain.Add(Globals.TAX_SEC, new IniTree());
            _colMain.Add(Globals.TAX_STATUS_SEC, new IniTree());
        }

        protected override void AddCustom(IniTree colRun)
        {
            colRun.Add(Globals.OPTIONS_SEC, new IniTree());
        }

        protected override void EditCustom(IniTree colMain)
        {
            // The run form's options dialog loads the template from this tree, tax data included.
            colMain.Add(Globals.TAX_SEC, _colMain[Globals.TAX_SEC].Clone());
            // The sections are passed as Clone() results, not as this window's live subtrees.
            colMain.Add(Globals.TAX_STATUS_SEC, _colMain[Globals.TAX_STATUS_SEC].Clone());
        }

        protected override OutputSpec[] RunCustom()
        {
            return new OutputSpec[] { new OutputSpec {
                // B1 and B2 are Read sheet cells that name the summary range and the detail print
                // areas. The title is the firm name text followed by SUMMARY_OUTPUT_TITLE.
                SummaryRegion = "B1", DetailRegion = "B2", Title = txtFirmName.Text + Globals.SUMMARY_OUTPUT_TITLE, HelpTopicId = "1010" } };
        }

        private void cmdTaxData_Click(object sender, EventArgs e)
        {
            // frmTaxData replaces the TAX section itself on OK.
            if (AreRequiredFieldsFilled())
                using (frmTaxData frm = new frmTaxData(_colMain))
                    frm.ShowDialog(this);
        }

        private void cmdTaxStatus_Click(object sender, EventArgs e)
        {
            if (!AreRequiredFieldsFilled())
                return;

            // The status dialog edits a copy; only its section is copied back on OK.
            IniTree colMain = _colMain.Clone();
            using (frmTaxStatus frm = new frmTaxStatus(colMain))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // The section is removed and then added back, which swaps in the edited status
                    // subtree. Changes the dialog made to other sections of the clone are
                    // discarded.
                    _colMain.Remove(Globals.TAX_STATUS_SEC);
                    _colMain.Add(Globals.TAX_STATUS_SEC, colMain[Globals.TAX_STATUS_SEC]);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>Adds one label and its input at the given row of the case frame.</summary>
        private void AddField(Label label, Control input, int row, int column, int width, string caption, string field)
        {
            // Columns are 150 px apart and rows 46 px apart. For row 3, column 1: left = 159,
            // label y = 161, input y = 179, TabIndex 14 for the label and 15 for the input.
            int left = 9 + column * 150;
            label.Location = new Point(left, 23 + row * 46);
            label.Size = new Size(140, 15);
            label.TabIndex = row * 4 + column * 2;
            label.Text = caption;
            input.Location = new Point(left, 41 + row * 46);
            input.Size = new Size(width, 23);
            input.TabIndex = row * 4 + column * 2 + 1;
            input.Tag = "F=" + field + ";";
            frCase.Controls.Add(label);
            frCase.Controls.Add(input);
        }

        /// <summary>
        /// Row 7 inputs end at y 386 (363 + 23), so the buttons start at 390 with tab stops 40 and
        /// 41, after the fields' 0–31.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            frCase = new GroupBox();
            lblFirmName = new Label { Name = "lblFirmName" };
            lblAddress = new Label { Name = "lblAddress" };
            lblCity = new Label { Name = "lblCity" };
            lblState = new Label { Name = "lblState" };
            lblZipCode = new Label { Name = "lblZipCode" };
            lblRegion = new Label { Name = "lblRegion" };
            lblAnalyst = new Label { Name = "lblAnalyst" };
            lblForm = new Label { Name = "lblForm" };
            lblTaxYear = new Label { Name = "lblTaxYear" };
            lblTaxYears = new Label { Name = "lblTaxYears" };
            lblScale = new Label { Name = "lblScale" };
            txtFirmName = new TextBox { Name = "txtFirmName" };
            txtAddress = new TextBox { Name = "txtAddress" };
            txtCity = new TextBox { Name = "txtCity" };
            cboState = new ComboBox { Name = "cboState" };
            txtZipCode = new TextBox { Name = "txtZipCode" };
            cboRegion = new ComboBox { Name = "cboRegion" };
            txtAnalyst = new TextBox { Name = "txtAnalyst" };
            cboForm = new ComboBox { Name = "cboForm" };
            txtTaxYear = new MaskedTextBox { Name = "txtTaxYear" };
            cboTaxYears = new ComboBox { Name = "cboTaxYears" };
            cboScale = new ComboBox { Name = "cboScale" };
            cmdTaxData = new Button();
            cmdTaxStatus = new Button();
            frCase.SuspendLayout();
            SuspendLayout();

            AddField(lblFirmName, txtFirmName, 0, 0, 290, "Firm Name:", "Firm_Name");
            AddField(lblAddress, txtAddress, 1, 0, 290, "Address:", "Address");
            AddField(lblCity, txtCity, 2, 0, 290, "City:", "City");
            AddField(lblState, cboState, 3, 0, 70, "State:", "State");
            AddField(lblZipCode, txtZipCode, 3, 1, 90, "ZIP Code:", "ZipCode");
            AddField(lblRegion, cboRegion, 4, 0, 290, "Office/Agency:", "Region");
            AddField(lblAnalyst, txtAnalyst, 5, 0, 290, "Analyst:", "Analyst");
            AddField(lblForm, cboForm, 6, 0, 90, "Tax Form:", "Form");
            AddField(lblScale, cboScale, 6, 1, 100, "Scale:", "Scale");
            AddField(lblTaxYear, txtTaxYear, 7, 0, 60, "Most Recent Year:", "TaxYear");
            AddField(lblTaxYears, cboTaxYears, 7, 1, 60, "Number of Years:", "TaxYears");

            cboState.DropDownStyle = ComboBoxStyle.DropDownList;
            cboState.Items.AddRange(new object[] { "AK", "AL", "AR", "AZ", "CA", "CO", "CT", "DC", "DE", "FL", "GA", "HI", "IA", "ID", "IL", "IN", "KS", "KY", "LA", "MA", "MD", "ME", "MI", "MN", "MO", "MS", "MT", "NC", "ND", "NE", "NH", "NJ", "NM", "NV", "NY", "OH", "OK", "OR", "PA", "PR", "RI", "SC", "SD", "TN", "TX", "UT", "VA", "VI", "VT", "WA", "WI", "WV", "WY" });
            cboRegion.Items.AddRange(new object[] { "IXDEZO HQ", "Other", "Region 1", "Region 2", "Region 3", "Region 4", "Region 5", "Region 6", "Region 7", "Region 8", "Region 9", "Region 10" });
            cboForm.DropDownStyle = ComboBoxStyle.DropDownList;
            cboForm.Items.AddRange(new object[] { "1120", "1120S", "1065" });
            cboScale.DropDownStyle = ComboBoxStyle.DropDownList;
            cboScale.Items.AddRange(new object[] { "Dollars", "Thousands" });
            cboTaxYears.DropDownStyle = ComboBoxStyle.DropDownList;
            cboTaxYears.Items.AddRange(new object[] { "3", "4", "5" });
            cboTaxYears.SelectedIndexChanged += new EventHandler(cboTaxYears_SelectedIndexChanged);

            cmdTaxData.Location = new Point(9, 390);
            cmdTaxData.Name = "cmdTaxData";
            cmdTaxData.Size = new Size(140, 29);
            cmdTaxData.TabIndex = 40;
            cmdTaxData.Text = "Tax Return Data";
            cmdTaxData.Click += new EventHandler(cmdTaxData_Click);
            cmdTaxStatus.Location = new Point(159, 390);
            cmdTaxStatus.Name = "cmdTaxStatus";
            cmdTaxStatus.Size = new Size(140, 29);
            cmdTaxStatus.TabIndex = 41;
            cmdTaxStatus.Text = "Tax Status";
            cmdTaxStatus.Click += new EventHandler(cmdTaxStatus_Click);
            frCase.Controls.Add(cmdTaxData);
            frCase.Controls.Add(cmdTaxStatus);

            frCase.Location = new Point(13, 12);
            frCase.Name = "frCase";
            frCase.Size = new Size(310, 431);
            frCase.TabIndex = 0;
            frCase.TabStop = false;
            frCase.Text = "Case";

            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(750, 455);
            Controls.Add(frCase);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmModel";
            frCase.ResumeLayout(false);
            frCase.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
