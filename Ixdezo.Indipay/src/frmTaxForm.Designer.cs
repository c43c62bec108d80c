using Ixdezo.Common;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Ixdezo.Indipay
{
    partial class frmTaxForm
    {
        private System.ComponentModel.IContainer components = null;

        private MaskedTextBox txtYear_0;
        private MaskedTextBox txtYear_1;
        private MaskedTextBox txtYear_2;
        private CheckBox chkSpouse_2;
        private CheckBox chkSpouse_1;
        private CheckBox chkSpouse_0;
        private ComboBox cboSpouseForm_2;
        private ComboBox cboSpouseForm_1;
        private ComboBox cboApplicantForm_2;
        private ComboBox cboApplicantForm_1;
        private ComboBox cboSpouseForm_0;
        private ComboBox cboApplicantForm_0;
        private Button cmdCancel;
        private Button cmdOK;
        private Label Label4;
        private Label Label3;
        private Label Label2;
        private Label Label1;
        private ComboBox cboSpouseForm_4;
        private ComboBox cboSpouseForm_3;
        private ComboBox cboApplicantForm_4;
        private ComboBox cboApplicantForm_3;
        private CheckBox chkSpouse_4;
        private CheckBox chkSpouse_3;
        private MaskedTextBox txtYear_3;
        private MaskedTextBox txtYear_4;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.cboSpouseForm_2 = new System.Windows.Forms.ComboBox();
            this.cboSpouseForm_1 = new System.Windows.Forms.ComboBox();
            this.cboApplicantForm_2 = new System.Windows.Forms.ComboBox();
            this.cboApplicantForm_1 = new System.Windows.Forms.ComboBox();
            this.chkSpouse_2 = new System.Windows.Forms.CheckBox();
            this.chkSpouse_1 = new System.Windows.Forms.CheckBox();
            this.cboSpouseForm_0 = new System.Windows.Forms.ComboBox();
            this.chkSpouse_0 = new System.Windows.Forms.CheckBox();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.txtYear_0 = new System.Windows.Forms.MaskedTextBox();
            this.txtYear_1 = new System.Windows.Forms.MaskedTextBox();
            this.txtYear_2 = new System.Windows.Forms.MaskedTextBox();
            this.cboApplicantForm_0 = new System.Windows.Forms.ComboBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.cboSpouseForm_4 = new System.Windows.Forms.ComboBox();
            this.cboSpouseForm_3 = new System.Windows.Forms.ComboBox();
            this.cboApplicantForm_4 = new System.Windows.Forms.ComboBox();
            this.cboApplicantForm_3 = new System.Windows.Forms.ComboBox();
            this.chkSpouse_4 = new System.Windows.Forms.CheckBox();
            this.chkSpouse_3 = new System.Windows.Forms.CheckBox();
            this.txtYear_3 = new System.Windows.Forms.MaskedTextBox();
            this.txtYear_4 = new System.Windows.Forms.MaskedTextBox();
            this.SuspendLayout();
            // 
            // cboSpouseForm_2
            // 
            this.cboSpouseForm_2.AccessibleName = "Spouse Tax Form";
            this.cboSpouseForm_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSpouseForm_2.FormattingEnabled = true;
            this.cboSpouseForm_2.Items.AddRange(new object[] {
            "1040",
            "1040 A"});
            this.cboSpouseForm_2.Location = new System.Drawing.Point(313, 125);
            this.cboSpouseForm_2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cboSpouseForm_2.Name = "cboSpouseForm_2";
            this.cboSpouseForm_2.Size = new System.Drawing.Size(89, 23);
            this.cboSpouseForm_2.TabIndex = 15;
            this.cboSpouseForm_2.Tag = "A=Year -2;";
            // 
            // cboSpouseForm_1
            // 
            this.cboSpouseForm_1.AccessibleName = "Spouse Tax Form";
            this.cboSpouseForm_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSpouseForm_1.FormattingEnabled = true;
            this.cboSpouseForm_1.Items.AddRange(new object[] {
            "1040",
            "1040 A"});
            this.cboSpouseForm_1.Location = new System.Drawing.Point(313, 83);
            this.cboSpouseForm_1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cboSpouseForm_1.Name = "cboSpouseForm_1";
            this.cboSpouseForm_1.Size = new System.Drawing.Size(89, 23);
            this.cboSpouseForm_1.TabIndex = 11;
            this.cboSpouseForm_1.Tag = "A=Year -1;";
            // 
            // cboApplicantForm_2
            // 
            this.cboApplicantForm_2.AccessibleName = "Applicant Tax Form";
            this.cboApplicantForm_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboApplicantForm_2.FormattingEnabled = true;
            this.cboApplicantForm_2.Items.AddRange(new object[] {
            "1040",
            "1040 A",
            "1040 EZ"});
            this.cboApplicantForm_2.Location = new System.Drawing.Point(210, 125);
            this.cboApplicantForm_2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cboApplicantForm_2.Name = "cboApplicantForm_2";
            this.cboApplicantForm_2.Size = new System.Drawing.Size(89, 23);
            this.cboApplicantForm_2.TabIndex = 14;
            this.cboApplicantForm_2.Tag = "A=Year -2;";
            // 
            // cboApplicantForm_1
            // 
            this.cboApplicantForm_1.AccessibleName = "Applicant Tax Form";
            this.cboApplicantForm_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboApplicantForm_1.FormattingEnabled = true;
            this.cboApplicantForm_1.Items.AddRange(new object[] {
            "1040",
            "1040 A",
            "1040 EZ"});
            this.cboApplicantForm_1.Location = new System.Drawing.Point(210, 83);
            this.cboApplicantForm_1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cboApplicantForm_1.Name = "cboApplicantForm_1";
            this.cboApplicantForm_1.Size = new System.Drawing.Size(89, 23);
            this.cboApplicantForm_1.TabIndex = 10;
            this.cboApplicantForm_1.Tag = "A=Year -1;";
            // 
            // chkSpouse_2
            // 
            this.chkSpouse_2.Location = new System.Drawing.Point(98, 119);
            this.chkSpouse_2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chkSpouse_2.Name = "chkSpouse_2";
            this.chkSpouse_2.Size = new System.Drawing.Size(105, 36);
            this.chkSpouse_2.TabIndex = 13;
            this.chkSpouse_2.Tag = "A=Year -2;";
            this.chkSpouse_2.Text = "Married Filing Separately?";
            this.chkSpouse_2.CheckStateChanged += new System.EventHandler(this.chkSpouse_CheckStateChanged);
            // 
            // chkSpouse_1
            // 
            this.chkSpouse_1.Location = new System.Drawing.Point(98, 77);
            this.chkSpouse_1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chkSpouse_1.Name = "chkSpouse_1";
            this.chkSpouse_1.Size = new System.Drawing.Size(105, 35);
            this.chkSpouse_1.TabIndex = 9;
            this.chkSpouse_1.Tag = "A=Year -1;";
            this.chkSpouse_1.Text = "Married Filing Separately?";
            this.chkSpouse_1.CheckStateChanged += new System.EventHandler(this.chkSpouse_CheckStateChanged);
            // 
            // cboSpouseForm_0
            // 
            this.cboSpouseForm_0.AccessibleName = "Spouse Tax Form";
            this.cboSpouseForm_0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSpouseForm_0.FormattingEnabled = true;
            this.cboSpouseForm_0.Items.AddRange(new object[] {
            "1040",
            "1040 A"});
            this.cboSpouseForm_0.Location = new System.Drawing.Point(313, 42);
            this.cboSpouseForm_0.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cboSpouseForm_0.Name = "cboSpouseForm_0";
            this.cboSpouseForm_0.Size = new System.Drawing.Size(89, 23);
            this.cboSpouseForm_0.TabIndex = 7;
            this.cboSpouseForm_0.Tag = "A=Year 0;";
            // 
            // chkSpouse_0
            // 
            this.chkSpouse_0.Location = new System.Drawing.Point(98, 36);
            this.chkSpouse_0.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chkSpouse_0.Name = "chkSpouse_0";
            this.chkSpouse_0.Size = new System.Drawing.Size(105, 35);
            this.chkSpouse_0.TabIndex = 5;
            this.chkSpouse_0.Tag = "A=Year 0;";
            this.chkSpouse_0.Text = "Married Filing Separately?";
            this.chkSpouse_0.CheckStateChanged += new System.EventHandler(this.chkSpouse_CheckStateChanged);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(328, 255);
            this.cmdCancel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(76, 29);
            this.cmdCancel.TabIndex = 25;
            this.cmdCancel.Text = "Cancel";
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(239, 255);
            this.cmdOK.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(76, 29);
            this.cmdOK.TabIndex = 24;
            this.cmdOK.Text = "OK";
            // 
            // txtYear_0
            // 
            this.txtYear_0.AccessibleName = "Year";
            this.txtYear_0.Enabled = false;
            this.txtYear_0.Location = new System.Drawing.Point(14, 42);
            this.txtYear_0.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtYear_0.Name = "txtYear_0";
            this.txtYear_0.Size = new System.Drawing.Size(70, 23);
            this.txtYear_0.TabIndex = 4;
            this.txtYear_0.Tag = "A=Year 0;";
            // 
            // txtYear_1
            // 
            this.txtYear_1.AccessibleName = "Year";
            this.txtYear_1.Enabled = false;
            this.txtYear_1.Location = new System.Drawing.Point(14, 83);
            this.txtYear_1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtYear_1.Name = "txtYear_1";
            this.txtYear_1.Size = new System.Drawing.Size(70, 23);
            this.txtYear_1.TabIndex = 8;
            this.txtYear_1.Tag = "A=Year -1;";
            // 
            // txtYear_2
            // 
            this.txtYear_2.AccessibleName = "Year";
            this.txtYear_2.Enabled = false;
            this.txtYear_2.Location = new System.Drawing.Point(14, 125);
            this.txtYear_2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtYear_2.Name = "txtYear_2";
            this.txtYear_2.Size = new System.Drawing.Size(70, 23);
            this.txtYear_2.TabIndex = 12;
            this.txtYear_2.Tag = "A=Year -2;";
            // 
            // cboApplicantForm_0
            // 
            this.cboApplicantForm_0.AccessibleName = "Applicant Tax Form";
            this.cboApplicantForm_0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboApplicantForm_0.FormattingEnabled = true;
            this.cboApplicantForm_0.Items.AddRange(new object[] {
            "1040",
            "1040 A",
            "1040 EZ"});
            this.cboApplicantForm_0.Location = new System.Drawing.Point(210, 42);
            this.cboApplicantForm_0.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cboApplicantForm_0.Name = "cboApplicantForm_0";
            this.cboApplicantForm_0.Size = new System.Drawing.Size(89, 23);
            this.cboApplicantForm_0.TabIndex = 6;
            this.cboApplicantForm_0.Tag = "A=Year 0;";
            // 
            // Label4
            // 
            this.Label4.Location = new System.Drawing.Point(98, 14);
            this.Label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(75, 15);
            this.Label4.TabIndex = 1;
            this.Label4.Text = "Filing Status";
            // 
            // Label3
            // 
            this.Label3.Location = new System.Drawing.Point(313, 14);
            this.Label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(50, 15);
            this.Label3.TabIndex = 3;
            this.Label3.Text = "Spouse";
            // 
            // Label2
            // 
            this.Label2.Location = new System.Drawing.Point(210, 14);
            this.Label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(59, 15);
            this.Label2.TabIndex = 2;
            this.Label2.Text = "Applicant";
            // 
            // Label1
            // 
            this.Label1.Location = new System.Drawing.Point(14, 14);
            this.Label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(34, 15);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "Year";
            // 
            // cboSpouseForm_4
            // 
            this.cboSpouseForm_4.AccessibleName = "Spouse Tax Form";
            this.cboSpouseForm_4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSpouseForm_4.FormattingEnabled = true;
            this.cboSpouseForm_4.Items.AddRange(new object[] {
            "1040",
            "1040 A"});
            this.cboSpouseForm_4.Location = new System.Drawing.Point(313, 205);
            this.cboSpouseForm_4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cboSpouseForm_4.Name = "cboSpouseForm_4";
            this.cboSpouseForm_4.Size = new System.Drawing.Size(89, 23);
            this.cboSpouseForm_4.TabIndex = 23;
            this.cboSpouseForm_4.Tag = "A=Year -4;";
            // 
            // cboSpouseForm_3
            // 
            this.cboSpouseForm_3.AccessibleName = "Spouse Tax Form";
            this.cboSpouseForm_3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSpouseForm_3.FormattingEnabled = true;
            this.cboSpouseForm_3.Items.AddRange(new object[] {
            "1040",
            "1040 A"});
            this.cboSpouseForm_3.Location = new System.Drawing.Point(313, 164);
            this.cboSpouseForm_3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cboSpouseForm_3.Name = "cboSpouseForm_3";
            this.cboSpouseForm_3.Size = new System.Drawing.Size(89, 23);
            this.cboSpouseForm_3.TabIndex = 19;
            this.cboSpouseForm_3.Tag = "A=Year -3;";
            // 
            // cboApplicantForm_4
            // 
            this.cboApplicantForm_4.AccessibleName = "Applicant Tax Form";
            this.cboApplicantForm_4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboApplicantForm_4.FormattingEnabled = true;
            this.cboApplicantForm_4.Items.AddRange(new object[] {
            "1040",
            "1040 A",
            "1040 EZ"});
            this.cboApplicantForm_4.Location = new System.Drawing.Point(210, 205);
            this.cboApplicantForm_4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cboApplicantForm_4.Name = "cboApplicantForm_4";
            this.cboApplicantForm_4.Size = new System.Drawing.Size(89, 23);
            this.cboApplicantForm_4.TabIndex = 22;
            this.cboApplicantForm_4.Tag = "A=Year -4;";
            // 
            // cboApplicantForm_3
            // 
            this.cboApplicantForm_3.AccessibleName = "Applicant Tax Form";
            this.cboApplicantForm_3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboApplicantForm_3.FormattingEnabled = true;
            this.cboApplicantForm_3.Items.AddRange(new object[] {
            "1040",
            "1040 A",
            "1040 EZ"});
            this.cboApplicantForm_3.Location = new System.Drawing.Point(210, 164);
            this.cboApplicantForm_3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cboApplicantForm_3.Name = "cboApplicantForm_3";
            this.cboApplicantForm_3.Size = new System.Drawing.Size(89, 23);
            this.cboApplicantForm_3.TabIndex = 18;
            this.cboApplicantForm_3.Tag = "A=Year -3;";
            // 
            // chkSpouse_4
            // 
            this.chkSpouse_4.Location = new System.Drawing.Point(98, 200);
            this.chkSpouse_4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chkSpouse_4.Name = "chkSpouse_4";
            this.chkSpouse_4.Size = new System.Drawing.Size(105, 36);
            this.chkSpouse_4.TabIndex = 21;
            this.chkSpouse_4.Tag = "A=Year -4;";
            this.chkSpouse_4.Text = "Married Filing Separately?";
            this.chkSpouse_4.CheckStateChanged += new System.EventHandler(this.chkSpouse_CheckStateChanged);
            // 
            // chkSpouse_3
            // 
            this.chkSpouse_3.Location = new System.Drawing.Point(98, 158);
            this.chkSpouse_3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chkSpouse_3.Name = "chkSpouse_3";
            this.chkSpouse_3.Size = new System.Drawing.Size(105, 35);
            this.chkSpouse_3.TabIndex = 17;
            this.chkSpouse_3.Tag = "A=Year -3;";
            this.chkSpouse_3.Text = "Married Filing Separately?";
            this.chkSpouse_3.CheckStateChanged += new System.EventHandler(this.chkSpouse_CheckStateChanged);
            // 
            // txtYear_3
            // 
            this.txtYear_3.AccessibleName = "Year";
            this.txtYear_3.Enabled = false;
            this.txtYear_3.Location = new System.Drawing.Point(14, 164);
            this.txtYear_3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtYear_3.Name = "txtYear_3";
            this.txtYear_3.Size = new System.Drawing.Size(70, 23);
            this.txtYear_3.TabIndex = 16;
            this.txtYear_3.Tag = "A=Year -3;";
            // 
            // txtYear_4
            // 
            this.txtYear_4.AccessibleName = "Year";
            this.txtYear_4.Enabled = false;
            this.txtYear_4.Location = new System.Drawing.Point(14, 205);
            this.txtYear_4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtYear_4.Name = "txtYear_4";
            this.txtYear_4.Size = new System.Drawing.Size(70, 23);
            this.txtYear_4.TabIndex = 20;
            this.txtYear_4.Tag = "A=Year -4;";
            // 
            // frmTaxForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(418, 295);
            this.Controls.Add(this.cboSpouseForm_4);
            this.Controls.Add(this.cboSpouseForm_3);
            this.Controls.Add(this.cboApplicantForm_4);
            this.Controls.Add(this.cboApplicantForm_3);
            this.Controls.Add(this.chkSpouse_4);
            this.Controls.Add(this.chkSpouse_3);
            this.Controls.Add(this.txtYear_3);
            this.Controls.Add(this.txtYear_4);
            this.Controls.Add(this.cboSpouseForm_2);
            this.Controls.Add(this.cboSpouseForm_1);
            this.Controls.Add(this.cboApplicantForm_2);
            this.Controls.Add(this.cboApplicantForm_1);
            this.Controls.Add(this.chkSpouse_2);
            this.Controls.Add(this.chkSpouse_1);
            this.Controls.Add(this.cboSpouseForm_0);
            this.Controls.Add(this.chkSpouse_0);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.txtYear_0);
            this.Controls.Add(this.txtYear_1);
            this.Controls.Add(this.txtYear_2);
            this.Controls.Add(this.cboApplicantForm_0);
            this.Controls.Add(this.Label4);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.Label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTaxForm";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


    }
}
