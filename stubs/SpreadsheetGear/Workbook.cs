// Stand-in for SpreadsheetGear: workbook sets, workbooks, worksheets and page setup over NPOI (not the vendor's product).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using SpreadsheetGear.Commands;
using SpreadsheetGear.Drawing.Printing;
using SpreadsheetGear.Windows.Forms;

namespace SpreadsheetGear;

/// <summary>
/// Wraps an NPOI HSSF workbook behind SpreadsheetGear-style interfaces: Factory.GetWorkbook loads a
/// file into a Workbook that registers itself in a new WorkbookSet and builds one Worksheet per
/// NPOI sheet, and each Worksheet reads and writes cells through NPOI and tells an attached
/// WorkbookView to redraw when it changes.
/// </summary>
public enum Calculation { Manual, Automatic }
public enum PageOrientation { Portrait, Landscape }
public enum PasteType { Values, Formats, ColumnWidths }
public enum PasteOperation { None }
public enum FileFormat { Excel8 }

public static class SystemColors
{
  public static System.Drawing.Color Window => System.Drawing.Color.White;
}

public static class Factory
{
  public static IWorkbook GetWorkbook(string fileName)
  {
    if (!File.Exists(fileName) && Path.DirectorySeparatorChar != '\\') fileName = fileName.Replace('\\', '/');
    // Only the Excel 97-2003 binary format can be read here, because HSSFWorkbook parses no other;
    // SpreadsheetGear also opens Open XML workbooks.
    using var stream = File.OpenRead(fileName);
    return new Workbook(new HSSFWorkbook(stream), new WorkbookSet());
  }
}

public interface IWorkbookSet
{
  Calculation Calculation { get; set; }
  void Calculate();
  bool HasLock { get; }
  void GetLock();
  void ReleaseLock();
}

public interface IWorkbook
{
  IWorkbookSet WorkbookSet { get; }
  IWorksheets Worksheets { get; }
  IWorksheet ActiveWorksheet { get; }
  bool IsModified { get; set; }
  void SaveAs(string fileName, FileFormat fileFormat);
}

public interface IWorksheets
{
  IWorksheet this[string name] { get; }
}

public interface IWorksheet : IPrintable
{
  string Name { get; }
  IWorkbookSet WorkbookSet { get; }
  IRange Cells { get; }
  IWorksheetWindowInfo WindowInfo { get; }
  bool ProtectContents { get; set; }
  IPageSetup PageSetup { get; }
  Shapes.IShapes Shapes { get; }
}

public interface IWorksheetWindowInfo
{
  int SplitRows { get; set; }
  int SplitColumns { get; set; }
  bool FreezePanes { get; set; }
  bool DisplayHeadings { get; set; }
  bool DisplayGridlines { get; set; }
  double ColumnToPoints(int column);
  double RowToPoints(int row);
}

public interface IWorkbookWindowInfo
{
  bool DisplayWorkbookTabs { get; set; }
  bool DisplayHorizontalScrollBar { get; set; }
  bool DisplayVerticalScrollBar { get; set; }
}

public interface IPageSetup
{
  string LeftHeader { get; set; }
  string LeftFooter { get; set; }
  string RightFooter { get; set; }
  string PrintArea { get; set; }
  int FitToPagesWide { get; set; }
  int FitToPagesTall { get; set; }
  bool FitToPages { get; set; }
  bool PrintGridlines { get; set; }
}

internal sealed class WorkbookSet : IWorkbookSet
{
  internal readonly List<Workbook> Books = new();
  internal CommandManager CommandManager;
  public Calculation Calculation { get; set; } = Calculation.Automatic;
  public bool HasLock { get; private set; }
  /// <summary>
  /// GetLock only sets a flag and never blocks another thread, unlike SpreadsheetGear, where it
  /// acquires the workbook set's lock for the calling thread.
  /// </summary>
  public void GetLock() => HasLock = true;
  public void ReleaseLock() => HasLock = false;
  public void Calculate() => Books.ForEach(b => b.Calculate());
}

