using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace Ixdezo.Indipay
{

    partial class frmPhase2Income
    {

        #region  Auto-Generated (Windows Form Designer as of Version 6.1)  ===================================

        private Button cmdMore;
        private Button cmdPrint;
        private Button cmdOK;
        private Button cmdCancel;
        private SpreadsheetGear.Windows.Forms.WorkbookView ssInput;
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmPhase2Income));
            cmdMore = new Button();
            cmdMore.Click += new EventHandler(cmdMore_Click);
            cmdPrint = new Button();
            cmdPrint.Click += new EventHandler(cmdPrint_Click);
            cmdOK = new Button();
            cmdCancel = new Button();
            ssInput = new SpreadsheetGear.Windows.Forms.WorkbookView();
            SuspendLayout();
            
            // *** MoreMembers ***
            cmdMore.Location = new System.Drawing.Point(12, 252);
            cmdMore.Name = "cmdMore";
            cmdMore.Size = new System.Drawing.Size(85, 25);
            cmdMore.TabIndex = 1;
            cmdMore.Text = "More Members";
            
            // *** cmdPrint ***
            cmdPrint.Location = new System.Drawing.Point(156, 252);
            cmdPrint.Name = "cmdPrint";
            cmdPrint.Size = new System.Drawing.Size(65, 25);
            cmdPrint.TabIndex = 2;
            cmdPrint.Text = "Print";
            
            // *** OK ***
            cmdOK.Location = new System.Drawing.Point(232, 252);
            cmdOK.Name = "cmdOK";
            cmdOK.Size = new System.Drawing.Size(65, 25);
            cmdOK.TabIndex = 3;
            cmdOK.Text = "OK";
            
            // *** Cancel ***
            cmdCancel.DialogResult = DialogResult.Cancel;
            cmdCancel.Location = new System.Drawing.Point(308, 252);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(65, 25);
            cmdCancel.TabIndex = 4;
            cmdCancel.Text = "Cancel";

            // *** ssInput ***
            ssInput.Location = new System.Drawing.Point(13, 13);
            ssInput.Name = "ssInput";
            ssInput.Size = new System.Drawing.Size(280, 160);
            ssInput.TabIndex = 0;
            ssInput.WorkbookSetState = resources.GetString("ssInput.WorkbookSetState");
                     
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(542, 291);
            Controls.Add(ssInput);
            Controls.Add(cmdMore);
            Controls.Add(cmdPrint);
            Controls.Add(cmdOK);
            Controls.Add(cmdCancel);
            Name = "frmPhase2Income";
            ResumeLayout(false);
            
        }

        #endregion

    }

}
