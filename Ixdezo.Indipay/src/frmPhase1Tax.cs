/*
 * Collects per-year applicant and spouse tax-form values in a spreadsheet grid and stores them in
 * the case's Phase 1 section. Columns right of the frozen split form an applicant block of
 * MAX_TAX_YEARS columns, followed by a spouse block. Each column's year is read from the header
 * row just above the first data row. WhichSection maps a column to its 1-based year index within
 * its block and to the tax form configured for that year. At load, columns with no form are
 * locked; selecting one unlocked cell shows a line reference computed through the "Read" sheet; OK
 * or Print rewrite the Phase 1 section from the grid.
 */
using System;
using System.Windows.Forms;

using Constants = Ixdezo.Common.Constants;
using Spreadsheet = Ixdezo.Common.Spreadsheet;

namespace Ixdezo.Indipay;

internal class frmPhase1Tax : Common.BaseInputForm
{
    public frmPhase1Tax(Common.IniTree colMain)
        : base(colMain, "2010", "Ph1", "B11", 2, 1)
    {
        InitializeComponent();
    }

    protected override void Load_FormCustom()
    {
        this.Text = _colMain[Constants.CASE_SEC]["Name"] + ": Phase 1 Data";
    }

    protected override void GetDefaultsCustom()
    {
        // The whole displayed input range: its column count bounds the scan and its row count sets
        // the bottom of each locked block.
        var input = _worksheet.Cells[ssInput.DisplayReference];

        // Lock sections with no title.

        for (int col = _windowInfo.SplitColumns;
             col < input.ColumnCount;
             col++)
        {
            WhichSection(col, out _, out string form);
            // A year with no configured form yields an empty or null form, so every data row in
            // that column is locked and selecting a cell there clears the line reference.
            if (string.IsNullOrEmpty(form))
                _worksheet
                    .Cells[_windowInfo.SplitRows, col, input.RowCount - 1, col]
                    .Locked = true;
        }

        Spreadsheet.PlaceCheckBoxesInInputSs(ssInput);
    }

    private void WhichSection(int col, out int yearIndex, out string form)
    {
        bool isApplicant = IsApplicantColumn(col);
        // Each block counts its years from 1. For example, with SplitColumns 2 and MAX_TAX_YEARS
        // 3, column 4 is applicant year 3 and column 5 is spouse year 1.
        yearIndex = isApplicant
                        ? col - _windowInfo.SplitColumns + 1
                        : col - _windowInfo.SplitColumns - Globals.MAX_TAX_YEARS + 1;
        // The header cell must hold a value, because it is converted with ToString.
        string year = _worksheet
                      .Cells[_windowInfo.SplitRows - 1, col]
                      .Value.ToString()
            ;

        form = (isApplicant ? Globals.TF_APPLICANT_FORM_STUB : Globals.TF_SPOUSE_FORM_STUB) + "_" + year;
        // Replaces the lookup key, such as stub_year, with the form name stored under it in the
        // tax-form section.
        form = _colMain[Globals.TAX_FORM_SEC][form];
    }

    private bool IsApplicantColumn(int col)
    {
        // Columns up to and including the last applicant year count as applicant; every column
        // after them is spouse.
        return col <= _windowInfo.SplitColumns + Globals.MAX_TAX_YEARS - 1;
    }

    private void ssInput_RangeSelectionChanged(object sender,
                                               SpreadsheetGear.Windows.Forms
                                                              .RangeSelectionChangedEventArgs e)
    {
        // A range of several cells, or a locked cell, has no single line reference, so the box is
        // emptied.
        if (e.RangeSelection.CellCount != 1L || e.RangeSelection.Locked)
            txtLineRef.Text = null;
        else
        {
            WhichSection(e.RangeSelection.Column,
                         out int yearIndex,
                         out string form);
            // All three inputs are written before Calculate so that B15 reflects this cell; the
            // row number is 1-based from the first data row.
            Spreadsheet.Instance["Read", "B12"] =
                (e.RangeSelection.Row + 1 - _windowInfo.SplitRows).ToString();
            Spreadsheet.Instance["Read", "B13"] =
                yearIndex.ToString();
            Spreadsheet.Instance["Read", "B14"] =
                form;
            Spreadsheet.Instance.Calculate();
            txtLineRef.Text =
                Spreadsheet.Instance["Read", "B15"];
        }
    }

