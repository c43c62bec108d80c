/*
 * Shows one run's capital and annual costs, their estimate dates and inflation rates, the credited
 * years, the operation date and the discount rate as masked boxes. The constructor hands the base
 * form the RUN section under this run's name in RUNS, then gives each box its input type and
 * limits. AddField places each caption and box and tags the box with the key it stands for.
 */
using System.Drawing;
using System.Windows.Forms;
using Ixdezo.Common;

namespace Ixdezo.Project
{
  /// <summary>Run window: the costs, dates and rates of one run, as Globals.LoadSS reads them.</summary>
  internal class frmRun : BaseForm
  {
    /// <summary>
    /// Run name: picks the run's section in the constructor and ends the window title.
    /// </summary>
    private readonly string _run;

    /// <summary>
    /// Capital fields sit in frCapital and annual fields in frAnnual; the operation date and
    /// discount rate sit on the form itself.
    /// </summary>
    private GroupBox frCapital;
    private GroupBox frAnnual;
    private Label lblCICost;
    private Label lblCIDate;
    private Label lblCIInflation;
    private Label lblAnnualCost;
    private Label lblAnnualDate;
    private Label lblAnnualInflation;
    private Label lblAnnualCreditedYears;
    private Label lblOperationDate;
    private Label lblDiscountRate;
    private MaskedTextBox txtCICost;
    private MaskedTextBox txtCIDate;
    private MaskedTextBox txtCIInflation;
    private MaskedTextBox txtAnnualCost;
    private MaskedTextBox txtAnnualDate;
    private MaskedTextBox txtAnnualInflation;
    private MaskedTextBox txtAnnualCreditedYears;
    private MaskedTextBox txtOperationDate;
    private MaskedTextBox txtDiscountRate;
    private Button cmdOK;
    private Button cmdCancel;

    private System.ComponentModel.IContainer components = null;

    /// <summary>Constructor for frmRun.</summary>
    public frmRun(IniTree colMain, string run)
      : base(colMain, colMain[Constants.RUNS_SEC][(Section)run][Constants.RUN_SEC], "1030")
    {
      this._run = run;
      this.InitializeComponent();

      // The cost boxes take currency of at least 0 with no upper limit; credited years is a whole
      // number from 0 to 100.
      Util.SetInputType(this.txtCICost, ControlType.Currency, 0, null);
      Util.SetInputType(this.txtCIDate, ControlType.Date);
      Util.SetInputType(this.txtCIInflation, ControlType.Percent);
      Util.SetInputType(this.txtAnnualCost, ControlType.Currency, 0, null);
      Util.SetInputType(this.txtAnnualDate, ControlType.Date);
      Util.SetInputType(this.txtAnnualInflation, ControlType.Percent);
      Util.SetInputType(this.txtAnnualCreditedYears, ControlType.Integer, 0, 100);
      Util.SetInputType(this.txtOperationDate, ControlType.Date);
      // Discount rate is capped at 1, the fraction form stored in the run section
      // (Discount_Rate=0.07 in a saved run).
      Util.SetInputType(this.txtDiscountRate, ControlType.Percent, 0, 1);
    }

    protected override void Load_FormCustom()
    {
      // Title joins the case name and the run, for example "Old Mill: High".
      this.Text = this._colMain[Constants.CASE_SEC]["Case_Name"] + ": " + this._run;
    }

    ///<inheritdoc cref="Form.Dispose(bool)" />
    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
        this.components.Dispose();
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>Adds one label and its input box, the box 196 pixels right of the label.</summary>
    private static void AddField(Control parent, Label label, MaskedTextBox text, int left, int top, int tabIndex, string caption, string field, string name)
    {
      // Label and box names come from the same suffix, so "CICost" gives lblCICost and txtCICost,
      // the names the tests look up.
      label.Name = "lbl" + name;
      // The label sits 4 pixels lower than its box so the caption lines up with the box text.
      label.Location = new Point(left, top + 4);
      label.Size = new Size(190, 15);
      label.TabIndex = tabIndex;
      label.Text = caption;
      text.Name = "txt" + name;
      text.Location = new Point(left + 196, top);
      text.Size = new Size(100, 23);
      // The box takes the tab stop right after its label, so each AddField call uses two indexes:
      // 0, 2, 4, 6.
      text.TabIndex = tabIndex + 1;
      // Names the run-section key this box edits, for example "F=CI_Cost;"; the test reads
      // CI_Cost=250000 back through txtCICost.
      text.Tag = "F=" + field + ";";
      parent.Controls.Add(label);
      parent.Controls.Add(text);
    }

