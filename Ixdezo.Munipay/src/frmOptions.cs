/*
 * A dialog for one run's optional inputs. The base form gets the run's options section from the
 * settings tree, plus a code string. The constructor sets an input type for each box. On load, the
 * title names the run, the case's Entity_GF value decides which fund group stays enabled, and
 * defaults come from the Option sheet of the run's spreadsheet. Each box's Tag carries an F= field
 * name.
 */
using Ixdezo.Common;

namespace Ixdezo.Munipay;

internal class frmOptions : BaseForm {
  /// <summary>
  /// The run name picks the options section given to the base, picks the spreadsheet loaded for
  /// defaults, and titles the dialog.
  /// </summary>
  private readonly string _run;
  #pragma warning disable IDE1006
  private System.Windows.Forms.MaskedTextBox txtEFInput_3;
  private System.Windows.Forms.MaskedTextBox txtEFInput_2;
  private System.Windows.Forms.MaskedTextBox txtEFInput_4;
  private System.Windows.Forms.Label Label6;
  private System.Windows.Forms.Label Label5;
  private System.Windows.Forms.Label Label4;
  private System.Windows.Forms.GroupBox frEF;
  private System.Windows.Forms.MaskedTextBox txtCOInput_2;
  private System.Windows.Forms.MaskedTextBox txtCOInput_1;
  private System.Windows.Forms.MaskedTextBox txtCOInput_0;
  private System.Windows.Forms.MaskedTextBox txtCOInput_3;
  private System.Windows.Forms.MaskedTextBox txtCOInput_4;
  private System.Windows.Forms.Label Label13;
  private System.Windows.Forms.Label Label12;
  private System.Windows.Forms.Label Label11;
  private System.Windows.Forms.Label Label10;
  private System.Windows.Forms.Label Label1;
  private System.Windows.Forms.GroupBox Frame2;
  private System.Windows.Forms.MaskedTextBox txtGFInput_1;
  private System.Windows.Forms.MaskedTextBox txtGFInput_2;
  private System.Windows.Forms.MaskedTextBox txtGFInput_0;
  private System.Windows.Forms.Label Label9;
  private System.Windows.Forms.Label Label8;
  private System.Windows.Forms.Label Label7;
  private System.Windows.Forms.GroupBox frGF;
  private System.Windows.Forms.Button cmdCancel;
  private System.Windows.Forms.Button cmdOK;
  #pragma warning restore IDE1006
  /// <summary> 
  /// Required designer variable.
  /// </summary>
  private System.ComponentModel.IContainer components = null;

  /// <summary>
  /// InitializeComponent must run before the SetInputType calls, because the boxes are null until
  /// it creates them.
  /// </summary>
  public frmOptions(IniTree colMain, string run)
    : base(colMain, colMain[Constants.RUNS_SEC][(Section)run][Globals.OPTIONS_SEC], "1070") {
    _run = run;
    InitializeComponent();
    // The three Common inputs labelled in years are integers. The other boxes are doubles, with
    // decimal zero as the third argument.
    Util.SetInputType(txtCOInput_0, ControlType.Integer, null, null, false, false);
    Util.SetInputType(txtCOInput_1, ControlType.Integer, null, null, false, false);
    Util.SetInputType(txtCOInput_2, ControlType.Integer, null, null, false, false);
    Util.SetInputType(txtCOInput_3, ControlType.Double, decimal.Zero, null, false, false);
    Util.SetInputType(txtCOInput_4, ControlType.Double, decimal.Zero, null, false, false);
    Util.SetInputType(txtGFInput_0, ControlType.Double, decimal.Zero, null, false, false);
    Util.SetInputType(txtGFInput_1, ControlType.Double, decimal.Zero, null, false, false);
    Util.SetInputType(txtGFInput_2, ControlType.Double, decimal.Zero, null, false, false);
    Util.SetInputType(txtEFInput_2, ControlType.Double, decimal.Zero, null, false, false);
    Util.SetInputType(txtEFInput_3, ControlType.Double, decimal.Zero, null, false, false);
    Util.SetInputType(txtEFInput_4, ControlType.Double, decimal.Zero, null, false, false);
  }

