using Ixdezo.Common;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace Ixdezo.Abel;

internal class frmTaxStatus : BaseForm
{
    private Button cmdCancel;

    private Button cmdOK;

    private RadioButton _optPR_3;

    private RadioButton _optPR_2;

    private RadioButton _optPR_1;

    private RadioButton _optPR_0;

    private GroupBox frPR;

    private CheckBox chkVI;

    private GroupBox frVI;

    private GroupBox frPRGuidance;

    private Label Label5;

    private LinkLabel lblEmail;

    private Label Label3;

    private Label Label2;

    private Label Label1;

    private IContainer components = null;

    public frmTaxStatus(IniTree colMain)
        : base(colMain, colMain[Globals.TAX_STATUS_SEC], null)
    {
        InitializeComponent();
    }

    protected override void Load_FormCustom()
    {
        // Only State "PR" shows the PR options and guidance; any other state shows the VI checkbox
        // instead.
        string text = _colMain[Constants.CASE_SEC]["State"];
        ((Form)(object)this).Text = text + ": Tax Status";
        ((Control)frPR).Enabled = text == "PR";
        ((Control)frPR).Visible = ((Control)frPR).Enabled;
        ((Control)frPRGuidance).Enabled = ((Control)frPR).Enabled;
        ((Control)frPRGuidance).Visible = ((Control)frPR).Enabled;
        ((Control)frVI).Enabled = !((Control)frPR).Enabled;
        ((Control)frVI).Visible = ((Control)frVI).Enabled;
        // frPR and frVI overlap, so OK sits 12 px under whichever group is shown and the form
        // height is fitted to the buttons.
        if (((Control)frPR).Enabled)
        {
            ((Control)cmdOK).Top = ((Control)frPRGuidance).Bottom + 12;
        }
        else
        {
            ((Control)cmdOK).Top = ((Control)frVI).Bottom + 12;
        }

        ((Control)cmdCancel).Top = ((Control)cmdOK).Top;
        ((Form)(object)this).Height = ((Control)cmdOK).Bottom + 24 + SystemInformation.CaptionHeight + SystemInformation.FrameBorderSize.Height;
    }

    private void lblEmail_Click(object sender, EventArgs e)
    {
        // UseShellExecute is needed on .NET 8 so the mailto URI opens the default mail handler
        // rather than being run as a program.
        Process.Start(new ProcessStartInfo("mailto:" + ((Control)lblEmail).Text)
        {
            UseShellExecute = true
        });
    }

