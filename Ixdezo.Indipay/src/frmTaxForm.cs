/*
 * Sets up a five-row grid of tax year, married-filing-separately checkbox, applicant form and
 * spouse form, driven by the case section's TaxYear and TaxYears values. The constructor gathers
 * the row controls into arrays, swaps the form lists to Short/Long for PR, then prunes tax-form
 * records outside the year range and stamps each row with its year. On load, rows with no year or
 * with an applicant form already selected are locked. Every other row runs the spouse handler
 * once, which syncs the spouse combo and adds or removes the 1040 EZ option.
 */
using Ixdezo.Common;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Ixdezo.Indipay
{
    partial class frmTaxForm : BaseForm
    {
        /// <summary>
        /// Row arrays indexed by offset from the start year: 0 is TaxYear, 1 is the year before,
        /// and so on up to 4.
        /// </summary>
        private readonly MaskedTextBox[] _txtYear;
        private readonly CheckBox[] _chkSpouse;
        private readonly ComboBox[] _cboApplicantForm;
        private readonly ComboBox[] _cboSpouseForm;
        public frmTaxForm(IniTree colMain) : base(colMain, colMain[Globals.TAX_FORM_SEC], "2020")
        {
            this.InitializeComponent();
            _cboApplicantForm = new[] { cboApplicantForm_0, cboApplicantForm_1, cboApplicantForm_2, cboApplicantForm_3, cboApplicantForm_4 };
            _cboSpouseForm = new[] { cboSpouseForm_0, cboSpouseForm_1, cboSpouseForm_2, cboSpouseForm_3, cboSpouseForm_4 };
            _chkSpouse = new[] { chkSpouse_0, chkSpouse_1, chkSpouse_2, chkSpouse_3, chkSpouse_4 };
            _txtYear = new[] { txtYear_0, txtYear_1, txtYear_2, txtYear_3, txtYear_4 };
            if (_colMain[Constants.CASE_SEC]["State"] == "PR")
            {
                //PR doesnt deal w/ 1040 or 1040 EZ fms
                for(int i = 0; i < _cboApplicantForm.Length; i++)
                {
                    _cboApplicantForm[i].Items.Clear();
                    _cboSpouseForm[i].Items.Clear();
                    _cboApplicantForm[i].Items.Add("Short");
                    _cboApplicantForm[i].Items.Add("Long");
                    // Spouse lists copy the applicant's two PR items, so both combos offer the
                    // same Short and Long choices.
                    _cboSpouseForm[i].Items.Add(_cboApplicantForm[i].Items[0]);
                    _cboSpouseForm[i].Items.Add(_cboApplicantForm[i].Items[1]);
                }
            }
            // Runs after the arrays are filled because it indexes them by row.
            UpdateControlsForBinding();
        }
        private void UpdateControlsForBinding()
        {
            int iTaxYears = int.Parse(_colMain[Constants.CASE_SEC]["TaxYears"]);
            int iTaxStart = int.Parse(_colMain[Constants.CASE_SEC]["TaxYear"]);
            // purge records that's not 
            // -> equal or less than start year, and
            // -> greater than or equal to start year minus no of tax years
            IniTree colTax = _colMain[Globals.TAX_FORM_SEC];
            List<string> lstDel = new List<string>();
            foreach (string sKey in colTax.Keys)
            {
                // Record keys are expected to hold the year after the first underscore, e.g.
                // "X_2019" gives 2019.
                int year = int.Parse(sKey.Split('_')[1]);
                // Keeps years from start minus TaxYears plus one up to start; with TaxYear 2020
                // and TaxYears 3, only 2018 to 2020 survive.
                if (year > iTaxStart || year < (iTaxStart - iTaxYears + 1))
                {
                    lstDel.Add(sKey);
                }
            }
            // Removal happens in a second loop so the key collection is not changed while it is
            // being enumerated.
            foreach(string sRecord in lstDel)
            {
                colTax.Remove(sRecord);
            }
            //set control column by item/year
            //preset controls based on no of years set in the config (when exists)
            for (int year = iTaxStart; year >= (iTaxStart - iTaxYears + 1); year--)
            {
                // Same example: 2020 maps to row 0, 2019 to row 1 and 2018 to row 2, while rows 3
                // and 4 keep an empty year.
                int i = iTaxStart - year;
                _txtYear[i].Text = year.ToString();
                // Appends an F entry naming the record for this year after the existing A entry in
                // the Tag.
                _chkSpouse[i].Tag += string.Format("F={0}_{1};", Globals.TF_SPOUSE_STUB, year);
                _cboApplicantForm[i].Tag += string.Format("F={0}_{1};", Globals.TF_APPLICANT_FORM_STUB, year);
                _cboSpouseForm[i].Tag += string.Format("F={0}_{1};", Globals.TF_SPOUSE_FORM_STUB, year);
                //the display for tax forms is dependent on the tax year
                //from tax year 2018 on only the 1040 is left
                if (_colMain[Constants.CASE_SEC]["State"] != "PR")
                {
                    if(year >= 2018)
                    {
                        // Keeps only the first item, which is 1040 in the designer lists.
                        object firstItem = _cboApplicantForm[i].Items[0];
                        _cboApplicantForm[i].Items.Clear();
                        _cboApplicantForm[i].Items.Add(firstItem);
                        firstItem = _cboSpouseForm[i].Items[0];
                        _cboSpouseForm[i].Items.Clear();
                        _cboSpouseForm[i].Items.Add(firstItem);
                    }
                }
            }
        }
        protected override void Load_FormCustom()
        {
            //override to implement custom events based on the needs
            this.Text = _colMain[Constants.CASE_SEC]["Name"] + ": Tax Form Selection";
            for (int i = 0; i < _txtYear.Length; i++)
            {
                // Empty year text marks a row outside the configured range.
                if (string.IsNullOrEmpty(_txtYear[i].Text) || _cboApplicantForm[i].SelectedIndex != -1)
                {
                    _chkSpouse[i].Enabled = false;
                    _cboApplicantForm[i].Enabled = false;
                    _cboSpouseForm[i].Enabled = false;
                }
                else
                {
                    //for PR, from this year on the form is fixed
                    if (_colMain[Constants.CASE_SEC]["State"] == "PR" && !string.IsNullOrEmpty(_txtYear[i].Text))
                    {
                        int year = int.Parse(_txtYear[i].Text);
                        if (year >= 2013)
                        {
                            _cboApplicantForm[i].Enabled = false;
                            _cboSpouseForm[i].Enabled = false;
                            // Index 1 is "Long" in the PR list.
                            _cboApplicantForm[i].SelectedIndex = 1;
                        }
                    }
                    // Passing the checkbox as sender lets the handler find its row; this applies
                    // the spouse-combo and applicant-list rules to the initial check state.
                    chkSpouse_CheckStateChanged(_chkSpouse[i], null);
                }
            }
        }
        private void chkSpouse_CheckStateChanged(object sender, EventArgs e)
        {
            // Rows are located by reference, so the sender must be one of the five checkboxes.
            int i = Array.IndexOf(_chkSpouse, sender);
            int year = int.Parse(_txtYear[i].Text);
            // For PR years 2013 and later the spouse combo stays disabled; the checkbox only
            // selects "Long" (index 1) or clears it.
            if (_colMain[Constants.CASE_SEC]["State"] == "PR" && year >= 2013)
            {
                if(_chkSpouse[i].Checked)
                {
                    _cboSpouseForm[i].SelectedIndex = 1;
                }
                else
                {
                    _cboSpouseForm[i].SelectedIndex = -1;
                }
            }
            else
            {
                // Elsewhere the spouse form is editable only while filing separately, and
                // unchecking clears its choice.
                _cboSpouseForm[i].Enabled = _chkSpouse[i].Checked;
                //reset if married status checked to off
                if (!_cboSpouseForm[i].Enabled)
                {
                    _cboSpouseForm[i].SelectedIndex = -1;
                }
            }
            ChangeApplicantFormList(_cboApplicantForm[i], _chkSpouse[i].Checked);
        }
        private void ChangeApplicantFormList(ComboBox cboCtrl, Boolean spouse)
        {
            if (_colMain[Constants.CASE_SEC]["State"] != "PR")
            {
                // A married-separately applicant loses the 1040 EZ option, and any EZ selection
                // (index 2) is cleared first. For 2018 and later lists hold one item, so neither
                // branch changes them.
                if (spouse)
                {
                    if (cboCtrl.SelectedIndex == 2)
                    {
                        //cant be a 1040EZ
                        cboCtrl.SelectedIndex = -1;
                    }
                    if (cboCtrl.Items.Count == 3)
                    {
                        //remove ez option
                        cboCtrl.Items.RemoveAt(2);
                    }
                }
                else if (cboCtrl.Items.Count == 2)
                {
                    // Unchecking restores EZ as the third item, matching the designer order.
                    cboCtrl.Items.Add("1040 EZ");
                }
            }
        }
    }
}
