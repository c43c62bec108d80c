/*
 * Edits the Phase 2 net worth grid through the base input form's spreadsheet view. Once defaults
 * are loaded, it places checkboxes on the input sheet. OK builds a fresh keyed tree from every
 * input cell and swaps it into the Phase 2 section of the shared case data. Print performs that
 * same save and then opens a modal summary window over the saved data.
 */
using Ixdezo.Common;
using SpreadsheetGear.Windows.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Ixdezo.Indipay
{
    internal class frmPhase2NetWorth : Ixdezo.Common.BaseInputForm
    {

        #region  Form Controls and Support  ==================================================================

        public System.Windows.Forms.Button cmdPrint;
        public System.Windows.Forms.Button cmdOK;
        public System.Windows.Forms.Button cmdCancel;
        private SpreadsheetGear.Windows.Forms.WorkbookView ssInput;
        private System.ComponentModel.IContainer components = null;

        public frmPhase2NetWorth(IniTree colMain) : base(colMain, "1070", "Data", "B31", 1, 0)
        {
            // This constructor is required by the designer.
            InitializeComponent();
        }

        // This routine is called by the base form after it loads.  Fill in any custom load actions here.
        protected override void Load_FormCustom()
        {
            this.Text = _colMain[Constants.CASE_SEC]["Name"] + ": Phase 2 Net Worth";
        }

        #endregion

        #region  Defaults  ===================================================================================

        // This routine is called by the base form after it gets defaults.
        // Do any custom default actions here.
        protected override void GetDefaultsCustom()
        {
            // The base form calls this hook after defaults are in the sheet, so the checkboxes are
            // laid over the finished input area.
            Spreadsheet.PlaceCheckBoxesInInputSs(ssInput);
        }

        #endregion

        #region Actions =======================================================================================

        protected override bool cmdOK_ClickCustom()
        {
            // This routine saves the data to the in-memory data structure when the OK button is clicked.
            // Return True if the information is saved and the form should close.
            // Return False if the calling routine should take control.

            IniTree colPhase2NetWorth = new IniTree();
            foreach (InputCell objCell in GetInputCells())
            {
                // Row and column are made 1-based relative to _windowInfo's split. With SplitRows
                // 3 and SplitColumns 0, the cell at Row 4, Column 2 gives INPUT_STUB + "_2_3".
                string strKey = Globals.INPUT_STUB + "_" + (objCell.Row - _windowInfo.SplitRows + 1) + "_" + (objCell.Column - _windowInfo.SplitColumns + 1);
                colPhase2NetWorth.SetValue(strKey, objCell.Value);
            }
            // The net worth section is replaced whole rather than merged, so cells cleared since
            // the last save do not keep old values.
            _colMain[Globals.PHASE2_SEC].Remove(Globals.PHASE2_NET_WORTH_SEC);
            _colMain[Globals.PHASE2_SEC].Add(Globals.PHASE2_NET_WORTH_SEC, colPhase2NetWorth);

            // No check can fail here, so the form is always allowed to close.
            return true;
        }

        #endregion

        #region  Events  =====================================================================================

        private void cmdPrint_Click(object sender, EventArgs e)
        {
            // Saving first makes the summary reflect what is on screen; the boolean result is not
            // needed.
            cmdOK_ClickCustom();  // Save data so far.

            // Run output.
            OutputSpec[] colOutputSpecs = new OutputSpec[] {
                new OutputSpec { SummaryRegion = "B37",
                                 Title = _colMain[Constants.CASE_SEC]["Name"] + Globals.PHASE2_NET_WORTH_SUMMARY_OUTPUT_TITLE,
                                 HelpTopicId = this.HelpTopicId,
                                 SingleRun = true,
                                 HideGridLines = true }
            };
            // The output window is modal and is disposed by the using declaration when ShowDialog
            // returns.
            using var form = new frmOutput(_colMain, colOutputSpecs);
            form.ShowDialog(this);
        }
        #endregion

        #region  Programmer-Defined  =========================================================================

        /// <summary>
        /// components is released only when disposing is true and it was created; the base form's
        /// cleanup always follows.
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
        /// The spreadsheet contents come from the resource string assigned to WorkbookSetState.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPhase2NetWorth));
            cmdPrint = new System.Windows.Forms.Button();
            cmdOK = new System.Windows.Forms.Button();
            cmdCancel = new System.Windows.Forms.Button();
            ssInput = new SpreadsheetGear.Windows.Forms.WorkbookView();
            SuspendLayout();
            // 
            // cmdPrint
            // 
            cmdPrint.BackColor = System.Drawing.SystemColors.Control;
            cmdPrint.Cursor = System.Windows.Forms.Cursors.Default;
            cmdPrint.ForeColor = System.Drawing.SystemColors.ControlText;
            cmdPrint.Location = new System.Drawing.Point(156, 252);
            cmdPrint.Name = "cmdPrint";
            cmdPrint.RightToLeft = System.Windows.Forms.RightToLeft.No;
            cmdPrint.Size = new System.Drawing.Size(65, 25);
            cmdPrint.TabIndex = 1;
            cmdPrint.Text = "Print";
            cmdPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            cmdPrint.UseVisualStyleBackColor = false;
            cmdPrint.Click += new EventHandler(cmdPrint_Click);
            // 
            // cmdOK
            // 
            cmdOK.BackColor = System.Drawing.SystemColors.Control;
            cmdOK.Cursor = System.Windows.Forms.Cursors.Default;
            cmdOK.ForeColor = System.Drawing.SystemColors.ControlText;
            cmdOK.Location = new System.Drawing.Point(232, 252);
            cmdOK.Name = "cmdOK";
            cmdOK.RightToLeft = System.Windows.Forms.RightToLeft.No;
            cmdOK.Size = new System.Drawing.Size(65, 25);
            cmdOK.TabIndex = 2;
            cmdOK.Text = "OK";
            cmdOK.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            cmdOK.UseVisualStyleBackColor = false;
            // 
            // cmdCancel
            // 
            cmdCancel.BackColor = System.Drawing.SystemColors.Control;
            cmdCancel.Cursor = System.Windows.Forms.Cursors.Default;
            cmdCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            cmdCancel.Location = new System.Drawing.Point(308, 252);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            cmdCancel.Size = new System.Drawing.Size(65, 25);
            cmdCancel.TabIndex = 3;
            cmdCancel.Text = "Cancel";
            cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            cmdCancel.UseVisualStyleBackColor = false;
            // 
            // ssInput
            // 
            ssInput.Location = new System.Drawing.Point(13, 13);
            ssInput.Name = "ssInput";
            ssInput.Size = new System.Drawing.Size(280, 160);
            ssInput.TabIndex = 0;
            ssInput.WorkbookSetState = resources.GetString("ssInput.WorkbookSetState");
            // 
            // frmPhase2NetWorth
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Control;
            ClientSize = new System.Drawing.Size(542, 291);
            Controls.Add(ssInput);
            Controls.Add(cmdPrint);
            Controls.Add(cmdOK);
            Controls.Add(cmdCancel);
            Cursor = System.Windows.Forms.Cursors.Default;
            Name = "frmPhase2NetWorth";
            RightToLeft = System.Windows.Forms.RightToLeft.No;
            ResumeLayout(false);
        }

        #endregion

    }
}
