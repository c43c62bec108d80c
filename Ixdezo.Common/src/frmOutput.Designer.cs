using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Ixdezo.Common;

[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
public partial class frmOutput : BaseForm
{
  // Form overrides dispose to clean up the component list.
  [DebuggerNonUserCode()]
  protected override void Dispose(bool disposing)
  {
    if (disposing && components != null)
    {
      components.Dispose();
    }

    base.Dispose(disposing);
  }

  // NOTE: The following procedure is required by the Windows Form Designer
  // It can be modified using the Windows Form Designer.
  // Do not modify it using the code editor.
  [DebuggerStepThrough()]
  private void InitializeComponent()
  {
    this.components = new System.ComponentModel.Container();
    var resources = new ComponentResourceManager(typeof(frmOutput));
    this.cmdCancel = new Button();
    this.cmdMore = new Button();
    this.frPrint = new CustomGroupBox();
    this.cmdPrintDetail = new Button();
    this.cmdPrintSummary = new Button();
    this.ssOutput = new SpreadsheetGear.Windows.Forms.WorkbookView();
    this.frPrint.SuspendLayout();
    this.SuspendLayout();
    this.cmdCancel.BackColor = Color.FromArgb(40, 160, 203);
    this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
    this.cmdCancel.Font = new System.Drawing.Font("Segoe UI", 9.0f, FontStyle.Bold);
    this.cmdCancel.ForeColor = Color.White;
    this.cmdCancel.Location = new System.Drawing.Point(397, 474);
    this.cmdCancel.Margin = new Padding(4, 3, 4, 3);
    this.cmdCancel.Name = "cmdCancel";
    this.cmdCancel.Size = new System.Drawing.Size(76, 29);
    this.cmdCancel.TabIndex = 3;
    this.cmdCancel.Text = "DONE";
    this.cmdCancel.UseVisualStyleBackColor = false;
    // 
    // cmdMore
    //            
    this.cmdMore.AutoSize = true;
    this.cmdMore.BackColor = Color.FromArgb(40, 160, 203);
    this.cmdMore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
    this.cmdMore.Font = new System.Drawing.Font("Segoe UI", 9.0f, FontStyle.Bold);
    this.cmdMore.ForeColor = Color.White;
    this.cmdMore.Location = new System.Drawing.Point(308, 474);
    this.cmdMore.Margin = new Padding(4, 3, 4, 3);
    this.cmdMore.Name = "cmdMore";
    this.cmdMore.Size = new System.Drawing.Size(76, 29);
    this.cmdMore.TabIndex = 2;
    this.cmdMore.UseVisualStyleBackColor = false;
    this.cmdMore.Visible = false;
    this.cmdMore.Click += new System.EventHandler(this.cmdMore_Click);
    // 
    // frPrint
    // 
    this.frPrint.Controls.Add(this.cmdPrintDetail);
    this.frPrint.Controls.Add(this.cmdPrintSummary);
    this.frPrint.Location = new System.Drawing.Point(14, 443);
    this.frPrint.Margin = new Padding(4, 3, 4, 3);
    this.frPrint.Name = "frPrint";
    this.frPrint.Padding = new Padding(4, 3, 4, 3);
    this.frPrint.Size = new System.Drawing.Size(230, 60);
    this.frPrint.TabIndex = 1;
    this.frPrint.TabStop = false;
    this.frPrint.Text = "Preview Results and Print";
    this.frPrint.TitleFontSize = 11.0f;
    // 
    // cmdPrintDetail
    // 
    this.cmdPrintDetail.BackColor = Color.FromArgb(40, 160, 203);
    this.cmdPrintDetail.FlatStyle = FlatStyle.Flat;
    this.cmdPrintDetail.Font = new Font("Segoe UI", 9.0f, FontStyle.Bold);
    this.cmdPrintDetail.ForeColor = Color.White;
    this.cmdPrintDetail.Location = new Point(101, 23);
    this.cmdPrintDetail.Margin = new Padding(4, 3, 4, 3);
    this.cmdPrintDetail.Name = "cmdPrintDetail";
    this.cmdPrintDetail.Size = new Size(76, 29);
    this.cmdPrintDetail.TabIndex = 1;
    this.cmdPrintDetail.Text = "DETAIL";
    this.cmdPrintDetail.UseVisualStyleBackColor = false;
    this.cmdPrintDetail.Click += new System.EventHandler(this.cmdPrint_Click);
    // 
    // cmdPrintSummary
    // 
    this.cmdPrintSummary.BackColor = Color.FromArgb(40, 160, 203);
    this.cmdPrintSummary.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
    this.cmdPrintSummary.Font = new Font("Segoe UI", 9.0f, FontStyle.Bold);
    this.cmdPrintSummary.ForeColor = Color.White;
    this.cmdPrintSummary.Location = new Point(9, 23);
    this.cmdPrintSummary.Margin = new Padding(4, 3, 4, 3);
    this.cmdPrintSummary.Name = "cmdPrintSummary";
    this.cmdPrintSummary.Size = new Size(84, 29);
    this.cmdPrintSummary.TabIndex = 0;
    this.cmdPrintSummary.Text = "SUMMARY";
    this.cmdPrintSummary.UseVisualStyleBackColor = false;
    this.cmdPrintSummary.Click += new System.EventHandler(this.cmdPrint_Click);
    // 
    // ssOutput
    // 
    this.ssOutput.FormulaBar = null;
    this.ssOutput.Location = new System.Drawing.Point(14, 14);
    this.ssOutput.Margin = new Padding(4, 3, 4, 3);
    this.ssOutput.Name = "ssOutput";
    this.ssOutput.Size = new System.Drawing.Size(458, 422);
    this.ssOutput.TabIndex = 0;
    this.ssOutput.WorkbookSetState = resources.GetString("ssOutput.WorkbookSetState");
    this.ssOutput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ssOutput_KeyDown);
    // 
    // frmOutput
    // 
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
    this.ClientSize = new System.Drawing.Size(486, 516);
    this.Controls.Add(this.ssOutput);
    this.Controls.Add(this.cmdCancel);
    this.Controls.Add(this.cmdMore);
    this.Controls.Add(this.frPrint);
    this.Margin = new Padding(4, 3, 4, 3);
    this.Name = "frmOutput";
    this.ShowIcon = false;
    this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmOutput_KeyPress);
    this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.frmOutput_MouseClick);
    this.Resize += new System.EventHandler(this.frmOutput_Resize);
    this.frPrint.ResumeLayout(false);
    this.ResumeLayout(false);
    this.PerformLayout();
  }
}
