// Stand-in for SpreadsheetGear: cell ranges, number formats, fonts and validation over NPOI (not the vendor's product).
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace SpreadsheetGear;

public enum NumberFormatType { None, General, Number, Currency, Percent, Date, Time, DateTime, Text }
public enum ValidationType { List, Whole, Decimal }
public enum ValidationAlertStyle { Stop }
public enum ValidationOperator { Between, GreaterThanEqual }

public interface IRange
{
  IRange this[int row, int column] { get; }
  IRange this[int row1, int column1, int row2, int column2] { get; }
  IRange this[string address] { get; }
  object Value { get; set; }
  string Text { get; }
  string NumberFormat { get; }
  NumberFormatType NumberFormatType { get; }
  bool Locked { get; set; }
  string Address { get; }
  IFont Font { get; }
  IValidation Validation { get; }
  int Row { get; }
  int Column { get; }
  int RowCount { get; }
  int ColumnCount { get; }
  int CellCount { get; }
  double Height { get; }
  double Width { get; }
  IRange Rows { get; }
  IRange Columns { get; }
  double RowHeight { get; set; }
  double ColumnWidth { get; set; }
  void Copy(IRange destination, PasteType pasteType, PasteOperation pasteOperation, bool skipBlanks, bool transpose);
  void Select();
}

public interface IFont
{
  Color Color { get; set; }
}

public interface IValidation
{
  void Delete();
  void Add(ValidationType type, ValidationAlertStyle alertStyle, ValidationOperator validationOperator, string formula1, string formula2);
  string ErrorMessage { get; set; }
}

internal sealed class Range : IRange, IFont, IValidation
{
  private static readonly Regex A1 = new Regex(@"^\$?([A-Za-z]{1,3})\$?(\d+)(?::\$?([A-Za-z]{1,3})\$?(\d+))?$");
  private static readonly DataFormatter Formatter = new DataFormatter(CultureInfo.CurrentCulture);
  internal readonly Worksheet Sheet;
  internal readonly int R1, C1, R2, C2;

  internal Range(Worksheet sheet, int r1, int c1, int r2, int c2)
  {
    Sheet = sheet;
    R1 = Math.Min(r1, r2); C1 = Math.Min(c1, c2); R2 = Math.Max(r1, r2); C2 = Math.Max(c1, c2);
  }

  // "B2", "$B$2", "A1:C5" or "Sheet!A1:C5" as 0-based (row1, col1, row2, col2).
  internal static bool TryParse(string address, out int r1, out int c1, out int r2, out int c2)
  {
    r1 = c1 = r2 = c2 = 0;
    var m = A1.Match((address ?? "").Substring((address ?? "").LastIndexOf('!') + 1).Trim());
    if (!m.Success) return false;
    c1 = CellReference.ConvertColStringToIndex(m.Groups[1].Value.ToUpperInvariant());
    r1 = int.Parse(m.Groups[2].Value) - 1;
    c2 = m.Groups[3].Success ? CellReference.ConvertColStringToIndex(m.Groups[3].Value.ToUpperInvariant()) : c1;
    r2 = m.Groups[4].Success ? int.Parse(m.Groups[4].Value) - 1 : r1;
    return true;
  }

