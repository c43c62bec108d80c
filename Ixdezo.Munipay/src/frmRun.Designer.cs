namespace Ixdezo.Munipay
{
    partial class frmRun
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button cmdUp;
        private System.Windows.Forms.Button cmdDown;
        private System.Windows.Forms.ListBox lstExpenditures;
        private System.Windows.Forms.GroupBox Frame1;
        private System.Windows.Forms.Button cmdOptions;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.MaskedTextBox txtInput_3;
        private System.Windows.Forms.MaskedTextBox txtInput_2;
        private System.Windows.Forms.MaskedTextBox txtInput_1;
        private System.Windows.Forms.MaskedTextBox txtInput_0;
        private System.Windows.Forms.Label Label4;
        private System.Windows.Forms.Label Label3;
        private System.Windows.Forms.Label Label2;
        private System.Windows.Forms.Label Label1;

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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRun));
            Frame1 = new System.Windows.Forms.GroupBox();
            lstExpenditures = new System.Windows.Forms.ListBox();
            cmdUp = new System.Windows.Forms.Button();
            cmdDown = new System.Windows.Forms.Button();
            cmdOptions = new System.Windows.Forms.Button();
            cmdOK = new System.Windows.Forms.Button();
            cmdCancel = new System.Windows.Forms.Button();
            txtInput_3 = new System.Windows.Forms.MaskedTextBox();
            txtInput_2 = new System.Windows.Forms.MaskedTextBox();
            txtInput_1 = new System.Windows.Forms.MaskedTextBox();
            txtInput_0 = new System.Windows.Forms.MaskedTextBox();
            Label4 = new System.Windows.Forms.Label();
            Label3 = new System.Windows.Forms.Label();
            Label2 = new System.Windows.Forms.Label();
            Label1 = new System.Windows.Forms.Label();
            Frame1.SuspendLayout();
            SuspendLayout();
            // 
            // Frame1
            // 
            this.Frame1.Controls.Add(lstExpenditures);
            this.Frame1.Controls.Add(cmdUp);
            this.Frame1.Controls.Add(cmdDown);
            this.Frame1.Location = new System.Drawing.Point(243, 162);
            this.Frame1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Frame1.Name = "Frame1";
            this.Frame1.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Frame1.Size = new System.Drawing.Size(211, 98);
            this.Frame1.TabIndex = 8;
            this.Frame1.TabStop = false;
            this.Frame1.Text = "Order of Priority for Expenditures:";
            // 
            // lstExpenditures
            // 
            this.lstExpenditures.ItemHeight = 15;
            this.lstExpenditures.Items.AddRange(new object[] {
            "Compliance",
            "Superfund",
            "Penalty"});
            this.lstExpenditures.Location = new System.Drawing.Point(9, 32);
            this.lstExpenditures.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lstExpenditures.Name = "lstExpenditures";
            this.lstExpenditures.Size = new System.Drawing.Size(154, 49);
            this.lstExpenditures.TabIndex = 1;
            this.lstExpenditures.Tag = "";
            // 
            // cmdUp
            // 
            this.cmdUp.AccessibleName = "Move Up";
            this.cmdUp.Image = ((System.Drawing.Image)(resources.GetObject("cmdUp.Image")));
            this.cmdUp.Location = new System.Drawing.Point(173, 23);
            this.cmdUp.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cmdUp.Name = "cmdUp";
            this.cmdUp.Size = new System.Drawing.Size(29, 29);
            this.cmdUp.TabIndex = 2;
            this.cmdUp.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmdUp.Click += new System.EventHandler(this.cmdUp_Click);
            // 
            // cmdDown
            // 
            this.cmdDown.AccessibleName = "Move Down";
            this.cmdDown.Image = ((System.Drawing.Image)(resources.GetObject("cmdDown.Image")));
            this.cmdDown.Location = new System.Drawing.Point(173, 60);
            this.cmdDown.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cmdDown.Name = "cmdDown";
            this.cmdDown.Size = new System.Drawing.Size(29, 29);
            this.cmdDown.TabIndex = 3;
            this.cmdDown.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmdDown.Click += new System.EventHandler(this.cmdDown_Click);
            // 
            // cmdOptions
            // 
            this.cmdOptions.Location = new System.Drawing.Point(289, 272);
            this.cmdOptions.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cmdOptions.Name = "cmdOptions";
            this.cmdOptions.Size = new System.Drawing.Size(76, 29);
            this.cmdOptions.TabIndex = 10;
            this.cmdOptions.Text = "Options";
            this.cmdOptions.Click += new System.EventHandler(this.cmdOptions_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(201, 272);
            this.cmdOK.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(76, 29);
            this.cmdOK.TabIndex = 9;
            this.cmdOK.Text = "OK";
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(378, 272);
            this.cmdCancel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(76, 29);
            this.cmdCancel.TabIndex = 11;
            this.cmdCancel.Text = "Cancel";
            // 
            // txtInput_3
            // 
            this.txtInput_3.Location = new System.Drawing.Point(243, 125);
            this.txtInput_3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtInput_3.Name = "txtInput_3";
            this.txtInput_3.Size = new System.Drawing.Size(89, 23);
            this.txtInput_3.TabIndex = 7;
            this.txtInput_3.Tag = "F=PenaltyPayment;";
            // 
            // txtInput_2
            // 
            this.txtInput_2.Location = new System.Drawing.Point(243, 88);
            this.txtInput_2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtInput_2.Name = "txtInput_2";
            this.txtInput_2.Size = new System.Drawing.Size(89, 23);
            this.txtInput_2.TabIndex = 5;
            this.txtInput_2.Tag = "F=SuperfundCostContribution;";
            // 
            // txtInput_1
            // 
            this.txtInput_1.Location = new System.Drawing.Point(243, 51);
            this.txtInput_1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtInput_1.Name = "txtInput_1";
            this.txtInput_1.Size = new System.Drawing.Size(89, 23);
            this.txtInput_1.TabIndex = 3;
            this.txtInput_1.Tag = "F=ComplianceAnnualCosts;";
            // 
            // txtInput_0
            // 
            this.txtInput_0.Location = new System.Drawing.Point(243, 14);
            this.txtInput_0.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtInput_0.Name = "txtInput_0";
            this.txtInput_0.Size = new System.Drawing.Size(89, 23);
            this.txtInput_0.TabIndex = 1;
            this.txtInput_0.Tag = "F=ComplianceCapitalCosts;";
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.Location = new System.Drawing.Point(138, 129);
            this.Label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(99, 15);
            this.Label4.TabIndex = 6;
            this.Label4.Text = "Penalty Payment:";
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(74, 88);
            this.Label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(163, 15);
            this.Label3.TabIndex = 4;
            this.Label3.Text = "Superfund Cost Contribution:";
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(90, 55);
            this.Label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(147, 15);
            this.Label2.TabIndex = 2;
            this.Label2.Text = "Compliance Annual Costs:";
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(14, 18);
            this.Label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(223, 15);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "Compliance Capital and One-time Costs:";
            // 
            // frmRun
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = true;
            ClientSize = new System.Drawing.Size(468, 316);
            Controls.Add(Frame1);
            Controls.Add(cmdOptions);
            Controls.Add(cmdOK);
            Controls.Add(cmdCancel);
            Controls.Add(txtInput_3);
            Controls.Add(txtInput_2);
            Controls.Add(txtInput_1);
            Controls.Add(txtInput_0);
            Controls.Add(Label4);
            Controls.Add(Label3);
            Controls.Add(Label2);
            Controls.Add(Label1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmRun";
            Frame1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