  protected override void Load_FormCustom() {
    this.Text = _run + ": Optional Inputs";
    // Only one fund group can be edited. A value of "1" keeps the City/Town/Village group enabled,
    // and any other value keeps the Enterprise Fund group.
    if (_colMain[Constants.CASE_SEC]["Entity_GF"] == "1") {
      frEF.Enabled = false;
    } else {
      frGF.Enabled = false;
    }
    // Defaults are filled after the enable choice and repeat the same Entity_GF test.
    GetDefaults();
  }

  private void GetDefaults() {
    // Loads the run's spreadsheet, so the Spreadsheet.Instance cell reads below depend on this
    // call coming first.
    Spreadsheet.LoadSS(_colMain, _run, false);
    // Common defaults come from cells D2 to D6 of the Option sheet, in box order.
    Util.SetDefault(txtCOInput_0, Spreadsheet.Instance["Option", "D2"]);
    Util.SetDefault(txtCOInput_1, Spreadsheet.Instance["Option", "D3"]);
    Util.SetDefault(txtCOInput_2, Spreadsheet.Instance["Option", "D4"]);
    Util.SetDefault(txtCOInput_3, Spreadsheet.Instance["Option", "D5"]);
    Util.SetDefault(txtCOInput_4, Spreadsheet.Instance["Option", "D6"]);
    // Only the enabled group gets defaults: General Fund from B2 to B4, Enterprise Fund from F4 to
    // F6.
    if (_colMain[Constants.CASE_SEC]["Entity_GF"] == "1") {
      Util.SetDefault(txtGFInput_0, Spreadsheet.Instance["Option", "B2"]);
      Util.SetDefault(txtGFInput_1, Spreadsheet.Instance["Option", "B3"]);
      Util.SetDefault(txtGFInput_2, Spreadsheet.Instance["Option", "B4"]);
    } else {
      Util.SetDefault(txtEFInput_2, Spreadsheet.Instance["Option", "F4"]);
      Util.SetDefault(txtEFInput_3, Spreadsheet.Instance["Option", "F5"]);
      Util.SetDefault(txtEFInput_4, Spreadsheet.Instance["Option", "F6"]);
    }
  }

  /// <summary> 
  /// Clean up any resources being used.
  /// </summary>
  /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
  protected override void Dispose(bool disposing)
  {
    // InitializeComponent never assigns components, so it stays null unless other code sets it.
    if ( disposing && ( components != null ) )
    {
      components.Dispose();
    }
    base.Dispose( disposing );
  }

  #region Windows Form Designer generated code

