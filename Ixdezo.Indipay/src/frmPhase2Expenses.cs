/*
 * Edits the Phase 2 living expense grid in a spreadsheet view that the base input form loads and
 * manages. After defaults are loaded, this form adds frequency drop-downs. On OK, it flattens
 * every input cell into a new keyed tree and stores it under the Phase 2 section of the shared
 * case data. Print saves the same way first, then shows a summary in a modal output window that is
 * given that same data.
 */
using Ixdezo.Common;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Ixdezo.Indipay
{
    internal class frmPhase2Expenses : Ixdezo.Common.BaseInputForm
    {

        #region  Form Controls and Support  ==================================================================

        private Button cmdPrint;
        private Button cmdOK;
        private Button cmdCancel;
        private SpreadsheetGear.Windows.Forms.WorkbookView ssInput;
        private System.ComponentModel.IContainer components = null;

        public frmPhase2Expenses(IniTree colMain) : base(colMain, "1060", "Data", "B30", 2, 1)
        {
            // This constructor is required by the designer.
            InitializeComponent();
        }

        // This routine is called by the base form after it loads.  Fill in any custom load actions here.
        protected override void Load_FormCustom()
        {
            this.Text = _colMain[Constants.CASE_SEC]["Name"] + ": Phase 2 Living Expenses";
        }

        #endregion

        #region  Defaults  ===================================================================================

        // This routine is called by the base form after it gets defaults.
        // Do any custom default actions here.
        protected override void GetDefaultsCustom()
        {
            // Set list boxes.
            Spreadsheet.PlaceListBoxesInInputSs(ssInput, Globals.FREQUENCIES, "##");
        }

        #endregion

        #region Actions =======================================================================================

        protected override bool cmdOK_ClickCustom()
        {
            // This routine saves the data to the in-memory data structure when the OK button is clicked.
            // Return True if the information is saved and the form should close.
            // Return False if the calling routine should take control.

            IniTree colPhase2Expenses = new IniTree();
            foreach (InputCell objCell in GetInputCells())
            {
                // Keys are relative to the top-left input cell. With SplitRows 2 and SplitColumns
                // 1, the cell at Row 5, Column 3 gives INPUT_STUB + "_4_3", and the cell at Row 2,
                // Column 1 gives "_1_1".
                string strKey = Globals.INPUT_STUB + "_" + (objCell.Row - _windowInfo.SplitRows + 1) + "_" + (objCell.Column - _windowInfo.SplitColumns + 1);
                colPhase2Expenses.SetValue(strKey, objCell.Value);
            }
            // Removing the old section before adding the freshly built tree means no entry from an
            // earlier save lingers beside the new ones.
            _colMain[Globals.PHASE2_SEC].Remove(Globals.PHASE2_EXPENSES_SEC);
            _colMain[Globals.PHASE2_SEC].Add(Globals.PHASE2_EXPENSES_SEC, colPhase2Expenses);

            // Nothing here rejects input, so the result is always true.
            return true;
        }

        #endregion

        #region  Events  =====================================================================================

        private void cmdPrint_Click(object sender, EventArgs e)
        {
            // The return value is ignored; what matters is that _colMain now holds the current
            // grid, since frmOutput is handed _colMain.
            cmdOK_ClickCustom();  // Save data so far.

            // Run output.
            OutputSpec[] colOutputSpecs = new OutputSpec[] {
                new OutputSpec { SummaryRegion = "B36",
                                 Title = _colMain[Constants.CASE_SEC]["Name"] + Globals.PHASE2_EXPENSES_SUMMARY_OUTPUT_TITLE,
                                 HelpTopicId = this.HelpTopicId,
                                 SingleRun = true,
                                 HideGridLines = true }
            };
            // The using declaration disposes the output window once the modal ShowDialog call
            // returns.
            using var form = new frmOutput(_colMain, colOutputSpecs);
            form.ShowDialog(this);
        }
        #endregion

        #region  Programmer-Defined  =========================================================================

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not during
            // finalization; base.Dispose runs in every case.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The workbook view's layout and contents are restored from a resource string rather than
        /// built in code.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPhase2Expenses));
            cmdPrint = new System.Windows.Forms.Button();
            cmdOK = new System.Windows.Forms.Button();
            cmdCancel = new System.Windows.Forms.Button();
            ssInput = new SpreadsheetGear.Windows.Forms.WorkbookView();
            SuspendLayout();
            // 
            // cmdPrint
            // 
            cmdPrint.Location = new System.Drawing.Point(156, 252);
            cmdPrint.Name = "cmdPrint";
            cmdPrint.Size = new System.Drawing.Size(65, 25);
            cmdPrint.TabIndex = 1;
            cmdPrint.Text = "Print";
            cmdPrint.Click += new EventHandler(cmdPrint_Click);
            // 
            // cmdOK
            // 
            cmdOK.Location = new System.Drawing.Point(232, 252);
            cmdOK.Name = "cmdOK";
            cmdOK.Size = new System.Drawing.Size(65, 25);
            cmdOK.TabIndex = 2;
            cmdOK.Text = "OK";
            // 
            // cmdCancel
            // 
            cmdCancel.Location = new System.Drawing.Point(308, 252);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(65, 25);
            cmdCancel.TabIndex = 3;
            cmdCancel.Text = "Cancel";
            // 
            // ssInput
            // 
            ssInput.Location = new System.Drawing.Point(13, 13);
            ssInput.Name = "ssInput";
            ssInput.Size = new System.Drawing.Size(280, 160);
            ssInput.TabIndex = 0;
            ssInput.WorkbookSetState = resources.GetString("ssInput.WorkbookSetState");
            // 
            // frmPhase2Expenses
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(542, 291);
            Controls.Add(ssInput);
            Controls.Add(cmdPrint);
            Controls.Add(cmdOK);
            Controls.Add(cmdCancel);
            Name = "frmPhase2Expenses";
            ResumeLayout(false);
        }

        #endregion

    }
}
