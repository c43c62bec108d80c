/*
 * Dialog for a run's optional inputs, bound to that run's options section of the IniTree. On load
 * it puts the run name in the title, loads the spreadsheet, and fills each control from a cell of
 * the "Input" sheet. The cost-index and delay controls are locked whenever the run's specific
 * section holds entries. The Specific Cost Estimates button edits a clone of the tree in
 * frmSpecific and copies only that specific section back on OK.
 */
#pragma warning disable 1591

#region

using System;
using System.Windows.Forms;
using Ixdezo.Common;

#endregion

namespace Ixdezo.Ben
{
    internal partial class frmOptions : BaseForm
    {
        /// <summary>
        /// Run name; it selects the run's subsections and prefixes the window title.
        /// </summary>
        readonly string _run;

        public frmOptions(IniTree colMain, string run)
            :base(colMain, colMain[Constants.RUNS_SEC][(Section)run][Globals.OPTIONS_SEC], "1050")
        {
            _run = run;

            //This call is required by the Windows Form Designer.
            InitializeComponent();

            //Set up the input types
            Util.SetInputType(txtDiscountRate, ControlType.SINGLE, 0m, 0.99m, false, false);
            // Discount rate accepts values from 0 to 0.99, and useful life accepts integers from 3
            // to 25.
            Util.SetInputType(txtUsefulLife, ControlType.INTEGER, min:3, max:25);
        }

        protected override void Load_FormCustom()
        {
            Text = string.Concat(_run, ": Optional Inputs");

            if (_colMain[Constants.RUNS_SEC][(Section)_run][Globals.SPECIFIC_SEC].Count > 0)
                DisableControls(); 

            GetDefaults();
        }

        private void DisableControls()
        {
            Util.EnableControls(false, cboCostIndex_0, cboCostIndex_1, cboCostIndex_2, chkDNA_0, chkDNA_1);
        }

        private void GetDefaults()
        {
            Spreadsheet.LoadSS(_colMain, _run, false);

            Util.SetDefault(txtDiscountRate, Spreadsheet.Instance["Input", "B27"]);

            // Check boxes take "1" or "0": a cell reading "y" in either case checks the box, and
            // anything else clears it.
            Util.SetDefault(chkConsiderFutureReplacement, (Spreadsheet.Instance["Input", "B35"]).ToUpper() == "Y" ? "1" : "0");

            Util.SetDefault(txtUsefulLife, Spreadsheet.Instance["Input", "B36"]);

            Util.SetDefault(chkDNA_0, (Spreadsheet.Instance["Input", "B57"]).ToUpper() == "Y" ? "1" : "0");

            Util.SetDefault(cboCostIndex_0, Spreadsheet.Instance["Input", "B33"]);

            Util.SetDefault(chkTaxDeductible, (Spreadsheet.Instance["Input", "B43"]).ToUpper() == "Y" ? "1" : "0");

            Util.SetDefault(chkDNA_1, (Spreadsheet.Instance["Input", "B58"]).ToUpper() == "Y" ? "1" : "0");

            Util.SetDefault(cboCostIndex_1, Spreadsheet.Instance["Input", "B41"]);

            Util.SetDefault(cboCostIndex_2, Spreadsheet.Instance["Input", "B47"]);
        }

        private void cmdSpecific_Click(object sender, EventArgs e)
        {
            if (!AreRequiredFieldsFilled())
                return;

            // Working on a clone lets Cancel discard every edit made in frmSpecific.
            var tempCol = _colMain.Clone();

            using (var ofrmSpecific = new frmSpecific(tempCol, _run))
            {
                if (ofrmSpecific.ShowDialog(this) == DialogResult.OK)
                {
                    // Removing before adding replaces the specific section with the clone's
                    // version.
                    _colMain[Constants.RUNS_SEC][(Section)_run].Remove(Globals.SPECIFIC_SEC);
                    _colMain[Constants.RUNS_SEC][(Section)_run].Add(Globals.SPECIFIC_SEC, tempCol[Constants.RUNS_SEC][(Section)_run][Globals.SPECIFIC_SEC]);
                }
            }

            // A saved specific cost estimate locks the same controls as it does on load.
            if (_colMain[Constants.RUNS_SEC][(Section)_run][Globals.SPECIFIC_SEC].Count > 0)
                DisableControls();
        }
    }
}
