/*
 * A dialog for one run's optional inputs: BaseForm binds it to that run's OPTIONS section, and
 * each input box names its key through a Tag of the form "F=key;". On load it reloads the
 * spreadsheet without the run's options and takes each Option-sheet cell as its box's default.
 * These are the same cells (B2 to B7, B10 to B12) that Globals.LoadSS fills from the same keys.
 * Input ranges are set in the constructor, after InitializeComponent has created the boxes.
 */
using System.Drawing;
using System.Windows.Forms;
using Ixdezo.Common;

namespace Ixdezo.Abel
{
    /// <summary>Optional inputs of one run; only values differing from the template's defaults are kept.</summary>
    internal class frmOptions : BaseForm
    {
        /// <summary>
        /// The run's name, used for the window title and to reload the spreadsheet for this run.
        /// </summary>
        private readonly string _run;

        private GroupBox frPayments;
        private Label lblReinvestmentRate;
        private Label lblInflationRate;
        private Label lblDiscountRate;
        private Label lblSmoothingConstant;
        private Label lblIncomeTaxRate;
        private Label lblCashFlowYears;
        private Label lblPayments;
        private Label lblPaymentPeriod;
        private Label lblInterestRate;
        private MaskedTextBox txtReinvestmentRate;
        private MaskedTextBox txtInflationRate;
        private MaskedTextBox txtDiscountRate;
        private MaskedTextBox txtSmoothingConstant;
        private MaskedTextBox txtIncomeTaxRate;
        private MaskedTextBox txtCashFlowYears;
        private MaskedTextBox txtPayments;
        private MaskedTextBox txtPaymentPeriod;
        private MaskedTextBox txtInterestRate;
        private Button cmdOK;
        private Button cmdCancel;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The run's OPTIONS section is looked up in the base call, before the body runs.
        /// </summary>
        public frmOptions(IniTree colMain, string run)
            : base(colMain, colMain[Constants.RUNS_SEC][(Section)run][Globals.OPTIONS_SEC], "1040")
        {
            _run = run;
            // Must come before the SetInputType calls, because the boxes are null until it creates
            // them.
            InitializeComponent();

            // Rates are fractions, e.g. 0.07 for 7%.
            Util.SetInputType(txtReinvestmentRate, ControlType.RealBox, 0m, 0.3m);
            Util.SetInputType(txtInflationRate, ControlType.RealBox, 0m, 0.3m);
            // Unlike the other rates, the discount rate cannot be zero; its lowest value is 0.01.
            Util.SetInputType(txtDiscountRate, ControlType.RealBox, 0.01m, 0.3m);
            Util.SetInputType(txtSmoothingConstant, ControlType.RangeBox, 0.1m, 0.9m);
            Util.SetInputType(txtIncomeTaxRate, ControlType.RealBox, 0m, 0.5m);
            // Counts and periods are whole numbers: 1 to 30 years of cash flow, 1 to 120 payments,
            // and a period of 1 to 10 years.
            Util.SetInputType(txtCashFlowYears, ControlType.IntegerBox, 1, 30);
            Util.SetInputType(txtPayments, ControlType.IntegerBox, 1, 120);
            Util.SetInputType(txtPaymentPeriod, ControlType.IntegerBox, 1, 10);
            Util.SetInputType(txtInterestRate, ControlType.RealBox, 0m, 0.3m);
        }

