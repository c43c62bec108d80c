using System;
using System.Windows.Forms;
using Ixdezo.Common;

namespace Ixdezo.Indipay
{
    partial class frmPhase2Income : Ixdezo.Common.BaseInputForm
    {

            #region  Form Controls and Support  ==================================================================

            /// <summary>
            /// These are the columns found empty when defaults load. They start collapsed and are
            /// widened only by More Members. The list is never cleared.
            /// </summary>
            private readonly System.Collections.Generic.List<int> _hiddenColumns = new System.Collections.Generic.List<int>();

            public frmPhase2Income(IniTree colMain) : base(colMain, "1050", "Data", "B29", 1, 1)
            {
                // This constructor is required by the designer.
                InitializeComponent();
            }

            // This routine is called by the base form after it loads.  Fill in any custom load actions here.
            protected override void Load_FormCustom()
            {
                this.Text = _colMain[Constants.CASE_SEC]["Name"] + ": Phase 2 Household Income";
            }

            #endregion

            #region  Defaults  ===================================================================================

            // This routine is called by the base form after it gets defaults.
            // Do any custom default actions here.
            protected override void GetDefaultsCustom()
            {
                // Do hidden columns.
                var rngUsed = _worksheet.Cells[ssInput.DisplayReference];

            // The scan starts two columns past the split, so those leading columns are never
            // hidden.
            for (int colIndex = _windowInfo.SplitColumns + 2; colIndex < (rngUsed.ColumnCount - 1); colIndex += 1)
            { 
                bool blnIsEmpty = true;  // Assume this column is empty.
                // The row loop stops as soon as one value is found in the column.
                for (int rowIndex = _windowInfo.SplitRows; rowIndex < (rngUsed.RowCount - 1) && blnIsEmpty; rowIndex += 1)
                {
                    // Only a null value counts as empty. A zero still keeps the column visible.
                    if (_worksheet.Cells[rowIndex, colIndex].Value != null)
                    {
                        blnIsEmpty = false;
                    }
                }
                if (blnIsEmpty)
                {
                        _hiddenColumns.Add(colIndex);
                }
            }

            // Set list boxes.
            Spreadsheet.PlaceListBoxesInInputSs(ssInput, Globals.FREQUENCIES, "##");
            Spreadsheet.PlaceListBoxesInInputSs(ssInput, Globals.MALE_FEMALE, "###");

            // Hide all checkboxes and controls in hidden columns.
            foreach (SpreadsheetGear.Shapes.IShape objShape in _worksheet.Shapes)
            {
                // A shape is matched by the column of its top-left cell. A control that only
                // extends into a hidden column stays shown.
                if (_hiddenColumns.Contains(objShape.TopLeftCell.Column))
                {
                    objShape.Visible = false;
                }
            }

            // Hide hidden columns and cells.
            _hiddenColumns.ForEach(col =>
            {
                // A width of 0 collapses the column while keeping its cells and values.
                _worksheet.Cells[0, col].Columns.ColumnWidth = 0;
            });

            }

            #endregion

            #region Events from Controls ==========================================================================

            // This routine is called when the form is resized.
            protected override void FormResizeCustom()
            {
                // Keep More Members level with the OK button.
                cmdMore.Top = cmdOK.Top;
            }

            #endregion

            #region Actions =======================================================================================

            protected override bool cmdOK_ClickCustom()
            {
                // This routine saves the data to the in-memory data structure when the OK button is clicked.
                // Return True if the information is saved and the form should close.
                // Return False if the calling routine should take control.

            IniTree colPhase2Income = new IniTree();
            foreach (InputCell objCell in GetInputCells())
            {
                // The key follows the same scheme as the other Phase 2 forms. With SplitRows 1 and
                // SplitColumns 1, row 2, column 4 becomes Input_2_4.
                string strKey = Globals.INPUT_STUB + "_" + (objCell.Row - _windowInfo.SplitRows + 1) + "_" + (objCell.Column - _windowInfo.SplitColumns + 1);
                colPhase2Income.SetValue(strKey, objCell.Value);
            }
            // Replacing the section drops keys from an earlier save.
            _colMain[Globals.PHASE2_SEC].Remove(Globals.PHASE2_INCOME_SEC);
            _colMain[Globals.PHASE2_SEC].Add(Globals.PHASE2_INCOME_SEC, colPhase2Income);

            return true;
        }

        #endregion

        #region  Events  =====================================================================================

        /// <summary>
        /// Reveals every collapsed member column at once. Each column takes the width of the column
        /// to its left. The list is ascending, so a run of hidden columns picks up, in turn, the
        /// width just restored to its neighbour.
        /// </summary>
        private void cmdMore_Click(object sender, EventArgs e)
        { 
            // Protection is lifted while widths and shape visibility change, and set again before
            // resizing.
            _worksheet.ProtectContents = false;

            // Show hidden checkboxes and controls in hidden columns.
            foreach (SpreadsheetGear.Shapes.IShape objShape in _worksheet.Shapes)
            {
                if (_hiddenColumns.Contains(objShape.TopLeftCell.Column))
                {
                    objShape.Visible = true;
                }
            }

            // Show hidden columns and cells.
            _hiddenColumns.ForEach(col => _worksheet.Cells[0, col].Columns.ColumnWidth = _worksheet.Cells[0, col - 1].Columns.ColumnWidth);
            _worksheet.ProtectContents = true;
            base.ChangeInitialSize();
        }

        private void cmdPrint_Click(object sender, EventArgs e)
        {
            // The summary reads the case data, so edits are saved first. They stay saved if the
            // user later cancels.
            cmdOK_ClickCustom();  // Save data so far.

            // Run output.
            OutputSpec[] colOutputSpecs = new OutputSpec[] {
                new OutputSpec { SummaryRegion = "B35",
                                 Title = _colMain[Constants.CASE_SEC]["Name"] + Globals.PHASE2_INCOME_SUMMARY_OUTPUT_TITLE,
                                 HelpTopicId = this.HelpTopicId,
                                 SingleRun = true,
                                 HideGridLines = true }
            };
            using var form = new frmOutput(_colMain, colOutputSpecs);
            form.ShowDialog(this);
        }
        #endregion

        #region  Programmer-Defined  =========================================================================

        #endregion

 
    }
}
