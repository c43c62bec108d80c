/*
 * Shows a spreadsheet grid for tax return data, saves its input cells into the case tree and
 * prints a summary of them. Loading sets the title from the firm name and shows the case scale in
 * a disabled box. Selecting one unlocked cell looks up its line reference through the "Read" sheet
 * of the shared Spreadsheet instance. Saving rebuilds the tax section from the input cells the
 * base form returns, and Print runs that same save before it opens an output dialog.
 */
using Ixdezo.Common;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Ixdezo.Abel;

internal class frmTaxData : BaseInputForm
{
    private Button cmdPrint;

    private TextBox txtLineRef;

    private Button cmdOK;

    private Button cmdCancel;

    private MaskedTextBox txtScale;

    private Label Label1;

    private Label Label5;

    private SpreadsheetGear.Windows.Forms.WorkbookView ssInput;

    private IContainer components = null;

    public frmTaxData(IniTree colMain)
        : base(colMain, "1060", "Fin", "B9", 1, 1)
    {
        InitializeComponent();
    }

    protected override void Load_FormCustom()
    {
        // Both values come from the case section, and txtScale is disabled in InitializeComponent,
        // so the scale is for display only.
        Text = _colMain[Constants.CASE_SEC]["Firm_Name"] + ": Tax Return Data";
        txtScale.Text = _colMain[Constants.CASE_SEC]["Scale"];
    }

    private void ssInput_RangeSelectionChanged(object sender, SpreadsheetGear.Windows.Forms.RangeSelectionChangedEventArgs e)
    {
        // Only a single unlocked cell gets a line reference; ranges and locked cells clear the
        // box.
        if (e.RangeSelection.CellCount == 1 && !e.RangeSelection.Locked)
        {
            // Row and column go into B15 and B16; Calculate must run before B17, the line
            // reference, is read.
            Spreadsheet.Instance["Read", "B15"] = e.RangeSelection.Row.ToString();
            Spreadsheet.Instance["Read", "B16"] = e.RangeSelection.Column.ToString();
            Spreadsheet.Instance.Calculate();
            txtLineRef.Text = Spreadsheet.Instance["Read", "B17"];
        }
        else
        {
            // Setting Text to null leaves the box empty.
            txtLineRef.Text = null;
        }
    }

    protected override bool cmdOK_ClickCustom()
    {
        // The section written below holds only the current grid's cells, because this tree starts
        // empty.
        IniTree iniTree = new IniTree();
        foreach (InputCell inputCell in base.GetInputCells(true))
        {
            // Key is the row plus the column's row-0 header, e.g. row 5 under "Sales" gives
            // "Tax_5_Sales".
            string key = Globals.TAX_STUB + "_" + inputCell.Row + "_" + _worksheet.Cells[0, inputCell.Column].Value;
            iniTree.SetValue(key, inputCell.Value!);
        }
        // Remove then Add replaces the whole section, leaving no keys from earlier saves.
        _colMain.Remove(Globals.TAX_SEC);
        _colMain.Add(Globals.TAX_SEC, iniTree);
        // There is no failure path here, so the method always reports success.
        return true;
    }

    private void cmdPrint_Click(object sender, EventArgs e)
    {
        // Saves first so the summary matches the grid, even if the dialog is cancelled afterwards.
        cmdOK_ClickCustom();
        // frmOutput receives this one-element array, with SingleRun set and grid lines hidden.
        OutputSpec[] outputSpecs = new OutputSpec[1];
        outputSpecs[0].SummaryRegion = "B8";
        outputSpecs[0].Title = _colMain[Constants.CASE_SEC]["Firm_Name"] + Globals.TAX_DATA_SUMMARY_OUTPUT_TITLE;
        outputSpecs[0].HelpTopicId = base.HelpTopicId;
        outputSpecs[0].SingleRun = true;
        outputSpecs[0].HideGridLines = true;
        // The using block disposes the output form once its modal dialog closes.
        using (frmOutput frm = new frmOutput(_colMain, outputSpecs, 0, null))
        {
            frm.ShowDialog(this);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// cmdCancel closes the dialog with DialogResult.Cancel, and the grid's workbook is loaded from
    /// the form's resources.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTaxData));
        this.cmdPrint = new System.Windows.Forms.Button();
        this.txtLineRef = new System.Windows.Forms.TextBox();
        this.cmdOK = new System.Windows.Forms.Button();
        this.cmdCancel = new System.Windows.Forms.Button();
        this.txtScale = new System.Windows.Forms.MaskedTextBox();
        this.Label1 = new System.Windows.Forms.Label();
        this.Label5 = new System.Windows.Forms.Label();
        this.ssInput = new SpreadsheetGear.Windows.Forms.WorkbookView();
        SuspendLayout();
        cmdPrint.Location = new System.Drawing.Point(156, 312);
        cmdPrint.Name = "cmdPrint";
        cmdPrint.Size = new System.Drawing.Size(65, 25);
        cmdPrint.TabIndex = 5;
        cmdPrint.Text = "Print";
        cmdPrint.Click += new System.EventHandler(cmdPrint_Click);
        txtLineRef.Enabled = false;
        txtLineRef.Location = new System.Drawing.Point(100, 28);
        txtLineRef.MaxLength = 0;
        txtLineRef.Multiline = true;
        txtLineRef.Name = "txtLineRef";
        txtLineRef.Size = new System.Drawing.Size(517, 33);
        txtLineRef.TabIndex = 3;
        cmdOK.Location = new System.Drawing.Point(232, 312);
        cmdOK.Name = "cmdOK";
        cmdOK.Size = new System.Drawing.Size(65, 25);
        cmdOK.TabIndex = 6;
        cmdOK.Text = "OK";
        cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        cmdCancel.Location = new System.Drawing.Point(308, 312);
        cmdCancel.Name = "cmdCancel";
        cmdCancel.Size = new System.Drawing.Size(65, 25);
        cmdCancel.TabIndex = 7;
        cmdCancel.Text = "Cancel";
        txtScale.Enabled = false;
        txtScale.Location = new System.Drawing.Point(12, 28);
        txtScale.Name = "txtScale";
        txtScale.Size = new System.Drawing.Size(77, 20);
        txtScale.TabIndex = 1;
        Label1.Location = new System.Drawing.Point(100, 12);
        Label1.Name = "Label1";
        Label1.Size = new System.Drawing.Size(76, 13);
        Label1.TabIndex = 2;
        Label1.Text = "Line Reference:";
        Label5.Location = new System.Drawing.Point(12, 12);
        Label5.Name = "Label5";
        Label5.Size = new System.Drawing.Size(53, 13);
        Label5.TabIndex = 0;
        Label5.Text = "Data Entry:";
        ssInput.Location = new System.Drawing.Point(12, 67);
        ssInput.Name = "ssInput";
        ssInput.Size = new System.Drawing.Size(274, 171);
        ssInput.TabIndex = 4;
        ssInput.WorkbookSetState = resources.GetString("ssInput.WorkbookSetState");
        ssInput.RangeSelectionChanged += new SpreadsheetGear.Windows.Forms.RangeSelectionChangedEventHandler(ssInput_RangeSelectionChanged);
        base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(630, 350);
        Controls.Add(ssInput);
        Controls.Add(cmdPrint);
        Controls.Add(txtLineRef);
        Controls.Add(cmdOK);
        Controls.Add(cmdCancel);
        Controls.Add(txtScale);
        Controls.Add(Label1);
        Controls.Add(Label5);
        Name = "frmTaxData";
        ResumeLayout(false);
        PerformLayout();
    }
}