        protected override void Load_FormCustom()
        {
            // A run named "Base" gives the title "Base: Optional Inputs".
            Text = _run + ": Optional Inputs";

            // Loaded without the run's options, so the Option sheet holds the template's defaults.
            Spreadsheet.LoadSS(_colMain, _run, false);
            // Each box takes as its default the cell that Globals.LoadSS writes for that key. B8
            // and B9 have no box.
            Util.SetDefault(txtReinvestmentRate, Spreadsheet.Instance["Option", "B2"]);
            Util.SetDefault(txtInflationRate, Spreadsheet.Instance["Option", "B3"]);
            Util.SetDefault(txtDiscountRate, Spreadsheet.Instance["Option", "B4"]);
            Util.SetDefault(txtSmoothingConstant, Spreadsheet.Instance["Option", "B5"]);
            Util.SetDefault(txtIncomeTaxRate, Spreadsheet.Instance["Option", "B6"]);
            Util.SetDefault(txtCashFlowYears, Spreadsheet.Instance["Option", "B7"]);
            Util.SetDefault(txtPayments, Spreadsheet.Instance["Option", "B10"]);
            Util.SetDefault(txtPaymentPeriod, Spreadsheet.Instance["Option", "B11"]);
            Util.SetDefault(txtInterestRate, Spreadsheet.Instance["Option", "B12"]);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>Adds one label and its input box to a container at the given row.</summary>
        private static void AddField(Control parent, Label label, MaskedTextBox text, int row, int top, string caption, string field, string name)
        {
            // Rows are 30 px apart, and each label sits 4 px lower than its box. With row 2 and
            // top 14, the box is at y 74 and the label at y 78, and the tab indexes are 4 for the
            // label and 5 for the box, so Tab moves along each row.
            label.Name = "lbl" + name;
            text.Name = "txt" + name;
            label.Location = new Point(9, top + 4 + row * 30);
            label.Size = new Size(280, 15);
            label.TabIndex = row * 2;
            label.Text = caption;
            text.Location = new Point(295, top + row * 30);
            text.Size = new Size(70, 23);
            text.TabIndex = row * 2 + 1;
            text.Tag = "F=" + field + ";";
            parent.Controls.Add(label);
            parent.Controls.Add(text);
        }

        /// <summary>
        /// The six general rates go straight on the form at top 14, with tab indexes 0 to 11. The
        /// three payment fields go inside frPayments at top 22, relative to the group, so their tab
        /// indexes restart at 0. The group, OK and Cancel then follow as 12, 13 and 14.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            frPayments = new GroupBox();
            lblReinvestmentRate = new Label();
            lblInflationRate = new Label();
            lblDiscountRate = new Label();
            lblSmoothingConstant = new Label();
            lblIncomeTaxRate = new Label();
            lblCashFlowYears = new Label();
            lblPayments = new Label();
            lblPaymentPeriod = new Label();
            lblInterestRate = new Label();
            txtReinvestmentRate = new MaskedTextBox();
            txtInflationRate = new MaskedTextBox();
            txtDiscountRate = new MaskedTextBox();
            txtSmoothingConstant = new MaskedTextBox();
            txtIncomeTaxRate = new MaskedTextBox();
            txtCashFlowYears = new MaskedTextBox();
            txtPayments = new MaskedTextBox();
            txtPaymentPeriod = new MaskedTextBox();
            txtInterestRate = new MaskedTextBox();
            cmdOK = new Button();
            cmdCancel = new Button();
            frPayments.SuspendLayout();
            SuspendLayout();

            AddField(this, lblReinvestmentRate, txtReinvestmentRate, 0, 14, "Reinvestment Rate:", "ReinvestmentRate", "ReinvestmentRate");
            AddField(this, lblInflationRate, txtInflationRate, 1, 14, "Inflation Rate:", "InflationRate", "InflationRate");
            AddField(this, lblDiscountRate, txtDiscountRate, 2, 14, "Interest Rate for Discounting:", "DiscountRate", "DiscountRate");
            AddField(this, lblSmoothingConstant, txtSmoothingConstant, 3, 14, "Weighted-Average Smoothing Constant:", "SmoothingConstant", "SmoothingConstant");
            AddField(this, lblIncomeTaxRate, txtIncomeTaxRate, 4, 14, "Income Tax Rate:", "IncomeTaxRate", "IncomeTaxRate");
            AddField(this, lblCashFlowYears, txtCashFlowYears, 5, 14, "No. of Years of Considered Future Cash Flow:", "CashFlowYears", "CashFlowYears");

            AddField(frPayments, lblPayments, txtPayments, 0, 22, "Number of Payments:", "Payments", "Payments");
            AddField(frPayments, lblPaymentPeriod, txtPaymentPeriod, 1, 22, "Payment Period (years):", "PaymentPeriod", "PaymentPeriod");
            AddField(frPayments, lblInterestRate, txtInterestRate, 2, 22, "Interest Rate on Payments:", "InterestRate", "InterestRate");
            frPayments.Location = new Point(6, 196);
            frPayments.Name = "frPayments";
            frPayments.Size = new Size(372, 112);
            frPayments.TabIndex = 12;
            frPayments.TabStop = false;
            frPayments.Text = "Installment Payments";

            cmdOK.Location = new Point(200, 320);
            cmdOK.Name = "cmdOK";
            cmdOK.Size = new Size(76, 29);
            cmdOK.TabIndex = 13;
            cmdOK.Text = "OK";
            cmdCancel.DialogResult = DialogResult.Cancel;
            cmdCancel.Location = new Point(289, 320);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new Size(76, 29);
            cmdCancel.TabIndex = 14;
            cmdCancel.Text = "Cancel";

            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(380, 362);
            Controls.Add(frPayments);
            Controls.Add(cmdOK);
            Controls.Add(cmdCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmOptions";
            frPayments.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
