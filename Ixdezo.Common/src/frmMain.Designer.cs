namespace Ixdezo.Common
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClose = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPrintSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPrintForm1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPrintForm2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMRU_0 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMRU_1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMRU_2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMRU_3 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMRU_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMRUSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCascade_2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpTopics = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpManual = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpLine = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWebUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAboutSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.tbrToolBar = new System.Windows.Forms.ToolStrip();
            this.tbrToolBar_Button1 = new System.Windows.Forms.ToolStripButton();
            this.tbrToolBar_Button2 = new System.Windows.Forms.ToolStripButton();
            this.tbrToolBar_Button3 = new System.Windows.Forms.ToolStripButton();
            this.tbrToolBar_Button4 = new System.Windows.Forms.ToolStripSeparator();
            this.tbrToolBar_Button5 = new System.Windows.Forms.ToolStripButton();
            this.cdFileOpen = new System.Windows.Forms.OpenFileDialog();
            this.cdFileSave = new System.Windows.Forms.SaveFileDialog();
            this.cdFilePrint = new System.Windows.Forms.PrintDialog();
            this.MainMenu.SuspendLayout();
            this.tbrToolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainMenu
            // 
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuWindow,
            this.mnuHelp});
            this.MainMenu.Location = new System.Drawing.Point(0, 0);
            this.MainMenu.MdiWindowListItem = this.mnuWindow;
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.Size = new System.Drawing.Size(714, 24);
            this.MainMenu.TabIndex = 1;
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNew,
            this.mnuOpen,
            this.mnuClose,
            this.mnuFileSeparator1,
            this.mnuSave,
            this.mnuSaveAs,
            this.mnuFileSeparator2,
            this.mnuPrintSetup,
            this.mnuPrintForm1,
            this.mnuPrintForm2,
            this.mnuFileSeparator3,
            this.mnuMRU_0,
            this.mnuMRU_1,
            this.mnuMRU_2,
            this.mnuMRU_3,
            this.mnuMRU_4,
            this.mnuMRUSeparator,
            this.mnuExit});
            this.mnuFile.MergeAction = System.Windows.Forms.MergeAction.Remove;
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(37, 20);
            this.mnuFile.Text = "&File";
            this.mnuFile.Click += new System.EventHandler(this.mnuFile_Click);
            // 
            // mnuNew
            // 
            this.mnuNew.Name = "mnuNew";
            this.mnuNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.mnuNew.Size = new System.Drawing.Size(258, 22);
            this.mnuNew.Text = "&New";
            this.mnuNew.Click += new System.EventHandler(this.mnuNew_Click);
            // 
            // mnuOpen
            // 
            this.mnuOpen.Name = "mnuOpen";
            this.mnuOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.mnuOpen.Size = new System.Drawing.Size(258, 22);
            this.mnuOpen.Text = "&Open";
            this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
            // 
            // mnuClose
            // 
            this.mnuClose.Name = "mnuClose";
            this.mnuClose.Size = new System.Drawing.Size(258, 22);
            this.mnuClose.Text = "&Close";
            this.mnuClose.Click += new System.EventHandler(this.mnuClose_Click);
            // 
            // mnuFileSeparator1
            // 
            this.mnuFileSeparator1.Name = "mnuFileSeparator1";
            this.mnuFileSeparator1.Size = new System.Drawing.Size(255, 6);
            // 
            // mnuSave
            // 
            this.mnuSave.Name = "mnuSave";
            this.mnuSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.mnuSave.Size = new System.Drawing.Size(258, 22);
            this.mnuSave.Text = "&Save";
            this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
            // 
            // mnuSaveAs
            // 
            this.mnuSaveAs.Name = "mnuSaveAs";
            this.mnuSaveAs.Size = new System.Drawing.Size(258, 22);
            this.mnuSaveAs.Text = "Save &As";
            this.mnuSaveAs.Click += new System.EventHandler(this.mnuSaveAs_Click);
            // 
            // mnuFileSeparator2
            // 
            this.mnuFileSeparator2.Name = "mnuFileSeparator2";
            this.mnuFileSeparator2.Size = new System.Drawing.Size(255, 6);
            // 
            // mnuPrintSetup
            // 
            this.mnuPrintSetup.Name = "mnuPrintSetup";
            this.mnuPrintSetup.Size = new System.Drawing.Size(258, 22);
            this.mnuPrintSetup.Text = "Print Set&up";
            this.mnuPrintSetup.Click += new System.EventHandler(this.mnuPrintSetup_Click);
            // 
            // mnuPrintForm1
            // 
            this.mnuPrintForm1.Name = "mnuPrintForm1";
            this.mnuPrintForm1.Size = new System.Drawing.Size(258, 22);
            this.mnuPrintForm1.Text = "&Print Data Request Form";
            this.mnuPrintForm1.Visible = false;
            this.mnuPrintForm1.Click += new System.EventHandler(this.mnuPrintForm1_Click);
            // 
            // mnuPrintForm2
            // 
            this.mnuPrintForm2.Name = "mnuPrintForm2";
            this.mnuPrintForm2.Size = new System.Drawing.Size(258, 22);
            this.mnuPrintForm2.Text = "&Print Data Request Form (Spanish)";
            this.mnuPrintForm2.Visible = false;
            this.mnuPrintForm2.Click += new System.EventHandler(this.mnuPrintForm2_Click);
            // 
            // mnuFileSeparator3
            // 
            this.mnuFileSeparator3.Name = "mnuFileSeparator3";
            this.mnuFileSeparator3.Size = new System.Drawing.Size(255, 6);
            // 
            // mnuMRU_0
            // 
            this.mnuMRU_0.Name = "mnuMRU_0";
            this.mnuMRU_0.Size = new System.Drawing.Size(258, 22);
            this.mnuMRU_0.Click += new System.EventHandler(this.mnuMRU_Click);
            // 
            // mnuMRU_1
            // 
            this.mnuMRU_1.Name = "mnuMRU_1";
            this.mnuMRU_1.Size = new System.Drawing.Size(258, 22);
            this.mnuMRU_1.Click += new System.EventHandler(this.mnuMRU_Click);
            // 
            // mnuMRU_2
            // 
            this.mnuMRU_2.Name = "mnuMRU_2";
            this.mnuMRU_2.Size = new System.Drawing.Size(258, 22);
            this.mnuMRU_2.Click += new System.EventHandler(this.mnuMRU_Click);
            // 
            // mnuMRU_3
            // 
            this.mnuMRU_3.Name = "mnuMRU_3";
            this.mnuMRU_3.Size = new System.Drawing.Size(258, 22);
            this.mnuMRU_3.Click += new System.EventHandler(this.mnuMRU_Click);
            // 
            // mnuMRU_4
            // 
            this.mnuMRU_4.Name = "mnuMRU_4";
            this.mnuMRU_4.Size = new System.Drawing.Size(258, 22);
            this.mnuMRU_4.Click += new System.EventHandler(this.mnuMRU_Click);
            // 
            // mnuMRUSeparator
            // 
            this.mnuMRUSeparator.Name = "mnuMRUSeparator";
            this.mnuMRUSeparator.Size = new System.Drawing.Size(255, 6);
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Size = new System.Drawing.Size(258, 22);
            this.mnuExit.Text = "E&xit";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // mnuWindow
            // 
            this.mnuWindow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCascade_2});
            this.mnuWindow.MergeAction = System.Windows.Forms.MergeAction.Remove;
            this.mnuWindow.Name = "mnuWindow";
            this.mnuWindow.Size = new System.Drawing.Size(63, 20);
            this.mnuWindow.Text = "&Window";
            // 
            // mnuCascade_2
            // 
            this.mnuCascade_2.Name = "mnuCascade_2";
            this.mnuCascade_2.Size = new System.Drawing.Size(118, 22);
            this.mnuCascade_2.Text = "&Cascade";
            this.mnuCascade_2.Click += new System.EventHandler(this.mnuCascade_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelpTopics,
            this.mnuHelpManual,
            this.mnuHelpLine,
            this.mnuWebUpdate,
            this.mnuAboutSeparator,
            this.mnuAbout});
            this.mnuHelp.MergeAction = System.Windows.Forms.MergeAction.Remove;
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new System.Drawing.Size(44, 20);
            this.mnuHelp.Text = "&Help";
            // 
            // mnuHelpTopics
            // 
            this.mnuHelpTopics.Name = "mnuHelpTopics";
            this.mnuHelpTopics.Size = new System.Drawing.Size(163, 22);
            this.mnuHelpTopics.Text = "View &Help (F1)";
            this.mnuHelpTopics.Click += new System.EventHandler(this.mnuHelpTopics_Click);
            // 
            // mnuHelpManual
            // 
            this.mnuHelpManual.Name = "mnuHelpManual";
            this.mnuHelpManual.Size = new System.Drawing.Size(163, 22);
            this.mnuHelpManual.Text = "View Help as &PDF";
            this.mnuHelpManual.Click += new System.EventHandler(this.mnuHelpManual_Click);
            // 
            // mnuHelpLine
            // 
            this.mnuHelpLine.Name = "mnuHelpLine";
            this.mnuHelpLine.Size = new System.Drawing.Size(163, 22);
            this.mnuHelpLine.Text = "&IXDEZO Helpline";
            this.mnuHelpLine.Click += new System.EventHandler(this.mnuHelpLine_Click);
            // 
            // mnuWebUpdate
            // 
            this.mnuWebUpdate.Name = "mnuWebUpdate";
            this.mnuWebUpdate.Size = new System.Drawing.Size(163, 22);
            this.mnuWebUpdate.Text = "&Web Update";
            this.mnuWebUpdate.Click += new System.EventHandler(this.mnuWebUpdate_Click);
            // 
            // mnuAboutSeparator
            // 
            this.mnuAboutSeparator.Name = "mnuAboutSeparator";
            this.mnuAboutSeparator.Size = new System.Drawing.Size(160, 6);
            // 
            // mnuAbout
            // 
            this.mnuAbout.Name = "mnuAbout";
            this.mnuAbout.Size = new System.Drawing.Size(163, 22);
            this.mnuAbout.Text = "&About ";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // tbrToolBar
            // 
            this.tbrToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbrToolBar_Button1,
            this.tbrToolBar_Button2,
            this.tbrToolBar_Button3,
            this.tbrToolBar_Button4,
            this.tbrToolBar_Button5});
            this.tbrToolBar.Location = new System.Drawing.Point(0, 24);
            this.tbrToolBar.Name = "tbrToolBar";
            this.tbrToolBar.Size = new System.Drawing.Size(714, 25);
            this.tbrToolBar.TabIndex = 0;
            // 
            // tbrToolBar_Button1
            // 
            this.tbrToolBar_Button1.BackColor = System.Drawing.SystemColors.Control;
            this.tbrToolBar_Button1.Image = ((System.Drawing.Image)(resources.GetObject("tbrToolBar_Button1.Image")));
            this.tbrToolBar_Button1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tbrToolBar_Button1.Name = "tbrToolBar_Button1";
            this.tbrToolBar_Button1.Size = new System.Drawing.Size(23, 22);
            this.tbrToolBar_Button1.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.tbrToolBar_Button1.ToolTipText = "New";
            this.tbrToolBar_Button1.Click += new System.EventHandler(this.tbrToolBar_ButtonClick);
            // 
            // tbrToolBar_Button2
            // 
            this.tbrToolBar_Button2.Image = ((System.Drawing.Image)(resources.GetObject("tbrToolBar_Button2.Image")));
            this.tbrToolBar_Button2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tbrToolBar_Button2.Name = "tbrToolBar_Button2";
            this.tbrToolBar_Button2.Size = new System.Drawing.Size(23, 22);
            this.tbrToolBar_Button2.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.tbrToolBar_Button2.ToolTipText = "Open";
            this.tbrToolBar_Button2.Click += new System.EventHandler(this.tbrToolBar_ButtonClick);
            // 
            // tbrToolBar_Button3
            // 
            this.tbrToolBar_Button3.Image = ((System.Drawing.Image)(resources.GetObject("tbrToolBar_Button3.Image")));
            this.tbrToolBar_Button3.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tbrToolBar_Button3.Name = "tbrToolBar_Button3";
            this.tbrToolBar_Button3.Size = new System.Drawing.Size(23, 22);
            this.tbrToolBar_Button3.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.tbrToolBar_Button3.ToolTipText = "Save";
            this.tbrToolBar_Button3.Click += new System.EventHandler(this.tbrToolBar_ButtonClick);
            // 
            // tbrToolBar_Button4
            // 
            this.tbrToolBar_Button4.Name = "tbrToolBar_Button4";
            this.tbrToolBar_Button4.Size = new System.Drawing.Size(6, 25);
            this.tbrToolBar_Button4.Click += new System.EventHandler(this.tbrToolBar_ButtonClick);
            // 
            // tbrToolBar_Button5
            // 
            this.tbrToolBar_Button5.Image = ((System.Drawing.Image)(resources.GetObject("tbrToolBar_Button5.Image")));
            this.tbrToolBar_Button5.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tbrToolBar_Button5.Name = "tbrToolBar_Button5";
            this.tbrToolBar_Button5.Size = new System.Drawing.Size(23, 22);
            this.tbrToolBar_Button5.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.tbrToolBar_Button5.ToolTipText = "Help";
            this.tbrToolBar_Button5.Click += new System.EventHandler(this.tbrToolBar_ButtonClick);
            // 
            // frmMain
            // 
            this.AllowDrop = true;
            this.ClientSize = new System.Drawing.Size(714, 556);
            this.Controls.Add(this.tbrToolBar);
            this.Controls.Add(this.MainMenu);
            this.IsMdiContainer = true;
            this.Name = "frmMain";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closed += new System.EventHandler(this.Form_Closed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.frmMain_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.frmMain_DragEnter);
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.tbrToolBar.ResumeLayout(false);
            this.tbrToolBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStripMenuItem mnuPrintForm2;
        private System.Windows.Forms.ToolStripMenuItem mnuMRU_0;
        private System.Windows.Forms.ToolStripMenuItem mnuMRU_1;
        private System.Windows.Forms.ToolStripMenuItem mnuMRU_2;
        private System.Windows.Forms.ToolStripMenuItem mnuMRU_3;
        private System.Windows.Forms.ToolStripMenuItem mnuMRU_4;
        private System.Windows.Forms.ToolStripMenuItem mnuCascade_2;
        private System.Windows.Forms.ToolStripSeparator mnuAboutSeparator;
        private System.Windows.Forms.ToolStripButton tbrToolBar_Button1;
        private System.Windows.Forms.ToolStripButton tbrToolBar_Button2;
        private System.Windows.Forms.ToolStripButton tbrToolBar_Button3;
        private System.Windows.Forms.ToolStripSeparator tbrToolBar_Button4;
        private System.Windows.Forms.ToolStripButton tbrToolBar_Button5;
        private System.Windows.Forms.MenuStrip MainMenu;
        private System.Windows.Forms.ToolStrip tbrToolBar;
        private System.Windows.Forms.OpenFileDialog cdFileOpen;
        private System.Windows.Forms.SaveFileDialog cdFileSave;
        private System.Windows.Forms.PrintDialog cdFilePrint;
        private System.Windows.Forms.ToolStripMenuItem mnuNew;
        private System.Windows.Forms.ToolStripMenuItem mnuOpen;
        private System.Windows.Forms.ToolStripMenuItem mnuClose;
        private System.Windows.Forms.ToolStripSeparator mnuFileSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuSave;
        private System.Windows.Forms.ToolStripMenuItem mnuSaveAs;
        private System.Windows.Forms.ToolStripSeparator mnuFileSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnuPrintSetup;
        private System.Windows.Forms.ToolStripMenuItem mnuPrintForm1;
        private System.Windows.Forms.ToolStripSeparator mnuFileSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuWindow;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpTopics;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpManual;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpLine;
        private System.Windows.Forms.ToolStripMenuItem mnuWebUpdate;
        private System.Windows.Forms.ToolStripMenuItem mnuAbout;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ToolStripSeparator mnuMRUSeparator;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
    }
}
