/*
 * Hosts a spreadsheet view as an editable input grid on a form. On load it finds the "ssInput"
 * view and the optional OK, Cancel and Print buttons by name, fills the grid from the range named
 * in the constructor, lets subclasses add their own defaults, and sizes the form. `_disableResize`
 * holds off layout until that first sizing is done. The workbook's modified flag backs `IsDirty`.
 * F3 opens a single-cell entry dialog, and `GetInputCells` collects the entered values for saving.
 */
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Ixdezo.Common
{
    public class BaseInputForm : BaseForm
    {
        private const string INPUT = "ssInput";
        private const string OK = "cmdOK";
        private const string CANCEL = "cmdCancel";
        private const string PRINT = "cmdPrint";

        private readonly string _inputSheet;
        private readonly string _inputRange;
        private readonly int _fixedRows;
        private readonly int _fixedColumns;

        private WorkbookView _view;
        private Button _okButton;
        private Button _cancelButton;
        private Button _printButton;

        protected IWorksheet _worksheet;
        protected IWorksheetWindowInfo _windowInfo;

        [ExcludeFromCodeCoverage]
        private BaseInputForm()
            : this(null, null, null, null) { }

        /// <summary>
        /// Starts true so Resize events raised before the view exists or is first sized skip
        /// layout; `ChangeInitialSize` clears it.
        /// </summary>
        protected bool _disableResize = true;
        public BaseInputForm(IniTree colMain, string helpTopicId, string inputSheet, string inputRange, int fixedRows = 1, int fixedColumns = 1)
            : base(colMain, null, helpTopicId)
        {
            _inputSheet = inputSheet;
            _inputRange = inputRange;
            _fixedRows = fixedRows;
            _fixedColumns = fixedColumns;

            ShowIcon = false;
            // Subscribed here, so handlers run on the form's own events; `Form_Load` must run
            // before anything uses `_view` or `_worksheet`.
            Load += new EventHandler(Form_Load);
            Resize += new EventHandler(Form_Resize);
            MouseClick += new MouseEventHandler(Form_MouseClick);
            KeyDown += new KeyEventHandler(Form_KeyDown);
        }

        private void Form_Load(object sender, EventArgs e)
        {
            Init();
            GetDefaults(_inputSheet, _inputRange, _fixedRows, _fixedColumns);
            // Filling defaults writes to the workbook, so the modified flag is reset here;
            // otherwise `IsDirty` would report unsaved changes on a freshly opened form.
            _view.ActiveWorkbook.IsModified = false;
        }

        private void Init()
        {
            // Controls are looked up by name, so a subclass must place a `WorkbookView` named
            // "ssInput" directly on the form or this cast fails.
            _view = (WorkbookView)Controls[INPUT];
            _view.KeyDown += new KeyEventHandler(_view_KeyDown);
            _worksheet = _view.ActiveWorksheet;
            _windowInfo = _worksheet.WindowInfo;

            new CustomCommandManager(_view.ActiveWorkbookSet);

            if (Controls.ContainsKey(OK))
            {
                _okButton = (Button)Controls[OK];
                _okButton.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            }

            if (Controls.ContainsKey(CANCEL))
            {
                _cancelButton = (Button)Controls[CANCEL];
                _cancelButton.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            }

            if (Controls.ContainsKey(PRINT))
            {
                _printButton = (Button)Controls[PRINT];
                _printButton.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            }
        }

        protected override bool ProcessTabKey(bool forward)
        {
            // Shift+Tab from Print, or from OK when there is no Print button, moves focus back
            // into the grid. Returning true marks the key as handled.
            if (!forward && (
                    (ActiveControl == _printButton) ||
                    (_printButton == null && ActiveControl == _okButton)))
            {
                _view.Select();
                return true;
            }
            return base.ProcessTabKey(forward);
        }

        private void _view_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Tab leaves the grid, since plain Tab is used inside it. With Shift, `!e.Shift`
            // is false, so `SelectNextControl` searches backward.
            if (e.KeyCode == Keys.Tab && e.Control)
            {
                if (e.Shift)
                {
                    _view.Parent.SelectNextControl(_view, !e.Shift, true, true, true);
                }
                else
                {
                    // Picks the form control with the smallest `TabIndex` above the view's. When
                    // there is none, `control` is null and focus stays put.
                    Control control = Controls.Cast<Control>()
                        .Where(c => c.TabIndex > _view.TabIndex)
                        .OrderBy(c => c.TabIndex).FirstOrDefault();
                    control?.Select();
                }
            }
        }

        protected override bool IsDirty
        {
            get { return _view.ActiveWorkbook.IsModified; }
        }

        private void GetDefaults(string sheet, string rangeReference, int fixedRows, int fixedCols)
        {
            Spreadsheet.LoadSS(_colMain, string.Empty, true);
            // The sheet keeps the actual cell address under the "Read" key for `rangeReference`,
            // and that address is what sets up the grid.
            string range = Spreadsheet.Instance["Read", rangeReference];

            Spreadsheet.SetupInputSs(sheet, _view, range, fixedRows, fixedCols);

            // Protection is lifted only while `GetDefaultsCustom` runs, so subclasses can write
            // into locked cells. It is restored before the user sees the grid.
            _worksheet.ProtectContents = false;
            GetDefaultsCustom();
            _worksheet.ProtectContents = true;

            ChangeInitialSize();
        }

        protected virtual void GetDefaultsCustom() { }

        protected void ChangeInitialSize()
        {
            // Blocks `Form_Resize` during initial sizing, then runs it once by hand so the
            // controls are laid out for the new size.
            _disableResize = true;
            Spreadsheet.InitialSizeInputSsForm(this, _okButton, _view);
            _disableResize = false;
            Form_Resize(null, null);
        }

        protected void Form_Resize(object sender, EventArgs e)
        {
            if (_disableResize || _view == null)
            {
                return;
            }
            Spreadsheet.ResizeInputSsForm(this, _view, _printButton, _okButton, _cancelButton);
            FormResizeCustom();
        }

        protected virtual void FormResizeCustom() { }

        private void Form_MouseClick(object sender, MouseEventArgs e)
        {
            // Ctrl+click on the form itself saves the shared spreadsheet instance.
            if (ModifierKeys == Keys.Control)
            {
                Spreadsheet.Instance.Save();
            }
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F3)
            {
                IRange range = _view.ActiveCell;
                // F3 works only outside the header area. With `_fixedRows` 1, row 0 is header and
                // row 1 is the first editable row.
                if (range.Row >= _fixedRows && range.Column >= _fixedColumns)
                {
                    string left = string.Empty;
                    // Joins the non-null header cells to the left of the active cell with
                    // newlines, then trims the last newline. With two fixed columns holding "A"
                    // and "B", this gives "A" newline "B".
                    for (int i = 0; i < _fixedColumns; i++)
                    {
                        if (_view.ActiveWorksheet.Cells[range.Row, i].Value is object o)
                        {
                            left += o.ToString() + Environment.NewLine;
                        }
                    }
                    if (left.Length > 0)
                    {
                        left = left.Substring(0, left.Length - Environment.NewLine.Length);
                    }

                    string top = string.Empty;
                    for (int i = 0; i < _fixedRows; i++)
                    {
                        if (_view.ActiveWorksheet.Cells[i, range.Column].Value is object o)
                        {
                            top += o.ToString() + Environment.NewLine;
                        }
                    }
                    if (top.Length > 0)
                    {
                        top = top.Substring(0, top.Length - Environment.NewLine.Length);
                    }

                    string lineRef = null;
                    // The line reference is passed only when the form has a control named
                    // "txtLineRef".
                    if (Controls.ContainsKey("txtLineRef"))
                    {
                        lineRef = Controls["txtLineRef"].Text;
                    }

                    using (frmCellInput frm = new(Text, lineRef, left, top, range))
                    {
                        if (frm.ShowDialog(this) == DialogResult.OK)
                        {
                            // A null `InputValue` after OK leaves the cell unchanged.
                            if (frm.InputValue != null)
                            {
                                range.Value = frm.InputValue;
                            }
                        }
                    }
                }
            }
        }

        protected override void cmdOK_Click(object sender, EventArgs e)
        {
            // Commits any in-cell edit still in progress so the base OK handler reads the typed
            // value.
            _view.EndEdit();
            base.cmdOK_Click(sender, e);
        }

        protected List<InputCell> GetInputCells(bool ignoreZero = true)
        {
            List<InputCell> inputs = new();
            IRange range = _worksheet.Cells[_view.DisplayReference];
            // Starts after the split (frozen) rows and columns to skip headers. It then reads each
            // cell up to the display range's row and column counts and keeps only non-empty
            // values. `ignoreZero` is passed through to the value formatter.
            for (int rowIndex = _windowInfo.SplitRows; rowIndex < range.RowCount; rowIndex++)
            {
                for (int colIndex = _windowInfo.SplitColumns; colIndex < range.ColumnCount; colIndex++)
                {
                    string val = Spreadsheet.GetSsInputForSaving(_view, rowIndex, colIndex, ignoreZero);
                    if (!string.IsNullOrEmpty(val))
                    {
                        inputs.Add(new InputCell() { Row = rowIndex, Column = colIndex, Value = val });
                    }
                }
            }
            return inputs;
        }
    }
}
