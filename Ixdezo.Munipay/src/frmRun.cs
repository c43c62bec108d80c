/*
 * Lets the user view a run's four cost inputs and reorder the expenditure priority list, then
 * saves that order into the run's section of the shared IniTree. The constructor hands BaseForm
 * the run section, and BaseForm calls the two Custom overrides: Load_FormCustom fills the list,
 * and cmdOK_ClickCustom writes it back. The Options button edits a cloned tree and copies back
 * only the run's options section.
 */
using Ixdezo.Common;

using System;
using System.Windows.Forms;

namespace Ixdezo.Munipay
{
    internal partial class frmRun : BaseForm
    {
        /// <summary>
        /// Run name; it is the key under the runs section and also appears in the window title.
        /// </summary>
        private readonly string _run;

        public frmRun(IniTree colMain, string run)
            : base(colMain, colMain[Constants.RUNS_SEC][(Section)run][Constants.RUN_SEC], "1050")
        {
            _run = run;
            InitializeComponent();
            Util.SetInputType(txtInput_0, ControlType.Static, null, null);
            Util.SetInputType(txtInput_1, ControlType.Static, null, null);
            Util.SetInputType(txtInput_2, ControlType.Static, null, null);
            Util.SetInputType(txtInput_3, ControlType.Static, null, null);
        }

        protected override void Load_FormCustom()
        {
            Text = _colMain[Constants.CASE_SEC]["Municipality_Name"] + ": " + _run;

            var colCurSec = _colMain[Constants.RUNS_SEC][(Section)_run][Constants.RUN_SEC];
            // A saved order replaces the designer's default list only when Expenditures_0 is
            // non-empty; otherwise the list stays Compliance, Superfund, Penalty.
            if (string.IsNullOrEmpty(colCurSec["Expenditures_0"]) == false)
            {
                lstExpenditures.Items.Clear();
                lstExpenditures.Items.AddRange(new object[] { colCurSec["Expenditures_0"], colCurSec["Expenditures_1"], colCurSec["Expenditures_2"] });
            }

            // Starts with the first item selected, so Up and Down have an item to move.
            lstExpenditures.SelectedIndex = 0;
        }

        protected override bool cmdOK_ClickCustom()
        {
            var colCurSec = _colMain[Constants.RUNS_SEC][(Section)_run][Constants.RUN_SEC];

            for (var i = 0; i < lstExpenditures.Items.Count; i++)
            {
                // Each list position i is saved as Expenditures_i, the same keys Load_FormCustom
                // reads back; for example, Penalty moved to the top is saved as
                // Expenditures_0=Penalty.
                colCurSec.SetValue("Expenditures_" + i, (string)lstExpenditures.Items[i]);
            }

            return true;
        }

        private void cmdOptions_Click(object sender, EventArgs e)
        {
            if (AreRequiredFieldsFilled())
            {
                // The dialog works on a clone, so Cancel leaves _colMain unchanged; on OK only
                // this run's options section is replaced.
                var tmpIni = _colMain.Clone();
                using (var frm = new frmOptions(tmpIni, _run))
                {
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        _colMain[Constants.RUNS_SEC][(Section)_run].Remove(Globals.OPTIONS_SEC);
                        _colMain[Constants.RUNS_SEC][(Section)_run].Add(Globals.OPTIONS_SEC, tmpIni[Constants.RUNS_SEC][(Section)_run][Globals.OPTIONS_SEC]);

                        // Only an accepted options dialog goes on to the OK handler, once the run
                        // has options.
                        if (_colMain[Constants.RUNS_SEC][(Section)_run][Globals.OPTIONS_SEC].Count > 0)
                        {
                            cmdOK_Click(null, null);
                        }
                    }
                }
            }
        }

        private void cmdUp_Click(object sender, EventArgs e)
        {
            var i = lstExpenditures.SelectedIndex;
            // For example, index 2 is removed and reinserted at index 1, and the selection follows
            // it; the top item stays where it is.
            if (i != -1 && i > 0)
            {
                var item = (string)lstExpenditures.SelectedItem;
                lstExpenditures.Items.Remove(item);
                lstExpenditures.Items.Insert(i - 1, item);
                lstExpenditures.SelectedIndex = i - 1;
            }
        }

        private void cmdDown_Click(object sender, EventArgs e)
        {
            var i = lstExpenditures.SelectedIndex;
            // The last item (index Count-1) cannot move further down.
            if (i != -1 && i < (lstExpenditures.Items.Count - 1))
            {
                var item = (string)lstExpenditures.SelectedItem;
                lstExpenditures.Items.Remove(item);
                lstExpenditures.Items.Insert(i + 1, item);
                lstExpenditures.SelectedIndex = i + 1;
            }
        }
    }
}
