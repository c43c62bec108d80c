/*
 * Hosts a case editor: a left area for case data and a `Runs` list on the right, all held in one
 * `IniTree` with a case section and a runs section. The runs list is bound to the runs section's
 * keys, and its add, copy, rename, remove, edit and run events change that section. Edit happens
 * on a cloned run in a separate form, whose type is given to the constructor. `Show` opens the
 * case from `File` or builds empty sections. `SaveFile` stamps the file version and writes the
 * tree, and closing offers to save when it is dirty. Subclasses extend each step through the
 * virtual `...Custom` hooks.
 */
using SpreadsheetGear;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Ixdezo.Common
{
    public class BaseModelForm : BaseForm
    {
        private readonly string _fileVersion;
        private readonly Type _runFormType;

        private Runs runs;
        private Label lblDivider;

        public Runs Runs
        {
            get { return runs; }
            set { runs = value; }
        }
        public string File { get; set; }

        [ExcludeFromCodeCoverage]
        private BaseModelForm()
            : this(null, null, null) { }

        public BaseModelForm(string helpTopicId, string fileVersion, Type runFormType)
            : base(new IniTree(true), null, helpTopicId)
        {
            InitializeComponent();
            _fileVersion = fileVersion;
            _runFormType = runFormType;
            Load += Form_Load;
        }

        protected void SetFormSize(GroupBox leftFrame)
        {
            // The divider and the form reach down to whichever is lower, the frame or the runs
            // list. With a frame bottom of 300, a runs bottom of 389 and the divider's top at 12,
            // the divider gets 389 - 12 - 12 = 365.
            int bottom = Math.Max(leftFrame.Bottom, Runs.Bottom);

            lblDivider.Height = bottom - lblDivider.Top - 12;
            lblDivider.BackColor = StyleConstants.InactiveButtonText;
            lblDivider.Location = new System.Drawing.Point(leftFrame.Right + 12, leftFrame.Top);

            Runs.Location = new System.Drawing.Point(lblDivider.Right + 12, leftFrame.Top);

            Width = Runs.Right + Util.WindowWidthExtra;
            Height = bottom + Util.WindowHeightExtra;
        }

        private void Form_Load(object sender, EventArgs e)
        {
            if (DesignMode)
            {
                return;
            }

            Runs.Add += Runs_Add;
            Runs.Copy += Runs_Copy;
            Runs.Rename += Runs_Rename;
            Runs.Remove += Runs_Remove;
            Runs.Edit += Runs_Edit;
            Runs.Run += Runs_Run;
            // Binds the list to the runs section's keys. Changes made with `AddAndNotify` and
            // `RemoveAndNotify` then show up in the list.
            Runs.AddBinding(new Binding(
                nameof(Runs.DataSource),
                _colMain[Constants.RUNS_SEC],
                IniTree.BindableKeysPropertyName));
        }

        protected override void Form_Closing(object sender, CancelEventArgs e)
        {
            if (IsDirty)
            {
                // On No the close goes ahead. Yes saves through the main MDI form and still
                // cancels if the tree stays dirty, such as when the save fails. Cancel keeps the
                // form open.
                e.Cancel = false;
                DialogResult result = Util.DisplayConfirmMsg(
                    "Do you want to save changes you made to " + Text + "?");
                if (result == DialogResult.Yes)
                {
                    ((frmMain)MdiParent).mnuSave_Click(null, null);
                    e.Cancel = _colMain.IsDirty;
                }
                else if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }

        public new void Show()
        {
            SetTitle();

            bool success = true;
            // A named file is read from disk. Otherwise a new case starts with empty case and runs
            // sections.
            if (!string.IsNullOrEmpty(File))
            {
                success = ReadFile();
            }
            else
            {
                _colMain.Add(Constants.CASE_SEC, new IniTree());
                _colMain.Add(Constants.RUNS_SEC, new IniTree(true));
                FillInCustomSections();
            }

            // When reading fails the form has already been closed, so it is not shown.
            if (success)
            {
                _colSec = _colMain[Constants.CASE_SEC];
                base.Show();
            }
        }

        protected virtual void FillInCustomSections() { }

        private void SetTitle()
        {
            Text = string.IsNullOrEmpty(File) ? "Case1" : Path.GetFileName(File);
        }

        public bool ReadFile()
        {
            _colMain.ReadFile(File);
            if (_colMain.Keys.Count == 0)
            {
                Util.DisplayErrorMsg("File being opened does not contain valid data.");
                Close();
                return false;
            }
            else
            {
                string version = _colMain[Constants.CASE_SEC]["File_Version"];
                // Versions are compared as text with `CompareTo`. A file whose stored version
                // sorts after this program's `_fileVersion` is rejected.
                if (version.CompareTo(_fileVersion) > 0)
                {
                    Util.DisplayErrorMsg("File being opened requires a newer version of the program.");
                    Close();
                    return false;
                }
                else
                {
                    ReadFileCustom(version);
                    return true;
                }
            }
        }

        protected virtual void ReadFileCustom(string version) { }

        private void Runs_Add(string run)
        {
            IniTree colRun = new(true);
            colRun.Add(Constants.RUN_SEC, new IniTree());
            AddCustom(colRun);
            AddRun(run, colRun);
        }

        protected virtual void AddCustom(IniTree colRun) { }

        private void AddRun(string run, IniTree colRun)
        {
            _colMain[Constants.RUNS_SEC].AddAndNotify(run, colRun);
        }

        private void Runs_Copy(string fromRun, string toRun)
        {
            // The clone lets the copy change independently of the source run.
            AddRun(toRun, _colMain[Constants.RUNS_SEC][(Section)fromRun].Clone());
        }

        private void Runs_Rename(string fromRun, string toRun)
        {
            // The same run object is moved under the new key. The old key is removed first, and
            // both calls notify the bound list.
            IniTree colRun = _colMain[Constants.RUNS_SEC][(Section)fromRun];
            _colMain[Constants.RUNS_SEC].RemoveAndNotify(fromRun);
            _colMain[Constants.RUNS_SEC].AddAndNotify(toRun, colRun);
        }

        private void Runs_Remove(string run)
        {
            _colMain[Constants.RUNS_SEC].RemoveAndNotify(run);
        }

        private void Runs_Edit(string run)
        {
            if (AreRequiredFieldsFilled())
            {
                // The case section is shared, not copied, while the run is a clone. Changes to the
                // run stay out of `_colMain` until the run form returns OK. Then the edited clone
                // replaces the stored run under the same name.
                IniTree tempMain = new(true);
                tempMain.Add(Constants.CASE_SEC, _colMain[Constants.CASE_SEC]);
                tempMain.Add(Constants.RUNS_SEC, new IniTree(true));
                tempMain[Constants.RUNS_SEC].Add((Section)run, _colMain[Constants.RUNS_SEC][(Section)run].Clone());
                EditCustom(tempMain);

                // `_runFormType` must derive from `BaseForm` and have a constructor taking the
                // tree and the run name.
                using (BaseForm frm = (BaseForm)Activator.CreateInstance(_runFormType, tempMain, run))
                {
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        _colMain[Constants.RUNS_SEC].Remove(run);
                        _colMain[Constants.RUNS_SEC].Add((Section)run, tempMain[Constants.RUNS_SEC][(Section)run]);
                    }
                }
            }
        }

        protected virtual void EditCustom(IniTree colMain) { }

        private void Runs_Run(string[] runs)
        {
            bool canRun = false;
            if (AreRequiredFieldsFilled())
            {
                canRun = true;
                // Every selected run needs some data in its run section. The first empty one shows
                // an error and stops the run.
                foreach (string run in runs)
                {
                    if (_colMain[Constants.RUNS_SEC][(Section)run][Constants.RUN_SEC].Count == 0)
                    {
                        canRun = false;
                        Util.DisplayErrorMsg("No data entered for: " + run);
                        break;
                    }
                }
            }

            if (canRun)
            {
                // `RunCustom` supplies the output specs and returns null unless a subclass
                // overrides it.
                using (frmOutput frm = new(_colMain, RunCustom(), 0, runs))
                {
                    frm.ShowDialog(this);
                }
            }
        }

        protected virtual OutputSpec[] RunCustom()
        {
            return null;
        }

        public bool SaveFile()
        {
            bool success = false;
            // `SaveFileCustom` runs even when required fields are missing.
            // `SaveFileCustomBeforeWrite` runs only just before writing.
            SaveFileCustom();

            if (AreRequiredFieldsFilled())
            {
                SaveFileCustomBeforeWrite();

                _colMain[Constants.CASE_SEC].SetValue("File_Version", _fileVersion);
                try
                {
                    // Written beside the file first, so a failed write leaves the saved case as it
                    // was. File.Delete does not throw when the file does not exist, so a new path
                    // is fine. The case counts as saved only once the file is in place.
                    _colMain.WriteFile(File + ".tmp");
                    System.IO.File.Delete(File);
                    System.IO.File.Move(File + ".tmp", File);
                    _colMain.IsDirty = false;
                    success = true;
                }
                catch (Exception ex)
                {
                    Util.DisplayErrorMsg("Unable to save file: " + File + ", Error: " + ex.Message);
                }

                if (success)
                {
                    // The title is refreshed because `File` may now name a different path.
                    SetTitle();
                }
            }

            return success;
        }

        protected virtual void SaveFileCustom() { }
        protected virtual void SaveFileCustomBeforeWrite() { }

        /// <summary>
        /// Creates the runs list and divider at starting positions; `SetFormSize` later moves them
        /// around the subclass's left frame.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            runs = new Runs();
            lblDivider = new Label();
            SuspendLayout();

            runs.BackColor = Color.Transparent;
            runs.Location = new System.Drawing.Point(421, 12);
            runs.Margin = new Padding(4, 3, 4, 3);
            runs.Name = "runs";
            runs.Size = new Size(408, 377);
            runs.TabIndex = 1;

            lblDivider.BackColor = Color.Blue;
            lblDivider.Location = new System.Drawing.Point(362, 12);
            lblDivider.Name = "lblDivider";
            lblDivider.Size = new Size(2, 377);
            lblDivider.TabIndex = 2;

            AutoScaleDimensions = new SizeF(7F, 15F);
            ClientSize = new Size(834, 387);
            Controls.Add(lblDivider);
            Controls.Add(runs);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "BaseModelForm";
            ResumeLayout(false);
        }
    }
}
