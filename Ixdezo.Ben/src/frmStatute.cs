/*
 * Shows statute-specific instructions for one run: on load it titles itself with the run name,
 * loads that run's spreadsheet and puts the Statute sheet's cell A3 in a read-only box, and OK
 * closes it with DialogResult.OK.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ixdezo.Common;

namespace Ixdezo.Ben;

// Dialog showing statute-specific instructions for a run.

internal class frmStatute : BaseForm
{
	private string _run;
	private RichTextBox txtInstructions;
	private Button cmdOK;
	private IContainer components = null;

	#region Events

	public frmStatute(IniTree colMain, string run) : base(colMain)
	{
		_run = run;
		InitializeComponent();
	}

	protected override void Load_FormCustom()
	{
		Text = _run + ": Statute-Specific Information";
		// Loads the run's spreadsheet before the next line reads the cell through
		// Spreadsheet.Instance.
		Spreadsheet.LoadSS(_colMain, _run, true);
		txtInstructions.Text = Spreadsheet.Instance["Statute", "A3"];
	}

	#endregion

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	[System.Diagnostics.DebuggerStepThrough]
	private void InitializeComponent()
	{
		txtInstructions = new RichTextBox();
		cmdOK = new Button();
		SuspendLayout();
		// txtInstructions
		txtInstructions.Location = new Point(12, 12);
		txtInstructions.Name = "txtInstructions";
		txtInstructions.ReadOnly = true;
		txtInstructions.Size = new Size(577, 117);
		txtInstructions.TabIndex = 0;
		txtInstructions.Text = "";
		// cmdOK
		cmdOK.DialogResult = DialogResult.OK;
		cmdOK.Location = new Point(524, 140);
		cmdOK.Name = "cmdOK";
		cmdOK.Size = new Size(65, 25);
		cmdOK.TabIndex = 1;
		cmdOK.Text = "OK";
		// frmStatute
		AutoScaleDimensions = new SizeF(6f, 13f);
		AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new Size(601, 179);
		Controls.Add(txtInstructions);
		Controls.Add(cmdOK);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "frmStatute";
		ResumeLayout(false);
	}
}
