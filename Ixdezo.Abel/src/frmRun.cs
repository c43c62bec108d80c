/*
 * A dialog for editing one run's cost and penalty inputs. The constructor sets money and year
 * input types and builds two parallel arrays that pair each cost-estimate box with its year box.
 * Load_FormCustom then replays the change handlers so each field is enabled or disabled to match
 * its loaded value. The Superfund checkbox switches between two groups and clears whichever one
 * becomes disabled. Options works on a cloned tree and copies back only this run's options
 * section.
 */
using Ixdezo.Common;
using System;
using System.Windows.Forms;

namespace Ixdezo.Abel
{
    internal partial class frmRun : BaseForm
    {
        private readonly string _run;
        private readonly MaskedTextBox[] _txtCostEstimate;
        private readonly MaskedTextBox[] _txtCostYear;

        public frmRun(IniTree colMain, string run)
            : base(colMain, colMain[Constants.RUNS_SEC][(Section)run][Constants.RUN_SEC], "1030")
        {
            _run = run;
            InitializeComponent();

            // Money boxes use Currency when the case Scale is exactly "Dollars", and Number for
            // any other value.
            ControlType moneyType = _colMain[Constants.CASE_SEC]["Scale"] == "Dollars" ? ControlType.Currency : ControlType.Number;
            Util.SetInputType(txtCostEstimate_0, moneyType);
            Util.SetInputType(txtCostEstimate_1, moneyType);
            Util.SetInputType(txtCostEstimate_2, moneyType);
            Util.SetInputType(txtCostEstimate_3, moneyType);
            Util.SetInputType(txtSuperfundRemediation, moneyType);
            Util.SetInputType(txtCostYear_0, ControlType.Year, 1995, 2100);
            Util.SetInputType(txtCostYear_1, ControlType.Year, 1995, 2100);
            Util.SetInputType(txtCostYear_2, ControlType.Year, 1995, 2100);
            Util.SetInputType(txtCostYear_3, ControlType.Year, 1995, 2100);
            Util.SetInputType(txtPenaltyYear, ControlType.Year, 1995, 2100);
            Util.SetInputType(txtPenaltyPayment, moneyType);

            // Index i in _txtCostEstimate must match index i in _txtCostYear, because
            // txtCostEstimate_Leave finds the year box by the sender's position.
            _txtCostEstimate = new MaskedTextBox[] { txtCostEstimate_0, txtCostEstimate_1, txtCostEstimate_2, txtCostEstimate_3 };
            _txtCostYear = new MaskedTextBox[] { txtCostYear_0, txtCostYear_1, txtCostYear_2, txtCostYear_3 };
        }

        protected override void Load_FormCustom()
        {
            Text = _colMain[Constants.CASE_SEC]["Firm_Name"] + ": " + _run;
            txtScale.Text = _colMain[Constants.CASE_SEC]["Scale"];
            // The handlers ignore their EventArgs, so passing null is fine. The Superfund handler
            // runs first, so its default tax treatment can still be cleared by the remediation
            // handler if that cost is zero.
            chkSuperfund_CheckStateChanged(chkSuperfund, null);
            txtCostEstimate_Leave(txtCostEstimate_0, null);
            txtCostEstimate_Leave(txtCostEstimate_1, null);
            txtCostEstimate_Leave(txtCostEstimate_2, null);
            txtCostEstimate_Leave(txtCostEstimate_3, null);
            txtSuperfundRemediation_Leave(txtSuperfundRemediation, null);
        }

        private void cmdOptions_Click(object sender, EventArgs e)
        {
            if (!AreRequiredFieldsFilled())
                return;

            // Editing a clone leaves _colMain untouched when the options dialog is cancelled.
            IniTree colMain = _colMain.Clone();
            using (frmOptions frmViewOptions = new frmOptions(colMain, _run))
            {
                if (frmViewOptions.ShowDialog(this) == DialogResult.OK)
                {
                    _colMain[Constants.RUNS_SEC][(Section)_run].Remove(Globals.OPTIONS_SEC);
                    _colMain[Constants.RUNS_SEC][(Section)_run].Add(Globals.OPTIONS_SEC, colMain[Constants.RUNS_SEC][(Section)_run][Globals.OPTIONS_SEC]);
                    // Once the run has any options, OK goes straight on to the OK handler.
                    if (_colMain[Constants.RUNS_SEC][(Section)_run][Globals.OPTIONS_SEC].Count > 0)
                        cmdOK_Click(null, null);
                }
            }
        }

        private void txtCostEstimate_Leave(object sender, EventArgs e)
        {
            // A zero estimate blanks and disables its paired year; for example, a zero in
            // txtCostEstimate_2 clears and disables txtCostYear_2.
            bool isZero = Util.IsZero((Control)sender);
            int index = Array.IndexOf(_txtCostEstimate, sender);

            if (isZero)
                _txtCostYear[index].Text = null;

            _txtCostYear[index].Enabled = !isZero;
        }

        private void chkSuperfund_CheckStateChanged(object sender, EventArgs e)
        {
            // The sender is cast to CheckBox, so callers must pass chkSuperfund. Exactly one group
            // is enabled at a time.
            frSuperfund.Enabled = ((CheckBox)sender).CheckState == CheckState.Checked;
            frNonSuperfund.Enabled = !frSuperfund.Enabled;

            if (!frSuperfund.Enabled)
                Util.ClearChildControls(frSuperfund);
            else if (!frNonSuperfund.Enabled)
                Util.ClearChildControls(frNonSuperfund);

            // When the Superfund group is on and nothing is selected, it defaults to item 2,
            // "Deductible".
            if (frSuperfund.Enabled && cboTaxTreatment.SelectedIndex == -1)
                Util.SetBoundValue(cboTaxTreatment, (string)cboTaxTreatment.Items[2]);
        }

        private void txtSuperfundRemediation_Leave(object sender, EventArgs e)
        {
            // Tax treatment only matters for a nonzero remediation cost, so a zero cost deselects
            // and disables it.
            bool isZero = Util.IsZero((Control)sender);

            if (isZero)
                cboTaxTreatment.SelectedIndex = -1;

            cboTaxTreatment.Enabled = !isZero;
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip, so disposing it releases the tooltip along with the
            // form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
