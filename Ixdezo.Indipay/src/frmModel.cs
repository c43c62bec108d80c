/*
 * Holds one Indipay case. The case group lays out the household fields, each tagged with the key
 * it is stored under, and the data group opens dialogs for the tax form selection and the Phase 1
 * and Phase 2 sections. The overrides hook into BaseModelForm: they add the custom sections when a
 * case or run is created, copy them into the tree a run form edits, and describe the two output
 * regions a run produces. Tax forms are edited on a copy and merged back on OK, while the data
 * screens work on the case tree directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ixdezo.Common;

namespace Ixdezo.Indipay
{
    /// <summary>
    /// Case window: the household's case fields, as Globals.LoadSS reads them, and the buttons that
    /// open the tax form selection and the Phase 1 and Phase 2 data screens.
    /// </summary>
    internal class frmModel : BaseModelForm
    {
        private GroupBox frCase;
        private GroupBox frData;
        private TextBox txtName;
        private TextBox txtAnalyst;
        private ComboBox cboRegion;
        private TextBox txtAddress;
        private TextBox txtCity;
        private ComboBox cboState;
        private TextBox txtZipCode;
        private TextBox txtCounty;
        private MaskedTextBox txtHousehold;
        private MaskedTextBox txtTaxYear;
        private MaskedTextBox txtTaxYears;
        private CheckBox chkRetired;
        private Button cmdTaxForm;
        private Button cmdPhase1;
        private Button cmdPhase2Tax;
        private Button cmdPhase2Income;
        private Button cmdPhase2Expenses;
        private Button cmdPhase2NetWorth;
        private Button cmdPhase2AdditionalInfo;

        private System.ComponentModel.IContainer components = null;

        public frmModel() : base("1020", Globals.FILE_VERSION, typeof(frmRun))
        {
            InitializeComponent();

            SetFormSize(frCase);
            // Several runs can be selected and calculated side by side.
            Runs.MultiSelect = true;

            // Household size is limited to 1–20 members, the latest tax year to 1990–2100, and the
            // number of tax years to 1 up to Globals.MAX_TAX_YEARS.
            Util.SetInputType(txtHousehold, ControlType.Integer, 1, 20);
            Util.SetInputType(txtTaxYear, ControlType.Year, 1990, 2100);
            Util.SetInputType(txtTaxYears, ControlType.Integer, 1, Globals.MAX_TAX_YEARS);
        }

        /// <summary>LoadSS reads the tax forms and the Phase 1 data of every case.</summary>
        protected override void FillInCustomSections()
        {
            _colMain.Add(Globals.TAX_FORM_SEC, new IniTree());
            _colMain.Add(Globals.PHASE1_SEC, new IniTree());
        }

        protected override void AddCustom(IniTree colRun)
        {
            colRun.Add(Globals.OPTIONS_SEC, new IniTree());
        }

        /// <summary>The run's options screen loads the case into the template, which reads these sections too.</summary>
        protected override void EditCustom(IniTree colMain)
        {
            // Only sections the case already has are copied, so a case whose Phase 2 screens were
            // never opened passes no Phase 2 section. Each one is cloned so edits in the run form
            // stay out of the case.
            foreach (Section section in new[] { Globals.TAX_FORM_SEC, Globals.PHASE1_SEC, Globals.PHASE2_SEC })
                if (_colMain.HasSection(section))
                    colMain.Add(section, _colMain[section].Clone());
        }

        protected override OutputSpec[] RunCustom()
        {
            // Two outputs: the Phase 1 summary in B1/B2, whose extra button is labelled for the
            // Phase 2 analysis, and the overall summary in B3/B4, both titled with the case name.
            return new OutputSpec[] {
                new OutputSpec { SummaryRegion = "B1", DetailRegion = "B2", Title = txtName.Text + Globals.PHASE1_ANALYSIS_SUMMARY_OUTPUT_TITLE,
                                 HelpTopicId = "1040", MoreButtonText = "Phase 2 Analysis" },
                new OutputSpec { SummaryRegion = "B3", DetailRegion = "B4", Title = txtName.Text + Globals.SUMMARY_OUTPUT_TITLE,
                                 HelpTopicId = "1040" } };
        }

        private void cmdTaxForm_Click(object sender, EventArgs e)
        {
            if (!AreRequiredFieldsFilled())
                return;

            // The selection is edited on a copy, so Cancel leaves the case as it was.
            IniTree colMain = _colMain.Clone();
            using (frmTaxForm frm = new frmTaxForm(colMain))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // Only the tax form section is taken from the edited copy; any other change
                    // the dialog made to the copy is dropped.
                    _colMain.Remove(Globals.TAX_FORM_SEC);
                    _colMain.Add(Globals.TAX_FORM_SEC, colMain[Globals.TAX_FORM_SEC]);
                }
            }
        }

        /// <summary>
        /// Phase 1 passes false, so opening it never creates the Phase 2 section.
        /// </summary>
        private void cmdPhase1_Click(object sender, EventArgs e) => ShowData(c => new frmPhase1Tax(c), false);
        private void cmdPhase2Tax_Click(object sender, EventArgs e) => ShowData(c => new frmPhase2Tax(c), true);
        private void cmdPhase2Income_Click(object sender, EventArgs e) => ShowData(c => new frmPhase2Income(c), true);
        private void cmdPhase2Expenses_Click(object sender, EventArgs e) => ShowData(c => new frmPhase2Expenses(c), true);
        private void cmdPhase2NetWorth_Click(object sender, EventArgs e) => ShowData(c => new frmPhase2NetWorth(c), true);
        private void cmdPhase2AdditionalInfo_Click(object sender, EventArgs e) => ShowData(c => new frmPhase2AdditionalInfo(c), true);

        /// <summary>
        /// Opens a data grid on the case itself: its OK and Print replace the section it fills.
        /// </summary>
        private void ShowData(Func<IniTree, BaseForm> create, bool phase2)
        {
            if (!AreRequiredFieldsFilled())
                return;

            // Phase 2 starts with its first screen; from then on LoadSS reads all five parts.
            if (phase2 && !_colMain.HasSection(Globals.PHASE2_SEC))
            {
                IniTree colPhase2 = new IniTree(true);
                // All five parts are created empty together, so whichever Phase 2 screen is opened
                // first, the other screens and LoadSS find their parts in place.
                foreach (Section part in new[] { Globals.PHASE2_TAX_SEC, Globals.PHASE2_INCOME_SEC, Globals.PHASE2_EXPENSES_SEC,
                                                 Globals.PHASE2_NET_WORTH_SEC, Globals.PHASE2_ADDITIONAL_INFO_SEC })
                    colPhase2.Add(part, new IniTree());
                _colMain.Add(Globals.PHASE2_SEC, colPhase2);
            }

            // ShowDialog's result is ignored here because the screen receives _colMain itself
            // rather than a copy.
            using (BaseForm frm = create(_colMain))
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

        /// <summary>Adds one label and its input box to the case group at the given row.</summary>
        private void AddField(Control box, int row, string caption, string field)
        {
            Label label = new Label();
            // Rows are 30 pixels apart, and each label sits 4 pixels lower than its box. For row
            // 11 (Retired) the label is at y = 357 and the box at 353, with tab indices 22 and 23,
            // just before frData's TabIndex 24.
            label.Location = new Point(9, 27 + row * 30);
            label.Size = new Size(150, 15);
            label.TabIndex = row * 2;
            label.Text = caption;
            box.Location = new Point(165, 23 + row * 30);
            box.Size = new Size(160, 23);
            box.TabIndex = row * 2 + 1;
            box.Tag = "F=" + field + ";";
            frCase.Controls.Add(label);
            frCase.Controls.Add(box);
        }

        /// <summary>Adds one button to the data group at the given position.</summary>
        private void AddButton(Button button, string name, string caption, int x, int y, EventHandler click)
        {
            button.Name = name;
            button.Location = new Point(x, y);
            button.Size = new Size(150, 29);
            // The tab index is the number of buttons already in the group, so the buttons tab in
            // the order they are added, from 0 to 6.
            button.TabIndex = frData.Controls.Count;
            button.Text = caption;
            button.Click += click;
            frData.Controls.Add(button);
        }

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.frCase = new GroupBox();
            this.frData = new GroupBox();
            this.txtName = new TextBox { Name = "txtName" };
            this.txtAnalyst = new TextBox { Name = "txtAnalyst" };
            this.cboRegion = new ComboBox { Name = "cboRegion" };
            this.txtAddress = new TextBox { Name = "txtAddress" };
            this.txtCity = new TextBox { Name = "txtCity" };
            this.cboState = new ComboBox { Name = "cboState", DropDownStyle = ComboBoxStyle.DropDownList };
            this.txtZipCode = new TextBox { Name = "txtZipCode" };
            this.txtCounty = new TextBox { Name = "txtCounty" };
            this.txtHousehold = new MaskedTextBox { Name = "txtHousehold" };
            this.txtTaxYear = new MaskedTextBox { Name = "txtTaxYear" };
            this.txtTaxYears = new MaskedTextBox { Name = "txtTaxYears" };
            this.chkRetired = new CheckBox { Name = "chkRetired" };
            this.cmdTaxForm = new Button();
            this.cmdPhase1 = new Button();
            this.cmdPhase2Tax = new Button();
            this.cmdPhase2Income = new Button();
            this.cmdPhase2Expenses = new Button();
            this.cmdPhase2NetWorth = new Button();
            this.cmdPhase2AdditionalInfo = new Button();
            this.frCase.SuspendLayout();
            this.frData.SuspendLayout();
            this.SuspendLayout();

            this.cboRegion.Items.AddRange(new object[] { "IXDEZO HQ", "Other", "Region 1", "Region 2", "Region 3", "Region 4", "Region 5", "Region 6", "Region 7", "Region 8", "Region 9", "Region 10" });
            this.cboState.Items.AddRange(new object[] {
                "AK", "AL", "AR", "AS", "AZ", "CA", "CO", "CT", "DC", "DE", "FL", "GA", "GU", "HI", "IA", "ID", "IL", "IN", "KS", "KY", "LA",
                "MA", "MD", "ME", "MI", "MN", "MO", "MP", "MS", "MT", "NC", "ND", "NE", "NH", "NJ", "NM", "NV", "NY", "OH", "OK", "OR", "PA",
                "PR", "RI", "SC", "SD", "TN", "TX", "UT", "VA", "VI", "VT", "WA", "WI", "WV", "WY" });

            AddField(this.txtName, 0, "Name:", "Name");
            AddField(this.txtAnalyst, 1, "Analyst:", "Analyst");
            AddField(this.cboRegion, 2, "Office/Agency:", "Region");
            AddField(this.txtAddress, 3, "Address:", "Address");
            AddField(this.txtCity, 4, "City:", "City");
            AddField(this.cboState, 5, "State:", "State");
            AddField(this.txtZipCode, 6, "ZIP Code:", "ZipCode");
            AddField(this.txtCounty, 7, "County:", "County");
            AddField(this.txtHousehold, 8, "Household Members:", "Household");
            AddField(this.txtTaxYear, 9, "Latest Tax Year:", "TaxYear");
            AddField(this.txtTaxYears, 10, "Number of Tax Years:", "TaxYears");
            AddField(this.chkRetired, 11, "Retired:", "Retired");

            AddButton(this.cmdTaxForm, "cmdTaxForm", "Tax Forms", 9, 23, new EventHandler(this.cmdTaxForm_Click));
            AddButton(this.cmdPhase1, "cmdPhase1", "Phase 1 Data", 166, 23, new EventHandler(this.cmdPhase1_Click));
            AddButton(this.cmdPhase2Tax, "cmdPhase2Tax", "Phase 2 Tax Return", 9, 58, new EventHandler(this.cmdPhase2Tax_Click));
            AddButton(this.cmdPhase2Income, "cmdPhase2Income", "Household Income", 166, 58, new EventHandler(this.cmdPhase2Income_Click));
            AddButton(this.cmdPhase2Expenses, "cmdPhase2Expenses", "Living Expenses", 9, 93, new EventHandler(this.cmdPhase2Expenses_Click));
            AddButton(this.cmdPhase2NetWorth, "cmdPhase2NetWorth", "Net Worth", 166, 93, new EventHandler(this.cmdPhase2NetWorth_Click));
            AddButton(this.cmdPhase2AdditionalInfo, "cmdPhase2AdditionalInfo", "Additional Information", 9, 128, new EventHandler(this.cmdPhase2AdditionalInfo_Click));
            this.frData.Location = new Point(9, 385);
            this.frData.Name = "frData";
            this.frData.Size = new Size(325, 167);
            this.frData.TabIndex = 24;
            this.frData.TabStop = false;
            this.frData.Text = "Tax Forms and Data";

            this.frCase.Controls.Add(this.frData);
            this.frCase.Location = new Point(13, 12);
            this.frCase.Name = "frCase";
            this.frCase.Size = new Size(343, 563);
            this.frCase.TabIndex = 0;
            this.frCase.TabStop = false;
            this.frCase.Text = "Case";

            this.AutoScaleDimensions = new SizeF(7f, 15f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(715, 590);
            this.Controls.Add(this.frCase);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmModel";
            this.frData.ResumeLayout(false);
            this.frCase.ResumeLayout(false);
            this.frCase.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
