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
        ((Form)(object)this).Text = _colMain[Constants.CASE_SEC]["Firm_Name"] + ": Tax Return Data";
        ((Control)txtScale).Text = _colMain[Constants.CASE_SEC]["Scale"];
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
            ((Control)txtLineRef).Text = Spreadsheet.Instance["Read", "B17"];
        }
        else
        {
            ((Control)txtLineRef).Text = null;
        }
    }

    protected override bool cmdOK_ClickCustom()
    {
        IniTree iniTree = new IniTree();
        foreach (InputCell inputCell in base.GetInputCells(true))
        {
            // Key is the row plus the column's row-0 header, e.g. row 5 under "Sales" gives
            // "Tax_5_Sales".
            string key = "Tax" + "_" + inputCell.Row + "_" + _worksheet.Cells[0, inputCell.Column].Value;
            iniTree.SetValue(key, inputCell.Value!);
        }
        // Remove then Add replaces the whole section, leaving no keys from earlier saves.
        _colMain.Remove(Globals.TAX_SEC);
        _colMain.Add(Globals.TAX_SEC, iniTree);
        return true;
    }

    private void cmdPrint_Click(object sender, EventArgs e)
    {
        // Saves first so the summary matches the grid, even if the dialog is cancelled afterwards.
        cmdOK_ClickCustom();
        OutputSpec[] array = new OutputSpec[1];
        array[0].SummaryRegion = "B8";
        array[0].Title = _colMain[Constants.CASE_SEC]["Firm_Name"] + ": Tax Return Data Summary";
        array[0].HelpTopicId = base.HelpTopicId;
        array[0].SingleRun = true;
        array[0].HideGridLines = true;
        using (frmOutput frmOutput = new frmOutput(_colMain, array, 0, null))
        {
            ((Form)frmOutput).ShowDialog((IWin32Window)this);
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
        ((Control)this).SuspendLayout();
        ((Control)cmdPrint).Location = new System.Drawing.Point(156, 312);
        ((Control)cmdPrint).Name = "cmdPrint";
        ((Control)cmdPrint).Size = new System.Drawing.Size(65, 25);
        ((Control)cmdPrint).TabIndex = 5;
        ((Control)cmdPrint).Text = "Print";
        ((Control)cmdPrint).Click += new System.EventHandler(cmdPrint_Click);
        ((Control)txtLineRef).Enabled = false;
        ((Control)txtLineRef).Location = new System.Drawing.Point(100, 28);
        ((TextBoxBase)txtLineRef).MaxLength = 0;
        ((TextBoxBase)txtLineRef).Multiline = true;
        ((Control)txtLineRef).Name = "txtLineRef";
        ((Control)txtLineRef).Size = new System.Drawing.Size(517, 33);
        ((Control)txtLineRef).TabIndex = 3;
        ((Control)cmdOK).Location = new System.Drawing.Point(232, 312);
        ((Control)cmdOK).Name = "cmdOK";
        ((Control)cmdOK).Size = new System.Drawing.Size(65, 25);
        ((Control)cmdOK).TabIndex = 6;
        ((Control)cmdOK).Text = "OK";
        cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        ((Control)cmdCancel).Location = new System.Drawing.Point(308, 312);
        ((Control)cmdCancel).Name = "cmdCancel";
        ((Control)cmdCancel).Size = new System.Drawing.Size(65, 25);
        ((Control)cmdCancel).TabIndex = 7;
        ((Control)cmdCancel).Text = "Cancel";
        ((Control)txtScale).Enabled = false;
        ((Control)txtScale).Location = new System.Drawing.Point(12, 28);
        ((Control)txtScale).Name = "txtScale";
        ((Control)txtScale).Size = new System.Drawing.Size(77, 20);
        ((Control)txtScale).TabIndex = 1;
        ((Control)Label1).Location = new System.Drawing.Point(100, 12);
        ((Control)Label1).Name = "Label1";
        ((Control)Label1).Size = new System.Drawing.Size(76, 13);
        ((Control)Label1).TabIndex = 2;
        ((Control)Label1).Text = "Line Reference:";
        ((Control)Label5).Location = new System.Drawing.Point(12, 12);
        ((Control)Label5).Name = "Label5";
        ((Control)Label5).Size = new System.Drawing.Size(53, 13);
        ((Control)Label5).TabIndex = 0;
        ((Control)Label5).Text = "Data Entry:";
        ((Control)ssInput).Location = new System.Drawing.Point(12, 67);
        ((Control)ssInput).Name = "ssInput";
        ((Control)ssInput).Size = new System.Drawing.Size(274, 171);
        ((Control)ssInput).TabIndex = 4;
        ssInput.WorkbookSetState = resources.GetString("ssInput.WorkbookSetState");
        ssInput.RangeSelectionChanged += new SpreadsheetGear.Windows.Forms.RangeSelectionChangedEventHandler(ssInput_RangeSelectionChanged);
        base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        ((Form)this).ClientSize = new System.Drawing.Size(630, 350);
        ((Control)this).Controls.Add((Control)(object)ssInput);
        ((Control)this).Controls.Add((Control)(object)cmdPrint);
        ((Control)this).Controls.Add((Control)(object)txtLineRef);
        ((Control)this).Controls.Add((Control)(object)cmdOK);
        ((Control)this).Controls.Add((Control)(object)cmdCancel);
        ((Control)this).Controls.Add((Control)(object)txtScale);
        ((Control)this).Controls.Add((Control)(object)Label1);
        ((Control)this).Controls.Add((Control)(object)Label5);
        ((Control)this).Name = "frmTaxData";
        ((Control)this).ResumeLayout(false);
        ((Control)this).PerformLayout();
    }
}
