/*
 * Collects Phase 2 additional-information values from a spreadsheet grid and stores them as a
 * subsection of the case's Phase 2 section. Each input cell is saved under a key built from its
 * 1-based row and column, counted from the frozen split. Print saves first and then shows a
 * single-run summary of output region B38.
 */
using SpreadsheetGear.Windows.Forms;

using System;
using System.Windows.Forms;

using Constants = Ixdezo.Common.Constants;
using Spreadsheet = Ixdezo.Common.Spreadsheet;

namespace Ixdezo.Indipay;

internal class frmPhase2AdditionalInfo : Common.BaseInputForm
{
    public frmPhase2AdditionalInfo(Common.IniTree colMain)
        : base(colMain, "1010", "Data", "B32", 1, 1)
    {
        InitializeComponent();
    }

    protected override void Load_FormCustom()
    {
        this.Text = _colMain[Constants.CASE_SEC]["Name"] +
                    ": Phase 2 Additional Information";
    }

    protected override void GetDefaultsCustom()
    {
        Spreadsheet.PlaceCheckBoxesInInputSs(ssInput);
    }

    protected override bool cmdOK_ClickCustom()
    {
        var dataCol = new Common.IniTree();
        foreach (var inputCell in GetInputCells(true))
        {
            string name =
                $"{Globals.INPUT_STUB}_{inputCell.Row - _windowInfo.SplitRows + 1
                }_{inputCell.Column - _windowInfo.SplitColumns + 1}";
            dataCol.SetValue(name, inputCell.Value);
        }

        // The Phase 2 section must already exist in _colMain. Only this subsection is replaced, so
        // other Phase 2 data stays intact, while stale keys from an earlier save are dropped.
        _colMain[Globals.PHASE2_SEC]
           .Remove(Globals.PHASE2_ADDITIONAL_INFO_SEC);
        _colMain[Globals.PHASE2_SEC]
           .Add(Globals.PHASE2_ADDITIONAL_INFO_SEC,
                dataCol);
        return true;
    }

    private void cmdPrint_Click(object sender, EventArgs e)
    {
        // Saves the grid first so the summary reflects the current input rather than the last OK;
        // the return value is ignored.
        cmdOK_ClickCustom();

        var spec = new Common.OutputSpec
        {
            SummaryRegion = "B38",
            Title = _colMain[Constants.CASE_SEC]["Name"] +
                    Globals.PHASE2_ADDITIONAL_INFO_SUMMARY_OUTPUT_TITLE,
            HelpTopicId = HelpTopicId,
            SingleRun = true,
            HideGridLines = true
        };
        // The output form is disposed once its modal dialog closes.
        using var oFrmOutput = new Common.frmOutput(_colMain, [spec]);
        oFrmOutput.ShowDialog(this);
    }

    #region Windows Form Designer generated code

    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private System.Windows.Forms.Button cmdPrint;
    private System.Windows.Forms.Button cmdOK;
    private System.Windows.Forms.Button cmdCancel;
    private WorkbookView ssInput;
    //Required by the Windows Form Designer;
    //It can be modified using the Windows Form Designer.  
    //Do not modify it using the code editor.

    [System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent()
    {
        var resources =
            new System.ComponentModel.ComponentResourceManager(
                typeof(frmPhase2AdditionalInfo));
        cmdPrint = new System.Windows.Forms.Button();
        cmdOK = new System.Windows.Forms.Button();
        cmdCancel = new System.Windows.Forms.Button();
        ssInput = new WorkbookView();
        SuspendLayout();

        // cmdPrint
        cmdPrint.Location = new System.Drawing.Point(156, 252);
        cmdPrint.Name = "cmdPrint";
        cmdPrint.Size = new System.Drawing.Size(65, 25);
        cmdPrint.TabIndex = 1;
        cmdPrint.Text = "Print";
        cmdPrint.Click += cmdPrint_Click;

        // cmdOK
        cmdOK.Location = new System.Drawing.Point(232, 252);
        cmdOK.Name = "cmdOK";
        cmdOK.Size = new System.Drawing.Size(65, 25);
        cmdOK.TabIndex = 2;
        cmdOK.Text = "OK";

        // cmdCancel
        cmdCancel.Location = new System.Drawing.Point(308, 252);
        cmdCancel.Name = "cmdCancel";
        cmdCancel.Size = new System.Drawing.Size(65, 25);
        cmdCancel.TabIndex = 3;
        cmdCancel.Text = "Cancel";

        // ssInput
        ssInput.Location = new System.Drawing.Point(13, 13);
        ssInput.Name = "ssInput";
        ssInput.Size = new System.Drawing.Size(280, 160);
        ssInput.TabIndex = 0;
        ssInput.WorkbookSetState =
            resources.GetString("ssInput.WorkbookSetState");

        // frmPhase2AdditionalInfo
        AutoScaleDimensions = new System.Drawing.SizeF(6.0F,
                                                       13.0F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(542, 291);
        Controls.Add(ssInput);
        Controls.Add(cmdPrint);
        Controls.Add(cmdOK);
        Controls.Add(cmdCancel);
        Name = "frmPhase2AdditionalInfo";
        ResumeLayout(false);
    }

    #endregion
}