    /// <summary>
    /// Rows are 30 pixels apart, starting 23 pixels into each group box. frAnnual starts at y 136,
    /// 8 pixels below frCapital's bottom edge at 128. Layout stays suspended until every child has
    /// been added.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    private void InitializeComponent()
    {
      this.frCapital = new GroupBox();
      this.frAnnual = new GroupBox();
      this.lblCICost = new Label();
      this.lblCIDate = new Label();
      this.lblCIInflation = new Label();
      this.lblAnnualCost = new Label();
      this.lblAnnualDate = new Label();
      this.lblAnnualInflation = new Label();
      this.lblAnnualCreditedYears = new Label();
      this.lblOperationDate = new Label();
      this.lblDiscountRate = new Label();
      this.txtCICost = new MaskedTextBox();
      this.txtCIDate = new MaskedTextBox();
      this.txtCIInflation = new MaskedTextBox();
      this.txtAnnualCost = new MaskedTextBox();
      this.txtAnnualDate = new MaskedTextBox();
      this.txtAnnualInflation = new MaskedTextBox();
      this.txtAnnualCreditedYears = new MaskedTextBox();
      this.txtOperationDate = new MaskedTextBox();
      this.txtDiscountRate = new MaskedTextBox();
      this.cmdOK = new Button();
      this.cmdCancel = new Button();
      this.frCapital.SuspendLayout();
      this.frAnnual.SuspendLayout();
      this.SuspendLayout();

      AddField(this.frCapital, this.lblCICost, this.txtCICost, 9, 23, 0, "Capital Investment Cost:", "CI_Cost", "CICost");
      AddField(this.frCapital, this.lblCIDate, this.txtCIDate, 9, 53, 2, "Date of Cost Estimate:", "CI_Date", "CIDate");
      AddField(this.frCapital, this.lblCIInflation, this.txtCIInflation, 9, 83, 4, "Annual Inflation Rate:", "CI_Inflation", "CIInflation");
      this.frCapital.Location = new Point(13, 12);
      this.frCapital.Name = "frCapital";
      this.frCapital.Size = new Size(320, 116);
      this.frCapital.TabIndex = 0;
      this.frCapital.TabStop = false;
      this.frCapital.Text = "Capital Investment";

      AddField(this.frAnnual, this.lblAnnualCost, this.txtAnnualCost, 9, 23, 0, "Annual Operating Cost:", "Annual_Cost", "AnnualCost");
      AddField(this.frAnnual, this.lblAnnualDate, this.txtAnnualDate, 9, 53, 2, "Date of Cost Estimate:", "Annual_Date", "AnnualDate");
      AddField(this.frAnnual, this.lblAnnualInflation, this.txtAnnualInflation, 9, 83, 4, "Annual Inflation Rate:", "Annual_Inflation", "AnnualInflation");
      AddField(this.frAnnual, this.lblAnnualCreditedYears, this.txtAnnualCreditedYears, 9, 113, 6, "Years of Annual Costs Credited:", "Annual_Credited_Years", "AnnualCreditedYears");
      this.frAnnual.Location = new Point(13, 136);
      this.frAnnual.Name = "frAnnual";
      this.frAnnual.Size = new Size(320, 146);
      this.frAnnual.TabIndex = 1;
      this.frAnnual.TabStop = false;
      this.frAnnual.Text = "Annual Costs";

      AddField(this, this.lblOperationDate, this.txtOperationDate, 22, 293, 2, "Date Operation Begins:", "Operation_Date", "OperationDate");
      AddField(this, this.lblDiscountRate, this.txtDiscountRate, 22, 323, 4, "Discount Rate:", "Discount_Rate", "DiscountRate");

      this.cmdOK.Location = new Point(165, 362);
      this.cmdOK.Name = "cmdOK";
      this.cmdOK.Size = new Size(76, 29);
      this.cmdOK.TabIndex = 6;
      this.cmdOK.Text = "OK";

      this.cmdCancel.DialogResult = DialogResult.Cancel;
      this.cmdCancel.Location = new Point(257, 362);
      this.cmdCancel.Name = "cmdCancel";
      this.cmdCancel.Size = new Size(76, 29);
      this.cmdCancel.TabIndex = 7;
      this.cmdCancel.Text = "CANCEL";

      this.AutoScaleDimensions = new SizeF(7f, 15f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(346, 403);
      this.Controls.Add(this.frCapital);
      this.Controls.Add(this.frAnnual);
      this.Controls.Add(this.cmdOK);
      this.Controls.Add(this.cmdCancel);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmRun";
      this.frCapital.ResumeLayout(false);
      this.frAnnual.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion
  }
}
