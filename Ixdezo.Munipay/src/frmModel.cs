/*
 * Holds one Munipay case: the municipality name, office, analyst and entity type, each control
 * tagged with the key it is stored under, plus a button that edits the demographic section on a
 * copy. The overrides add the demographic and options sections to new cases and runs, pass the
 * demographic data to the run form, and describe the one output a run produces.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ixdezo.Common;

namespace Ixdezo.Munipay
{
    internal class frmModel : BaseModelForm
    {
        private TextBox txtAnalyst;
        /// <summary>
        /// Tagged Municipality_Name, which Globals.LoadSS and GetFooter read; its text also starts
        /// the output title.
        /// </summary>
        private TextBox txtMunicipality;
        private Label lblRegion;
        private Label lblAnalyst;
        private Label lblMunicipality;
        private GroupBox Frame2;
        /// <summary>
        /// optEntity_0 starts checked and is tagged Entity_GF; Globals.LoadSS writes GF to the case
        /// sheet only when Entity_GF is "1", and EF for any other value.
        /// </summary>
        private RadioButton optEntity_0;
        private RadioButton optEntity_1;
        private Button cmdDemographicData;
        private GroupBox frCase;
        /// <summary>
        /// The region list keeps the default drop-down style, so a value not in the list can also
        /// be typed.
        /// </summary>
        private ComboBox cboRegion;

        private System.ComponentModel.IContainer components = null;

        /// <summary>Constructor for frmModel.</summary>
        public frmModel() : base("1020", Globals.FILE_VERSION, typeof(frmRun))
        {
            this.InitializeComponent();

            //turn off resizing for this model.
            this.SetFormSize(this.frCase);
            // Lets several runs be selected at once.
            this.Runs.MultiSelect = true;
        }

        /// <summary>A new case starts with an empty demographic section.</summary>
        protected override void FillInCustomSections()
        {
            _colMain.Add(Globals.DEMOGRAPHIC_SEC, new IniTree());
        }

        /// <summary>A new run starts with an empty options section, which frmOptions edits.</summary>
        protected override void AddCustom(IniTree colRun)
        {
            colRun.Add(Globals.OPTIONS_SEC, new IniTree());
        }

        /// <summary>The run form's options read the template through LoadSS, which needs the demographic data.</summary>
        protected override void EditCustom(IniTree colMain)
        {
            colMain.Add(Globals.DEMOGRAPHIC_SEC, _colMain[Globals.DEMOGRAPHIC_SEC].Clone());
        }

        /// <summary>Code to run when 'Run' is pushed.</summary>
        protected override OutputSpec[] RunCustom()
        {
            // One output, with its summary in B1 and its detail in B2, titled with the
            // municipality name followed by Globals.OUTPUT_TITLE.
            return new OutputSpec[]{new OutputSpec{
                SummaryRegion = "B1", DetailRegion = "B2", Title = this.txtMunicipality.Text + Globals.OUTPUT_TITLE, HelpTopicId = "1010"}};
        }

        private void cmdDemographicData_Click(object sender, EventArgs e)
        {
            // The dialog edits a clone, so cancelling it leaves _colMain unchanged. On OK, only
            // the demographic section is copied back, replacing the old one.
            var tmpIni = _colMain.Clone();
            using (var frm = new frmDemographicData(tmpIni))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    _colMain.Remove(Globals.DEMOGRAPHIC_SEC);
                    _colMain.Add(Globals.DEMOGRAPHIC_SEC, tmpIni[Globals.DEMOGRAPHIC_SEC]);
                }
            }
        }

        ///<inheritdoc cref="Form.Dispose(bool)" />
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>This method is required for Windows Forms designer support. Do not change the contents of this method with the code editor.</summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.frCase = new GroupBox();
            this.Frame2 = new GroupBox();
            this.optEntity_0 = new RadioButton();
            this.optEntity_1 = new RadioButton();
            this.cmdDemographicData = new Button();
            this.cboRegion = new ComboBox();
            this.txtAnalyst = new TextBox();
            this.txtMunicipality = new TextBox();
            this.lblRegion = new Label();
            this.lblAnalyst = new Label();
            this.lblMunicipality = new Label();
            this.frCase.SuspendLayout();
            this.Frame2.SuspendLayout();
            this.SuspendLayout();

            this.frCase.Controls.Add(this.Frame2);
            this.frCase.Controls.Add(this.cmdDemographicData);
            this.frCase.Controls.Add(this.cboRegion);
            this.frCase.Controls.Add(this.txtAnalyst);
            this.frCase.Controls.Add(this.txtMunicipality);
            this.frCase.Controls.Add(this.lblRegion);
            this.frCase.Controls.Add(this.lblAnalyst);
            this.frCase.Controls.Add(this.lblMunicipality);
            this.frCase.Location = new Point(13, 12);
            this.frCase.Margin = new Padding(4, 3, 4, 3);
            this.frCase.Name = "frCase";
            this.frCase.Padding = new Padding(4, 3, 4, 3);
            this.frCase.Size = new Size(272, 310);
            this.frCase.TabIndex = 0;
            this.frCase.TabStop = false;
            this.frCase.Text = "Case";

            this.Frame2.Controls.Add(this.optEntity_0);
            this.Frame2.Controls.Add(this.optEntity_1);
            this.Frame2.Location = new Point(9, 173);
            this.Frame2.Margin = new Padding(4, 3, 4, 3);
            this.Frame2.Name = "Frame2";
            this.Frame2.Padding = new Padding(4, 3, 4, 3);
            this.Frame2.Size = new Size(237, 80);
            this.Frame2.TabIndex = 6;
            this.Frame2.TabStop = false;
            this.Frame2.Text = "Entity";

            this.optEntity_0.Checked = true;
            this.optEntity_0.Location = new Point(9, 23);
            this.optEntity_0.Margin = new Padding(4, 3, 4, 3);
            this.optEntity_0.Name = "optEntity_0";
            this.optEntity_0.Size = new Size(218, 20);
            this.optEntity_0.TabIndex = 0;
            this.optEntity_0.Tag = "F=Entity_GF;";
            this.optEntity_0.Text = "City/Town/Village";

            this.optEntity_1.Location = new Point(9, 50);
            this.optEntity_1.Margin = new Padding(4, 3, 4, 3);
            this.optEntity_1.Name = "optEntity_1";
            this.optEntity_1.Size = new Size(218, 20);
            this.optEntity_1.TabIndex = 1;
            this.optEntity_1.Tag = "F=Entity_EF;";
            this.optEntity_1.Text = "Municipality w/ Enterprise Fund";

            this.cmdDemographicData.Location = new Point(9, 266);
            this.cmdDemographicData.Margin = new Padding(4, 3, 4, 3);
            this.cmdDemographicData.Name = "cmdDemographicData";
            this.cmdDemographicData.Size = new Size(150, 29);
            this.cmdDemographicData.TabIndex = 7;
            this.cmdDemographicData.Text = "Demographic Data";
            this.cmdDemographicData.Click += new EventHandler(this.cmdDemographicData_Click);

            this.cboRegion.Items.AddRange(new object[] { "IXDEZO HQ", "Other", "Region 1", "Region 2", "Region 3", "Region 4", "Region 5", "Region 6", "Region 7", "Region 8", "Region 9", "Region 10" });
            this.cboRegion.Location = new Point(9, 92);
            this.cboRegion.Margin = new Padding(4, 3, 4, 3);
            this.cboRegion.Name = "cboRegion";
            this.cboRegion.Size = new Size(201, 23);
            this.cboRegion.TabIndex = 3;
            this.cboRegion.Tag = "F=Region;";

            this.txtAnalyst.Location = new Point(9, 143);
            this.txtAnalyst.Margin = new Padding(4, 3, 4, 3);
            this.txtAnalyst.MaxLength = 0;
            this.txtAnalyst.Name = "txtAnalyst";
            this.txtAnalyst.Size = new Size(201, 23);
            this.txtAnalyst.TabIndex = 5;
            this.txtAnalyst.Tag = "F=Analyst;";

            this.txtMunicipality.Location = new Point(9, 42);
            this.txtMunicipality.Margin = new Padding(4, 3, 4, 3);
            this.txtMunicipality.MaxLength = 0;
            this.txtMunicipality.Name = "txtMunicipality";
            this.txtMunicipality.Size = new Size(201, 23);
            this.txtMunicipality.TabIndex = 1;
            this.txtMunicipality.Tag = "F=Municipality_Name;";

            this.lblRegion.Location = new Point(9, 74);
            this.lblRegion.Margin = new Padding(4, 0, 4, 0);
            this.lblRegion.Name = "lblRegion";
            this.lblRegion.Size = new Size(92, 15);
            this.lblRegion.TabIndex = 2;
            this.lblRegion.Text = "Office/Agency:";

            this.lblAnalyst.Location = new Point(9, 125);
            this.lblAnalyst.Margin = new Padding(4, 0, 4, 0);
            this.lblAnalyst.Name = "lblAnalyst";
            this.lblAnalyst.Size = new Size(51, 15);
            this.lblAnalyst.TabIndex = 4;
            this.lblAnalyst.Text = "Analyst:";

            this.lblMunicipality.Location = new Point(9, 23);
            this.lblMunicipality.Margin = new Padding(4, 0, 4, 0);
            this.lblMunicipality.Name = "lblMunicipality";
            this.lblMunicipality.Size = new Size(120, 15);
            this.lblMunicipality.TabIndex = 0;
            this.lblMunicipality.Text = "Municipality Name:";

            this.AutoScaleDimensions = new SizeF(7f, 15f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(715, 405);
            this.Controls.Add(this.frCase);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Margin = new Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmModel";
            this.frCase.ResumeLayout(false);
            this.frCase.PerformLayout();
            this.Frame2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
