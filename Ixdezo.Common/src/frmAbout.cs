/*
 * Shows an about dialog: the constructor builds fixed labels and an OK button, has Util fill the
 * model name into their text, then appends the version from Util.GetVersion to the version label,
 * followed by the informational version in parentheses when one exists.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Ixdezo.Common
{
	internal class frmAbout : BaseStyleForm
	{
        #region Windows Form Designer generated code

        public frmAbout()
        {
            InitializeComponent();
            // The designer text carries %MODEL% placeholders in the caption and labels, which are
            // handed to Util before the version is appended.
            Util.SubstituteModelName(this);
            lblVersion.Text += Util.GetVersion();
            string informationalVersion = Util.GetInformationVersion();
            // A null or empty informational version adds nothing, so the label ends with the plain
            // version.
            if (!String.IsNullOrEmpty(informationalVersion))
            {
                lblVersion.Text += " (" + informationalVersion + ")";
            }
        }

        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // InitializeComponent here never assigns components, so it stays null unless set
                // elsewhere.
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components = null;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private System.Windows.Forms.Label _Label1_13;
        private System.Windows.Forms.Label _Label1_12;
        private System.Windows.Forms.Label _Label1_0;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Label Line1;
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            cmdOK = new Button();
            lblVersion = new Label();
            Line1 = new Label();
            _Label1_13 = new Label();
            _Label1_12 = new Label();
            _Label1_0 = new Label();
            SuspendLayout();
            // 
            // cmdOK
            // 
            cmdOK.BackColor = Color.FromArgb(40, 160, 203);
            cmdOK.DialogResult = DialogResult.Cancel;
            cmdOK.FlatStyle = FlatStyle.Flat;
            cmdOK.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            cmdOK.ForeColor = Color.White;
            cmdOK.Location = new Point(655, 131);
            cmdOK.Name = "cmdOK";
            cmdOK.Size = new Size(65, 25);
            cmdOK.TabIndex = 4;
            cmdOK.Text = "OK";
            cmdOK.UseVisualStyleBackColor = false;
            // 
            // lblVersion
            // 
            lblVersion.AutoSize = true;
            lblVersion.Location = new Point(12, 12);
            lblVersion.Name = "lblVersion";
            lblVersion.Size = new Size(127, 18);
            lblVersion.TabIndex = 0;
            lblVersion.Text = "%MODEL% Version ";
            // 
            // Line1
            // 
            Line1.BackColor = SystemColors.ControlText;
            Line1.Location = new Point(12, 40);
            Line1.Name = "Line1";
            Line1.Size = new Size(576, 1);
            Line1.TabIndex = 5;
            // 
            // _Label1_13
            // 
            _Label1_13.AutoSize = true;
            _Label1_13.Location = new Point(24, 76);
            _Label1_13.Name = "_Label1_13";
            _Label1_13.Size = new Size(560, 18);
            _Label1_13.TabIndex = 2;
            _Label1_13.Text = "Office of Regulatory Compliance, Northwind Oversight Agency.  ";
            // 
            // _Label1_12
            // 
            _Label1_12.AutoSize = true;
            _Label1_12.Location = new Point(12, 100);
            _Label1_12.Name = "_Label1_12";
            _Label1_12.Size = new Size(714, 18);
            _Label1_12.TabIndex = 3;
            _Label1_12.Text = "Technical assistance was provided to IXDEZO by Contoso Analytics, Incorporated of Springfield. ";
            // 
            // _Label1_0
            // 
            _Label1_0.AutoSize = true;
            _Label1_0.Location = new Point(12, 56);
            _Label1_0.Name = "_Label1_0";
            _Label1_0.Size = new Size(313, 18);
            _Label1_0.TabIndex = 1;
            _Label1_0.Text = "%MODEL% was developed under the direction of:";
            // 
            // frmAbout
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            CancelButton = cmdOK;
            ClientSize = new Size(732, 168);
            Controls.Add(cmdOK);
            Controls.Add(lblVersion);
            Controls.Add(Line1);
            Controls.Add(_Label1_13);
            Controls.Add(_Label1_12);
            Controls.Add(_Label1_0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmAbout";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "About %MODEL%";
            ResumeLayout(false);
            PerformLayout();

		}
		#endregion
	}

}
