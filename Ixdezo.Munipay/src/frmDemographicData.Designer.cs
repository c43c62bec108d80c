using System.Diagnostics;
using System.Windows.Forms;

namespace Ixdezo.Munipay
{
	partial class frmDemographicData
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.txtPopulationBracket_0 = new System.Windows.Forms.MaskedTextBox();
			this.txtPopulationBracket_4 = new System.Windows.Forms.MaskedTextBox();
			this.txtValue_0 = new System.Windows.Forms.MaskedTextBox();
			this.txtValue_2 = new System.Windows.Forms.MaskedTextBox();
			this.txtPopulation_0 = new System.Windows.Forms.MaskedTextBox();
			this.txtPopulationBracket_2 = new System.Windows.Forms.MaskedTextBox();
			this.txtPopulation_1 = new System.Windows.Forms.MaskedTextBox();
			this.txtPopulationBracket_1 = new System.Windows.Forms.MaskedTextBox();
			this.txtPopulationBracket_3 = new System.Windows.Forms.MaskedTextBox();
			this.txtPopulationBracket_5 = new System.Windows.Forms.MaskedTextBox();
			this.txtValue_1 = new System.Windows.Forms.MaskedTextBox();
			this.txtValue_3 = new System.Windows.Forms.MaskedTextBox();
			this.lblYear1 = new System.Windows.Forms.Label();
			this.lblYear0 = new System.Windows.Forms.Label();
			this.lblPopulation = new System.Windows.Forms.Label();
			this.lblGt18 = new System.Windows.Forms.Label();
			this.Label6 = new System.Windows.Forms.Label();
			this.Label5 = new System.Windows.Forms.Label();
			this.Label4 = new System.Windows.Forms.Label();
			this.Label3 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			//
			//cmdCancel
			//
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(406, 271);
			this.cmdCancel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(76, 29);
			this.cmdCancel.TabIndex = 21;
			this.cmdCancel.Text = "Cancel";
			//
			//cmdOK
			//
			this.cmdOK.Location = new System.Drawing.Point(317, 271);
			this.cmdOK.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(76, 29);
			this.cmdOK.TabIndex = 20;
			this.cmdOK.Text = "OK";
			//
			//txtPopulationBracket_0
			//
			this.txtPopulationBracket_0.Location = new System.Drawing.Point(280, 87);
			this.txtPopulationBracket_0.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.txtPopulationBracket_0.Name = "txtPopulationBracket_0";
			this.txtPopulationBracket_0.Size = new System.Drawing.Size(89, 23);
			this.txtPopulationBracket_0.TabIndex = 6;
			this.txtPopulationBracket_0.Tag = "F=Population18_2000;";
			//
			//txtPopulationBracket_4
			//
			this.txtPopulationBracket_4.Location = new System.Drawing.Point(280, 160);
			this.txtPopulationBracket_4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.txtPopulationBracket_4.Name = "txtPopulationBracket_4";
			this.txtPopulationBracket_4.Size = new System.Drawing.Size(89, 23);
			this.txtPopulationBracket_4.TabIndex = 12;
			this.txtPopulationBracket_4.Tag = "F=Population125_2000;";
			//
			//txtValue_0
			//
			this.txtValue_0.Location = new System.Drawing.Point(280, 197);
			this.txtValue_0.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.txtValue_0.Name = "txtValue_0";
			this.txtValue_0.Size = new System.Drawing.Size(89, 23);
			this.txtValue_0.TabIndex = 15;
			this.txtValue_0.Tag = "F=MedianHomeValue_2000;";
			//
			//txtValue_2
			//
			this.txtValue_2.Location = new System.Drawing.Point(280, 234);
			this.txtValue_2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.txtValue_2.Name = "txtValue_2";
			this.txtValue_2.Size = new System.Drawing.Size(89, 23);
			this.txtValue_2.TabIndex = 18;
			this.txtValue_2.Tag = "F=MedianHouseholdIncome_2000;";
			//
			//txtPopulation_0
			//
			this.txtPopulation_0.Location = new System.Drawing.Point(280, 50);
			this.txtPopulation_0.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.txtPopulation_0.Name = "txtPopulation_0";
			this.txtPopulation_0.Size = new System.Drawing.Size(89, 23);
			this.txtPopulation_0.TabIndex = 3;
			this.txtPopulation_0.Tag = "F=Population_2000;";
			//
			//txtPopulationBracket_2
			//
			this.txtPopulationBracket_2.Location = new System.Drawing.Point(280, 123);
			this.txtPopulationBracket_2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.txtPopulationBracket_2.Name = "txtPopulationBracket_2";
			this.txtPopulationBracket_2.Size = new System.Drawing.Size(89, 23);
			this.txtPopulationBracket_2.TabIndex = 9;
			this.txtPopulationBracket_2.Tag = "F=Population65_2000;";
			//
			//txtPopulation_1
			//
			this.txtPopulation_1.Location = new System.Drawing.Point(392, 50);
			this.txtPopulation_1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.txtPopulation_1.Name = "txtPopulation_1";
			this.txtPopulation_1.Size = new System.Drawing.Size(89, 23);
			this.txtPopulation_1.TabIndex = 4;
			this.txtPopulation_1.Tag = "F=Population_2010;";
			//
			//txtPopulationBracket_1
			//
			this.txtPopulationBracket_1.Location = new System.Drawing.Point(392, 87);
			this.txtPopulationBracket_1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.txtPopulationBracket_1.Name = "txtPopulationBracket_1";
			this.txtPopulationBracket_1.Size = new System.Drawing.Size(89, 23);
			this.txtPopulationBracket_1.TabIndex = 7;
			this.txtPopulationBracket_1.Tag = "F=Population18_2010;";
			//
			//txtPopulationBracket_3
			//
			this.txtPopulationBracket_3.Location = new System.Drawing.Point(392, 123);
			this.txtPopulationBracket_3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.txtPopulationBracket_3.Name = "txtPopulationBracket_3";
			this.txtPopulationBracket_3.Size = new System.Drawing.Size(89, 23);
			this.txtPopulationBracket_3.TabIndex = 10;
			this.txtPopulationBracket_3.Tag = "F=Population65_2010;";
			//
			//txtPopulationBracket_5
			//
			this.txtPopulationBracket_5.Location = new System.Drawing.Point(392, 160);
			this.txtPopulationBracket_5.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.txtPopulationBracket_5.Name = "txtPopulationBracket_5";
			this.txtPopulationBracket_5.Size = new System.Drawing.Size(89, 23);
			this.txtPopulationBracket_5.TabIndex = 13;
			this.txtPopulationBracket_5.Tag = "F=Population125_2010;";
			//
			//txtValue_1
			//
			this.txtValue_1.Location = new System.Drawing.Point(392, 197);
			this.txtValue_1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.txtValue_1.Name = "txtValue_1";
			this.txtValue_1.Size = new System.Drawing.Size(89, 23);
			this.txtValue_1.TabIndex = 16;
			this.txtValue_1.Tag = "F=MedianHomeValue_2010;";
			//
			//txtValue_3
			//
			this.txtValue_3.Location = new System.Drawing.Point(392, 234);
			this.txtValue_3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.txtValue_3.Name = "txtValue_3";
			this.txtValue_3.Size = new System.Drawing.Size(89, 23);
			this.txtValue_3.TabIndex = 19;
			this.txtValue_3.Tag = "F=MedianHouseholdIncome_2010;";
			//
			//lblYear1
			//
			this.lblYear1.Location = new System.Drawing.Point(399, 14);
			this.lblYear1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblYear1.Name = "lblYear1";
			this.lblYear1.Size = new System.Drawing.Size(75, 32);
			this.lblYear1.TabIndex = 1;
			this.lblYear1.Text = "yyyy\r\nACS 5-Year";
			this.lblYear1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			//
			//lblYear0
			//
			this.lblYear0.Location = new System.Drawing.Point(287, 14);
			this.lblYear0.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblYear0.Name = "lblYear0";
			this.lblYear0.Size = new System.Drawing.Size(75, 32);
			this.lblYear0.TabIndex = 0;
			this.lblYear0.Text = "yyyy\r\nACS 5-Year";
			this.lblYear0.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			//
			//lblPopulation
			//
			this.lblPopulation.AutoSize = true;
			this.lblPopulation.Location = new System.Drawing.Point(205, 54);
			this.lblPopulation.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblPopulation.Name = "lblPopulation";
			this.lblPopulation.Size = new System.Drawing.Size(68, 15);
			this.lblPopulation.TabIndex = 2;
			this.lblPopulation.Text = "Population:";
			//
			//lblGt18
			//
			this.lblGt18.AutoSize = true;
			this.lblGt18.Location = new System.Drawing.Point(62, 91);
			this.lblGt18.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblGt18.Name = "lblGt18";
			this.lblGt18.Size = new System.Drawing.Size(211, 15);
			this.lblGt18.TabIndex = 5;
			this.lblGt18.Text = "Number of Persons Age 18 and Above:";
			//
			//Label6
			//
			this.Label6.AutoSize = true;
			this.Label6.Location = new System.Drawing.Point(119, 239);
			this.Label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.Label6.Name = "Label6";
			this.Label6.Size = new System.Drawing.Size(154, 15);
			this.Label6.TabIndex = 17;
			this.Label6.Text = "Median Household Income:";
			//
			//Label5
			//
			this.Label5.AutoSize = true;
			this.Label5.Location = new System.Drawing.Point(156, 202);
			this.Label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.Label5.Name = "Label5";
			this.Label5.Size = new System.Drawing.Size(117, 15);
			this.Label5.TabIndex = 14;
			this.Label5.Text = "Median Home Value:";
			//
			//Label4
			//
			this.Label4.AutoSize = true;
			this.Label4.Location = new System.Drawing.Point(22, 165);
			this.Label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.Label4.Name = "Label4";
			this.Label4.Size = new System.Drawing.Size(251, 15);
			this.Label4.TabIndex = 11;
			this.Label4.Text = "Number of Individuals Below 125% of Poverty:";
			//
			//Label3
			//
			this.Label3.AutoSize = true;
			this.Label3.Location = new System.Drawing.Point(62, 128);
			this.Label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(211, 15);
			this.Label3.TabIndex = 8;
			this.Label3.Text = "Number of Persons Age 65 and Above:";
			//
			//frmDemographicData
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(7.0F, 15.0F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(496, 313);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.txtPopulationBracket_0);
			this.Controls.Add(this.txtPopulationBracket_4);
			this.Controls.Add(this.txtValue_0);
			this.Controls.Add(this.txtValue_2);
			this.Controls.Add(this.txtPopulation_0);
			this.Controls.Add(this.txtPopulationBracket_2);
			this.Controls.Add(this.txtPopulation_1);
			this.Controls.Add(this.txtPopulationBracket_1);
			this.Controls.Add(this.txtPopulationBracket_3);
			this.Controls.Add(this.txtPopulationBracket_5);
			this.Controls.Add(this.txtValue_1);
			this.Controls.Add(this.txtValue_3);
			this.Controls.Add(this.lblYear1);
			this.Controls.Add(this.lblYear0);
			this.Controls.Add(this.lblPopulation);
			this.Controls.Add(this.Label6);
			this.Controls.Add(this.Label5);
			this.Controls.Add(this.Label4);
			this.Controls.Add(this.Label3);
			this.Controls.Add(this.lblGt18);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDemographicData";
			this.ShowInTaskbar = false;
			this.Text = "Demographic Data";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private Button cmdCancel;
		private Button cmdOK;
		private MaskedTextBox txtPopulationBracket_0;
		private MaskedTextBox txtPopulationBracket_4;
		private MaskedTextBox txtValue_0;
		private MaskedTextBox txtValue_2;
		private MaskedTextBox txtPopulation_0;
		private MaskedTextBox txtPopulationBracket_2;
		private MaskedTextBox txtPopulation_1;
		private MaskedTextBox txtPopulationBracket_1;
		private MaskedTextBox txtPopulationBracket_3;
		private MaskedTextBox txtPopulationBracket_5;
		private MaskedTextBox txtValue_1;
		private MaskedTextBox txtValue_3;
		private Label lblYear1;
		private Label lblYear0;
		private Label lblPopulation;
		private Label Label6;
		private Label Label5;
		private Label Label4;
		private Label Label3;
		private Label lblGt18;
	}
}
