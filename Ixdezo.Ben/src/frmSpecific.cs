/*
 * Shows one run's specific cost estimates as a fixed dialog, in an on-time column and a delayed
 * column. The constructor binds the form to the run's specific section and marks the four editable
 * cost boxes as numeric. On load, the run's spreadsheet is loaded first. Its cells and the run
 * section then fill read-only date, original-cost and cost-index fields. Spreadsheet values are
 * copied into the editable boxes only while the specific section is still empty. OK goes through
 * only after the user confirms a warning.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Ixdezo.Common;

namespace Ixdezo.Ben
{
	#region Class frmSpecific

	internal class frmSpecific
		: BaseForm
	{
		/// <summary>
		/// Run name: the key into the runs section, the argument to Spreadsheet.LoadSS and the
		/// prefix of the window title.
		/// </summary>
		private readonly string _run;

		private MaskedTextBox txtCostDate_1;
		private MaskedTextBox txtCostDate_0;
		private Label Label8;
		private Label Label4;
		private GroupBox Frame1;
		private TextBox txtCostIndex_4;
		private TextBox txtCostIndex_5;
		private TextBox txtCostIndex_6;
		private TextBox txtCostIndex_7;
		private MaskedTextBox txtCost_3;
		private MaskedTextBox txtCost_2;
		private MaskedTextBox txtOriginalCost_2;
		private MaskedTextBox txtOriginalCost_3;
		private Label Label29;
		private Label Label30;
		private Label lblDivide_2;
		private Label lblDivide_3;
		private Label lblMultiply_2;
		private Label lblMultiply_3;
		private Label Label36;
		private Label Label37;
		private Label Label38;
		private Label Label39;
		private GroupBox Frame4;
		private TextBox txtCostIndex_0;
		private TextBox txtCostIndex_1;
		private TextBox txtCostIndex_2;
		private TextBox txtCostIndex_3;
		private MaskedTextBox txtCost_1;
		private MaskedTextBox txtCost_0;
		private MaskedTextBox txtOriginalCost_0;
		private MaskedTextBox txtOriginalCost_1;
		private Label Label14;
		private Label Label15;
		private Label lblDivide_0;
		private Label lblDivide_1;
		private Label lblMultiply_0;
		private Label lblMultiply_1;
		private Label Label23;
		private Label Label24;
		private Label Label27;
		private Label Label28;
		private GroupBox Frame3;
		private GroupBox Frame2;
		private Button cmdOK;
		private Button cmdCancel;
		private Label label1;
		private System.ComponentModel.IContainer components = null;

		#region Construction

		public frmSpecific(IniTree colMain, string run)
			: base(colMain, colMain[Constants.RUNS_SEC][(Section)run][Globals.SPECIFIC_SEC], "1070")
		{
			_run = run;

			InitializeComponent();

			// Only the four specific cost boxes are editable; every other value box is disabled in
			// InitializeComponent.
			Util.SetInputType(txtCost_0, ControlType.Numeric);
			Util.SetInputType(txtCost_1, ControlType.Numeric);
			Util.SetInputType(txtCost_2, ControlType.Numeric);
			Util.SetInputType(txtCost_3, ControlType.Numeric);
		}

		#endregion

		#region Event Delegates

		protected override void Load_FormCustom()
		{
			Text = _run + @": Specific Cost Estimates";

			// Replaces the plain "/" and "*" set in InitializeComponent with the ÷ and ×
			// characters.
			lblDivide_0.Text = lblDivide_1.Text = lblDivide_2.Text = lblDivide_3.Text = new string('÷', 1);
			lblMultiply_0.Text = lblMultiply_1.Text = lblMultiply_2.Text = lblMultiply_3.Text = new string('×', 1);

			// Must come before any Spreadsheet.Instance read below, since those reads take their
			// cells from this run's loaded sheet.
			Spreadsheet.LoadSS(_colMain, _run, true);

			// The cell holds an OLE Automation date serial; double.Parse throws if the cell text
			// is not numeric.
			txtCostDate_0.Text = DateTime.FromOADate(double.Parse(Spreadsheet.Instance["SpecCost", "B5"])).ToString("dd-MMM-yyyy");
			txtCostDate_1.Text = DateTime.FromOADate(double.Parse(Spreadsheet.Instance["SpecCost", "C5"])).ToString("dd-MMM-yyyy");

			IniTree colRun = _colMain[Constants.RUNS_SEC][(Section)_run][Constants.RUN_SEC];

			// "C0" formats as currency with no decimals in the current culture, so 1234.56 shows
			// as "$1,235" under en-US. The delayed column repeats the on-time value.
			txtOriginalCost_0.Text = decimal.Parse(colRun["CI_Cost"]).ToString("C0");
			txtOriginalCost_1.Text = txtOriginalCost_0.Text;
			txtOriginalCost_2.Text = decimal.Parse(colRun["OT_Cost"]).ToString("C0");
			txtOriginalCost_3.Text = txtOriginalCost_2.Text;

			// Both columns share the index for the original estimate date; only the specific-date
			// index differs between them.
			txtCostIndex_0.Text = Spreadsheet.Instance["Input", "B34"];
			txtCostIndex_1.Text = txtCostIndex_0.Text;
			txtCostIndex_2.Text = Spreadsheet.Instance["SpecCost", "B7"];
			txtCostIndex_3.Text = Spreadsheet.Instance["SpecCost", "C7"];

			txtCostIndex_4.Text = Spreadsheet.Instance["Input", "B42"];
			txtCostIndex_5.Text = txtCostIndex_4.Text;
			txtCostIndex_6.Text = Spreadsheet.Instance["SpecCost", "B10"];
			txtCostIndex_7.Text = Spreadsheet.Instance["SpecCost", "C10"];

			// The specific estimates are filled only when the run's specific section has no
			// entries yet. Otherwise they keep the saved values they are bound to.
			if (_colMain[Constants.RUNS_SEC][(Section)_run][Globals.SPECIFIC_SEC].Count == 0)
			{
				// Parsing as decimal and back normalises the cell text before binding; a
				// non-decimal cell throws FormatException.
				Util.SetBoundValue(txtCost_0, decimal.Parse(Spreadsheet.Instance["SpecCost", "B8"]).ToString());
				Util.SetBoundValue(txtCost_1, decimal.Parse(Spreadsheet.Instance["SpecCost", "C8"]).ToString());
				Util.SetBoundValue(txtCost_2, decimal.Parse(Spreadsheet.Instance["SpecCost", "B11"]).ToString());
				Util.SetBoundValue(txtCost_3, decimal.Parse(Spreadsheet.Instance["SpecCost", "C11"]).ToString());
			}
		}

		protected override bool cmdOK_ClickCustom()
		{
			// Returns true only when the user answers Yes.
			return (Util.DisplayConfirmMsg("Warning: Saving this screen will prevent any further changes to this run on prior screens.  Continue?") == DialogResult.Yes);
		}

		#endregion

		#region Windows Form Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Frame1 holds the dates, Frame3 holds capital investment (indexes 0–3, costs 0–1) and
		/// Frame4 holds the one-time expenditure (indexes 4–7, costs 2–3). The left column of each
		/// is on-time and the right is delayed. Cancel closes with DialogResult.Cancel.
		/// </summary>
		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			Frame2 = new GroupBox();
			Frame1 = new GroupBox();
			label1 = new Label();
			txtCostDate_1 = new MaskedTextBox();
			txtCostDate_0 = new MaskedTextBox();
			Label8 = new Label();
			Label4 = new Label();
			Frame4 = new GroupBox();
			txtCostIndex_4 = new TextBox();
			txtCostIndex_5 = new TextBox();
			txtCostIndex_6 = new TextBox();
			txtCostIndex_7 = new TextBox();
			txtCost_3 = new MaskedTextBox();
			txtCost_2 = new MaskedTextBox();
			txtOriginalCost_2 = new MaskedTextBox();
			txtOriginalCost_3 = new MaskedTextBox();
			Label29 = new Label();
			Label30 = new Label();
			lblDivide_2 = new Label();
			lblDivide_3 = new Label();
			lblMultiply_2 = new Label();
			lblMultiply_3 = new Label();
			Label36 = new Label();
			Label37 = new Label();
			Label38 = new Label();
			Label39 = new Label();
			Frame3 = new GroupBox();
			txtCostIndex_0 = new TextBox();
			txtCostIndex_1 = new TextBox();
			txtCostIndex_2 = new TextBox();
			txtCostIndex_3 = new TextBox();
			txtCost_1 = new MaskedTextBox();
			txtCost_0 = new MaskedTextBox();
			txtOriginalCost_0 = new MaskedTextBox();
			txtOriginalCost_1 = new MaskedTextBox();
			Label14 = new Label();
			Label15 = new Label();
			lblDivide_0 = new Label();
			lblDivide_1 = new Label();
			lblMultiply_0 = new Label();
			lblMultiply_1 = new Label();
			Label23 = new Label();
			Label24 = new Label();
			Label27 = new Label();
			Label28 = new Label();
			cmdOK = new Button();
			cmdCancel = new Button();
			Frame2.SuspendLayout();
			Frame1.SuspendLayout();
			Frame4.SuspendLayout();
			Frame3.SuspendLayout();
			SuspendLayout();
			//
			// Frame2
			//
			Frame2.Controls.Add(Frame1);
			Frame2.Controls.Add(Frame4);
			Frame2.Controls.Add(Frame3);
			Frame2.Location = new System.Drawing.Point(14, 14);
			Frame2.Margin = new Padding(4, 3, 4, 3);
			Frame2.Name = "Frame2";
			Frame2.Padding = new Padding(4, 3, 4, 3);
			Frame2.Size = new System.Drawing.Size(500, 449);
			Frame2.TabIndex = 0;
			Frame2.TabStop = false;
			Frame2.Text = "Specific Cost Estimates";
			//
			// Frame1
			//
			Frame1.Controls.Add(label1);
			Frame1.Controls.Add(txtCostDate_1);
			Frame1.Controls.Add(txtCostDate_0);
			Frame1.Controls.Add(Label8);
			Frame1.Controls.Add(Label4);
			Frame1.Location = new System.Drawing.Point(10, 22);
			Frame1.Margin = new Padding(4, 3, 4, 3);
			Frame1.Name = "Frame1";
			Frame1.Padding = new Padding(4, 3, 4, 3);
			Frame1.Size = new System.Drawing.Size(482, 70);
			Frame1.TabIndex = 0;
			Frame1.TabStop = false;
			Frame1.Text = "Installation Date";
			//
			// label1
			//
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(242, 40);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(34, 15);
			label1.TabIndex = 2;
			label1.Text = "Date:";
			//
			// txtCostDate_1
			//
			txtCostDate_1.Enabled = false;
			txtCostDate_1.Location = new System.Drawing.Point(383, 37);
			txtCostDate_1.Margin = new Padding(4, 3, 4, 3);
			txtCostDate_1.Name = "txtCostDate_1";
			txtCostDate_1.Size = new System.Drawing.Size(89, 23);
			txtCostDate_1.TabIndex = 4;
			txtCostDate_1.Tag = "A=Delayed;";
			//
			// txtCostDate_0
			//
			txtCostDate_0.Enabled = false;
			txtCostDate_0.Location = new System.Drawing.Point(280, 37);
			txtCostDate_0.Margin = new Padding(4, 3, 4, 3);
			txtCostDate_0.Name = "txtCostDate_0";
			txtCostDate_0.Size = new System.Drawing.Size(89, 23);
			txtCostDate_0.TabIndex = 3;
			txtCostDate_0.Tag = "A=On-Time;";
			//
			// Label8
			//
			Label8.AutoSize = true;
			Label8.Location = new System.Drawing.Point(403, 18);
			Label8.Margin = new Padding(4, 0, 4, 0);
			Label8.Name = "Label8";
			Label8.Size = new System.Drawing.Size(49, 15);
			Label8.TabIndex = 1;
			Label8.Text = "Delayed";
			Label8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			//
			// Label4
			//
			Label4.AutoSize = true;
			Label4.Location = new System.Drawing.Point(297, 18);
			Label4.Margin = new Padding(4, 0, 4, 0);
			Label4.Name = "Label4";
			Label4.Size = new System.Drawing.Size(54, 15);
			Label4.TabIndex = 0;
			Label4.Text = "On-Time";
			Label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			//
			// Frame4
			//
			Frame4.Controls.Add(txtCostIndex_4);
			Frame4.Controls.Add(txtCostIndex_5);
			Frame4.Controls.Add(txtCostIndex_6);
			Frame4.Controls.Add(txtCostIndex_7);
			Frame4.Controls.Add(txtCost_3);
			Frame4.Controls.Add(txtCost_2);
			Frame4.Controls.Add(txtOriginalCost_2);
			Frame4.Controls.Add(txtOriginalCost_3);
			Frame4.Controls.Add(Label29);
			Frame4.Controls.Add(Label30);
			Frame4.Controls.Add(lblDivide_2);
			Frame4.Controls.Add(lblDivide_3);
			Frame4.Controls.Add(lblMultiply_2);
			Frame4.Controls.Add(lblMultiply_3);
			Frame4.Controls.Add(Label36);
			Frame4.Controls.Add(Label37);
			Frame4.Controls.Add(Label38);
			Frame4.Controls.Add(Label39);
			Frame4.Location = new System.Drawing.Point(10, 272);
			Frame4.Margin = new Padding(4, 3, 4, 3);
			Frame4.Name = "Frame4";
			Frame4.Padding = new Padding(4, 3, 4, 3);
			Frame4.Size = new System.Drawing.Size(482, 163);
			Frame4.TabIndex = 2;
			Frame4.TabStop = false;
			Frame4.Text = "One-Time, Nondepreciable Expenditure";
			//
			// txtCostIndex_4
			//
			txtCostIndex_4.Enabled = false;
			txtCostIndex_4.Location = new System.Drawing.Point(280, 55);
			txtCostIndex_4.Margin = new Padding(4, 3, 4, 3);
			txtCostIndex_4.MaxLength = 0;
			txtCostIndex_4.Name = "txtCostIndex_4";
			txtCostIndex_4.Size = new System.Drawing.Size(89, 23);
			txtCostIndex_4.TabIndex = 6;
			txtCostIndex_4.Tag = "A=On-Time;";
			//
			// txtCostIndex_5
			//
			txtCostIndex_5.Enabled = false;
			txtCostIndex_5.Location = new System.Drawing.Point(383, 55);
			txtCostIndex_5.Margin = new Padding(4, 3, 4, 3);
			txtCostIndex_5.MaxLength = 0;
			txtCostIndex_5.Name = "txtCostIndex_5";
			txtCostIndex_5.Size = new System.Drawing.Size(89, 23);
			txtCostIndex_5.TabIndex = 7;
			txtCostIndex_5.Tag = "A=Delayed;";
			//
			// txtCostIndex_6
			//
			txtCostIndex_6.Enabled = false;
			txtCostIndex_6.Location = new System.Drawing.Point(280, 92);
			txtCostIndex_6.Margin = new Padding(4, 3, 4, 3);
			txtCostIndex_6.MaxLength = 0;
			txtCostIndex_6.Name = "txtCostIndex_6";
			txtCostIndex_6.Size = new System.Drawing.Size(89, 23);
			txtCostIndex_6.TabIndex = 11;
			txtCostIndex_6.Tag = "A=On-Time;";
			//
			// txtCostIndex_7
			//
			txtCostIndex_7.Enabled = false;
			txtCostIndex_7.Location = new System.Drawing.Point(383, 92);
			txtCostIndex_7.Margin = new Padding(4, 3, 4, 3);
			txtCostIndex_7.MaxLength = 0;
			txtCostIndex_7.Name = "txtCostIndex_7";
			txtCostIndex_7.Size = new System.Drawing.Size(89, 23);
			txtCostIndex_7.TabIndex = 12;
			txtCostIndex_7.Tag = "A=Delayed;";
			//
			// txtCost_3
			//
			txtCost_3.Location = new System.Drawing.Point(383, 125);
			txtCost_3.Margin = new Padding(4, 3, 4, 3);
			txtCost_3.Name = "txtCost_3";
			txtCost_3.Size = new System.Drawing.Size(89, 23);
			txtCost_3.TabIndex = 17;
			txtCost_3.Tag = "F=OT_CS_DL_Cost;A=Delayed;";
			//
			// txtCost_2
			//
			txtCost_2.Location = new System.Drawing.Point(280, 125);
			txtCost_2.Margin = new Padding(4, 3, 4, 3);
			txtCost_2.Name = "txtCost_2";
			txtCost_2.Size = new System.Drawing.Size(89, 23);
			txtCost_2.TabIndex = 16;
			txtCost_2.Tag = "F=OT_CS_OT_Cost;A=On-Time;";
			//
			// txtOriginalCost_2
			//
			txtOriginalCost_2.Enabled = false;
			txtOriginalCost_2.Location = new System.Drawing.Point(280, 23);
			txtOriginalCost_2.Margin = new Padding(4, 3, 4, 3);
			txtOriginalCost_2.Name = "txtOriginalCost_2";
			txtOriginalCost_2.Size = new System.Drawing.Size(89, 23);
			txtOriginalCost_2.TabIndex = 1;
			txtOriginalCost_2.Tag = "A=On-Time;";
			//
			// txtOriginalCost_3
			//
			txtOriginalCost_3.Enabled = false;
			txtOriginalCost_3.Location = new System.Drawing.Point(383, 23);
			txtOriginalCost_3.Margin = new Padding(4, 3, 4, 3);
			txtOriginalCost_3.Name = "txtOriginalCost_3";
			txtOriginalCost_3.Size = new System.Drawing.Size(89, 23);
			txtOriginalCost_3.TabIndex = 2;
			txtOriginalCost_3.Tag = "A=Delayed;";
			//
			// Label29
			//
			Label29.AutoSize = true;
			Label29.Location = new System.Drawing.Point(149, 28);
			Label29.Margin = new Padding(4, 0, 4, 0);
			Label29.Name = "Label29";
			Label29.Size = new System.Drawing.Size(127, 15);
			Label29.TabIndex = 0;
			Label29.Text = "Original Cost Estimate:";
			//
			// Label30
			//
			Label30.AutoSize = true;
			Label30.Location = new System.Drawing.Point(150, 129);
			Label30.Margin = new Padding(4, 0, 4, 0);
			Label30.Name = "Label30";
			Label30.Size = new System.Drawing.Size(126, 15);
			Label30.TabIndex = 15;
			Label30.Text = "Specific Cost Estimate:";
			//
			// lblDivide_2
			//
			lblDivide_2.Location = new System.Drawing.Point(317, 43);
			lblDivide_2.Margin = new Padding(4, 0, 4, 0);
			lblDivide_2.Name = "lblDivide_2";
			lblDivide_2.Size = new System.Drawing.Size(14, 15);
			lblDivide_2.TabIndex = 3;
			lblDivide_2.Text = "/";
			//
			// lblDivide_3
			//
			lblDivide_3.Location = new System.Drawing.Point(420, 43);
			lblDivide_3.Margin = new Padding(4, 0, 4, 0);
			lblDivide_3.Name = "lblDivide_3";
			lblDivide_3.Size = new System.Drawing.Size(14, 15);
			lblDivide_3.TabIndex = 4;
			lblDivide_3.Text = "/";
			//
			// lblMultiply_2
			//
			lblMultiply_2.Location = new System.Drawing.Point(318, 78);
			lblMultiply_2.Margin = new Padding(4, 0, 4, 0);
			lblMultiply_2.Name = "lblMultiply_2";
			lblMultiply_2.Size = new System.Drawing.Size(13, 15);
			lblMultiply_2.TabIndex = 8;
			lblMultiply_2.Text = "*";
			//
			// lblMultiply_3
			//
			lblMultiply_3.Location = new System.Drawing.Point(421, 78);
			lblMultiply_3.Margin = new Padding(4, 0, 4, 0);
			lblMultiply_3.Name = "lblMultiply_3";
			lblMultiply_3.Size = new System.Drawing.Size(13, 15);
			lblMultiply_3.TabIndex = 9;
			lblMultiply_3.Text = "*";
			//
			// Label36
			//
			Label36.Location = new System.Drawing.Point(317, 112);
			Label36.Margin = new Padding(4, 0, 4, 0);
			Label36.Name = "Label36";
			Label36.Size = new System.Drawing.Size(15, 15);
			Label36.TabIndex = 13;
			Label36.Text = "=";
			//
			// Label37
			//
			Label37.Location = new System.Drawing.Point(420, 112);
			Label37.Margin = new Padding(4, 0, 4, 0);
			Label37.Name = "Label37";
			Label37.Size = new System.Drawing.Size(15, 15);
			Label37.TabIndex = 14;
			Label37.Text = "=";
			//
			// Label38
			//
			Label38.AutoSize = true;
			Label38.Location = new System.Drawing.Point(4, 60);
			Label38.Margin = new Padding(4, 0, 4, 0);
			Label38.Name = "Label38";
			Label38.Size = new System.Drawing.Size(272, 15);
			Label38.TabIndex = 5;
			Label38.Text = "Cost Index Value as of Original Cost Estimate Date:";
			//
			// Label39
			//
			Label39.AutoSize = true;
			Label39.Location = new System.Drawing.Point(5, 97);
			Label39.Margin = new Padding(4, 0, 4, 0);
			Label39.Name = "Label39";
			Label39.Size = new System.Drawing.Size(271, 15);
			Label39.TabIndex = 10;
			Label39.Text = "Cost Index Value as of Specific Cost Estimate Date:";
			//
			// Frame3
			//
			Frame3.Controls.Add(txtCostIndex_0);
			Frame3.Controls.Add(txtCostIndex_1);
			Frame3.Controls.Add(txtCostIndex_2);
			Frame3.Controls.Add(txtCostIndex_3);
			Frame3.Controls.Add(txtCost_1);
			Frame3.Controls.Add(txtCost_0);
			Frame3.Controls.Add(txtOriginalCost_0);
			Frame3.Controls.Add(txtOriginalCost_1);
			Frame3.Controls.Add(Label14);
			Frame3.Controls.Add(Label15);
			Frame3.Controls.Add(lblDivide_0);
			Frame3.Controls.Add(lblDivide_1);
			Frame3.Controls.Add(lblMultiply_0);
			Frame3.Controls.Add(lblMultiply_1);
			Frame3.Controls.Add(Label23);
			Frame3.Controls.Add(Label24);
			Frame3.Controls.Add(Label27);
			Frame3.Controls.Add(Label28);
			Frame3.Location = new System.Drawing.Point(10, 98);
			Frame3.Margin = new Padding(4, 3, 4, 3);
			Frame3.Name = "Frame3";
			Frame3.Padding = new Padding(4, 3, 4, 3);
			Frame3.Size = new System.Drawing.Size(482, 163);
			Frame3.TabIndex = 1;
			Frame3.TabStop = false;
			Frame3.Text = "Capital Investment";
			//
			// txtCostIndex_0
			//
			txtCostIndex_0.Enabled = false;
			txtCostIndex_0.Location = new System.Drawing.Point(280, 55);
			txtCostIndex_0.Margin = new Padding(4, 3, 4, 3);
			txtCostIndex_0.MaxLength = 0;
			txtCostIndex_0.Name = "txtCostIndex_0";
			txtCostIndex_0.Size = new System.Drawing.Size(89, 23);
			txtCostIndex_0.TabIndex = 6;
			txtCostIndex_0.Tag = "A=On-Time;";
			//
			// txtCostIndex_1
			//
			txtCostIndex_1.Enabled = false;
			txtCostIndex_1.Location = new System.Drawing.Point(383, 55);
			txtCostIndex_1.Margin = new Padding(4, 3, 4, 3);
			txtCostIndex_1.MaxLength = 0;
			txtCostIndex_1.Name = "txtCostIndex_1";
			txtCostIndex_1.Size = new System.Drawing.Size(89, 23);
			txtCostIndex_1.TabIndex = 7;
			txtCostIndex_1.Tag = "A=Delayed;";
			//
			// txtCostIndex_2
			//
			txtCostIndex_2.Enabled = false;
			txtCostIndex_2.Location = new System.Drawing.Point(280, 92);
			txtCostIndex_2.Margin = new Padding(4, 3, 4, 3);
			txtCostIndex_2.MaxLength = 0;
			txtCostIndex_2.Name = "txtCostIndex_2";
			txtCostIndex_2.Size = new System.Drawing.Size(89, 23);
			txtCostIndex_2.TabIndex = 11;
			txtCostIndex_2.Tag = "A=On-Time;";
			//
			// txtCostIndex_3
			//
			txtCostIndex_3.Enabled = false;
			txtCostIndex_3.Location = new System.Drawing.Point(383, 92);
			txtCostIndex_3.Margin = new Padding(4, 3, 4, 3);
			txtCostIndex_3.MaxLength = 0;
			txtCostIndex_3.Name = "txtCostIndex_3";
			txtCostIndex_3.Size = new System.Drawing.Size(89, 23);
			txtCostIndex_3.TabIndex = 12;
			txtCostIndex_3.Tag = "A=Delayed;";
			//
			// txtCost_1
			//
			txtCost_1.Location = new System.Drawing.Point(383, 125);
			txtCost_1.Margin = new Padding(4, 3, 4, 3);
			txtCost_1.Name = "txtCost_1";
			txtCost_1.Size = new System.Drawing.Size(89, 23);
			txtCost_1.TabIndex = 17;
			txtCost_1.Tag = "F=CI_CS_DL_Cost;A=Delayed;";
			//
			// txtCost_0
			//
			txtCost_0.Location = new System.Drawing.Point(280, 125);
			txtCost_0.Margin = new Padding(4, 3, 4, 3);
			txtCost_0.Name = "txtCost_0";
			txtCost_0.Size = new System.Drawing.Size(89, 23);
			txtCost_0.TabIndex = 16;
			txtCost_0.Tag = "F=CI_CS_OT_Cost;A=On-Time;";
			//
			// txtOriginalCost_0
			//
			txtOriginalCost_0.Enabled = false;
			txtOriginalCost_0.Location = new System.Drawing.Point(280, 23);
			txtOriginalCost_0.Margin = new Padding(4, 3, 4, 3);
			txtOriginalCost_0.Name = "txtOriginalCost_0";
			txtOriginalCost_0.Size = new System.Drawing.Size(89, 23);
			txtOriginalCost_0.TabIndex = 1;
			txtOriginalCost_0.Tag = "A=On-Time;";
			//
			// txtOriginalCost_1
			//
			txtOriginalCost_1.Enabled = false;
			txtOriginalCost_1.Location = new System.Drawing.Point(383, 23);
			txtOriginalCost_1.Margin = new Padding(4, 3, 4, 3);
			txtOriginalCost_1.Name = "txtOriginalCost_1";
			txtOriginalCost_1.Size = new System.Drawing.Size(89, 23);
			txtOriginalCost_1.TabIndex = 2;
			txtOriginalCost_1.Tag = "A=Delayed;";
			//
			// Label14
			//
			Label14.AutoSize = true;
			Label14.Location = new System.Drawing.Point(149, 28);
			Label14.Margin = new Padding(4, 0, 4, 0);
			Label14.Name = "Label14";
			Label14.Size = new System.Drawing.Size(127, 15);
			Label14.TabIndex = 0;
			Label14.Text = "Original Cost Estimate:";
			//
			// Label15
			//
			Label15.AutoSize = true;
			Label15.Location = new System.Drawing.Point(150, 129);
			Label15.Margin = new Padding(4, 0, 4, 0);
			Label15.Name = "Label15";
			Label15.Size = new System.Drawing.Size(126, 15);
			Label15.TabIndex = 15;
			Label15.Text = "Specific Cost Estimate:";
			//
			// lblDivide_0
			//
			lblDivide_0.Location = new System.Drawing.Point(317, 43);
			lblDivide_0.Margin = new Padding(4, 0, 4, 0);
			lblDivide_0.Name = "lblDivide_0";
			lblDivide_0.Size = new System.Drawing.Size(14, 15);
			lblDivide_0.TabIndex = 3;
			lblDivide_0.Text = "/";
			//
			// lblDivide_1
			//
			lblDivide_1.Location = new System.Drawing.Point(420, 43);
			lblDivide_1.Margin = new Padding(4, 0, 4, 0);
			lblDivide_1.Name = "lblDivide_1";
			lblDivide_1.Size = new System.Drawing.Size(14, 15);
			lblDivide_1.TabIndex = 4;
			lblDivide_1.Text = "/";
			//
			// lblMultiply_0
			//
			lblMultiply_0.Location = new System.Drawing.Point(318, 78);
			lblMultiply_0.Margin = new Padding(4, 0, 4, 0);
			lblMultiply_0.Name = "lblMultiply_0";
			lblMultiply_0.Size = new System.Drawing.Size(13, 15);
			lblMultiply_0.TabIndex = 8;
			lblMultiply_0.Text = "*";
			//
			// lblMultiply_1
			//
			lblMultiply_1.Location = new System.Drawing.Point(421, 78);
			lblMultiply_1.Margin = new Padding(4, 0, 4, 0);
			lblMultiply_1.Name = "lblMultiply_1";
			lblMultiply_1.Size = new System.Drawing.Size(13, 15);
			lblMultiply_1.TabIndex = 9;
			lblMultiply_1.Text = "*";
			//
			// Label23
			//
			Label23.Location = new System.Drawing.Point(317, 112);
			Label23.Margin = new Padding(4, 0, 4, 0);
			Label23.Name = "Label23";
			Label23.Size = new System.Drawing.Size(15, 15);
			Label23.TabIndex = 13;
			Label23.Text = "=";
			//
			// Label24
			//
			Label24.Location = new System.Drawing.Point(420, 112);
			Label24.Margin = new Padding(4, 0, 4, 0);
			Label24.Name = "Label24";
			Label24.Size = new System.Drawing.Size(15, 15);
			Label24.TabIndex = 14;
			Label24.Text = "=";
			//
			// Label27
			//
			Label27.AutoSize = true;
			Label27.Location = new System.Drawing.Point(4, 60);
			Label27.Margin = new Padding(4, 0, 4, 0);
			Label27.Name = "Label27";
			Label27.Size = new System.Drawing.Size(272, 15);
			Label27.TabIndex = 5;
			Label27.Text = "Cost Index Value as of Original Cost Estimate Date:";
			//
			// Label28
			//
			Label28.AutoSize = true;
			Label28.Location = new System.Drawing.Point(5, 97);
			Label28.Margin = new Padding(4, 0, 4, 0);
			Label28.Name = "Label28";
			Label28.Size = new System.Drawing.Size(271, 15);
			Label28.TabIndex = 10;
			Label28.Text = "Cost Index Value as of Specific Cost Estimate Date:";
			//
			// cmdOK
			//
			cmdOK.Location = new System.Drawing.Point(353, 469);
			cmdOK.Margin = new Padding(4, 3, 4, 3);
			cmdOK.Name = "cmdOK";
			cmdOK.Size = new System.Drawing.Size(76, 29);
			cmdOK.TabIndex = 1;
			cmdOK.Text = "OK";
			//
			// cmdCancel
			//
			cmdCancel.DialogResult = DialogResult.Cancel;
			cmdCancel.Location = new System.Drawing.Point(442, 469);
			cmdCancel.Margin = new Padding(4, 3, 4, 3);
			cmdCancel.Name = "cmdCancel";
			cmdCancel.Size = new System.Drawing.Size(76, 29);
			cmdCancel.TabIndex = 2;
			cmdCancel.Text = "Cancel";
			//
			// frmSpecific
			//
			AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(531, 511);
			Controls.Add(Frame2);
			Controls.Add(cmdOK);
			Controls.Add(cmdCancel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Margin = new Padding(4, 3, 4, 3);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmSpecific";
			Frame2.ResumeLayout(false);
			Frame1.ResumeLayout(false);
			Frame1.PerformLayout();
			Frame4.ResumeLayout(false);
			Frame4.PerformLayout();
			Frame3.ResumeLayout(false);
			Frame3.PerformLayout();
			ResumeLayout(false);
		}

		#endregion
	}

	#endregion
}