    protected override bool cmdOK_ClickCustom()
    {
        var dataCol = new Common.IniTree();
        foreach (var inputCell in GetInputCells(true))
        {
            string applSpouse =
                IsApplicantColumn(inputCell.Column)
                    ? Globals.APPLICANT_STUB
                    : Globals.SPOUSE_STUB;
            // The key is stub, data row and header year, for example applicant stub_2_year for the
            // second data row.
            string name =
                $"{applSpouse}_{inputCell.Row - _windowInfo.SplitRows + 1}_{
                    _worksheet.Cells[_windowInfo.SplitRows - 1,
                                     inputCell.Column].Value}";
            dataCol.SetValue(name,
                             inputCell.Value);
        }

        // Remove then Add replaces the whole section, so keys from an earlier save that are no
        // longer produced do not survive.
        _colMain.Remove(Globals.PHASE1_SEC);
        _colMain.Add(Globals.PHASE1_SEC, dataCol);
        return true;
    }

    private void cmdPrint_Click(object sender, EventArgs e)
    {
        // Saves the grid first so the printed summary includes edits not yet confirmed with OK;
        // the return value is ignored.
        cmdOK_ClickCustom();

        var spec = new Common.OutputSpec
        {
            SummaryRegion = "B16",
            Title = _colMain[Constants.CASE_SEC]["Name"] +
                    Globals.PHASE1_TAX_SUMMARY_OUTPUT_TITLE,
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
    private System.Windows.Forms.TextBox txtLineRef;
    private System.Windows.Forms.Button cmdOK;
    private System.Windows.Forms.Button cmdCancel;
    private System.Windows.Forms.Label Label1;
    private SpreadsheetGear.Windows.Forms.WorkbookView ssInput;
    //Required by the Windows Form Designer;
    //It can be modified using the Windows Form Designer.  
    //Do not modify it using the code editor.

    [System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        var resources =
            new System.ComponentModel.ComponentResourceManager(
                typeof(frmPhase1Tax));
        cmdPrint = new System.Windows.Forms.Button();
        txtLineRef = new System.Windows.Forms.TextBox();
        cmdOK = new System.Windows.Forms.Button();
        cmdCancel = new System.Windows.Forms.Button();
        Label1 = new System.Windows.Forms.Label();
        ssInput = new SpreadsheetGear.Windows.Forms.WorkbookView();
        SuspendLayout();

        // cmdPrint
        cmdPrint.Location = new System.Drawing.Point(156, 312);
        cmdPrint.Name = "cmdPrint";
        cmdPrint.Size = new System.Drawing.Size(65, 25);
        cmdPrint.TabIndex = 3;
        cmdPrint.Text = "Print";
        cmdPrint.Click += cmdPrint_Click;

        // txtLineRef
        txtLineRef.Enabled = false;
        txtLineRef.Location = new System.Drawing.Point(12, 28);
        txtLineRef.MaxLength = 0;
        txtLineRef.Multiline = true;
        txtLineRef.Name = "txtLineRef";
        txtLineRef.Size = new System.Drawing.Size(517, 33);
        txtLineRef.TabIndex = 1;

        // cmdOK
        cmdOK.Location = new System.Drawing.Point(232, 312);
        cmdOK.Name = "cmdOK";
        cmdOK.Size = new System.Drawing.Size(65, 25);
        cmdOK.TabIndex = 4;
        cmdOK.Text = "OK";

        // cmdCancel
        cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        cmdCancel.Location = new System.Drawing.Point(308, 312);
        cmdCancel.Name = "cmdCancel";
        cmdCancel.Size = new System.Drawing.Size(65, 25);
        cmdCancel.TabIndex = 5;
        cmdCancel.Text = "Cancel";

        // Label1
        Label1.Location = new System.Drawing.Point(12, 12);
        Label1.Name = "Label1";
        Label1.Size = new System.Drawing.Size(76, 13);
        Label1.TabIndex = 0;
        Label1.Text = "Line Reference:";

        // ssInput
        ssInput.Location = new System.Drawing.Point(15, 68);
        ssInput.Name = "ssInput";
        ssInput.Size = new System.Drawing.Size(280, 160);
        ssInput.TabIndex = 2;
        ssInput.WorkbookSetState =
            resources.GetString("ssInput.WorkbookSetState");
        ssInput.RangeSelectionChanged +=
            ssInput_RangeSelectionChanged;

        // frmPhase1Tax
        AutoScaleDimensions = new System.Drawing.SizeF(6.0F,
                                                       13.0F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(542, 350);
        Controls.Add(ssInput);
        Controls.Add(cmdPrint);
        Controls.Add(txtLineRef);
        Controls.Add(cmdOK);
        Controls.Add(cmdCancel);
        Controls.Add(Label1);
        Name = "frmPhase1Tax";
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
