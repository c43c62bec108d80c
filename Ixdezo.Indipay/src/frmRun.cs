/*
 * Window for one run: a penalty amount bound by the base form to the run's RUN section, plus an
 * Options button. The button opens frmOptions on a clone of the tree. On OK it swaps the clone's
 * options section into the real tree and then calls the OK handler. Load_FormCustom titles the
 * window with the case name and run name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ixdezo.Common;

namespace Ixdezo.Indipay
{
    /// <summary>Run window: the penalty of one run, as Globals.LoadSS reads it, and its optional inputs.</summary>
    internal class frmRun : BaseForm
    {
        /// <summary>
        /// Run name, used to find the run's sections and for the window title.
        /// </summary>
        private readonly string _run;

        private Label lblPenalty;
        private MaskedTextBox txtPenalty;
        private Button cmdOptions;
        private Button cmdOK;
        private Button cmdCancel;

        /// <summary>
        /// Stays null because the designer code adds no components to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Currency box with a lower bound of 0 and no upper bound (null), set after
        /// InitializeComponent so the control exists.
        /// </summary>
        public frmRun(IniTree colMain, string run)
            : base(colMain, colMain[Constants.RUNS_SEC][(Section)run][Constants.RUN_SEC], "1030")
        {
            _run = run;
            InitializeComponent();

            Util.SetInputType(txtPenalty, ControlType.Currency, 0, null);
        }

        protected override void Load_FormCustom()
        {
            Text = _colMain[Constants.CASE_SEC]["Name"] + ": " + _run;
        }

        /// <summary>
        /// Does nothing until the base form reports all required fields filled, so the options
        /// dialog never opens on an incomplete run.
        /// </summary>
        private void cmdOptions_Click(object sender, EventArgs e)
        {
            if (!AreRequiredFieldsFilled())
                return;

            // The options dialog edits a copy, so cancelling it leaves _colMain untouched. Only
            // the options section is copied back on OK.
            IniTree colMain = _colMain.Clone();
            using (frmOptions frm = new frmOptions(colMain, _run))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // Removing first means the run ends with the clone's options section in place
                    // of the old one rather than alongside it.
                    _colMain[Constants.RUNS_SEC][(Section)_run].Remove(Globals.OPTIONS_SEC);
                    _colMain[Constants.RUNS_SEC][(Section)_run].Add(Globals.OPTIONS_SEC, colMain[Constants.RUNS_SEC][(Section)_run][Globals.OPTIONS_SEC]);
                    // Once the run has any options, OK goes straight on to the OK handler.
                    if (_colMain[Constants.RUNS_SEC][(Section)_run][Globals.OPTIONS_SEC].Count > 0)
                        cmdOK_Click(null, null);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.lblPenalty = new Label();
            this.txtPenalty = new MaskedTextBox();
            this.cmdOptions = new Button();
            this.cmdOK = new Button();
            this.cmdCancel = new Button();
            this.SuspendLayout();

            this.lblPenalty.Location = new Point(12, 19);
            this.lblPenalty.Name = "lblPenalty";
            this.lblPenalty.Size = new Size(130, 15);
            this.lblPenalty.TabIndex = 0;
            this.lblPenalty.Text = "Penalty Amount:";

            this.txtPenalty.Location = new Point(148, 15);
            this.txtPenalty.Name = "txtPenalty";
            this.txtPenalty.Size = new Size(120, 23);
            this.txtPenalty.TabIndex = 1;
            this.txtPenalty.Tag = "F=Penalty;";

            this.cmdOptions.Location = new Point(12, 56);
            this.cmdOptions.Name = "cmdOptions";
            this.cmdOptions.Size = new Size(76, 29);
            this.cmdOptions.TabIndex = 2;
            this.cmdOptions.Text = "Options";
            this.cmdOptions.Click += new EventHandler(this.cmdOptions_Click);

            this.cmdOK.Location = new Point(108, 56);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new Size(76, 29);
            this.cmdOK.TabIndex = 3;
            this.cmdOK.Text = "OK";

            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Location = new Point(192, 56);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(76, 29);
            this.cmdCancel.TabIndex = 4;
            this.cmdCancel.Text = "CANCEL";

            this.AutoScaleDimensions = new SizeF(7f, 15f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(282, 97);
            this.Controls.Add(this.lblPenalty);
            this.Controls.Add(this.txtPenalty);
            this.Controls.Add(this.cmdOptions);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRun";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
