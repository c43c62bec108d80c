using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace Ixdezo.Abel
{
    partial class frmDataForm
    {
        [SuppressMessage("Major Code Smell", "S1450:Private fields only used as local variables in methods should become local variables", Justification = "This is a Winform Designer thing...")]
        private IContainer components = null;
        private Button cmdCancel;
        private Button cmdPrint;
        private ComboBox cboTaxForm;
        private ComboBox cboTaxYears;
        private MaskedTextBox txtTaxYear;
        private Label Label10;
        private Label Label8;
        private Label Label5;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [System.Diagnostics.DebuggerStepThrough]
        [SuppressMessage("Minor Code Smell", "S1481:Unused local variables should be removed", Justification = "This is a Winform Designer thing...")]
        [SuppressMessage("Minor Code Smell", "S1854:Unused assignments should be removed", Justification = "This is a Winform Designer thing...")]
        [SuppressMessage("Minor Code Smell", "S125:Sections of code should not be commented out", Justification = "This is a Winform Designer thing...")]
        private void InitializeComponent()
        {
            cmdCancel = new Button();
            cmdPrint = new Button();
            cmdPrint.Click += new System.EventHandler(cmdPrint_Click);
            cboTaxForm = new ComboBox();
            cboTaxYears = new ComboBox();
            cboTaxYears.SelectedIndexChanged += new System.EventHandler(cboTaxYears_SelectedIndexChanged);
            txtTaxYear = new MaskedTextBox();
            txtTaxYear.Leave += new System.EventHandler(txtTaxYear_Leave);
            Label10 = new Label();
            Label8 = new Label();
            Label5 = new Label();
            SuspendLayout();
            // 
            // cmdCancel
            // 
            cmdCancel.DialogResult = DialogResult.Cancel;
            cmdCancel.Location = new System.Drawing.Point(216, 60);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(65, 25);
            cmdCancel.TabIndex = 7;
            cmdCancel.Text = "Done";
            // 
            // cmdPrint
            // 
            cmdPrint.Location = new System.Drawing.Point(140, 60);
            cmdPrint.Name = "cmdPrint";
            cmdPrint.Size = new System.Drawing.Size(65, 25);
            cmdPrint.TabIndex = 6;
            cmdPrint.Text = "Print";
            // 
            // cboTaxForm
            // 
            cboTaxForm.DropDownStyle = ComboBoxStyle.DropDownList;
            cboTaxForm.FormattingEnabled = true;
            cboTaxForm.Items.AddRange(new object[] { "1120", "1120S", "1065" });
            cboTaxForm.Location = new System.Drawing.Point(12, 28);
            cboTaxForm.Name = "cboTaxForm";
            cboTaxForm.Size = new System.Drawing.Size(77, 21);
            cboTaxForm.TabIndex = 1;
            cboTaxForm.Tag = "F=Form;";
            // 
            // cboTaxYears
            // 
            cboTaxYears.DropDownStyle = ComboBoxStyle.DropDownList;
            cboTaxYears.FormattingEnabled = true;
            cboTaxYears.Items.AddRange(new object[] { "3", "4", "5" });
            cboTaxYears.Location = new System.Drawing.Point(200, 28);
            cboTaxYears.Name = "cboTaxYears";
            cboTaxYears.Size = new System.Drawing.Size(77, 21);
            cboTaxYears.TabIndex = 5;
            cboTaxYears.Tag = "F=TaxYears;";
            // 
            // txtTaxYear
            // 
            txtTaxYear.Location = new System.Drawing.Point(100, 28);
            txtTaxYear.Name = "txtTaxYear";
            txtTaxYear.Size = new System.Drawing.Size(61, 20);
            txtTaxYear.TabIndex = 3;
            txtTaxYear.Tag = "F=TaxYear;";
            // 
            // Label10
            // 
            Label10.Location = new System.Drawing.Point(12, 12);
            Label10.Name = "Label10";
            Label10.Size = new System.Drawing.Size(33, 13);
            Label10.TabIndex = 0;
            Label10.Text = "Form:";
            // 
            // Label8
            // 
            Label8.Location = new System.Drawing.Point(100, 12);
            Label8.Name = "Label8";
            Label8.Size = new System.Drawing.Size(96, 13);
            Label8.TabIndex = 2;
            Label8.Text = "Most Recent Year:";
            // 
            // Label5
            // 
            Label5.Location = new System.Drawing.Point(200, 12);
            Label5.Name = "Label5";
            Label5.Size = new System.Drawing.Size(89, 13);
            Label5.TabIndex = 4;
            Label5.Text = "Number of Years:";
            // 
            // frmDataForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(296, 100);
            Controls.Add(cmdCancel);
            Controls.Add(cmdPrint);
            Controls.Add(cboTaxForm);
            Controls.Add(cboTaxYears);
            Controls.Add(txtTaxYear);
            Controls.Add(Label10);
            Controls.Add(Label8);
            Controls.Add(Label5);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmDataForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Print Data Request Form";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