    private void lblEmail_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
        // Enter opens the mail link like a click, for keyboard users.
        if (e.KeyCode == Keys.Return)
        {
            lblEmail_Click(sender, EventArgs.Empty);
        }
    }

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
        this.cmdCancel = new System.Windows.Forms.Button();
        this.cmdOK = new System.Windows.Forms.Button();
        this.frPR = new System.Windows.Forms.GroupBox();
        this._optPR_3 = new System.Windows.Forms.RadioButton();
        this._optPR_2 = new System.Windows.Forms.RadioButton();
        this._optPR_1 = new System.Windows.Forms.RadioButton();
        this._optPR_0 = new System.Windows.Forms.RadioButton();
        this.frVI = new System.Windows.Forms.GroupBox();
        this.chkVI = new System.Windows.Forms.CheckBox();
        this.frPRGuidance = new System.Windows.Forms.GroupBox();
        this.Label5 = new System.Windows.Forms.Label();
        this.lblEmail = new System.Windows.Forms.LinkLabel();
        this.Label3 = new System.Windows.Forms.Label();
        this.Label2 = new System.Windows.Forms.Label();
        this.Label1 = new System.Windows.Forms.Label();
        ((Control)frPR).SuspendLayout();
        ((Control)frVI).SuspendLayout();
        ((Control)frPRGuidance).SuspendLayout();
        ((Control)this).SuspendLayout();
        cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        ((Control)cmdCancel).Location = new System.Drawing.Point(278, 265);
        ((Control)cmdCancel).Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        ((Control)cmdCancel).Name = "cmdCancel";
        ((Control)cmdCancel).Size = new System.Drawing.Size(78, 29);
        ((Control)cmdCancel).TabIndex = 2;
        ((Control)cmdCancel).Text = "Cancel";
        cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
        ((Control)cmdOK).Location = new System.Drawing.Point(189, 265);
        ((Control)cmdOK).Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        ((Control)cmdOK).Name = "cmdOK";
        ((Control)cmdOK).Size = new System.Drawing.Size(78, 29);
        ((Control)cmdOK).TabIndex = 1;
        ((Control)cmdOK).Text = "OK";
        ((Control)frPR).Controls.Add((Control)(object)_optPR_3);
        ((Control)frPR).Controls.Add((Control)(object)_optPR_2);
        ((Control)frPR).Controls.Add((Control)(object)_optPR_1);
        ((Control)frPR).Controls.Add((Control)(object)_optPR_0);
        ((Control)frPR).Location = new System.Drawing.Point(12, 12);
        ((Control)frPR).Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        ((Control)frPR).Name = "frPR";
        ((Control)frPR).Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
        ((Control)frPR).Size = new System.Drawing.Size(342, 112);
        ((Control)frPR).TabIndex = 0;
        frPR.TabStop = false;
        ((Control)_optPR_3).Location = new System.Drawing.Point(9, 88);
        ((Control)_optPR_3).Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        ((Control)_optPR_3).Name = "_optPR_3";
        ((Control)_optPR_3).Size = new System.Drawing.Size(309, 20);
        ((Control)_optPR_3).TabIndex = 3;
        _optPR_3.TabStop = true;
        ((Control)_optPR_3).Tag = "F=PR_TaxStatus_E;";
        ((Control)_optPR_3).Text = "Exempt Business under the PR Incentives Program";
        ((Control)_optPR_2).Location = new System.Drawing.Point(9, 65);
        ((Control)_optPR_2).Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        ((Control)_optPR_2).Name = "_optPR_2";
        ((Control)_optPR_2).Size = new System.Drawing.Size(91, 20);
        ((Control)_optPR_2).TabIndex = 2;
        _optPR_2.TabStop = true;
        ((Control)_optPR_2).Tag = "F=PR_TaxStatus_P;";
        ((Control)_optPR_2).Text = "Partnership";
        ((Control)_optPR_1).Location = new System.Drawing.Point(9, 42);
        ((Control)_optPR_1).Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        ((Control)_optPR_1).Name = "_optPR_1";
        ((Control)_optPR_1).Size = new System.Drawing.Size(92, 20);
        ((Control)_optPR_1).TabIndex = 1;
        _optPR_1.TabStop = true;
        ((Control)_optPR_1).Tag = "F=PR_TaxStatus_C;";
        ((Control)_optPR_1).Text = "Corporation";
        _optPR_0.Checked = true;
        ((Control)_optPR_0).Location = new System.Drawing.Point(9, 18);
        ((Control)_optPR_0).Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        ((Control)_optPR_0).Name = "_optPR_0";
        ((Control)_optPR_0).Size = new System.Drawing.Size(135, 20);
        ((Control)_optPR_0).TabIndex = 0;
        _optPR_0.TabStop = true;
        ((Control)_optPR_0).Tag = "F=PR_TaxStatus_S;";
        ((Control)_optPR_0).Text = "Special Partnership";
        ((Control)frVI).Controls.Add((Control)(object)chkVI);
        ((Control)frVI).Location = new System.Drawing.Point(14, 14);
        ((Control)frVI).Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        ((Control)frVI).Name = "frVI";
        ((Control)frVI).Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
        ((Control)frVI).Size = new System.Drawing.Size(342, 43);
        ((Control)frVI).TabIndex = 2;
        frVI.TabStop = false;
        ((Control)chkVI).Location = new System.Drawing.Point(9, 18);
        ((Control)chkVI).Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        ((Control)chkVI).Name = "chkVI";
        ((Control)chkVI).Size = new System.Drawing.Size(329, 20);
        ((Control)chkVI).TabIndex = 3;
        ((Control)chkVI).Tag = "F=VI_TaxStatus_E;";
        ((Control)chkVI).Text = "Business Eligible for Industrial Development Incentives";
        ((Control)frPRGuidance).Controls.Add((Control)(object)Label5);
        ((Control)frPRGuidance).Controls.Add((Control)(object)lblEmail);
        ((Control)frPRGuidance).Controls.Add((Control)(object)Label3);
        ((Control)frPRGuidance).Controls.Add((Control)(object)Label2);
        ((Control)frPRGuidance).Controls.Add((Control)(object)Label1);
        ((Control)frPRGuidance).Location = new System.Drawing.Point(12, 133);
        ((Control)frPRGuidance).Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        ((Control)frPRGuidance).Name = "frPRGuidance";
        ((Control)frPRGuidance).Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
        ((Control)frPRGuidance).Size = new System.Drawing.Size(342, 126);
        ((Control)frPRGuidance).TabIndex = 11;
        frPRGuidance.TabStop = false;
        ((Control)Label5).Location = new System.Drawing.Point(86, 72);
        ((Control)Label5).Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        ((Control)Label5).Name = "Label5";
        ((Control)Label5).Size = new System.Drawing.Size(155, 15);
        ((Control)Label5).TabIndex = 15;
        ((Control)Label5).Text = "800-555-0199";
        ((Control)lblEmail).Cursor = System.Windows.Forms.Cursors.Hand;
        ((Control)lblEmail).Location = new System.Drawing.Point(86, 97);
        ((Control)lblEmail).Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        ((Control)lblEmail).Name = "lblEmail";
        ((Control)lblEmail).Size = new System.Drawing.Size(136, 15);
        ((Control)lblEmail).TabIndex = 14;
        lblEmail.TabStop = true;
        ((Control)lblEmail).Text = "helpline@mail.example";
        ((Control)lblEmail).Click += new System.EventHandler(lblEmail_Click);
        ((Control)lblEmail).PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(lblEmail_PreviewKeyDown);
        ((Control)Label3).Location = new System.Drawing.Point(38, 97);
        ((Control)Label3).Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        ((Control)Label3).Name = "Label3";
        ((Control)Label3).Size = new System.Drawing.Size(41, 15);
        ((Control)Label3).TabIndex = 13;
        ((Control)Label3).Text = "Email:";
        ((Control)Label2).Location = new System.Drawing.Point(8, 72);
        ((Control)Label2).Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        ((Control)Label2).Name = "Label2";
        ((Control)Label2).Size = new System.Drawing.Size(71, 15);
        ((Control)Label2).TabIndex = 12;
        ((Control)Label2).Text = "Telephone:";
        ((Control)Label1).Location = new System.Drawing.Point(9, 18);
        ((Control)Label1).Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        ((Control)Label1).Name = "Label1";
        ((Control)Label1).Size = new System.Drawing.Size(326, 45);
        ((Control)Label1).TabIndex = 11;
        ((Control)Label1).Text = "If you have questions when inputting the “Tax Return Data” from Puerto Rico tax return forms, please contact the IXDEZO Helpline:";
        base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
        ((Form)this).AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ((Form)this).ClientSize = new System.Drawing.Size(369, 303);
        ((Control)this).Controls.Add((Control)(object)frPRGuidance);
        ((Control)this).Controls.Add((Control)(object)cmdCancel);
        ((Control)this).Controls.Add((Control)(object)cmdOK);
        ((Control)this).Controls.Add((Control)(object)frPR);
        ((Control)this).Controls.Add((Control)(object)frVI);
        ((Form)this).FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        ((Control)this).Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        ((Form)this).MaximizeBox = false;
        ((Form)this).MinimizeBox = false;
        ((Control)this).Name = "frmTaxStatus";
        ((Control)frPR).ResumeLayout(false);
        ((Control)frVI).ResumeLayout(false);
        ((Control)frPRGuidance).ResumeLayout(false);
        ((Control)this).ResumeLayout(false);

    }
}
