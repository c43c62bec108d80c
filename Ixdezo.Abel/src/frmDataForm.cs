using System;
using System.Windows.Forms;

namespace Ixdezo.Abel
{
    internal partial class frmDataForm : Common.BaseForm
    {
        private int _maxTaxYear;

        public frmDataForm() : base(new(), new(), null)
        {
            InitializeComponent();
            Common.Util.SetInputType(txtTaxYear, Common.ControlType.MaskedInput);
        }

        protected override void Load_FormCustom()
        {
            // Throws if Read!B26 is not a whole number, so the model must supply the latest
            // allowed tax year before this form opens.
            _maxTaxYear = int.Parse(Common.Spreadsheet.Instance["Read", "B26"]);
        }

        private void txtTaxYear_Leave(object sender, EventArgs e)
        {
            UpdateUiState();
        }

        private void cboTaxYears_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateUiState();
        }

        private void UpdateUiState()
        {
            int minYear;

            // A longer span raises the earliest allowed year: 3 years gives 1998, 4 gives 1999, 5
            // gives 2000, and no selection gives 1998.
            if (cboTaxYears.SelectedIndex != -1)
            {
                int years = int.Parse((string)cboTaxYears.SelectedItem);

                if (years == 3)
                    minYear = 1998;
                else if (years == 4)
                    minYear = 1999;
                else
                    minYear = 2000;
            }
            else
                minYear = 1998;

            Common.Util.SetInputType(txtTaxYear, Common.ControlType.MaskedInput, minYear, _maxTaxYear);
        }

        private void cmdPrint_Click(object sender, EventArgs e)
        {
            // the global error check routine, which call the overridden
            // custom subroutine, requires leave events to fire
            if (AreRequiredFieldsFilled())
                DoPrint();
        }

        protected override bool AreRequiredFieldsFilledCustom()
        {
            bool results = true;

            if (results)
            {
                // Validation runs here because the error provider is only current after the text
                // has been checked; no error text means the year is accepted. Mono has no
                // MaskedTextBox.ValidateText, so the range is set again, which checks the text.
                UpdateUiState();

                results = string.IsNullOrEmpty(ErrorProvider.GetError(txtTaxYear));
            }

            return results;
        }

        private void DoPrint()
        {
            // All three inputs must be written before Calculate, and B13 is read only afterwards.
            Common.Spreadsheet.Instance["Read", "B10"] = (string)cboTaxForm.SelectedItem;
            Common.Spreadsheet.Instance["Read", "B11"] = txtTaxYear.Text;
            Common.Spreadsheet.Instance["Read", "B12"] = (string)cboTaxYears.SelectedItem;
            Common.Spreadsheet.Instance.Calculate();
            Common.Spreadsheet.Instance.PrintOneSheet("Form", Common.Spreadsheet.Instance["Read", "B13"],
                SpreadsheetGear.PageOrientation.Landscape);
        }
    }
}
