/*
 * Edits the Phase 2 tax return grid, whose columns run first through the applicant's tax years and
 * then the spouse's, with a year in the header row above the inputs. WhichSection maps a column to
 * its spouse, year index and the recorded form for that year. GetDefaultsCustom uses that mapping
 * to lock columns with no recorded form. The selection handler uses it to look up a line reference
 * through the shared calculation workbook. OK saves each cell under a spouse-and-year key in the
 * Phase 2 section, and Print saves and then shows a summary.
 */
using Ixdezo.Common;
using SpreadsheetGear.Windows.Forms;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Ixdezo.Indipay
{
    internal class frmPhase2Tax : Ixdezo.Common.BaseInputForm
    {

        #region  Form Controls and Support  ==================================================================

        private Button cmdPrint;
        private TextBox txtLineRef;
        private Button cmdOK;
        private Button cmdCancel;
        private Label Label1;
        private SpreadsheetGear.Windows.Forms.WorkbookView ssInput;
        private System.ComponentModel.IContainer components = null;

        public frmPhase2Tax(IniTree colMain) : base(colMain, "2030", "Ph2Tax", "B18", 2, 1) 
        {
            // This constructor is required by the designer.
            InitializeComponent();
        }

        // This routine is called by the base form after it loads.  Fill in any custom load actions here.
        protected override void Load_FormCustom()
        {
            this.Text = _colMain[Constants.CASE_SEC]["Name"] + ": Phase 2 Tax Return";
        }

        #endregion

        #region  Defaults  ===================================================================================
        // This routine is called by the base form after it gets defaults.
        // Do any custom default actions here.
        protected override void GetDefaultsCustom()
        {
            // Lock certain cells.
            var rngUsed = _worksheet.Cells[ssInput.DisplayReference];
            // The loop covers every column from the split to the last column of the displayed
            // range, applicant and spouse alike.
            for (int colIndex = _windowInfo.SplitColumns; colIndex < rngUsed.ColumnCount; colIndex += 1)
            {
                WhichSection(colIndex, out _, out string strForm);
                // A column whose year has no recorded form gets all of its input rows locked.
                // Those cells also produce no line reference, because the selection handler skips
                // locked cells.
                if (string.IsNullOrEmpty(strForm)) 
                {
                    _worksheet.Cells[_windowInfo.SplitRows, colIndex, rngUsed.RowCount - 1, colIndex].Locked = true;
                }
            }

            // Set checkboxes.
            Spreadsheet.PlaceCheckBoxesInInputSs(ssInput);
        }

        // Given column number, return which spouse and year.
        private void WhichSection(int col, out int yearIndex, out string form)
        {
            // First determine spouse.
            bool blnApplicant = IsApplicantColumn(col);
            // Now figure out year
            yearIndex = blnApplicant ? col - _windowInfo.SplitColumns + 1 : col - _windowInfo.SplitColumns - Globals.MAX_TAX_YEARS + 1;
            // Now what form was used.
            var strYear = _worksheet.Cells[_windowInfo.SplitRows - 1, col].Value.ToString();
            // The lookup key pairs the spouse's form stub with the header year. The value found
            // under it in the tax form section replaces the key itself, so form ends up as the
            // form name, or null or empty when none is recorded.
            form = (blnApplicant ? Globals.TF_APPLICANT_FORM_STUB : Globals.TF_SPOUSE_FORM_STUB) + $"_{strYear}";
            form = _colMain[Globals.TAX_FORM_SEC][form];
        }

        // Return True if particular column refers to applicant section and False if it refers to the spouse section.
        private bool IsApplicantColumn(int col)
        {
            // Applicant columns are the first MAX_TAX_YEARS columns after the split. With
            // SplitColumns 1 and MAX_TAX_YEARS 3, columns 1 to 3 are the applicant's, each with
            // year index 1 to 3, and column 4 is the spouse's first year, giving year index 4 - 1
            // - 3 + 1 = 1.
            return (col <= _windowInfo.SplitColumns + Globals.MAX_TAX_YEARS - 1);
        }
        #endregion

        #region Events from Controls ==========================================================================

        // This event is triggered when the user changes the spreadsheet's selection on the worksheet.
        private void ssInput_RangeSelectionChanged(object sender, RangeSelectionChangedEventArgs e)
        {
            // Only a single unlocked cell has one line, year and form to describe; any other
            // selection clears the reference box.
            if ((e.RangeSelection.CellCount == 1) && (e.RangeSelection.Locked == false))
            {
                WhichSection(e.RangeSelection.Column, out int yearIndex, out string strForm);
                // The row is passed 1-based from the first input row, so the row at SplitRows
                // becomes "1".
                Spreadsheet.Instance["Read", "B19"] = (e.RangeSelection.Row + 1 - _windowInfo.SplitRows).ToString();
                Spreadsheet.Instance["Read", "B20"] = yearIndex.ToString();
                Spreadsheet.Instance["Read", "B21"] = strForm;
                // The result in B22 depends on the three inputs just written, so the workbook must
                // be recalculated before it is read.
                Spreadsheet.Instance.Calculate();
                txtLineRef.Text = Spreadsheet.Instance["Read", "B22"];
            }
            else
            {
                txtLineRef.Text = null;
            }
        }

        #endregion

        #region Actions =======================================================================================

        protected override bool cmdOK_ClickCustom()
        {
            // This routine saves the data to the in-memory data structure when the OK button is clicked.
            // Return True if the information is saved and the form should close.
            // Return False if the calling routine should take control.

            IniTree colPhase2Tax = new IniTree();
            foreach (InputCell objCell in GetInputCells())
            {
                // The spouse stub keeps the applicant and spouse entries for the same year and row
                // apart, since both share one tree.
                string strSection = IsApplicantColumn(objCell.Column) ? Globals.APPLICANT_STUB : Globals.SPOUSE_STUB;
                // The key ends with the raw header value for the column's year rather than a
                // column offset, so the saved data follows the year labels above the inputs.
                string strKey = strSection + "_" + (objCell.Row - _windowInfo.SplitRows + 1) + "_" + _worksheet.Cells[_windowInfo.SplitRows - 1, objCell.Column].Value;
                colPhase2Tax.SetValue(strKey, objCell.Value);
            }
            // The tax section is replaced whole, so keys from an earlier save that are absent now
            // do not remain.
            _colMain[Globals.PHASE2_SEC].Remove(Globals.PHASE2_TAX_SEC);
            _colMain[Globals.PHASE2_SEC].Add(Globals.PHASE2_TAX_SEC, colPhase2Tax);

            return true;
        }

        #endregion

        #region  Events  =====================================================================================

        private void cmdPrint_Click(object sender, EventArgs e)
        {
            // The save runs first so the summary window, which is handed _colMain, sees the
            // current grid.
            cmdOK_ClickCustom();  // Save data so far.

            // Run output.
            OutputSpec[] colOutputSpecs = new OutputSpec[] {
                new OutputSpec { SummaryRegion = "B23",
                                 Title = _colMain[Constants.CASE_SEC]["Name"] + Globals.PHASE2_TAX_SUMMARY_OUTPUT_TITLE,
                                 HelpTopicId = this.HelpTopicId,
                                 SingleRun = true,
                                 HideGridLines = true }
            };
            // The modal output window is disposed when ShowDialog returns.
            using var form = new frmOutput(_colMain, colOutputSpecs);
            form.ShowDialog(this);
        }

        #endregion

        #region  Programmer-Defined  =========================================================================

        /// <summary>
        /// components is created in InitializeComponent here, so disposing releases it before the
        /// base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer wires the selection handler to ssInput. The disabled multiline text box
        /// only displays the line reference.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPhase2Tax));
            cmdPrint = new System.Windows.Forms.Button();
            cmdPrint.Click += new EventHandler(cmdPrint_Click);
            txtLineRef = new System.Windows.Forms.TextBox();
            cmdOK = new System.Windows.Forms.Button();
            cmdCancel = new System.Windows.Forms.Button();
            Label1 = new System.Windows.Forms.Label();
            ssInput = new SpreadsheetGear.Windows.Forms.WorkbookView();
            ssInput.RangeSelectionChanged += new SpreadsheetGear.Windows.Forms.RangeSelectionChangedEventHandler(ssInput_RangeSelectionChanged);
            SuspendLayout();
            // 
            // cmdPrint
            // 
            cmdPrint.Location = new System.Drawing.Point(156, 312);
            cmdPrint.Name = "cmdPrint";
            cmdPrint.Size = new System.Drawing.Size(65, 25);
            cmdPrint.TabIndex = 3;
            cmdPrint.Text = "Print";
            // 
            // txtLineRef
            // 
            txtLineRef.Enabled = false;
            txtLineRef.Location = new System.Drawing.Point(12, 28);
            txtLineRef.MaxLength = 0;
            txtLineRef.Multiline = true;
            txtLineRef.Name = "txtLineRef";
            txtLineRef.Size = new System.Drawing.Size(517, 33);
            txtLineRef.TabIndex = 1;
            // 
            // cmdOK
            // 
            cmdOK.Location = new System.Drawing.Point(232, 312);
            cmdOK.Name = "cmdOK";
            cmdOK.Size = new System.Drawing.Size(65, 25);
            cmdOK.TabIndex = 4;
            cmdOK.Text = "OK";
            // 
            // cmdCancel
            // 
            cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cmdCancel.Location = new System.Drawing.Point(308, 312);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(65, 25);
            cmdCancel.TabIndex = 5;
            cmdCancel.Text = "Cancel";
            // 
            // Label1
            // 
            Label1.Location = new System.Drawing.Point(12, 12);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(76, 13);
            Label1.TabIndex = 0;
            Label1.Text = "Line Reference:";
            // 
            // ssInput
            // 
            ssInput.Location = new System.Drawing.Point(12, 68);
            ssInput.Name = "ssInput";
            ssInput.Size = new System.Drawing.Size(280, 160);
            ssInput.TabIndex = 2;
            ssInput.WorkbookSetState = resources.GetString("ssInput.WorkbookSetState");
            // 
            // frmPhase2Tax
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(542, 350);
            Controls.Add(ssInput);
            Controls.Add(cmdPrint);
            Controls.Add(txtLineRef);
            Controls.Add(cmdOK);
            Controls.Add(cmdCancel);
            Controls.Add(Label1);
            Name = "frmPhase2Tax";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

    }
}