internal sealed class Workbook : IWorkbook, IWorksheets
{
  internal readonly HSSFWorkbook Book;
  internal readonly WorkbookSet Set;
  internal readonly List<Worksheet> Sheets;
  private readonly Dictionary<(object, short, string), ICellStyle> _styles = new();

  internal Workbook(HSSFWorkbook book, WorkbookSet set)
  {
    Book = book;
    Set = set;
    set.Books.Add(this);
    Sheets = Enumerable.Range(0, book.NumberOfSheets).Select(i => new Worksheet(this, book.GetSheetAt(i))).ToList();
  }

  public IWorkbookSet WorkbookSet => Set;
  public IWorksheets Worksheets => this;
  public IWorksheet ActiveWorksheet => Sheets[Math.Max(0, Math.Min(Book.ActiveSheetIndex, Sheets.Count - 1))];
  public bool IsModified { get; set; }

  public IWorksheet this[string name] =>
    Sheets.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));

  public void SaveAs(string fileName, FileFormat fileFormat)
  {
    using (var stream = File.Create(fileName)) Book.Write(stream);
    IsModified = false;
  }

  internal void Calculate()
  {
    var evaluator = new HSSFFormulaEvaluator(Book);
    evaluator.ClearAllCachedResultValues();
    foreach (var sheet in Sheets)
    foreach (IRow row in sheet.Sheet)
    foreach (var cell in row.Cells)
      if (cell.CellType == CellType.Formula)
        try { evaluator.EvaluateFormulaCell(cell); }
        catch (Exception) { /* a formula NPOI cannot evaluate keeps its cached result */ }
  }

  internal ICellStyle DefaultStyle => Book.GetCellStyleAt(15);

  // A style equal to `from` (possibly of another workbook) with one change applied; cached so styles are shared.
  internal ICellStyle Style(ICellStyle from, Workbook fromBook, string change = "", Action<ICellStyle> apply = null)
  {
    if (fromBook == this && apply == null) return from;
    var key = ((object)fromBook, from.Index, change);
    if (!_styles.TryGetValue(key, out var style))
    {
      style = Book.CreateCellStyle();
      style.CloneStyleFrom(from);
      apply?.Invoke(style);
      _styles[key] = style;
    }
    return style;
  }
}

internal sealed class Worksheet : IWorksheet
{
  internal readonly Workbook Book;
  internal readonly ISheet Sheet;
  internal readonly WindowInfo Window;
  internal readonly Dictionary<int, System.Drawing.Color> FontColors = new();
  internal readonly Dictionary<int, ValidationRule> Rules = new();
  internal readonly Shapes.ShapeList ShapeList;
  internal WorkbookView View;
  internal int ActiveRow, ActiveColumn;
  private PageSetup _pageSetup;

  internal Worksheet(Workbook book, ISheet sheet)
  {
    Book = book;
    Sheet = sheet;
    Window = new WindowInfo(this);
    ShapeList = new Shapes.ShapeList(this);
    ProtectContents = sheet.Protect;
  }

  public string Name => Sheet.SheetName;
  public IWorkbookSet WorkbookSet => Book.Set;
  public IRange Cells => new Range(this, 0, 0, 65535, 255);
  public IWorksheetWindowInfo WindowInfo => Window;
  public bool ProtectContents { get; set; }
  public IPageSetup PageSetup => _pageSetup ??= new PageSetup(this);
  public Shapes.IShapes Shapes => ShapeList;

  internal static int Key(int row, int col) => row * 256 + col;

  internal void Changed() => View?.SheetChanged();

  internal void Select(int row, int col)
  {
    var changed = row != ActiveRow || col != ActiveColumn;
    ActiveRow = row;
    ActiveColumn = col;
    View?.AfterSelect(changed);
  }

  internal ICell GetCell(int row, int col, bool create)
  {
    var r = Sheet.GetRow(row) ?? (create ? Sheet.CreateRow(row) : null);
    return r == null ? null : r.GetCell(col) ?? (create ? r.CreateCell(col) : null);
  }

