namespace Ixdezo.Abel
{
    partial class frmRun
    {
        private System.ComponentModel.IContainer components = null;

        [System.Diagnostics.DebuggerStepThrough()]

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cboTaxTreatment = new System.Windows.Forms.ComboBox();
            this.txtSuperfundRemediation = new System.Windows.Forms.MaskedTextBox();
            this.Label15 = new System.Windows.Forms.Label();
            this.Label14 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.frSuperfund = new System.Windows.Forms.GroupBox();
            this.txtPenaltyPayment = new System.Windows.Forms.MaskedTextBox();
            this.txtCostYear_0 = new System.Windows.Forms.MaskedTextBox();
            this.txtCostEstimate_1 = new System.Windows.Forms.MaskedTextBox();
            this.txtCostEstimate_2 = new System.Windows.Forms.MaskedTextBox();
            this.txtCostEstimate_3 = new System.Windows.Forms.MaskedTextBox();
            this.txtCostYear_1 = new System.Windows.Forms.MaskedTextBox();
            this.txtCostYear_2 = new System.Windows.Forms.MaskedTextBox();
            this.txtCostYear_3 = new System.Windows.Forms.MaskedTextBox();
            this.txtCostEstimate_0 = new System.Windows.Forms.MaskedTextBox();
            this.Label8 = new System.Windows.Forms.Label();
            this.Label13 = new System.Windows.Forms.Label();
            this.Label12 = new System.Windows.Forms.Label();
            this.Label11 = new System.Windows.Forms.Label();
            this.Label10 = new System.Windows.Forms.Label();
            this.Label9 = new System.Windows.Forms.Label();
            this.Label7 = new System.Windows.Forms.Label();
            this.frNonSuperfund = new System.Windows.Forms.GroupBox();
            this.chkSuperfund = new System.Windows.Forms.CheckBox();
            this.cmdOptions = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.txtScale = new System.Windows.Forms.MaskedTextBox();
            this.txtPenaltyYear = new System.Windows.Forms.MaskedTextBox();
            this.Label6 = new System.Windows.Forms.Label();
            this.Label5 = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.frSuperfund.SuspendLayout();
            this.frNonSuperfund.SuspendLayout();
            this.SuspendLayout();
            // cboTaxTreatment
            this.cboTaxTreatment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTaxTreatment.FormattingEnabled = true;
            this.cboTaxTreatment.Items.AddRange(new object[] {
            "Non-Deductible",
            "Depreciable",
            "Deductible"});
            this.cboTaxTreatment.Location = new System.Drawing.Point(355, 42);
            this.cboTaxTreatment.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cboTaxTreatment.Name = "cboTaxTreatment";
            this.cboTaxTreatment.Size = new System.Drawing.Size(154, 23);
            this.cboTaxTreatment.TabIndex = 4;
            this.cboTaxTreatment.Tag = "F=TaxTreatment;A=Tax Treatment;";
            this.toolTip.SetToolTip(this.cboTaxTreatment, "Typically fully deductible in incurred year, but can instead be a depreciable capi" +
                    "tal investment, or even non-deductible");
            // txtSuperfundRemediation
            this.txtSuperfundRemediation.Location = new System.Drawing.Point(257, 42);
            this.txtSuperfundRemediation.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtSuperfundRemediation.Name = "txtSuperfundRemediation";
            this.txtSuperfundRemediation.Size = new System.Drawing.Size(89, 23);
            this.txtSuperfundRemediation.TabIndex = 3;
            this.txtSuperfundRemediation.Tag = "F=SuperfundRemediation;A=Cost Estimate;";
            this.txtSuperfundRemediation.Leave += new System.EventHandler(this.txtSuperfundRemediation_Leave);
            // Label15
            this.Label15.Location = new System.Drawing.Point(355, 23);
            this.Label15.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label15.Name = "Label15";
            this.Label15.Size = new System.Drawing.Size(89, 15);
            this.Label15.TabIndex = 1;
            this.Label15.Text = "Tax Treatment";
            // Label14
            this.Label14.Location = new System.Drawing.Point(257, 23);
            this.Label14.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label14.Name = "Label14";
            this.Label14.Size = new System.Drawing.Size(83, 15);
            this.Label14.TabIndex = 0;
            this.Label14.Text = "Cost Estimate";
            // Label1
            this.Label1.Location = new System.Drawing.Point(61, 46);
            this.Label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(196, 15);
            this.Label1.TabIndex = 2;
            this.Label1.Text = "CERCLA/Superfund Remediation:";
            // frSuperfund
            this.frSuperfund.Controls.Add(this.cboTaxTreatment);
            this.frSuperfund.Controls.Add(this.txtSuperfundRemediation);
            this.frSuperfund.Controls.Add(this.Label15);
            this.frSuperfund.Controls.Add(this.Label14);
            this.frSuperfund.Controls.Add(this.Label1);
            this.frSuperfund.Location = new System.Drawing.Point(14, 342);
            this.frSuperfund.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.frSuperfund.Name = "frSuperfund";
            this.frSuperfund.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.frSuperfund.Size = new System.Drawing.Size(519, 80);
            this.frSuperfund.TabIndex = 7;
            this.frSuperfund.TabStop = false;
            this.frSuperfund.Text = "Superfund";
            // txtPenaltyPayment
            this.txtPenaltyPayment.Location = new System.Drawing.Point(257, 23);
            this.txtPenaltyPayment.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtPenaltyPayment.Name = "txtPenaltyPayment";
            this.txtPenaltyPayment.Size = new System.Drawing.Size(89, 23);
            this.txtPenaltyPayment.TabIndex = 1;
            this.txtPenaltyPayment.Tag = "F=PenaltyPayment;";
            // txtCostYear_0
            this.txtCostYear_0.Location = new System.Drawing.Point(355, 78);
            this.txtCostYear_0.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtCostYear_0.Name = "txtCostYear_0";
            this.txtCostYear_0.Size = new System.Drawing.Size(70, 23);
            this.txtCostYear_0.TabIndex = 6;
            this.txtCostYear_0.Tag = "F=Depreciable_CI_Year;A=Estimate Year;";
            // txtCostEstimate_1
            this.txtCostEstimate_1.Location = new System.Drawing.Point(257, 111);
            this.txtCostEstimate_1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtCostEstimate_1.Name = "txtCostEstimate_1";
            this.txtCostEstimate_1.Size = new System.Drawing.Size(89, 23);
            this.txtCostEstimate_1.TabIndex = 8;
            this.txtCostEstimate_1.Tag = "F=TD_OneTime;A=Cost Estimate;";
            this.txtCostEstimate_1.Leave += new System.EventHandler(this.txtCostEstimate_Leave);
            // txtCostEstimate_2
            this.txtCostEstimate_2.Location = new System.Drawing.Point(257, 143);
            this.txtCostEstimate_2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtCostEstimate_2.Name = "txtCostEstimate_2";
            this.txtCostEstimate_2.Size = new System.Drawing.Size(89, 23);
            this.txtCostEstimate_2.TabIndex = 11;
            this.txtCostEstimate_2.Tag = "F=NTD_OneTime;A=Cost Estimate;";
            this.txtCostEstimate_2.Leave += new System.EventHandler(this.txtCostEstimate_Leave);
            // txtCostEstimate_3
            this.txtCostEstimate_3.Location = new System.Drawing.Point(257, 175);
            this.txtCostEstimate_3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtCostEstimate_3.Name = "txtCostEstimate_3";
            this.txtCostEstimate_3.Size = new System.Drawing.Size(89, 23);
            this.txtCostEstimate_3.TabIndex = 14;
            this.txtCostEstimate_3.Tag = "F=AR_Costs;A=Cost Estimate;";
            this.txtCostEstimate_3.Leave += new System.EventHandler(this.txtCostEstimate_Leave);
            // txtCostYear_1
            this.txtCostYear_1.Location = new System.Drawing.Point(355, 111);
            this.txtCostYear_1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtCostYear_1.Name = "txtCostYear_1";
            this.txtCostYear_1.Size = new System.Drawing.Size(70, 23);
            this.txtCostYear_1.TabIndex = 9;
            this.txtCostYear_1.Tag = "F=TD_OneTimeYear;A=Estimate Year;";
            // txtCostYear_2
            this.txtCostYear_2.Location = new System.Drawing.Point(355, 143);
            this.txtCostYear_2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtCostYear_2.Name = "txtCostYear_2";
            this.txtCostYear_2.Size = new System.Drawing.Size(70, 23);
            this.txtCostYear_2.TabIndex = 12;
            this.txtCostYear_2.Tag = "F=NTD_OneTimeYear;A=Estimate Year;";
            // txtCostYear_3
            this.txtCostYear_3.Location = new System.Drawing.Point(355, 175);
            this.txtCostYear_3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtCostYear_3.Name = "txtCostYear_3";
            this.txtCostYear_3.Size = new System.Drawing.Size(70, 23);
            this.txtCostYear_3.TabIndex = 15;
            this.txtCostYear_3.Tag = "F=AR_CostsYear;A=Estimate Year;";
            // txtCostEstimate_0
            this.txtCostEstimate_0.Location = new System.Drawing.Point(257, 78);
            this.txtCostEstimate_0.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtCostEstimate_0.Name = "txtCostEstimate_0";
            this.txtCostEstimate_0.Size = new System.Drawing.Size(89, 23);
            this.txtCostEstimate_0.TabIndex = 5;
            this.txtCostEstimate_0.Tag = "F=Depreciable_CI;A=Cost Estimate;";
            this.txtCostEstimate_0.Leave += new System.EventHandler(this.txtCostEstimate_Leave);
            // Label8
            this.Label8.Location = new System.Drawing.Point(75, 83);
            this.Label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(183, 15);
            this.Label8.TabIndex = 4;
            this.Label8.Text = "Depreciable Capital Investment:";
            // Label13
            this.Label13.Location = new System.Drawing.Point(36, 115);
            this.Label13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label13.Name = "Label13";
            this.Label13.Size = new System.Drawing.Size(222, 15);
            this.Label13.TabIndex = 7;
            this.Label13.Text = "Tax-Deductible One-Time Expenditure:";
            // Label12
            this.Label12.Location = new System.Drawing.Point(108, 180);
            this.Label12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label12.Name = "Label12";
            this.Label12.Size = new System.Drawing.Size(149, 15);
            this.Label12.TabIndex = 13;
            this.Label12.Text = "Annually Recurring Costs:";
            // Label11
            this.Label11.Location = new System.Drawing.Point(9, 148);
            this.Label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label11.Name = "Label11";
            this.Label11.Size = new System.Drawing.Size(248, 15);
            this.Label11.TabIndex = 10;
            this.Label11.Text = "Non-Tax-Deductible One-Time Expenditure:";
            // Label10
            this.Label10.Location = new System.Drawing.Point(355, 55);
            this.Label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label10.Name = "Label10";
            this.Label10.Size = new System.Drawing.Size(84, 15);
            this.Label10.TabIndex = 3;
            this.Label10.Text = "Estimate Year";
            // Label9
            this.Label9.Location = new System.Drawing.Point(257, 55);
            this.Label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label9.Name = "Label9";
            this.Label9.Size = new System.Drawing.Size(83, 15);
            this.Label9.TabIndex = 2;
            this.Label9.Text = "Cost Estimate";
            // Label7
            this.Label7.Location = new System.Drawing.Point(16, 28);
            this.Label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(241, 15);
            this.Label7.TabIndex = 0;
            this.Label7.Text = "Penalty Payment (expressed as lump sum):";
            // frNonSuperfund
            this.frNonSuperfund.Controls.Add(this.txtPenaltyPayment);
            this.frNonSuperfund.Controls.Add(this.txtCostYear_0);
            this.frNonSuperfund.Controls.Add(this.txtCostEstimate_1);
            this.frNonSuperfund.Controls.Add(this.txtCostEstimate_2);
            this.frNonSuperfund.Controls.Add(this.txtCostEstimate_3);
            this.frNonSuperfund.Controls.Add(this.txtCostYear_1);
            this.frNonSuperfund.Controls.Add(this.txtCostYear_2);
            this.frNonSuperfund.Controls.Add(this.txtCostYear_3);
            this.frNonSuperfund.Controls.Add(this.txtCostEstimate_0);
            this.frNonSuperfund.Controls.Add(this.Label8);
            this.frNonSuperfund.Controls.Add(this.Label13);
            this.frNonSuperfund.Controls.Add(this.Label12);
            this.frNonSuperfund.Controls.Add(this.Label11);
            this.frNonSuperfund.Controls.Add(this.Label10);
            this.frNonSuperfund.Controls.Add(this.Label9);
            this.frNonSuperfund.Controls.Add(this.Label7);
            this.frNonSuperfund.Location = new System.Drawing.Point(14, 115);
            this.frNonSuperfund.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.frNonSuperfund.Name = "frNonSuperfund";
            this.frNonSuperfund.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.frNonSuperfund.Size = new System.Drawing.Size(440, 213);
            this.frNonSuperfund.TabIndex = 5;
            this.frNonSuperfund.TabStop = false;
            this.frNonSuperfund.Text = "Non Superfund";
            // chkSuperfund
            this.chkSuperfund.Location = new System.Drawing.Point(14, 83);
            this.chkSuperfund.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chkSuperfund.Name = "chkSuperfund";
            this.chkSuperfund.Size = new System.Drawing.Size(222, 20);
            this.chkSuperfund.TabIndex = 4;
            this.chkSuperfund.Tag = "F=Superfund;";
            this.chkSuperfund.Text = "CERCLA/Superfund Remediation?";
            this.chkSuperfund.CheckStateChanged += new System.EventHandler(this.chkSuperfund_CheckStateChanged);
            // cmdOptions
            this.cmdOptions.Location = new System.Drawing.Point(369, 434);
            this.cmdOptions.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cmdOptions.Name = "cmdOptions";
            this.cmdOptions.Size = new System.Drawing.Size(76, 29);
            this.cmdOptions.TabIndex = 29;
            this.cmdOptions.Text = "Options";
            this.cmdOptions.Click += new System.EventHandler(this.cmdOptions_Click);
            // cmdOK
            this.cmdOK.Location = new System.Drawing.Point(280, 434);
            this.cmdOK.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(76, 29);
            this.cmdOK.TabIndex = 28;
            this.cmdOK.Text = "OK";
            // cmdCancel
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(457, 434);
            this.cmdCancel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(76, 29);
            this.cmdCancel.TabIndex = 30;
            this.cmdCancel.Text = "Cancel";
            // txtScale
            this.txtScale.Enabled = false;
            this.txtScale.Location = new System.Drawing.Point(84, 14);
            this.txtScale.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtScale.Name = "txtScale";
            this.txtScale.Size = new System.Drawing.Size(89, 23);
            this.txtScale.TabIndex = 1;
            this.txtScale.Tag = "F=ComplianceAnnualCosts;";
            // txtPenaltyYear
            this.txtPenaltyYear.Location = new System.Drawing.Point(290, 46);
            this.txtPenaltyYear.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtPenaltyYear.Name = "txtPenaltyYear";
            this.txtPenaltyYear.Size = new System.Drawing.Size(70, 23);
            this.txtPenaltyYear.TabIndex = 3;
            this.txtPenaltyYear.Tag = "F=PenaltyYear;";
            // Label6
            this.Label6.Location = new System.Drawing.Point(14, 51);
            this.Label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(285, 15);
            this.Label6.TabIndex = 2;
            this.Label6.Text = "Year When Costs and/or Penalty Will Be Incurred:";
            // Label5
            this.Label5.Location = new System.Drawing.Point(14, 18);
            this.Label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(70, 15);
            this.Label5.TabIndex = 0;
            this.Label5.Text = "Data Entry:";
            // frmRun
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(551, 478);
            this.Controls.Add(this.frSuperfund);
            this.Controls.Add(this.frNonSuperfund);
            this.Controls.Add(this.chkSuperfund);
            this.Controls.Add(this.cmdOptions);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.txtScale);
            this.Controls.Add(this.txtPenaltyYear);
            this.Controls.Add(this.Label6);
            this.Controls.Add(this.Label5);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRun";
            this.frSuperfund.ResumeLayout(false);
            this.frSuperfund.PerformLayout();
            this.frNonSuperfund.ResumeLayout(false);
            this.frNonSuperfund.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox cboTaxTreatment;
        private System.Windows.Forms.MaskedTextBox txtSuperfundRemediation;
        private System.Windows.Forms.Label Label15;
        private System.Windows.Forms.Label Label14;
        private System.Windows.Forms.Label Label1;
        private System.Windows.Forms.GroupBox frSuperfund;
        private System.Windows.Forms.MaskedTextBox txtPenaltyPayment;
        private System.Windows.Forms.MaskedTextBox txtCostYear_0;
        private System.Windows.Forms.MaskedTextBox txtCostEstimate_1;
        private System.Windows.Forms.MaskedTextBox txtCostEstimate_2;
        private System.Windows.Forms.MaskedTextBox txtCostEstimate_3;
        private System.Windows.Forms.MaskedTextBox txtCostYear_1;
        private System.Windows.Forms.MaskedTextBox txtCostYear_2;
        private System.Windows.Forms.MaskedTextBox txtCostYear_3;
        private System.Windows.Forms.MaskedTextBox txtCostEstimate_0;
        private System.Windows.Forms.Label Label8;
        private System.Windows.Forms.Label Label13;
        private System.Windows.Forms.Label Label12;
        private System.Windows.Forms.Label Label11;
        private System.Windows.Forms.Label Label10;
        private System.Windows.Forms.Label Label9;
        private System.Windows.Forms.Label Label7;
        private System.Windows.Forms.GroupBox frNonSuperfund;
        private System.Windows.Forms.CheckBox chkSuperfund;
        private System.Windows.Forms.Button cmdOptions;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.MaskedTextBox txtScale;
        private System.Windows.Forms.MaskedTextBox txtPenaltyYear;
        private System.Windows.Forms.Label Label6;
        private System.Windows.Forms.Label Label5;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
