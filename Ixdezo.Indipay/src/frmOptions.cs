/*
 * Dialog for one run's seven optional inputs. The constructor binds the base form to that run's
 * options section and sets each box's input type and range. The cash-flow years box gets a 1–50
 * range for a retired case and a 1–5 integer range otherwise. Load_FormCustom titles the dialog,
 * enables the retiree inflation box only for a retired case, and loads the run into the shared
 * spreadsheet. It then uses the sheet's Options cells as each box's default.
 */
using System.Drawing;
using System.Windows.Forms;

using Constants = Ixdezo.Common.Constants;

namespace Ixdezo.Indipay;

/// <summary>
/// Options dialog for a single run. The base form binds it to that run's options section and passes
/// "1080".
/// </summary>
internal class frmOptions : Common.BaseForm
{
    /// <summary>
    /// Run name, used both to find this run's section and to build the dialog title.
    /// </summary>
    private readonly string _run;

    /// <summary>
    /// frmRun passes a clone of the tree, so edits made here reach the real tree only when that
    /// caller copies the options section back on OK.
    /// </summary>
    public frmOptions(Common.IniTree colMain, string run)
        : base(colMain, colMain[Constants.RUNS_SEC][(Common.Section)run][Globals.OPTIONS_SEC], "1080")
    {
        _run = run;
        // This call creates the text boxes, so it must come before the SetInputType calls below,
        // which would otherwise receive null controls.
        InitializeComponent();

        // Set any special masks and input limits.

        Common.Util.SetInputType(txtInput_0, Common.ControlType.RealBox, 0.01m, 0.3m);
        // Unlike txtInput_0, whose lower bound is 0.01, this box accepts zero.
        Common.Util.SetInputType(txtInput_1, Common.ControlType.RealBox, 0m, 0.3m);
        Common.Util.SetInputType(txtInput_2, Common.ControlType.RangeBox, 0.1m, 0.9m);

        // The same "Retired" flag also decides in Load_FormCustom whether txtInput_6 is enabled,
        // so the two checks must stay in step.
        bool inRetirementModel = _colMain[Constants.CASE_SEC]["Retired"] == "1";
        if (inRetirementModel)
        {
            // A retirement case allows cash-flow years from 1 to 50. Any other case allows only an
            // integer from 1 to 5.
            Common.Util.SetInputType(txtInput_3, Common.ControlType.RangeBox, 1m, 50m);
        }
        else
        {
            Common.Util.SetInputType(txtInput_3, Common.ControlType.IntegerBox, 1, 5);
        }

        Common.Util.SetInputType(txtInput_4, Common.ControlType.RealBox, 0m, 0.5m);
        Common.Util.SetInputType(txtInput_5, Common.ControlType.RealBox, 0.01m, 1m);
        Common.Util.SetInputType(txtInput_6, Common.ControlType.RealBox, 0m, 0.3m);
    }

