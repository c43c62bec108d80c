/*
 * Wraps one workbook loaded from an .xls file in the executable's folder, created lazily as a
 * singleton, and offers string access to its cells, the header, footer and print area of its
 * "Print" sheet, and a way to copy ranges into a WorkbookView. Printing is a three-step sequence
 * that shares a static queue: PrintBegin clears it, PrintToQueue adds sheets, and PrintEnd shows a
 * dialog and prints them. The input-grid helpers work on a WorkbookView. SetupInputSs copies a
 * range into the view, freezes the header rows and columns and adds validation based on each
 * cell's number format. The sizing and placement methods fit the form, scroll bars, buttons, check
 * boxes and drop-downs around that grid, and GetSsInputForSaving turns edited cells back into
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SpreadsheetGear;
using SpreadsheetGear.Drawing.Printing;
using SpreadsheetGear.Shapes;
using SpreadsheetGear.Windows.Forms;

namespace Ixdezo.Common
{
  public class Spreadsheet
  {
    /// <summary>
    /// Sheet whose page setup holds the shared header, footer and print area, and which
    /// PrintToQueue() queues.
    /// </summary>
    private const string PRINT_SHEET = "Print";
    public const string SS_FMT_TEXT = "@";
    /// <summary>
    /// Cells are matched to these markers by exact equality, so "#" only marks check boxes, while
    /// saving treats any format that starts with "##" as a list box.
    /// </summary>
    public const string SS_FMT_CHECK_BOX = "#";
    public const string SS_FMT_LIST_BOX = "##";
    /// <summary>
    /// Size in points, used both to create each check box and to centre it in its cell.
    /// </summary>
    private const int SS_CHECK_BOX_SIZE_WIDTH = 13;
    private const int SS_CHECK_BOX_SIZE_HEIGHT = 9;

    /// <summary>
    /// Set by the first read of Instance and reset to null by Clear, so the next read builds a new
    /// instance and reloads the file.
    /// </summary>
    private static Spreadsheet _instance;

    private IWorkbook _workbook;
    /// <summary>
    /// Keyed by the number format that marks the drop-down cells, with the value holding the
    /// semicolon-separated items; PlaceListBoxesInInputSs fills it.
    /// </summary>
    public Dictionary<string, string> ListBoxItems = new Dictionary<string, string>();

    private Spreadsheet()
    {
      Load();
    }

    public static Spreadsheet Instance => _instance ??= new Spreadsheet();

    private void Clear() => _instance = null;

    private static LoadSSDelegate _loadSS;

    public static LoadSSDelegate LoadSS
    {
      set => _loadSS = value;
      // Reading this property first goes through Instance, which loads the workbook if none is
      // loaded, then drops the instance, so the next caller of Instance re-reads the file from
      // disk.
      get { Instance.Clear(); return _loadSS; }
    }

    /// <summary>
    /// Only code in this assembly can read the delegate, but any code can assign it.
    /// </summary>
    public static GetFooterDelegate GetFooter { internal get; set; }

    /// <summary>
    /// The path is the executable's folder plus the product name plus ".xls", so C:\App with
    /// product Foo gives C:\App\Foo.xls; if the file is missing or unreadable, a message is shown
    /// and _workbook stays null.
    /// </summary>
    private void Load()
    {
      var fileName = Path.GetDirectoryName(Application.ExecutablePath) + @"\" +
                     Application.ProductName + ".xls";

      if (!File.Exists(fileName))
        Util.DisplayErrorMsg("Cannot find: " + fileName);
      else
      {
        try
        {
          _workbook = Factory.GetWorkbook(fileName);
          // BUG: Automatic calculation doesn't seem to work very well.
          // so we turn it off.
          _workbook.WorkbookSet.Calculation = Calculation.Manual;

          // Header and footer text is written into the Print sheet after every load, so both are
          // set again each time the singleton is rebuilt.
          RightFooter = Util.GetRightFooter();
          LeftHeader = Util.GetLeftHeader();
        }
        catch (Exception e)
        {
          Util.DisplayErrorMsg($"Unable to read spreadsheet file: {e}");
        }
      }
    }

    /// <summary>
    /// A null value is ignored on set, so this indexer cannot clear a cell; the getter returns the
    /// raw value as text, not the formatted display.
    /// </summary>
    public string this[string sheet, string cell]
    {
      get => _workbook.Worksheets[sheet].Cells[cell].Value.ToString();
      set
      {
        if (value != null) _workbook.Worksheets[sheet].Cells[cell].Value = value;
      }
    }

    /// <summary>
    /// Row and column are zero-based, as in SpreadsheetGear's Cells[row, col].
    /// </summary>
    public string this[string sheet, int row, int col]
    {
      get => _workbook.Worksheets[sheet].Cells[row, col].Value.ToString();
      set
      {
        if (value != null) _workbook.Worksheets[sheet].Cells[row, col].Value = value;
      }
    }

    /// <summary>
    /// Returns the text as formatted for display, unlike the indexers, which return
    /// Value.ToString().
    /// </summary>
    public string GetCellText(string sheet, string cell) => _workbook.Worksheets[sheet].Cells[cell].Text;

    public IWorksheet PrintSheet => _workbook.Worksheets[PRINT_SHEET];

    public string LeftFooter
    {
      get => PrintSheet.PageSetup.LeftFooter;
      set => PrintSheet.PageSetup.LeftFooter = value;
    }

    public string RightFooter
    {
      get => PrintSheet.PageSetup.RightFooter;
      private set => PrintSheet.PageSetup.RightFooter = value;
    }

    public string LeftHeader
    {
      get => PrintSheet.PageSetup.LeftHeader;
      private set => PrintSheet.PageSetup.LeftHeader = value;
    }

    public string PrintArea
    {
      get => PrintSheet.PageSetup.PrintArea;
      set => PrintSheet.PageSetup.PrintArea = value;
    }

    /// <summary>
    /// Recalculates every workbook in the set, which is needed because Load turned automatic
    /// calculation off.
    /// </summary>
    public void Calculate() => _workbook.WorkbookSet.Calculate();

    public void TransferCellRange(string sheet, string srcRange, WorkbookView tarView, string tarRange) =>
      TransferCellRange(_workbook.Worksheets[sheet].Cells[srcRange], tarView, tarRange);

    /// <summary>
    /// Keeps only the zero-based column col of the source range across all its rows; for "B2:D5"
    /// with col 1, C2:C5 is copied.
    /// </summary>
    public void TransferCellRangeColumn(string sheet, string srcRange, WorkbookView tarView, string tarRange, int col = 0)
    {
      var range = _workbook.Worksheets[sheet].Cells[srcRange];
      range = range[0, col, range.RowCount - 1, col];
      TransferCellRange(range, tarView, tarRange);
    }

    /// <summary>
    /// Three separate pastes move values (not formulas), formats and column widths; row heights are
    /// set row by row afterwards, starting at the target cell.
    /// </summary>
    private void TransferCellRange(IRange sourceRange, WorkbookView tarView, string tarRange)
    {
      var targetRange = tarView.ActiveWorkbook.ActiveWorksheet.Cells[tarRange];
      sourceRange.Copy(targetRange, PasteType.Values, PasteOperation.None, false, false);
      sourceRange.Copy(targetRange, PasteType.Formats, PasteOperation.None, false, false);
      sourceRange.Copy(targetRange, PasteType.ColumnWidths, PasteOperation.None, false, false);

      for (var r = 0; r < sourceRange.RowCount; r++)
        targetRange.Rows[r, 0].RowHeight = sourceRange.Rows[r, 0].RowHeight;
    }

    /// <summary>
    /// Sets the print area on the named sheet itself rather than on the Print sheet, then runs a
    /// one-sheet print with no preview.
    /// </summary>
    public void PrintOneSheet(string sheet, string printArea, PageOrientation defaultOrientation)
    {
      _workbook.Worksheets[sheet].PageSetup.PrintArea = printArea;

      PrintBegin();
      PrintToQueue(_workbook.Worksheets[sheet]);
      PrintEnd(false, defaultOrientation);
    }

    public void PrintToQueue() => AddToPrintQueue(PrintSheet);

    public static void PrintToQueue(IWorksheet worksheet) => AddToPrintQueue(worksheet);

    /// <summary>
    /// Static queue shared by all print calls, so PrintBegin must run first or sheets from an
    /// earlier job are printed again.
    /// </summary>
    private static readonly List<IWorksheet> PrintSheets = new List<IWorksheet>();
    public static void PrintBegin() => PrintSheets.Clear();

    /// <summary>
    /// Scales the sheet to one page across and sets the pages-tall count to 0 before adding it to
    /// the queue.
    /// </summary>
    private static void AddToPrintQueue(IWorksheet worksheet)
    {
      worksheet.PageSetup.FitToPagesWide = 1;
      worksheet.PageSetup.FitToPagesTall = 0;
      worksheet.PageSetup.FitToPages = true;
      PrintSheets.Add(worksheet);
    }

    public static void PrintEnd(bool showPreview, PageOrientation defaultOrientation)
    {
      // One print document covers all queued sheets, in the order they were added.
      var print = new WorkbookPrintDocument(PrintSheets.ConvertAll(x => (IPrintable)x));

      // Printer settings held by the main form take precedence, and the default orientation is
      // used only when there are none.
      if (frmMain.PrinterSettings != null)
        print.PrinterSettings = frmMain.PrinterSettings;
      else
        print.DefaultPageSettings.Landscape = defaultOrientation == PageOrientation.Landscape;

      // Locks the workbook set of every queued sheet after the first, skipping any set that is
      // already locked; the loop at the end releases every held lock.
      for (var i = 1; i < PrintSheets.Count; i++)
        if (!PrintSheets[i].WorkbookSet.HasLock)
          PrintSheets[i].WorkbookSet.GetLock();

      if (showPreview)
      {
        using var dlg = new frmPrintPreview();
        dlg.Document = print;
        dlg.ShowDialog();
      }
      else
      {
        using var dlg = new PrintDialog();
        Cursor.Current = Cursors.WaitCursor;
        dlg.Document = print;
        Cursor.Current = Cursors.Default;
        // The document is printed only if the user confirms the dialog; cancelling prints nothing.
        if (dlg.ShowDialog() == DialogResult.OK)
        {
          Cursor.Current = Cursors.WaitCursor;
          print.Print();
          Cursor.Current = Cursors.Default;
        }
      }

      foreach (var worksheet in PrintSheets)
        if (worksheet.WorkbookSet.HasLock)
          worksheet.WorkbookSet.ReleaseLock();
    }

    /// <summary>
    /// Writes in Excel 97-2003 format to Spreadsheet.xls in the user's Documents folder, replacing
    /// any file of that name.
    /// </summary>
    public void Save()
    {
      var fileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
        "Spreadsheet.xls");
      _workbook.SaveAs(fileName, FileFormat.Excel8);
      Util.DisplayInfoMsg("Saved to: " + fileName);
    }

    public IRange GetRange(string sheet, string range) => _workbook.Worksheets[sheet].Cells[range];

    /// <summary>
    /// Builds an array constant from one column; the values 1, 2 and 3 give "={1,2,3}". Every value
    /// gets a leading comma, and ToString(1, ...) drops the first one, so the range needs at least
    /// one row.
    /// </summary>
    public string GetRangeColumnValuesForCharting(IRange range, int column)
    {
      var sb = new StringBuilder();
      for (var r = 0; r < range.RowCount; r++) sb.Append("," + range[r, column].Value.ToString());
      return "={" + sb.ToString(1, sb.Length - 1) + "}";
    }

    #region Input Spreadsheet

    #region Resizing

    /// <summary>
    /// Converts the display area's height from points to pixels at the screen DPI, then adds 3; 150
    /// points at 96 DPI gives 200 + 3 = 203.
    /// </summary>
    public static int TotalRowHeight(WorkbookView view)
    {
      double dpiY;
      using (var gr = view.CreateGraphics()) dpiY = gr.DpiY;

      return (int)Math.Round(view.ActiveWorksheet.Cells[view.DisplayReference].Height * dpiY / 72) + 3;
    }

    public static int TotalColWidth(WorkbookView view)
    {
      double dpiX;
      using (var gr = view.CreateGraphics()) dpiX = gr.DpiX;

      return (int)Math.Round(view.ActiveWorksheet.Cells[view.DisplayReference].Width * dpiX / 72) + 3;
    }

    /// <summary>
    /// Sizes the view to its full content height and makes the form tall enough for the view, its
    /// margins, a 12-pixel gap and the bottom control. If the form would run past the screen's
    /// working area, the form is clipped and the view height is worked back from it. Returns true
    /// when the height was clipped.
    /// </summary>
    private static bool InitialSizeInputSsFormHeight(Form form, WorkbookView ssInput, Control ctrlBottom,
      bool widthTruncated)
    {
      ssInput.Height = TotalRowHeight(ssInput) + (widthTruncated ? SystemInformation.HorizontalScrollBarHeight : 0);
      form.Height = ssInput.Top + ssInput.Height + ssInput.Margin.Top + ssInput.Margin.Bottom + 12 +
                    ctrlBottom.Height + Util.WindowHeightExtra;
      var heightTruncated = form.Top + form.Height > Screen.PrimaryScreen.WorkingArea.Height;
      if (heightTruncated)
      {
        form.Height = Screen.PrimaryScreen.WorkingArea.Height - form.Top;
        ssInput.Height = form.Height - ssInput.Top - ssInput.Margin.Top - ssInput.Margin.Bottom - 12 -
                         ctrlBottom.Height - Util.WindowHeightExtra;
      }

      return heightTruncated;
    }

    private static bool InitialSizeInputSsFormWidth(Form form, WorkbookView ssInput, bool heightTruncated)
    {
      // The extra 4 pixels beyond the scroll bar width apply only to width, not to the height
      // calculation.
      ssInput.Width = TotalColWidth(ssInput) + (heightTruncated ? SystemInformation.VerticalScrollBarWidth + 4 : 0);
      form.Width = ssInput.Left + ssInput.Width + ssInput.Margin.Left + ssInput.Margin.Right +
                   Util.WindowWidthExtra;
      var widthTruncated = form.Left + form.Width > Screen.PrimaryScreen.WorkingArea.Width;
      if (widthTruncated)
        form.Width = Screen.PrimaryScreen.WorkingArea.Width - form.Left;

      return widthTruncated;
    }

    /// <summary>
    /// Each scroll bar depends on whether the other dimension is clipped, so a first pass finds the
    /// clipping and a second pass adds scroll bar room on that basis.
    /// </summary>
    public static void InitialSizeInputSsForm(Form form, Control ctrlBottom, WorkbookView ssInput)
    {
      var heightTruncated = InitialSizeInputSsFormHeight(form, ssInput, ctrlBottom, false);
      var widthTruncated = InitialSizeInputSsFormWidth(form, ssInput, false);

      InitialSizeInputSsFormHeight(form, ssInput, ctrlBottom, widthTruncated);
      InitialSizeInputSsFormWidth(form, ssInput, heightTruncated);
    }

    #endregion

    #region Setup

    public static void SetupInputSs(string sheet, WorkbookView ssInput, string range, int fixedRows, int fixedCols)
    {
      ssInput.ActiveWorkbookSet.Calculation = Calculation.Manual;
      var rng = Instance.GetRange(sheet, range);
      // The end column is a single letter, so only up to 26 columns form a valid reference; a 5 by
      // 10 range gives "A1:E10".
      ssInput.DisplayReference = "A1:" + (char)('A' + rng.ColumnCount - 1) + rng.RowCount;
      ssInput.ActiveWorkbookWindowInfo.DisplayWorkbookTabs = false;
      ssInput.ActiveWorksheetWindowInfo.DisplayHeadings = false;
      Instance.TransferCellRange(sheet, range, ssInput, "A1");

      ssInput.ActiveWorksheetWindowInfo.SplitRows = fixedRows;
      ssInput.ActiveWorksheetWindowInfo.SplitColumns = fixedCols;
      ssInput.ActiveWorksheetWindowInfo.FreezePanes = true;

      // Only cells outside the frozen panes are checked, and only those with the check box format
      // or a number, currency or percent format get validation. Any existing validation is deleted
      // first.
      for (var r = ssInput.ActiveWorksheetWindowInfo.SplitRows; r < rng.RowCount; r++)
      for (var c = ssInput.ActiveWorksheetWindowInfo.SplitColumns; c < rng.ColumnCount; c++)
      {
        var cell = ssInput.ActiveWorksheet.Cells[r, c];
        if (cell.NumberFormat != SS_FMT_CHECK_BOX && cell.NumberFormatType != NumberFormatType.Number &&
            cell.NumberFormatType != NumberFormatType.Currency &&
            cell.NumberFormatType != NumberFormatType.Percent) continue;
        var vld = cell.Validation;
        vld.Delete();
        if (cell.NumberFormat == SS_FMT_CHECK_BOX)
          vld.Add(
            ValidationType.List,
            ValidationAlertStyle.Stop,
            ValidationOperator.Between,
            "TRUE,FALSE",
            null);
        else
          if (cell.NumberFormat.IndexOf('.') == -1 && cell.NumberFormatType != NumberFormatType.Percent)
            vld.Add(
              ValidationType.Whole,
              ValidationAlertStyle.Stop,
              ValidationOperator.Between,
              int.MinValue.ToString(),
              int.MaxValue.ToString());
          else if (cell.NumberFormatType == NumberFormatType.Percent)
            vld.Add(
              ValidationType.Decimal,
              ValidationAlertStyle.Stop,
              ValidationOperator.GreaterThanEqual,
              "0",
              null);
          else
            vld.Add(
              ValidationType.Decimal,
              ValidationAlertStyle.Stop,
              ValidationOperator.Between,
              float.MinValue.ToString(),
              float.MaxValue.ToString());

        vld.ErrorMessage = "Invalid input";
      }

      // With contents protected, only cells that are unlocked can be edited, and the locked cells
      // act as labels.
      ssInput.ActiveWorksheet.ProtectContents = true;
      ssInput.AllowRangeExplorer = false;
      ssInput.AllowShapeExplorer = false;
      ssInput.AllowWorkbookDesigner = false;
      ssInput.AllowWorkbookExplorer = false;
      // Puts the cursor on the first cell below and to the right of the frozen panes.
      ssInput.ActiveWorksheet.Cells[fixedRows, fixedCols].Select();
    }

    /// <summary>
    /// The view fills the form less its margins and button row, and a computed size of zero or less
    /// is ignored. Each scroll bar is shown only if the content, plus the other bar when that bar
    /// is needed, exceeds the view. The buttons are right-aligned under the view, 12 pixels apart,
    /// from Cancel to OK to the optional Print.
    /// </summary>
    public static void ResizeInputSsForm(Form form, WorkbookView ssInput, Control cmdPrint, Control cmdOk,
      Control cmdCancel)
    {
      var width = form.Width - ssInput.Left - ssInput.Margin.Left - ssInput.Margin.Right - Util.WindowWidthExtra;
      if (width > 0) ssInput.Width = width;
      var height = form.Height - ssInput.Top - ssInput.Margin.Top - ssInput.Margin.Bottom - 12 -
                   cmdOk.Height -
                   Util.WindowHeightExtra;
      if (height > 0) ssInput.Height = height;

      ssInput.ActiveWorkbookWindowInfo.DisplayHorizontalScrollBar = TotalColWidth(ssInput) -
        ssInput.Margin.Left - ssInput.Margin.Right +
        (TotalRowHeight(ssInput) > ssInput.Height ? SystemInformation.VerticalScrollBarWidth : 0) >
                                                                    ssInput.Width;
      ssInput.ActiveWorkbookWindowInfo.DisplayVerticalScrollBar = TotalRowHeight(ssInput) + (TotalColWidth(ssInput) >
                                                                    ssInput.Width
                                                                  ? SystemInformation.HorizontalScrollBarHeight
                                                                  : 0) > ssInput.Height;
      cmdCancel.Top = ssInput.Top + ssInput.Height + 12;
      width = ssInput.Left + ssInput.Width - cmdCancel.Width;
      if (width > 0) cmdCancel.Left = width;

      cmdOk.Top = cmdCancel.Top;
      width = cmdCancel.Left - 12 - cmdOk.Width;
      if (width > 0) cmdOk.Left = width;
      if (cmdPrint != null)
      {
        cmdPrint.Top = cmdOk.Top;
        width = cmdOk.Left - 12 - cmdPrint.Width;
        if (width > 0) cmdPrint.Left = width;
      }
    }

    public static void PlaceCheckBoxesInInputSs(WorkbookView ssInput)
    {
      var ws = ssInput.ActiveWorksheet;
      var window = ws.WindowInfo;
      var rng = ws.Cells[ssInput.DisplayReference];
      for (var r = window.SplitRows; r < rng.RowCount; r++)
      for (var c = window.SplitColumns; c < rng.ColumnCount; c++)
      {
        var cell = ws.Cells[r, c];
        if (cell.Locked || cell.NumberFormat != SS_FMT_CHECK_BOX) continue;
        // Centres the box within the cell's point bounds; a column from 100 to 150 points gives a
        // left of 100 + (50 - 13) / 2 = 118.5.
        var left = window.ColumnToPoints(c);
        var top = window.RowToPoints(r);
        var right = window.ColumnToPoints(c + 1);
        var bottom = window.RowToPoints(r + 1);
        left += (right - left - SS_CHECK_BOX_SIZE_WIDTH) / 2;
        top += (bottom - top - SS_CHECK_BOX_SIZE_HEIGHT) / 2;

        var shape = ws.Shapes.AddFormControl(FormControlType.CheckBox,
          left, top, SS_CHECK_BOX_SIZE_WIDTH, SS_CHECK_BOX_SIZE_HEIGHT);
        shape.Fill.ForeColor.RGB = SpreadsheetGear.SystemColors.Window;
        shape.Fill.Visible = true;
        // The box starts from the cell's value, and linking it to the cell writes each toggle back
        // to the cell.
        shape.ControlFormat.Value = cell.Value == null ? 0 : Convert.ToDouble(cell.Value);
        shape.ControlFormat.LinkedCell = cell.Address;
        shape.TextFrame.Characters.Text = null;
        // Painting the font the window colour hides the cell's TRUE/FALSE text behind the box.
        cell.Font.Color = SpreadsheetGear.SystemColors.Window;
      }
    }

    public static void PlaceListBoxesInInputSs(WorkbookView ssInput, string items, string format)
    {
      // Each call adds or replaces the entry for this format, so one call per list format fills
      // the dictionary.
      Instance.ListBoxItems[format] = items;
      var ws = ssInput.ActiveWorksheet;
      var window = ws.WindowInfo;
      var rng = ws.Cells[ssInput.DisplayReference];
      for (var r = window.SplitRows; r < rng.RowCount; r++)
      for (var c = window.SplitColumns; c < rng.ColumnCount; c++)
      {
        var cell = ws.Cells[r, c];
        if (cell.Locked || cell.NumberFormat != format) continue;
        var left = window.ColumnToPoints(c);
        var top = window.RowToPoints(r);
        var right = window.ColumnToPoints(c + 1);
        var bottom = window.RowToPoints(r + 1);
        var width = right - left;
        var height = bottom - top;

        // The drop-down covers the whole cell, and its items come from splitting items on ';'.
        var shape = ws.Shapes.AddFormControl(FormControlType.DropDown, left, top, width, height);
        foreach (var item in items.Split(';'))
          shape.ControlFormat.AddItem(item);
        // A saved code counts from the blank first item (saving takes 1 off the position), so the
        // item it names sits one further on.
        shape.ControlFormat.Value = cell.Value == null ? 0 : (double)cell.Value + 1;
        // An empty cell gives 0, which leaves no item selected.
        shape.ControlFormat.ListIndex = (int)shape.ControlFormat.Value;
        shape.ControlFormat.LinkedCell = cell.Address;
      }
    }

    #endregion

    #region Saving

    /// <summary>
    /// Returns null for a locked or empty cell; otherwise text-format cells come back unchanged. A
    /// check box "True" or "False" becomes "1" or "0", and a list-box position becomes the position
    /// minus 1, so 3 gives "2". With ignoreZero set, any value that parses to zero becomes null, so
    /// non-text values must parse as decimal.
    /// </summary>
    public static string GetSsInputForSaving(WorkbookView ssInput, int row, int col, bool ignoreZero)
    {
      string value = null;
      var cell = ssInput.ActiveWorksheet.Cells[row, col];
      if (!cell.Locked && cell.Value != null)
      {
        value = cell.Value.ToString();
        if (cell.NumberFormat == SS_FMT_TEXT) { }
        else
        {
          if (cell.NumberFormat == SS_FMT_CHECK_BOX)
            value = bool.Parse(value) ? "1" : "0";
          else if (cell.NumberFormat.StartsWith(SS_FMT_LIST_BOX))
            value = (int.Parse(value) - 1).ToString();
          if (ignoreZero && decimal.Parse(value) == decimal.Zero)
            value = null;
        }
      }

      return value;
    }

    #endregion

    #endregion

    /// <summary>
    /// Signature for the footer callback assigned to GetFooter.
    /// </summary>
    public delegate string GetFooterDelegate(IniTree colMain, string run);

    /// <summary>
    /// Signature for the callback stored behind LoadSS; options defaults to true.
    /// </summary>
    public delegate void LoadSSDelegate(IniTree colMain, string run, bool options = true);
  }
}
