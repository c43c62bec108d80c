/*
 * Lets a user enter a case (name, analyst, region, entity type, penalty date) and its runs, and
 * feeds the saved INI data into a shared spreadsheet for a present value calculation. Main hands
 * LoadSS and GetFooter to Util.Init as callbacks, then opens the main form with the file extension
 * and the case form's type. LoadSS writes case fields, and optionally one named run's fields, into
 * fixed Input cells before recalculating. The case form's Tag strings name the same INI keys that
 * LoadSS reads.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using Ixdezo.Common;
using Ixdezo.Project.Properties;

    #region Project.cs
namespace Ixdezo.Project
{
///<summary>Globals Class: holds code that relates to all forms.</summary>
  internal static class Globals
  {
    public const string OUTPUT_TITLE = ": Project Present Value Results";

    public const string FILE_EXTENSION = "prj";
    public const string FILE_VERSION = "2";

    ///<summary>Static Constructor for Globals.</summary>
    static Globals()
    {
      // The static constructor runs on the first call to LoadSS or GetFooter; reading the const
      // fields above does not trigger it.
      Util.LowestDate = DateTime.Parse("01-Jul-1987");
      Util.HighestDate = DateTime.Parse("31-Dec-2029");
    }

    /// <summary>Loads INI file into spreadsheet.</summary>
    /// <param name="colMain">INI file.</param>
    /// <param name="run">Name of run to load.</param>
    ///<param name="options">True to load options sections, false for summary.</param>
    public static void LoadSS(IniTree colMain, string run, bool options = true)
    {
      string entity;

      IniTree section = colMain[Constants.CASE_SEC];
      // Flags are tested in order and the first "1" wins, so Entity_NFPO gives "NFP" and
      // Entity_NFP gives "MUNI"; with no flag set, including a set Entity_FP, the result is "FP".
      if (section["Entity_NFPO"] == "1") entity = "NFP";
      else if (section["Entity_NFP"] == "1") entity = "MUNI";
      else if (section["Entity_C"] == "1") entity = "C";
      else if (section["Entity_FF"] == "1") entity = "FF";
      else entity = "FP";

      Spreadsheet.Instance["Input", "B11"] = section["Case_Name"];
      Spreadsheet.Instance["Input", "B12"] = section["Analyst"];
      Spreadsheet.Instance["Input", "B13"] = section["Region"];
      Spreadsheet.Instance["Input", "B14"] = entity;
      Spreadsheet.Instance["Input", "B20"] = section["Penalty_Date"];

      // With a null or empty run only the case cells are written, and the run cells keep whatever
      // they held before.
      if (!string.IsNullOrEmpty(run)){
        // The run's own RUN_SEC is found under RUNS_SEC by the run name.
        section = colMain[Constants.RUNS_SEC][(Section)run][Constants.RUN_SEC];
        Spreadsheet.Instance["Input", "B21"] = run;
        Spreadsheet.Instance["Input", "B24"] = section["CI_Cost"];
        Spreadsheet.Instance["Input", "B25"] = section["CI_Date"];
        Spreadsheet.Instance["Input", "B26"] = section["CI_Inflation"];
        Spreadsheet.Instance["Input", "B33"] = section["Annual_Cost"];
        Spreadsheet.Instance["Input", "B34"] = section["Annual_Date"];
        Spreadsheet.Instance["Input", "B35"] = section["Annual_Inflation"];
        Spreadsheet.Instance["Input", "B36"] = section["Annual_Credited_Years"];
        Spreadsheet.Instance["Input", "B37"] = section["Operation_Date"];
        Spreadsheet.Instance["Input", "B22"] = section["Discount_Rate"];
      }
      // Recalculates once, after every cell has been written.
      Spreadsheet.Instance.Calculate();
    }

    /// <summary>Creates footer for printouts: text to print in footer section.</summary>
    /// <param name="colMain">INI file.</param>
    /// <param name="run">Name of run to load.</param>
    /// <returns>Footer.</returns>
    public static string GetFooter(IniTree colMain, string run)
    {
      IniTree colCase = colMain[Constants.CASE_SEC];
      // For run "Base" this gives "; Run = Base"; with no run the footer ends straight after the
      // region.
      string runPart = string.IsNullOrEmpty(run) ? string.Empty : "; Run = " + run;
      return $"Case = {colCase["Case_Name"]}; Analyst = {colCase["Analyst"]}, {colCase["Region"]}{runPart}; &D";
    }
  }
  #endregion

  #region frmModel.cs
  internal class frmModel : BaseModelForm
  {
    private TextBox txtAnalyst;
    private TextBox txtCase;
    private Label lblPenaltyDate;
    private Label lblRegion;
    private Label lblAnalyst;
    private Label lblCase;
    private GroupBox Frame2;
    private RadioButton optEntity_3;
    private RadioButton optEntity_0;
    private RadioButton optEntity_1;
    private RadioButton optEntity_4;
    private RadioButton optEntity_2;
    private MaskedTextBox txtPenaltyDate;
    private GroupBox frCase;
    private ComboBox cboRegion;






    private System.ComponentModel.IContainer components = null;

    /// <summary>Constructor for frmModel.</summary>
    public frmModel() : base("1020", Globals.FILE_VERSION, typeof(frmRun))
    {
      this.InitializeComponent();

      //turn off resizing for this model.
      this.SetFormSize(this.frCase);
      // Allows several runs to be selected at once.
      this.Runs.MultiSelect = true;

      //validate.
      Util.SetInputType(this.txtPenaltyDate, ControlType.Date);
    }

    /// <summary>Code to run when 'Run' is pushed.</summary>
    protected override OutputSpec[] RunCustom()
    {
      // Returns a single output spec, titled with the current case name plus OUTPUT_TITLE.
      return new OutputSpec[]{new OutputSpec{
        SummaryRegion = "B1", DetailRegion = "B2", Title = this.txtCase.Text + Globals.OUTPUT_TITLE, HelpTopicId = "1010"}};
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
      this.optEntity_2 = new RadioButton();
      this.optEntity_3 = new RadioButton();
      this.optEntity_4 = new RadioButton();
      this.txtPenaltyDate = new MaskedTextBox();
      this.cboRegion = new ComboBox();
      this.txtAnalyst = new TextBox();
      this.txtCase = new TextBox();
      this.lblPenaltyDate = new Label();
      this.lblRegion = new Label();
      this.lblAnalyst = new Label();
      this.lblCase = new Label();
      this.frCase.SuspendLayout();
      this.Frame2.SuspendLayout();
      this.SuspendLayout();

      this.frCase.Controls.Add(this.Frame2);
      this.frCase.Controls.Add(this.txtPenaltyDate);
      this.frCase.Controls.Add(this.cboRegion);
      this.frCase.Controls.Add(this.txtAnalyst);
      this.frCase.Controls.Add(this.txtCase);
      this.frCase.Controls.Add(this.lblPenaltyDate);
      this.frCase.Controls.Add(this.lblRegion);
      this.frCase.Controls.Add(this.lblAnalyst);
      this.frCase.Controls.Add(this.lblCase);
      this.frCase.Location = new Point(13, 12);
      this.frCase.Margin = new Padding(4, 3, 4, 3);
      this.frCase.Name = "frCase";
      this.frCase.Padding = new Padding(4, 3, 4, 3);
      this.frCase.Size = new Size(272, 381);
      this.frCase.TabIndex = 0;
      this.frCase.TabStop = false;
      this.frCase.Text = "Case";

      this.Frame2.Controls.Add(this.optEntity_0);
      this.Frame2.Controls.Add(this.optEntity_1);
      this.Frame2.Controls.Add(this.optEntity_2);
      this.Frame2.Controls.Add(this.optEntity_3);
      this.Frame2.Controls.Add(this.optEntity_4);
      this.Frame2.Location = new Point(13, 173);
      this.Frame2.Margin = new Padding(4, 3, 4, 3);
      this.Frame2.Name = "Frame2";
      this.Frame2.Padding = new Padding(4, 3, 4, 3);
      this.Frame2.Size = new Size(233, 158);
      this.Frame2.TabIndex = 6;
      this.Frame2.TabStop = false;
      this.Frame2.Text = "Entity";

      this.optEntity_0.Checked = true;
      this.optEntity_0.Location = new Point(9, 23);
      this.optEntity_0.Margin = new Padding(4, 3, 4, 3);
      this.optEntity_0.Name = "optEntity_0";
      this.optEntity_0.Size = new Size(104, 20);
      this.optEntity_0.TabIndex = 0;
      this.optEntity_0.Tag = "F=Entity_C;";
      this.optEntity_0.Text = "C-Corporation";

      this.optEntity_1.Location = new Point(9, 50);
      this.optEntity_1.Margin = new Padding(4, 3, 4, 3);
      this.optEntity_1.Name = "optEntity_1";
      this.optEntity_1.Size = new Size(218, 20);
      this.optEntity_1.TabIndex = 1;
      this.optEntity_1.Tag = "F=Entity_FP;";
      this.optEntity_1.Text = "For-Profit Other than C-Corporation";

      this.optEntity_2.Location = new Point(9, 76);
      this.optEntity_2.Margin = new Padding(4, 3, 4, 3);
      this.optEntity_2.Name = "optEntity_2";
      this.optEntity_2.Size = new Size(170, 20);
      this.optEntity_2.TabIndex = 2;
      this.optEntity_2.Tag = "F=Entity_NFPO;";
      this.optEntity_2.Text = "Not-for-Profit Organization";

      this.optEntity_3.Location = new Point(9, 103);
      this.optEntity_3.Margin = new Padding(4, 3, 4, 3);
      this.optEntity_3.Name = "optEntity_3";
      this.optEntity_3.Size = new Size(93, 20);
      this.optEntity_3.TabIndex = 3;
      this.optEntity_3.Tag = "F=Entity_NFP;";
      this.optEntity_3.Text = "Municipality";

      this.optEntity_4.Location = new Point(9, 129);
      this.optEntity_4.Margin = new Padding(4, 3, 4, 3);
      this.optEntity_4.Name = "optEntity_4";
      this.optEntity_4.Size = new Size(111, 20);
      this.optEntity_4.TabIndex = 4;
      this.optEntity_4.Tag = "F=Entity_FF;";
      this.optEntity_4.Text = "Federal Facility";

      this.txtPenaltyDate.Location = new Point(145, 346);
      this.txtPenaltyDate.Margin = new Padding(4, 3, 4, 3);
      this.txtPenaltyDate.Name = "txtPenaltyDate";
      this.txtPenaltyDate.Size = new Size(89, 23);
      this.txtPenaltyDate.TabIndex = 8;
      this.txtPenaltyDate.Tag = "F=Penalty_Date;";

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

      this.txtCase.Location = new Point(9, 42);
      this.txtCase.Margin = new Padding(4, 3, 4, 3);
      this.txtCase.MaxLength = 0;
      this.txtCase.Name = "txtCase";
      this.txtCase.Size = new Size(201, 23);
      this.txtCase.TabIndex = 1;
      this.txtCase.Tag = "F=Case_Name;";

      this.lblPenaltyDate.Location = new Point(9, 351);
      this.lblPenaltyDate.Margin = new Padding(4, 0, 4, 0);
      this.lblPenaltyDate.Name = "lblPenaltyDate";
      this.lblPenaltyDate.Size = new Size(134, 15);
      this.lblPenaltyDate.TabIndex = 7;
      this.lblPenaltyDate.Text = "Penalty Payment Date:";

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

      this.lblCase.Location = new Point(9, 23);
      this.lblCase.Margin = new Padding(4, 0, 4, 0);
      this.lblCase.Name = "lblCase";
      this.lblCase.Size = new Size(76, 15);
      this.lblCase.TabIndex = 0;
      this.lblCase.Text = "Case Name:";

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
  #endregion

  #region Program.cs
  static class Program
  {
    /// <summary>The main entry point for the application.</summary>
    [STAThread]
    static void Main(string[] args)
    {
      // The string returned by Init is passed to the main form as its command line.
      string commandLine = Util.Init(args, Globals.LoadSS, Globals.GetFooter, true);
      Application.Run(new frmMain(commandLine, Globals.FILE_EXTENSION, typeof(frmModel))
        { Icon = Resources.Icon });
    }
  }
  #endregion
}