  /// <summary>
  /// Required method for Designer support - do not modify
  /// the contents of this method with the code editor.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  private void InitializeComponent() {
      this.frEF = new System.Windows.Forms.GroupBox();
      this.txtEFInput_3 = new System.Windows.Forms.MaskedTextBox();
      this.txtEFInput_2 = new System.Windows.Forms.MaskedTextBox();
      this.txtEFInput_4 = new System.Windows.Forms.MaskedTextBox();
      this.Label6 = new System.Windows.Forms.Label();
      this.Label5 = new System.Windows.Forms.Label();
      this.Label4 = new System.Windows.Forms.Label();
      this.Frame2 = new System.Windows.Forms.GroupBox();
      this.txtCOInput_2 = new System.Windows.Forms.MaskedTextBox();
      this.txtCOInput_1 = new System.Windows.Forms.MaskedTextBox();
      this.txtCOInput_0 = new System.Windows.Forms.MaskedTextBox();
      this.txtCOInput_3 = new System.Windows.Forms.MaskedTextBox();
      this.txtCOInput_4 = new System.Windows.Forms.MaskedTextBox();
      this.Label13 = new System.Windows.Forms.Label();
      this.Label12 = new System.Windows.Forms.Label();
      this.Label11 = new System.Windows.Forms.Label();
      this.Label10 = new System.Windows.Forms.Label();
      this.Label1 = new System.Windows.Forms.Label();
      this.frGF = new System.Windows.Forms.GroupBox();
      this.txtGFInput_1 = new System.Windows.Forms.MaskedTextBox();
      this.txtGFInput_2 = new System.Windows.Forms.MaskedTextBox();
      this.txtGFInput_0 = new System.Windows.Forms.MaskedTextBox();
      this.Label9 = new System.Windows.Forms.Label();
      this.Label8 = new System.Windows.Forms.Label();
      this.Label7 = new System.Windows.Forms.Label();
      this.cmdCancel = new System.Windows.Forms.Button();
      this.cmdOK = new System.Windows.Forms.Button();
      this.frEF.SuspendLayout();
      this.Frame2.SuspendLayout();
      this.frGF.SuspendLayout();
      this.SuspendLayout();
      // 
      // frEF
      // 
      this.frEF.Controls.Add(this.txtEFInput_3);
      this.frEF.Controls.Add(this.txtEFInput_2);
      this.frEF.Controls.Add(this.txtEFInput_4);
      this.frEF.Controls.Add(this.Label6);
      this.frEF.Controls.Add(this.Label5);
      this.frEF.Controls.Add(this.Label4);
      this.frEF.Location = new System.Drawing.Point(355, 157);
      this.frEF.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.frEF.Name = "frEF";
      this.frEF.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.frEF.Size = new System.Drawing.Size(332, 135);
      this.frEF.TabIndex = 2;
      this.frEF.TabStop = false;
      this.frEF.Text = "Municipality w/ Enterprise Fund";
      // 
      // txtEFInput_3
      // 
      this.txtEFInput_3.Location = new System.Drawing.Point(250, 60);
      this.txtEFInput_3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.txtEFInput_3.Name = "txtEFInput_3";
      this.txtEFInput_3.Size = new System.Drawing.Size(70, 23);
      this.txtEFInput_3.TabIndex = 3;
      this.txtEFInput_3.Tag = "F=EF_MaxAvgResidentialChargeTotal;";
      // 
      // txtEFInput_2
      // 
      this.txtEFInput_2.Location = new System.Drawing.Point(250, 23);
      this.txtEFInput_2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.txtEFInput_2.Name = "txtEFInput_2";
      this.txtEFInput_2.Size = new System.Drawing.Size(70, 23);
      this.txtEFInput_2.TabIndex = 1;
      this.txtEFInput_2.Tag = "F=EF_MaxAvgResidentialChargeIncrease;";
      // 
      // txtEFInput_4
      // 
      this.txtEFInput_4.Location = new System.Drawing.Point(250, 97);
      this.txtEFInput_4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.txtEFInput_4.Name = "txtEFInput_4";
      this.txtEFInput_4.Size = new System.Drawing.Size(70, 23);
      this.txtEFInput_4.TabIndex = 5;
      this.txtEFInput_4.Tag = "F=EF_MinWorkingCapital;";
      // 
      // Label6
      // 
      this.Label6.Location = new System.Drawing.Point(20, 93);
      this.Label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.Label6.Name = "Label6";
      this.Label6.Size = new System.Drawing.Size(224, 30);
      this.Label6.TabIndex = 4;
      this.Label6.Text = "Min Enterprise Fund working capital as % of anticipated expenses + net transfers" +
    ":";
      // 
      // Label5
      // 
      this.Label5.Location = new System.Drawing.Point(48, 19);
      this.Label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.Label5.Name = "Label5";
      this.Label5.Size = new System.Drawing.Size(194, 31);
      this.Label5.TabIndex = 0;
      this.Label5.Text = "Max avg residential charge increase as % of median household income:";
      // 
      // Label4
      // 
      this.Label4.Location = new System.Drawing.Point(28, 56);
      this.Label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.Label4.Name = "Label4";
      this.Label4.Size = new System.Drawing.Size(216, 30);
      this.Label4.TabIndex = 2;
      this.Label4.Text = "Max avg residential charge total as % of median household income:";
      // 
      // Frame2
      // 
      this.Frame2.Controls.Add(this.txtCOInput_2);
      this.Frame2.Controls.Add(this.txtCOInput_1);
      this.Frame2.Controls.Add(this.txtCOInput_0);
      this.Frame2.Controls.Add(this.txtCOInput_3);
      this.Frame2.Controls.Add(this.txtCOInput_4);
      this.Frame2.Controls.Add(this.Label13);
      this.Frame2.Controls.Add(this.Label12);
      this.Frame2.Controls.Add(this.Label11);
      this.Frame2.Controls.Add(this.Label10);
      this.Frame2.Controls.Add(this.Label1);
      this.Frame2.Location = new System.Drawing.Point(14, 14);
      this.Frame2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.Frame2.Name = "Frame2";
      this.Frame2.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.Frame2.Size = new System.Drawing.Size(673, 130);
      this.Frame2.TabIndex = 0;
      this.Frame2.TabStop = false;
      this.Frame2.Text = "Common";
      // 
      // txtCOInput_2
      // 
      this.txtCOInput_2.Location = new System.Drawing.Point(247, 99);
      this.txtCOInput_2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.txtCOInput_2.Name = "txtCOInput_2";
      this.txtCOInput_2.Size = new System.Drawing.Size(70, 23);
      this.txtCOInput_2.TabIndex = 6;
      this.txtCOInput_2.Tag = "F=CO_PenaltyPaymentSchedule;";
      // 
      // txtCOInput_1
      // 
      this.txtCOInput_1.Location = new System.Drawing.Point(247, 60);
      this.txtCOInput_1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.txtCOInput_1.Name = "txtCOInput_1";
      this.txtCOInput_1.Size = new System.Drawing.Size(70, 23);
      this.txtCOInput_1.TabIndex = 4;
      this.txtCOInput_1.Tag = "F=CO_SuperfundContributionNoteMaturity;";
      // 
      // txtCOInput_0
      // 
      this.txtCOInput_0.Location = new System.Drawing.Point(247, 23);
      this.txtCOInput_0.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.txtCOInput_0.Name = "txtCOInput_0";
      this.txtCOInput_0.Size = new System.Drawing.Size(70, 23);
      this.txtCOInput_0.TabIndex = 2;
      this.txtCOInput_0.Tag = "F=CO_ComplianceCostsBondMaturity;";
      // 
      // txtCOInput_3
      // 
      this.txtCOInput_3.Location = new System.Drawing.Point(591, 23);
      this.txtCOInput_3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.txtCOInput_3.Name = "txtCOInput_3";
      this.txtCOInput_3.Size = new System.Drawing.Size(70, 23);
      this.txtCOInput_3.TabIndex = 8;
      this.txtCOInput_3.Tag = "F=CO_InterestRate;";
      // 
      // txtCOInput_4
      // 
      this.txtCOInput_4.Location = new System.Drawing.Point(591, 60);
      this.txtCOInput_4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.txtCOInput_4.Name = "txtCOInput_4";
      this.txtCOInput_4.Size = new System.Drawing.Size(70, 23);
      this.txtCOInput_4.TabIndex = 10;
      this.txtCOInput_4.Tag = "F=CO_MinGFBalance;";
      // 
      // Label13
      // 
      this.Label13.Location = new System.Drawing.Point(67, 56);
      this.Label13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.Label13.Name = "Label13";
      this.Label13.Size = new System.Drawing.Size(172, 30);
      this.Label13.TabIndex = 3;
      this.Label13.Text = "Note maturity period for Superfund contribution [years]:";
      // 
      // Label12
      // 
      this.Label12.AutoSize = true;
      this.Label12.Location = new System.Drawing.Point(52, 102);
      this.Label12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.Label12.Name = "Label12";
      this.Label12.Size = new System.Drawing.Size(187, 15);
      this.Label12.TabIndex = 5;
      this.Label12.Text = "Penalty payment schedule [years]:";
      // 
      // Label11
      // 
      this.Label11.AutoSize = true;
      this.Label11.Location = new System.Drawing.Point(508, 26);
      this.Label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.Label11.Name = "Label11";
      this.Label11.Size = new System.Drawing.Size(75, 15);
      this.Label11.TabIndex = 7;
      this.Label11.Text = "Interest Rate:";
      // 
      // Label10
      // 
      this.Label10.Location = new System.Drawing.Point(364, 54);
      this.Label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.Label10.Name = "Label10";
      this.Label10.Size = new System.Drawing.Size(219, 34);
      this.Label10.TabIndex = 9;
      this.Label10.Text = "Min General Fund balance as % of anticipated expenditures + net transfers:";
      // 
      // Label1
      // 
      this.Label1.Location = new System.Drawing.Point(99, 19);
      this.Label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.Label1.Name = "Label1";
      this.Label1.Size = new System.Drawing.Size(140, 30);
      this.Label1.TabIndex = 1;
      this.Label1.Text = "Bond maturity period for compliance costs [years]:";
      // 
      // frGF
      // 
      this.frGF.Controls.Add(this.txtGFInput_1);
      this.frGF.Controls.Add(this.txtGFInput_2);
      this.frGF.Controls.Add(this.txtGFInput_0);
      this.frGF.Controls.Add(this.Label9);
      this.frGF.Controls.Add(this.Label8);
      this.frGF.Controls.Add(this.Label7);
      this.frGF.Location = new System.Drawing.Point(14, 157);
      this.frGF.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.frGF.Name = "frGF";
      this.frGF.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.frGF.Size = new System.Drawing.Size(328, 135);
      this.frGF.TabIndex = 1;
      this.frGF.TabStop = false;
      this.frGF.Text = "City/Town/Village";
      // 
      // txtGFInput_1
      // 
      this.txtGFInput_1.Location = new System.Drawing.Point(247, 60);
      this.txtGFInput_1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.txtGFInput_1.Name = "txtGFInput_1";
      this.txtGFInput_1.Size = new System.Drawing.Size(70, 23);
      this.txtGFInput_1.TabIndex = 3;
      this.txtGFInput_1.Tag = "F=GF_MaxONDPVRatio;";
      // 
      // txtGFInput_2
      // 
      this.txtGFInput_2.Location = new System.Drawing.Point(247, 97);
      this.txtGFInput_2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.txtGFInput_2.Name = "txtGFInput_2";
      this.txtGFInput_2.Size = new System.Drawing.Size(70, 23);
      this.txtGFInput_2.TabIndex = 5;
      this.txtGFInput_2.Tag = "F=GF_MaxPropertyTaxIncrease;";
      // 
      // txtGFInput_0
      // 
      this.txtGFInput_0.Location = new System.Drawing.Point(247, 23);
      this.txtGFInput_0.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.txtGFInput_0.Name = "txtGFInput_0";
      this.txtGFInput_0.Size = new System.Drawing.Size(70, 23);
      this.txtGFInput_0.TabIndex = 1;
      this.txtGFInput_0.Tag = "F=GF_MaxDebtServiceRatio;";
      // 
      // Label9
      // 
      this.Label9.Location = new System.Drawing.Point(36, 93);
      this.Label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.Label9.Name = "Label9";
      this.Label9.Size = new System.Drawing.Size(203, 30);
      this.Label9.TabIndex = 4;
      this.Label9.Text = "Max property tax increase on median home as % of median income:";
      // 
      // Label8
      // 
      this.Label8.AutoSize = true;
      this.Label8.Location = new System.Drawing.Point(113, 26);
      this.Label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.Label8.Name = "Label8";
      this.Label8.Size = new System.Drawing.Size(126, 15);
      this.Label8.TabIndex = 0;
      this.Label8.Text = "Max debt service ratio:";
      // 
      // Label7
      // 
      this.Label7.AutoSize = true;
      this.Label7.Location = new System.Drawing.Point(9, 63);
      this.Label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.Label7.Name = "Label7";
      this.Label7.Size = new System.Drawing.Size(230, 15);
      this.Label7.TabIndex = 2;
      this.Label7.Text = "Max overall-net-debt:property-value ratio:";
      // 
      // cmdCancel
      // 
      this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cmdCancel.Location = new System.Drawing.Point(611, 305);
      this.cmdCancel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.cmdCancel.Name = "cmdCancel";
      this.cmdCancel.Size = new System.Drawing.Size(76, 29);
      this.cmdCancel.TabIndex = 4;
      this.cmdCancel.Text = "Cancel";
      // 
      // cmdOK
      // 
      this.cmdOK.Location = new System.Drawing.Point(523, 305);
      this.cmdOK.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.cmdOK.Name = "cmdOK";
      this.cmdOK.Size = new System.Drawing.Size(76, 29);
      this.cmdOK.TabIndex = 3;
      this.cmdOK.Text = "OK";
      // 
      // frmOptions
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(702, 350);
      this.Controls.Add(this.frEF);
      this.Controls.Add(this.Frame2);
      this.Controls.Add(this.frGF);
      this.Controls.Add(this.cmdCancel);
      this.Controls.Add(this.cmdOK);
      this.ForeColor = System.Drawing.Color.Black;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmOptions";
      this.frEF.ResumeLayout(false);
      this.frEF.PerformLayout();
      this.Frame2.ResumeLayout(false);
      this.Frame2.PerformLayout();
      this.frGF.ResumeLayout(false);
      this.frGF.PerformLayout();
      this.ResumeLayout(false);
  }

  #endregion
}