  internal object Read(int row, int col)
  {
    var cell = GetCell(row, col, false);
    if (cell == null) return null;
    var type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
    switch (type)
    {
      case CellType.Numeric: return cell.NumericCellValue;
      case CellType.String: return cell.StringCellValue;
      case CellType.Boolean: return cell.BooleanCellValue;
      case CellType.Error: return FormulaError.ForInt(cell.ErrorCellValue).String;
      default: return null;
    }
  }

  internal void Write(int row, int col, object value)
  {
    var cell = GetCell(row, col, value != null);
    if (cell == null) return;
    if (cell.CellType == CellType.Formula || value == null) cell.SetCellType(CellType.Blank);
    switch (value)
    {
      case double d: cell.SetCellValue(d); break;
      case bool b: cell.SetCellValue(b); break;
      case string s: cell.SetCellValue(s); break;
    }
  }

  internal bool IsLocked(int row, int col) => GetCell(row, col, false)?.CellStyle.IsLocked ?? true;
  internal bool CanEdit(int row, int col) => !ProtectContents || !IsLocked(row, col);

  internal string Format(int row, int col) =>
    GetCell(row, col, false)?.CellStyle.GetDataFormatString() ?? "General";

  internal ValidationRule RuleAt(int row, int col) => Rules.TryGetValue(Key(row, col), out var rule) ? rule : null;

  internal double ColumnPoints(int col) =>
    Sheet.IsColumnHidden(col) ? 0 : Sheet.GetColumnWidth(col) / 256.0 * 5.25;

  internal double RowPoints(int row)
  {
    var r = Sheet.GetRow(row);
    return r == null ? Sheet.DefaultRowHeightInPoints : r.ZeroHeight ? 0 : r.HeightInPoints;
  }
}

internal sealed class WindowInfo : IWorksheetWindowInfo
{
  private readonly Worksheet _sheet;
  private int _splitRows, _splitColumns;
  private bool _gridlines = true;
  internal WindowInfo(Worksheet sheet) => _sheet = sheet;

  public int SplitRows { get => _splitRows; set { _splitRows = Math.Max(0, value); _sheet.Changed(); } }
  public int SplitColumns { get => _splitColumns; set { _splitColumns = Math.Max(0, value); _sheet.Changed(); } }
  /// <summary>
  /// FreezePanes and DisplayHeadings are only stored: the view draws no row or column headings and
  /// treats split rows and columns as frozen either way, unlike SpreadsheetGear.
  /// </summary>
  public bool FreezePanes { get; set; }
  public bool DisplayHeadings { get; set; } = true;
  public bool DisplayGridlines { get => _gridlines; set { _gridlines = value; _sheet.Changed(); } }

  public double ColumnToPoints(int column)
  {
    double points = 0;
    for (var c = 0; c < column; c++) points += _sheet.ColumnPoints(c);
    return points;
  }

  public double RowToPoints(int row)
  {
    double points = 0;
    for (var r = 0; r < row; r++) points += _sheet.RowPoints(r);
    return points;
  }
}

internal sealed class PageSetup : IPageSetup
{
  internal PageSetup(Worksheet sheet)
  {
    // These values are copied from the NPOI sheet once and are never written back, so SaveAs keeps
    // none of the changes, unlike SpreadsheetGear, which saves page setup with the workbook.
    LeftHeader = sheet.Sheet.Header.Left;
    LeftFooter = sheet.Sheet.Footer.Left;
    RightFooter = sheet.Sheet.Footer.Right;
    var area = sheet.Book.Book.GetPrintArea(sheet.Book.Sheets.IndexOf(sheet));
    PrintArea = area == null ? "" : string.Join(",", area.Split(',').Select(a => a.Substring(a.LastIndexOf('!') + 1)));
    PrintGridlines = sheet.Sheet.IsPrintGridlines;
  }

  public string LeftHeader { get; set; }
  public string LeftFooter { get; set; }
  public string RightFooter { get; set; }
  public string PrintArea { get; set; }
  public int FitToPagesWide { get; set; } = 1;
  public int FitToPagesTall { get; set; } = 1;
  public bool FitToPages { get; set; }
  public bool PrintGridlines { get; set; }
}