  // Excel-style entry: numeric text (invariant culture, "5%" too) becomes a number, TRUE/FALSE a bool.
  internal static object Parse(string text, bool asText)
  {
    if (string.IsNullOrEmpty(text)) return null;
    if (asText) return text;
    var t = text.Trim();
    if (double.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out var d)) return d;
    if (t.EndsWith("%") && double.TryParse(t.Substring(0, t.Length - 1), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
      return d / 100;
    if (t.Equals("TRUE", StringComparison.OrdinalIgnoreCase)) return true;
    if (t.Equals("FALSE", StringComparison.OrdinalIgnoreCase)) return false;
    return text;
  }

  private void ForEach(Action<int, int> action)
  {
    for (var r = R1; r <= R2; r++)
    for (var c = C1; c <= C2; c++)
      action(r, c);
  }

  public IRange this[int row, int column] => new Range(Sheet, R1 + row, C1 + column, R1 + row, C1 + column);
  public IRange this[int row1, int column1, int row2, int column2] => new Range(Sheet, R1 + row1, C1 + column1, R1 + row2, C1 + column2);

  public IRange this[string address] =>
    TryParse(address, out var r1, out var c1, out var r2, out var c2)
      ? new Range(Sheet, R1 + r1, C1 + c1, R1 + r2, C1 + c2)
      : throw new ArgumentException("Invalid range reference: " + address);

  public object Value
  {
    get => Sheet.Read(R1, C1);
    set
    {
      var v = value switch
      {
        null => null,
        string _ => value,
        bool _ => value,
        DateTime dt => dt.ToOADate(),
        IConvertible n => (object)Convert.ToDouble(n, CultureInfo.InvariantCulture),
        _ => value.ToString()
      };
      ForEach((r, c) => Sheet.Write(r, c, v is string s ? Parse(s, Sheet.Format(r, c) == "@") : v));
      Sheet.Book.IsModified = true;
      if (Sheet.Book.Set.Calculation == Calculation.Automatic) Sheet.Book.Calculate();
      Sheet.Changed();
    }
  }

  public string Text => FormatCell(Sheet.GetCell(R1, C1, false));

  internal static string FormatCell(ICell cell)
  {
    if (cell == null) return "";
    switch (cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType)
    {
      case CellType.Numeric:
        return Formatter.FormatRawCellContents(cell.NumericCellValue, cell.CellStyle.DataFormat, cell.CellStyle.GetDataFormatString());
      case CellType.String: return cell.StringCellValue;
      case CellType.Boolean: return cell.BooleanCellValue ? "TRUE" : "FALSE";
      case CellType.Error: return FormulaError.ForInt(cell.ErrorCellValue).String;
      default: return "";
    }
  }

  public string NumberFormat => Sheet.Format(R1, C1);

  public NumberFormatType NumberFormatType
  {
    get
    {
      var f = NumberFormat;
      if (f == "" || f.Equals("General", StringComparison.OrdinalIgnoreCase)) return NumberFormatType.General;
      if (f == "@") return NumberFormatType.Text;
      // Quoted text, escaped characters and bracketed codes other than currency ([$€-409]) do not count.
      var bare = Regex.Replace(f, @"""[^""]*""|\\.|\[[^\]]*\]", m => m.Value.StartsWith("[$") ? m.Value : "");
      if (bare.IndexOf('%') >= 0) return NumberFormatType.Percent;
      if (DateUtil.IsADateFormat(Sheet.GetCell(R1, C1, false)?.CellStyle.DataFormat ?? 0, f))
      {
        bool date = Regex.IsMatch(bare, "[dDyY]") || Regex.IsMatch(bare, "[mM]{3}"), time = Regex.IsMatch(bare, "[hHsS]");
        return date && time ? NumberFormatType.DateTime : time ? NumberFormatType.Time : NumberFormatType.Date;
      }
      return bare.IndexOfAny("$€£¥".ToCharArray()) >= 0 ? NumberFormatType.Currency : NumberFormatType.Number;
    }
  }

  public bool Locked
  {
    get => Sheet.IsLocked(R1, C1);
    set
    {
      ForEach((r, c) =>
      {
        var cell = Sheet.GetCell(r, c, true);
        if (cell.CellStyle.IsLocked != value)
          cell.CellStyle = Sheet.Book.Style(cell.CellStyle, Sheet.Book, value ? "locked" : "unlocked", s => s.IsLocked = value);
      });
      Sheet.Changed();
    }
  }

  public string Address =>
    CellName(R1, C1) + (R1 == R2 && C1 == C2 ? "" : ":" + CellName(R2, C2));

  private static string CellName(int r, int c) => "$" + CellReference.ConvertNumToColString(c) + "$" + (r + 1);

  public IFont Font => this;

  Color IFont.Color
  {
    get => CellLook.Get(Sheet, R1, C1).Fore;
    set { ForEach((r, c) => Sheet.FontColors[Worksheet.Key(r, c)] = value); Sheet.Changed(); }
  }

  public IValidation Validation => this;

  void IValidation.Delete() => ForEach((r, c) => Sheet.Rules.Remove(Worksheet.Key(r, c)));

  void IValidation.Add(ValidationType type, ValidationAlertStyle alertStyle, ValidationOperator op, string formula1, string formula2)
  {
    var rule = new ValidationRule { Type = type, Operator = op, Formula1 = formula1, Formula2 = formula2 };
    ForEach((r, c) => Sheet.Rules[Worksheet.Key(r, c)] = rule);
  }

  string IValidation.ErrorMessage
  {
    get => Sheet.RuleAt(R1, C1)?.ErrorMessage;
    set => ForEach((r, c) => { if (Sheet.RuleAt(r, c) is ValidationRule rule) rule.ErrorMessage = value; });
  }

  public int Row => R1;
  public int Column => C1;
  public int RowCount => R2 - R1 + 1;
  public int ColumnCount => C2 - C1 + 1;
  public int CellCount => RowCount * ColumnCount;
  public double Height => Enumerable.Range(R1, RowCount).Sum(Sheet.RowPoints);
  public double Width => Enumerable.Range(C1, ColumnCount).Sum(Sheet.ColumnPoints);
  public IRange Rows => this;
  public IRange Columns => this;

  public double RowHeight
  {
    get => Sheet.RowPoints(R1);
    set
    {
      for (var r = R1; r <= R2; r++)
      {
        var row = Sheet.Sheet.GetRow(r) ?? Sheet.Sheet.CreateRow(r);
        row.ZeroHeight = value <= 0;
        if (value > 0) row.HeightInPoints = (float)value;
      }
      Sheet.Changed();
    }
  }

  public double ColumnWidth
  {
    get => Sheet.Sheet.IsColumnHidden(C1) ? 0 : Sheet.Sheet.GetColumnWidth(C1) / 256.0;
    set
    {
      for (var c = C1; c <= C2; c++)
      {
        if (value > 0) Sheet.Sheet.SetColumnWidth(c, (int)Math.Round(Math.Min(value, 255) * 256));
        Sheet.Sheet.SetColumnHidden(c, value <= 0);
      }
      Sheet.Changed();
    }
  }

  /// <summary>
  /// The pasteOperation and transpose arguments are ignored in this stub: each source cell always
  /// lands at the same offset from the destination's top-left cell and replaces what was there.
  /// SpreadsheetGear, by contrast, can swap rows and columns and can combine the pasted values with
  /// the destination's values arithmetically.
  /// </summary>
  public void Copy(IRange destination, PasteType pasteType, PasteOperation pasteOperation, bool skipBlanks, bool transpose)
  {
    var dest = (Range)destination;
    var to = dest.Sheet;
    for (var r = 0; r < RowCount; r++)
    for (var c = 0; c < ColumnCount; c++)
    {
      int sr = R1 + r, sc = C1 + c, dr = dest.R1 + r, dc = dest.C1 + c;
      if (pasteType == PasteType.ColumnWidths)
      {
        if (r > 0) continue;
        to.Sheet.SetColumnWidth(dc, Sheet.Sheet.GetColumnWidth(sc));
        to.Sheet.SetColumnHidden(dc, Sheet.Sheet.IsColumnHidden(sc));
      }
      else if (pasteType == PasteType.Values)
      {
        var v = Sheet.Read(sr, sc);
        if (v != null || !skipBlanks) to.Write(dr, dc, v);
      }
      else
      {
        var from = Sheet.GetCell(sr, sc, false);
        var cell = to.GetCell(dr, dc, from != null);
        if (cell != null) cell.CellStyle = from == null ? to.Book.DefaultStyle : to.Book.Style(from.CellStyle, Sheet.Book);
        if (Sheet.FontColors.TryGetValue(Worksheet.Key(sr, sc), out var color)) to.FontColors[Worksheet.Key(dr, dc)] = color;
        else to.FontColors.Remove(Worksheet.Key(dr, dc));
      }
    }
    if (pasteType == PasteType.Values) to.Book.IsModified = true;
    to.Changed();
  }

  public void Select() => Sheet.Select(R1, C1);
}

internal sealed class ValidationRule
{
  internal ValidationType Type;
  internal ValidationOperator Operator;
  internal string Formula1, Formula2, ErrorMessage;

  internal bool Accepts(object value)
  {
    if (value == null) return true;
    if (Type == ValidationType.List)
    {
      var text = value is bool b ? (b ? "TRUE" : "FALSE") : Convert.ToString(value, CultureInfo.InvariantCulture);
      return (Formula1 ?? "").Split(',').Any(item => item.Trim().Equals(text, StringComparison.OrdinalIgnoreCase));
    }
    if (!(value is double d) || (Type == ValidationType.Whole && d != Math.Floor(d))) return false;
    double low = Number(Formula1, double.NegativeInfinity), high = Number(Formula2, double.PositiveInfinity);
    return Operator == ValidationOperator.GreaterThanEqual ? d >= low : d >= low && d <= high;
  }

  private static double Number(string formula, double fallback)
  {
    var f = (formula ?? "").TrimStart('=').Trim();
    return double.TryParse(f, NumberStyles.Float, CultureInfo.CurrentCulture, out var v) ||
           double.TryParse(f, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : fallback;
  }
}

// What a cell looks like on screen and on paper.
internal struct CellLook
{
  internal string Text;
  internal Font Font;
  internal Color Fore;
  internal Color? Fill;
  internal StringAlignment Align;

  private static readonly System.Collections.Generic.Dictionary<(string, float, bool), Font> Fonts = new();

  internal static Font GetFont(string name, float size, bool bold)
  {
    if (!Fonts.TryGetValue((name, size, bold), out var font))
      Fonts[(name, size, bold)] = font = new Font(name, size, bold ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Point);
    return font;
  }

  private static Color? Palette(Worksheet sheet, short index)
  {
    var triplet = sheet.Book.Book.GetCustomPalette().GetColor(index)?.GetTriplet();
    return triplet == null ? (Color?)null : Color.FromArgb(triplet[0], triplet[1], triplet[2]);
  }

  internal static CellLook Get(Worksheet sheet, int row, int col)
  {
    var cell = sheet.GetCell(row, col, false);
    var style = cell?.CellStyle ?? sheet.Book.DefaultStyle;
    var font = style.GetFont(sheet.Book.Book);
    var look = new CellLook
    {
      Text = Range.FormatCell(cell),
      Font = GetFont(font.FontName ?? "Arial", (float)(font.FontHeightInPoints > 0 ? font.FontHeightInPoints : 10), font.IsBold),
      Fore = sheet.FontColors.TryGetValue(Worksheet.Key(row, col), out var fore) ? fore
        : font.Color == 0x7FFF ? Color.Black : Palette(sheet, font.Color) ?? Color.Black,
      Fill = style.FillPattern == FillPattern.SolidForeground && style.FillForegroundColor != 64 ? Palette(sheet, style.FillForegroundColor) : null
    };
    var type = cell == null ? CellType.Blank : cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
    switch (style.Alignment)
    {
      case HorizontalAlignment.Center: case HorizontalAlignment.CenterSelection: look.Align = StringAlignment.Center; break;
      case HorizontalAlignment.Right: look.Align = StringAlignment.Far; break;
      case HorizontalAlignment.General:
        look.Align = type == CellType.Numeric ? StringAlignment.Far : type == CellType.Boolean || type == CellType.Error ? StringAlignment.Center : StringAlignment.Near;
        break;
      default: look.Align = StringAlignment.Near; break;
    }
    return look;
  }
}