    /// <summary>
    /// The defaults are read right after LoadSS fills and recalculates the sheet for this run, so
    /// they reflect the case and run data as loaded. Passing false keeps the run's stored options
    /// out of that load.
    /// </summary>
    protected override void Load_FormCustom()
    {
        this.Text = _run + ": Optional Inputs";

        // The retiree living-expense inflation field is active only for retired cases. When it is
        // disabled it gets no default.
        txtInput_6.Enabled = _colMain[Constants.CASE_SEC]["Retired"] == "1";

        // Load up a spreadsheet with defaults.

        Common.Spreadsheet.LoadSS(_colMain, _run, false);
        // Options B2 to B8 map in order to txtInput_0 to txtInput_6. On screen, txtInput_6 sits
        // second and is reached by tab stop 5, so index order is not screen order.
        Common.Util.SetDefault(txtInput_0, Common.Spreadsheet.Instance["Options", "B2"]);
        Common.Util.SetDefault(txtInput_1, Common.Spreadsheet.Instance["Options", "B3"]);
        Common.Util.SetDefault(txtInput_2, Common.Spreadsheet.Instance["Options", "B4"]);
        Common.Util.SetDefault(txtInput_3, Common.Spreadsheet.Instance["Options", "B5"]);
        Common.Util.SetDefault(txtInput_4, Common.Spreadsheet.Instance["Options", "B6"]);
        Common.Util.SetDefault(txtInput_5, Common.Spreadsheet.Instance["Options", "B7"]);
        if (txtInput_6.Enabled)
            Common.Util.SetDefault(txtInput_6, Common.Spreadsheet.Instance["Options", "B8"]);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// InitializeComponent never assigns this container, so it stays null and the check in Dispose
    /// skips it.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private System.Windows.Forms.Button cmdCancel;
    private System.Windows.Forms.Button cmdOK;
    /// <summary>
    /// These boxes are declared with 4 before 3. The numeric suffix, not declaration order, matches
    /// each box to its Options cell.
    /// </summary>
    private System.Windows.Forms.MaskedTextBox txtInput_0;
    private System.Windows.Forms.MaskedTextBox txtInput_1;
    private System.Windows.Forms.MaskedTextBox txtInput_2;
    private System.Windows.Forms.MaskedTextBox txtInput_4;
    private System.Windows.Forms.MaskedTextBox txtInput_3;
    private System.Windows.Forms.MaskedTextBox txtInput_5;
    private System.Windows.Forms.MaskedTextBox txtInput_6;
    private System.Windows.Forms.Label Label3;
    private System.Windows.Forms.Label Label11;
    private System.Windows.Forms.Label Label1;
    private System.Windows.Forms.Label Label2;
    private System.Windows.Forms.Label Label4;
    private System.Windows.Forms.Label Label5;
    private System.Windows.Forms.Label Label6;
    //Required by the Windows Form Designer;
    //It can be modified using the Windows Form Designer.  
    //Do not modify it using the code editor.

    [System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent()
    {
        this.cmdCancel = new System.Windows.Forms.Button();
        this.cmdOK = new System.Windows.Forms.Button();
        this.txtInput_0 = new System.Windows.Forms.MaskedTextBox();
        this.txtInput_1 = new System.Windows.Forms.MaskedTextBox();
        this.txtInput_2 = new System.Windows.Forms.MaskedTextBox();
        this.txtInput_4 = new System.Windows.Forms.MaskedTextBox();
        this.txtInput_3 = new System.Windows.Forms.MaskedTextBox();
        this.txtInput_5 = new System.Windows.Forms.MaskedTextBox();
        this.txtInput_6 = new System.Windows.Forms.MaskedTextBox();
        this.Label3 = new System.Windows.Forms.Label();
        this.Label11 = new System.Windows.Forms.Label();
        this.Label1 = new System.Windows.Forms.Label();
        this.Label2 = new System.Windows.Forms.Label();
        this.Label4 = new System.Windows.Forms.Label();
        this.Label5 = new System.Windows.Forms.Label();
        this.Label6 = new System.Windows.Forms.Label();
        this.SuspendLayout();
        //
        //cmdCancel
        //
        this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cmdCancel.Location = new System.Drawing.Point(271, 272);
        this.cmdCancel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.cmdCancel.Name = "cmdCancel";
        this.cmdCancel.Size = new System.Drawing.Size(76, 29);
        this.cmdCancel.TabIndex = 15;
        this.cmdCancel.Text = "Cancel";
        //
        //cmdOK
        //
        this.cmdOK.Location = new System.Drawing.Point(182, 272);
        this.cmdOK.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.cmdOK.Name = "cmdOK";
        this.cmdOK.Size = new System.Drawing.Size(76, 29);
        this.cmdOK.TabIndex = 14;
        this.cmdOK.Text = "OK";
        //
        //txtInput_0
        //
        this.txtInput_0.Location = new System.Drawing.Point(275, 14);
        this.txtInput_0.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.txtInput_0.Name = "txtInput_0";
        this.txtInput_0.Size = new System.Drawing.Size(70, 23);
        this.txtInput_0.TabIndex = 1;
        this.txtInput_0.Tag = "F=LoanRate;";
        //
        //txtInput_1
        //
        this.txtInput_1.Location = new System.Drawing.Point(275, 51);
        this.txtInput_1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.txtInput_1.Name = "txtInput_1";
        this.txtInput_1.Size = new System.Drawing.Size(70, 23);
        this.txtInput_1.TabIndex = 3;
        this.txtInput_1.Tag = "F=ReturnInterestAssets;";
        //
        //txtInput_2
        //
        this.txtInput_2.Location = new System.Drawing.Point(275, 125);
        this.txtInput_2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.txtInput_2.Name = "txtInput_2";
        this.txtInput_2.Size = new System.Drawing.Size(70, 23);
        this.txtInput_2.TabIndex = 7;
        this.txtInput_2.Tag = "F=SmoothingConstant;";
        //
        //txtInput_4
        //
        this.txtInput_4.Location = new System.Drawing.Point(275, 198);
        this.txtInput_4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.txtInput_4.Name = "txtInput_4";
        this.txtInput_4.Size = new System.Drawing.Size(70, 23);
        this.txtInput_4.TabIndex = 11;
        this.txtInput_4.Tag = "F=ContingencyAlowance;";
        //
        //txtInput_3
        //
        this.txtInput_3.Location = new System.Drawing.Point(275, 162);
        this.txtInput_3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.txtInput_3.Name = "txtInput_3";
        this.txtInput_3.Size = new System.Drawing.Size(70, 23);
        this.txtInput_3.TabIndex = 9;
        this.txtInput_3.Tag = "F=CashFlowYears;";
        //
        //txtInput_5
        //
        this.txtInput_5.Location = new System.Drawing.Point(275, 235);
        this.txtInput_5.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.txtInput_5.Name = "txtInput_5";
        this.txtInput_5.Size = new System.Drawing.Size(70, 23);
        this.txtInput_5.TabIndex = 13;
        this.txtInput_5.Tag = "F=MaxDebtPaymentPerIncome;";
        //
        //txtInput_6
        //
        this.txtInput_6.Location = new System.Drawing.Point(274, 88);
        this.txtInput_6.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.txtInput_6.Name = "txtInput_6";
        this.txtInput_6.Size = new System.Drawing.Size(70, 23);
        this.txtInput_6.TabIndex = 5;
        this.txtInput_6.Tag = "F=InflationRetireeLivingExpenses;";
        //
        //Label3
        //
        this.Label3.AutoSize = true;
        this.Label3.Location = new System.Drawing.Point(21, 92);
        this.Label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.Label3.Name = "Label3";
        this.Label3.Size = new System.Drawing.Size(251, 15);
        this.Label3.TabIndex = 4;
        this.Label3.Text = "Inflation Rate for Retiree Living Expenses Only:";
        this.Label3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        //
        //Label11
        //
        this.Label11.AutoSize = true;
        this.Label11.Location = new System.Drawing.Point(40, 240);
        this.Label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.Label11.Name = "Label11";
        this.Label11.Size = new System.Drawing.Size(232, 15);
        this.Label11.TabIndex = 12;
        this.Label11.Text = "Maximum Debt Payments as % of Income:";
        this.Label11.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        //
        //Label1
        //
        this.Label1.AutoSize = true;
        this.Label1.Location = new System.Drawing.Point(112, 18);
        this.Label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.Label1.Name = "Label1";
        this.Label1.Size = new System.Drawing.Size(160, 15);
        this.Label1.TabIndex = 0;
        this.Label1.Text = "Interest Rate for Discounting:";
        this.Label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        //
        //Label2
        //
        this.Label2.AutoSize = true;
        this.Label2.Location = new System.Drawing.Point(193, 55);
        this.Label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.Label2.Name = "Label2";
        this.Label2.Size = new System.Drawing.Size(80, 15);
        this.Label2.TabIndex = 2;
        this.Label2.Text = "Inflation Rate:";
        this.Label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        //
        //Label4
        //
        this.Label4.AutoSize = true;
        this.Label4.Location = new System.Drawing.Point(50, 130);
        this.Label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.Label4.Name = "Label4";
        this.Label4.Size = new System.Drawing.Size(222, 15);
        this.Label4.TabIndex = 6;
        this.Label4.Text = "Weighted-Average Smoothing Constant:";
        this.Label4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        //
        //Label5
        //
        this.Label5.AutoSize = true;
        this.Label5.Location = new System.Drawing.Point(136, 203);
        this.Label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.Label5.Name = "Label5";
        this.Label5.Size = new System.Drawing.Size(136, 15);
        this.Label5.TabIndex = 10;
        this.Label5.Text = "Contingency Allowance:";
        this.Label5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        //
        //Label6
        //
        this.Label6.AutoSize = true;
        this.Label6.Location = new System.Drawing.Point(28, 166);
        this.Label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.Label6.Name = "Label6";
        this.Label6.Size = new System.Drawing.Size(244, 15);
        this.Label6.TabIndex = 8;
        this.Label6.Text = "No. of Years of Considered Future Cash Flow:";
        this.Label6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        //
        //frmOptions
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(7.0f, 15.0f);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(362, 315);
        this.Controls.Add(this.cmdCancel);
        this.Controls.Add(this.cmdOK);
        this.Controls.Add(this.txtInput_0);
        this.Controls.Add(this.txtInput_1);
        this.Controls.Add(this.txtInput_2);
        this.Controls.Add(this.txtInput_4);
        this.Controls.Add(this.txtInput_3);
        this.Controls.Add(this.txtInput_5);
        this.Controls.Add(this.txtInput_6);
        this.Controls.Add(this.Label3);
        this.Controls.Add(this.Label11);
        this.Controls.Add(this.Label1);
        this.Controls.Add(this.Label2);
        this.Controls.Add(this.Label4);
        this.Controls.Add(this.Label5);
        this.Controls.Add(this.Label6);
        this.ForeColor = Color.Black;
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
        this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "frmOptions";
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion
}
