/*
 * Hosts the application's MDI shell: a menu and toolbar that create, open, save and print model
 * windows of a type given to the constructor, plus help, about and web update commands. Every way
 * of opening a file (the Open dialog, drag and drop, a recent-file entry or the constructor's file
 * argument) goes through OpenModelFile. That method brings forward a window already showing the
 * file, or else adds the file to the recent list and builds a new window with DisplayModel. The
 * recent list is loaded on Load, shown in five fixed menu slots and saved when the form closes.
 * Save and Save As always act on the active MDI child, cast to BaseModelForm.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Ixdezo.Common
{
    /// <summary>
    /// This is the main form that provides a lot of the menu structure.
    /// </summary>
    public partial class frmMain : Form
    {
        /// <summary>
        /// Static and filled lazily from the product name, so a product named "App" gets "App.chm"
        /// and "App.pdf", and every instance shares the result.
        /// </summary>
        private static string _helpFile;
        private static string _helpManualFile;

        /// <summary>
        /// Fixed recent-file slots; the array's length of five also sizes the MruFileList in the
        /// constructor, so the list and the slots stay the same size.
        /// </summary>
        private readonly ToolStripMenuItem[] _mnuMru = new ToolStripMenuItem[5];

        private readonly MruFileList _mru;
        private readonly string _file;
        private readonly string _fileExtension;
        private readonly Type _modelFormType;
        /// <summary>
        /// Created with the form, checked during Load and disposed in Form_Closed.
        /// </summary>
        private readonly frmWebUpdate _frmWebUpdate = new frmWebUpdate();

        /// <summary>
        /// Filled only through the write-only properties below, which are also the only place the
        /// matching print menu items are made visible.
        /// </summary>
        private Action<Form> _printDataRequestFormHandler1;
        private Action<Form> _printDataRequestFormHandler2;

        /// <summary>
        /// Static, so a printer chosen in Print Setup is seen by all code that reads
        /// frmMain.PrinterSettings; it stays null until that dialog is confirmed with OK.
        /// </summary>
        public static PrinterSettings PrinterSettings { get; private set; }

        public static string HelpFile
        {
            get
            {
                if (string.IsNullOrEmpty(_helpFile)) { _helpFile = Application.ProductName + ".chm"; }
                return _helpFile;
            }
        }

        public static string HelpManualFile
        {
            get
            {
                if (string.IsNullOrEmpty(_helpManualFile)) { _helpManualFile = Application.ProductName + ".pdf"; }
                return _helpManualFile;
            }
        }

        /// <summary>
        /// Pixel height above the MDI client area: the title bar plus the menu strip plus the
        /// toolbar.
        /// </summary>
        public int TopAreaHeight { get { return SystemInformation.CaptionHeight + MainMenu.Height + tbrToolBar.Height; } }

        /// <summary>
        /// Read only in Form_Load, so it must be set before the form loads; the constructor
        /// defaults it to true.
        /// </summary>
        public bool WebUpdateEnabled { get; set; }

        /// <summary>
        /// Write-only; shows or hides the About item and its separator together.
        /// </summary>
        public bool AboutVisible
        {
            set
            {
                mnuAbout.Visible = value;
                mnuAboutSeparator.Visible = value;
            }
        }

        public bool HelpLineVisible { set { mnuHelpLine.Visible = value; } }

        /// <summary>
        /// Assigning a handler also reveals the first print item, which the designer starts hidden.
        /// </summary>
        public Action<Form> PrintDataRequestFormHandler1
        {
            set
            {
                _printDataRequestFormHandler1 = value;
                mnuPrintForm1.Visible = true;
            }
        }

        public Action<Form> PrintDataRequestFormHandler2
        {
            set
            {
                _printDataRequestFormHandler2 = value;
                mnuPrintForm2.Visible = true;
            }
        }

        /// <summary>
        /// The recent list is created before InitializeComponent, but the slot array can only be
        /// filled after it, because the menu items exist only once that call has run.
        /// </summary>
        public frmMain(string file, string fileExtension, Type modelFormType)
        {
            _file = file;
            _fileExtension = fileExtension;
            _modelFormType = modelFormType;
            _mru = new MruFileList(_mnuMru.Length);
            InitializeComponent();

            _mnuMru[0] = mnuMRU_0;
            _mnuMru[1] = mnuMRU_1;
            _mnuMru[2] = mnuMRU_2;
            _mnuMru[3] = mnuMRU_3;
            _mnuMru[4] = mnuMRU_4;

            // Available, unlike Visible, also takes the item out of the menu layout, so empty
            // slots leave no gaps; DisplayMru turns on only the filled ones.
            foreach(ToolStripMenuItem item in _mnuMru) { item.Available = false; }

            WebUpdateEnabled = true;
        }

        /// <summary>
        /// MdiClient is the control an MDI container uses to host its child windows; its background
        /// is painted in the system window colour.
        /// </summary>
        private void SetBackGroundColorOfMDIForm()
        {
            foreach(Control ctl in this.Controls)
            {
                if (ctl is MdiClient)
                {
                    ctl.BackColor = SystemColors.Window;
                }
            }
        }

        /// <summary>
        /// Form Load event handler
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            // Captions and dialog filters come from the product name and extension; for product
            // "App" and extension "abc" the filter is "App (*.abc)|*.abc".
            this.Text = Application.ProductName;
            mnuAbout.Text += Application.ProductName;
            cdFileOpen.Filter = Application.ProductName + String.Format(" (*.{0})|*.{0}", _fileExtension);
            cdFileSave.Filter = cdFileOpen.Filter;
            cdFileOpen.DefaultExt = _fileExtension;
            cdFileSave.DefaultExt = cdFileOpen.DefaultExt;

            // The list must be loaded before DisplayMru, which reads its Count and captions.
            _mru.Load();
            DisplayMru();

            if (WebUpdateEnabled)
            {
                // Silent at startup; the Web Update menu item runs the same check without silence.
                _frmWebUpdate.IsSilent = true;
                _frmWebUpdate.Check();
            }
            else
            {
                mnuWebUpdate.Visible = false;
            }

            // A file passed to the constructor is opened; otherwise an empty, unnamed model window
            // is shown.
            if (!String.IsNullOrEmpty(_file))
            {
                OpenModelFile(_file);
            }
            else
            {
                mnuNew_Click(mnuNew, new EventArgs());
            }
        }

        private void Form_Closed(object sender, EventArgs e)
        {
            // Closes every other open form before the recent-file list is saved.
            // A copy is walked, as each form closed leaves the collection.
            foreach(Form child in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (!(child is frmMain)) { child.Close(); }
            }
            _frmWebUpdate.Dispose();
            _mru.Save();
        }

        private void DisplayMru()
        {
            // Slot i shows entry i, tagged with its 1-based position; slots at index Count and
            // above are left as they were, and the loop relies on the list never holding more
            // entries than the five slots it was sized with.
            for (int i = 0; i < _mru.Count; i++)
            {
                _mnuMru[i].Available = true;
                _mnuMru[i].Text = _mru.MenuCaption(i);
                _mnuMru[i].Tag = (i + 1).ToString();
            }
            mnuMRUSeparator.Available = _mru.Count > 0;
        }

        private void UpdateMru(string file)
        {
            _mru.Add(file);
            DisplayMru();
        }

        #region Window events

        public void mnuAbout_Click(object sender, EventArgs e)
        {
            using (var frm = new frmAbout())
            {
                frm.ShowDialog(this);
            }
        }

        public void mnuCascade_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
        }

        public void mnuClose_Click(object sender, EventArgs e)
        {
            // Relies on mnuFile_Click having disabled this item when no child window is active.
            ActiveMdiChild.Close();
        }

        public void mnuExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        public void mnuFile_Click(object sender, EventArgs e)
        {
            // Refreshes enablement each time the File menu is clicked; the Ctrl+S shortcut can
            // bypass this, which is why mnuSave_Click checks for a null child itself.
            bool isModelOpen = ActiveMdiChild != null;
            mnuClose.Enabled = isModelOpen;
            mnuSave.Enabled = isModelOpen;
            mnuSaveAs.Enabled = isModelOpen;
        }

        public void mnuHelpLine_Click(object sender, EventArgs e)
        {
            using (var frm = new frmHelpLine())
            {
                frm.ShowDialog(this);
            }
        }

        public void mnuHelpTopics_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, HelpFile);
        }

        public void mnuHelpManual_Click(object sender, EventArgs e)
        {
            // The PDF is looked up beside the executable and opened through the shell with its
            // default viewer.
            string manualPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), HelpManualFile);
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(manualPath) { UseShellExecute = true });
        }

        public void mnuHelpCovid_Click(object sender, EventArgs e)
        {
            using (var frm = new frmHelpCovid())
            {
                frm.ShowDialog(this);
            }
        }

        public void mnuWebUpdate_Click(object sender, EventArgs e)
        {
            _frmWebUpdate.IsSilent = false;
            _frmWebUpdate.Check();
        }

        public void mnuNew_Click(object sender, EventArgs e)
        {
            // An empty file name marks an unsaved model, which mnuSave_Click routes to Save As.
            DisplayModel(String.Empty);
        }

        public void mnuMRU_Click(object sender, EventArgs e)
        {
            // The clicked slot's index in _mnuMru is the entry's index in _mru, because DisplayMru
            // fills slot i from entry i.
            OpenModelFile(_mru[Array.IndexOf(_mnuMru, sender)]);
        }

        public void mnuOpen_Click(object sender, EventArgs e)
        {
            cdFileOpen.Title = "Open";
            cdFileOpen.CheckFileExists = true;
            cdFileOpen.CheckPathExists = true;
            cdFileOpen.FileName = "";

            cdFileOpen.ShowDialog(this);
            if (!String.IsNullOrEmpty(cdFileOpen.FileName))
            {
                OpenModelFile(cdFileOpen.FileName);
            }
        }

        private void OpenModelFile(string file)
        {
            bool windowActivated=false;
            // File names are compared ignoring case; a match activates that window and skips both
            // the existence check and the recent-list update.
            foreach(Form child in Application.OpenForms)
            {
                var model = child as BaseModelForm;
                if (model != null && file.Equals(model.File, StringComparison.OrdinalIgnoreCase))
                {
                    child.Activate();
                    windowActivated = true;
                    break;
                }
            }

            if (!windowActivated)
            {
                // A missing file shows an error and leaves the recent list unchanged.
                if (!File.Exists(file))
                {
                    Util.DisplayErrorMsg("File does not exist: " + file);
                    return;
                }
                UpdateMru(file);
                DisplayModel(file);
            }
        }

        public void mnuPrintSetup_Click(object sender, EventArgs e)
        {
            if (cdFilePrint.ShowDialog(this) == DialogResult.OK)
            {
                PrinterSettings = cdFilePrint.PrinterSettings;
            }
        }

        /// <summary>
        /// Saving is done on any open mdi window.
        /// </summary>
        public void mnuSave_Click(object sender, EventArgs e)
        {
            if (ActiveMdiChild == null)
            {
                Util.DisplayErrorMsg("There is nothing to save.");
                return;
            }
            // Assumes every MDI child derives from BaseModelForm.
            var model = (BaseModelForm)ActiveMdiChild;
            if (String.IsNullOrEmpty(model.File))
            {
                mnuSaveAs_Click(null, null);
                return;
            }
            //Next 2 lines work around an issue with the text in an autocomplete
            //combobox being lost sometimes when saved.
            model.SelectNextControl(model.ActiveControl, true, true, true, true);
            model.SelectNextControl(model.ActiveControl, false, true, true, true);

            // The recent list is updated only when SaveFile reports success.
            if (model.SaveFile())
            {
                UpdateMru(model.File);
            }
        }

        /// <summary>
        /// Save As is done on any open mdi window.
        /// </summary>
        public void mnuSaveAs_Click(object sender, EventArgs e)
        {
            // The dialog starts at the model's current path. After OK the name is set before
            // mnuSave_Click runs, so Save sees a non-empty name and does not loop back here; a
            // cancel leaves the model unchanged.
            var model = (BaseModelForm)ActiveMdiChild;
            cdFileSave.Title = "Save As";
            cdFileSave.OverwritePrompt = true;
            cdFileSave.FileName = model.File;
            if (cdFileSave.ShowDialog(this) == DialogResult.OK)
            {
                model.File = cdFileSave.FileName;
                mnuSave_Click(null, null);
            }
        }

        private void DisplayModel(string file)
        {
            // The model type must derive from BaseModelForm and have a public parameterless
            // constructor for Activator to build it.
            var scenarioForm = (BaseModelForm)Activator.CreateInstance(_modelFormType);
            scenarioForm.MdiParent = this;
            scenarioForm.File = file;
            scenarioForm.Show();
        }

        private void tbrToolBar_ButtonClick(object sender, EventArgs e)
        {
            // Buttons are told apart by tooltip text, so renaming a tooltip stops its button
            // working; the separator has no tooltip and matches no case.
            switch (((ToolStripItem)sender).ToolTipText)
            {
                case "New":
                    mnuNew_Click(null, null);
                    break;
                case "Open":
                    mnuOpen_Click(null, null);
                    break;
                case "Save":
                    mnuSave_Click(null, null);
                    break;
                case "Help":
                    mnuHelpTopics_Click(null, null);
                    break;
            }
        }

        public void mnuPrintForm1_Click(object sender, EventArgs e)
        {
            // Invoked without a null check; the item is only visible after
            // PrintDataRequestFormHandler1 has been assigned.
            _printDataRequestFormHandler1(this);
        }

        public void mnuPrintForm2_Click(object sender, EventArgs e)
        {
            _printDataRequestFormHandler2(this);
        }

        #endregion

        private void frmMain_DragDrop(object sender, DragEventArgs e)
        {
            string dragDropFile = GetDragDropFile(e);
            if (!String.IsNullOrEmpty(dragDropFile))
            {
                // Only a file that passes GetDragDropFile's extension check is opened.
                OpenModelFile(dragDropFile);
            }
        }

        private void frmMain_DragEnter(object sender, DragEventArgs e)
        {
            string dragDropFile = GetDragDropFile(e);
            if (!String.IsNullOrEmpty(dragDropFile))
            {
                // Only a matching file sets Copy, which is what lets the drop be accepted.
                e.Effect = DragDropEffects.Copy;
            }
        }

        private string GetDragDropFile(DragEventArgs e)
        {
            // "FileNameW" holds the dropped paths as a string array; only the first path is
            // considered, and it is accepted when its name ends with the extension, so "model.abc"
            // matches extension "abc".
            object data = e.Data.GetData("FileNameW");
            if (data != null)
            {
                var fileNamesW = (string[])data;
                string file = fileNamesW[0]; //only dealing with a single file
                 if (file.EndsWith(_fileExtension, StringComparison.OrdinalIgnoreCase))
                {
                    return file;
                }
            }
            return null;
        }
    }
}
