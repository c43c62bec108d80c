/*
 * Lets the user set a tax status for the case, and passes the tax status section of the case tree
 * to BaseForm. Load_FormCustom reads the case State and shows either the PR radio group with its
 * helpline guidance or the VI checkbox. It then moves the buttons under the group that is shown
 * and sizes the form to fit. The helpline email link opens the default mail handler on a click or
 * on Enter.
 */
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
        string state = _colMain[Constants.CASE_SEC]["State"];
        Text = state + ": Tax Status";
        frPR.Enabled = state == "PR";
        frPR.Visible = frPR.Enabled;
        frPRGuidance.Enabled = frPR.Enabled;
        frPRGuidance.Visible = frPR.Enabled;
        frVI.Enabled = !frPR.Enabled;
        frVI.Visible = frVI.Enabled;
        // frPR and frVI overlap, so OK sits 12 px under whichever group is shown and the form
        // height is fitted to the buttons.
        if (frPR.Enabled)
        {
            // At design size the guidance box ends at 133 + 126 = 259, so OK moves to 271.
            cmdOK.Top = frPRGuidance.Bottom + 12;
        }
        else
        {
            // frVI ends at 14 + 43 = 57, which puts OK at 69.
            cmdOK.Top = frVI.Bottom + 12;
        }

        cmdCancel.Top = cmdOK.Top;
        // In the PR case OK ends at 271 + 29 = 300, so the form is 324 px plus the caption and
        // frame border heights.
        Height = cmdOK.Bottom + 24 + SystemInformation.CaptionHeight + SystemInformation.FrameBorderSize.Height;
    }

    /// <summary>
    /// The address is the link label's own text, so changing that text changes the mail target.
    /// </summary>
    private void lblEmail_Click(object sender, EventArgs e)
    {
        // UseShellExecute is needed on .NET 8 so the mailto URI opens the default mail handler
        // rather than being run as a program.
        Process.Start(new ProcessStartInfo("mailto:" + lblEmail.Text)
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

    /// <summary>
    /// _optPR_0 starts checked, and OK and Cancel close the dialog with DialogResult.OK and
    /// DialogResult.Cancel.
    /// </summary>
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
        frPR.SuspendLayout();
        frVI.SuspendLayout();
        frPRGuidance.SuspendLayout();
        SuspendLayout();
        cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        cmdCancel.Location = new System.Drawing.Point(278, 265);
        cmdCancel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        cmdCancel.Name = "cmdCancel";
        cmdCancel.Size = new System.Drawing.Size(78, 29);
        cmdCancel.TabIndex = 2;
        cmdCancel.Text = "Cancel";
        cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
        cmdOK.Location = new System.Drawing.Point(189, 265);
        cmdOK.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        cmdOK.Name = "cmdOK";
        cmdOK.Size = new System.Drawing.Size(78, 29);
        cmdOK.TabIndex = 1;
        cmdOK.Text = "OK";
        frPR.Controls.Add(_optPR_3);
        frPR.Controls.Add(_optPR_2);
        frPR.Controls.Add(_optPR_1);
        frPR.Controls.Add(_optPR_0);
        frPR.Location = new System.Drawing.Point(12, 12);
        frPR.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        frPR.Name = "frPR";
        frPR.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
        frPR.Size = new System.Drawing.Size(342, 112);
        frPR.TabIndex = 0;
        frPR.TabStop = false;
        _optPR_3.Location = new System.Drawing.Point(9, 88);
        _optPR_3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        _optPR_3.Name = "_optPR_3";
        _optPR_3.Size = new System.Drawing.Size(309, 20);
        _optPR_3.TabIndex = 3;
        _optPR_3.TabStop = true;
        _optPR_3.Tag = "F=PR_TaxStatus_E;";
        _optPR_3.Text = "Exempt Business under the PR Incentives Program";
        _optPR_2.Location = new System.Drawing.Point(9, 65);
        _optPR_2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        _optPR_2.Name = "_optPR_2";
        _optPR_2.Size = new System.Drawing.Size(91, 20);
        _optPR_2.TabIndex = 2;
        _optPR_2.TabStop = true;
        _optPR_2.Tag = "F=PR_TaxStatus_P;";
        _optPR_2.Text = "Partnership";
        _optPR_1.Location = new System.Drawing.Point(9, 42);
        _optPR_1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        _optPR_1.Name = "_optPR_1";
        _optPR_1.Size = new System.Drawing.Size(92, 20);
        _optPR_1.TabIndex = 1;
        _optPR_1.TabStop = true;
        _optPR_1.Tag = "F=PR_TaxStatus_C;";
        _optPR_1.Text = "Corporation";
        _optPR_0.Checked = true;
        _optPR_0.Location = new System.Drawing.Point(9, 18);
        _optPR_0.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        _optPR_0.Name = "_optPR_0";
        _optPR_0.Size = new System.Drawing.Size(135, 20);
        _optPR_0.TabIndex = 0;
        _optPR_0.TabStop = true;
        _optPR_0.Tag = "F=PR_TaxStatus_S;";
        _optPR_0.Text = "Special Partnership";
        frVI.Controls.Add(chkVI);
        frVI.Location = new System.Drawing.Point(14, 14);
        frVI.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        frVI.Name = "frVI";
        frVI.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
        frVI.Size = new System.Drawing.Size(342, 43);
        frVI.TabIndex = 2;
        frVI.TabStop = false;
        chkVI.Location = new System.Drawing.Point(9, 18);
        chkVI.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        chkVI.Name = "chkVI";
        chkVI.Size = new System.Drawing.Size(329, 20);
        chkVI.TabIndex = 3;
        chkVI.Tag = "F=VI_TaxStatus_E;";
        chkVI.Text = "Business Eligible for Industrial Development Incentives";
        frPRGuidance.Controls.Add(Label5);
        frPRGuidance.Controls.Add(lblEmail);
        frPRGuidance.Controls.Add(Label3);
        frPRGuidance.Controls.Add(Label2);
        frPRGuidance.Controls.Add(Label1);
        frPRGuidance.Location = new System.Drawing.Point(12, 133);
        frPRGuidance.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        frPRGuidance.Name = "frPRGuidance";
        frPRGuidance.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
        frPRGuidance.Size = new System.Drawing.Size(342, 126);
        frPRGuidance.TabIndex = 11;
        frPRGuidance.TabStop = false;
        Label5.Location = new System.Drawing.Point(86, 72);
        Label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        Label5.Name = "Label5";
        Label5.Size = new System.Drawing.Size(155, 15);
        Label5.TabIndex = 15;
        Label5.Text = "800-555-0199";
        lblEmail.Cursor = System.Windows.Forms.Cursors.Hand;
        lblEmail.Location = new System.Drawing.Point(86, 97);
        lblEmail.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        lblEmail.Name = "lblEmail";
        lblEmail.Size = new System.Drawing.Size(136, 15);
        lblEmail.TabIndex = 14;
        lblEmail.TabStop = true;
        lblEmail.Text = "helpline@mail.example";
        lblEmail.Click += new System.EventHandler(lblEmail_Click);
        lblEmail.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(lblEmail_PreviewKeyDown);
        Label3.Location = new System.Drawing.Point(38, 97);
        Label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        Label3.Name = "Label3";
        Label3.Size = new System.Drawing.Size(41, 15);
        Label3.TabIndex = 13;
        Label3.Text = "Email:";
        Label2.Location = new System.Drawing.Point(8, 72);
        Label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        Label2.Name = "Label2";
        Label2.Size = new System.Drawing.Size(71, 15);
        Label2.TabIndex = 12;
        Label2.Text = "Telephone:";
        Label1.Location = new System.Drawing.Point(9, 18);
        Label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        Label1.Name = "Label1";
        Label1.Size = new System.Drawing.Size(326, 45);
        Label1.TabIndex = 11;
        Label1.Text = "If you have questions when inputting the “Tax Return Data” from Puerto Rico tax return forms, please contact the IXDEZO Helpline:";
        base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(369, 303);
        Controls.Add(frPRGuidance);
        Controls.Add(cmdCancel);
        Controls.Add(cmdOK);
        Controls.Add(frPR);
        Controls.Add(frVI);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "frmTaxStatus";
        frPR.ResumeLayout(false);
        frVI.ResumeLayout(false);
        frPRGuidance.ResumeLayout(false);
        ResumeLayout(false);

    }
}
