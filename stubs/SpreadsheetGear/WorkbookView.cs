// Stand-in for SpreadsheetGear: a plain grid control over its own one-sheet workbook (not the vendor's product).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using SpreadsheetGear.Commands;
using SpreadsheetGear.Shapes;

namespace SpreadsheetGear.Windows.Forms;

/// <summary>
/// Draws the one worksheet of its own workbook as a grid control. Spans turns the shown rows and
/// columns into pixel strips, with the frozen ones first and the rest starting at the scroll
/// position, and painting, hit testing, scrolling and the in-cell editor all work from those
/// strips. Text entered in the editor is committed through Store, which parses it and checks the
/// cell's validation rule. A click or the space key toggles a check box or opens a drop-down's list
/// as a menu.
/// </summary>
public delegate void RangeSelectionChangedEventHandler(object sender, RangeSelectionChangedEventArgs e);

public class RangeSelectionChangedEventArgs : EventArgs
{
  public RangeSelectionChangedEventArgs(IRange rangeSelection) => RangeSelection = rangeSelection;
  public IRange RangeSelection { get; }
}

internal sealed class BookWindowInfo : IWorkbookWindowInfo
{
  private readonly Action _changed;
  private bool _horizontal = true, _vertical = true;
  internal BookWindowInfo(Action changed) => _changed = changed;
  /// <summary>
  /// Only stored; the view shows no sheet tabs, unlike SpreadsheetGear.
  /// </summary>
  public bool DisplayWorkbookTabs { get; set; } = true;
  public bool DisplayHorizontalScrollBar { get => _horizontal; set { _horizontal = value; _changed(); } }
  public bool DisplayVerticalScrollBar { get => _vertical; set { _vertical = value; _changed(); } }
}

public class WorkbookView : Control
{
  private sealed class EditBox : TextBox
  {
    protected override bool IsInputKey(Keys keyData) =>
      (keyData & Keys.KeyCode) is Keys.Tab or Keys.Enter or Keys.Escape or Keys.Up or Keys.Down || base.IsInputKey(keyData);
  }

  private readonly Workbook _book;
  private readonly Worksheet _sheet;
  private readonly BookWindowInfo _bookWindow;
  private readonly HScrollBar _hBar = new HScrollBar { TabStop = false, Visible = false };
  private readonly VScrollBar _vBar = new VScrollBar { TabStop = false, Visible = false };
  private readonly EditBox _editor = new EditBox { Visible = false, BorderStyle = BorderStyle.FixedSingle };
  private ContextMenuStrip _menu;
  private string _displayReference = "A1:J20";
  private int _r1, _c1, _r2 = 19, _c2 = 9, _topRow, _leftColumn;
  private bool _editing, _typed, _suppressChar, _syncing;
  private float _dpiX = 96, _dpiY = 96;

  public WorkbookView()
  {
    SetStyle(ControlStyles.Selectable | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
             ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
    BackColor = Color.White;
    TabStop = true;
    var book = new HSSFWorkbook();
    book.CreateSheet("Sheet1");
    _book = new Workbook(book, new WorkbookSet());
    _sheet = _book.Sheets[0];
    _sheet.View = this;
    _bookWindow = new BookWindowInfo(SheetChanged);
    _hBar.ValueChanged += (s, e) => Scrolled();
    _vBar.ValueChanged += (s, e) => Scrolled();
    _editor.KeyDown += Editor_KeyDown;
    _editor.LostFocus += (s, e) => CommitEdit();
    Controls.AddRange(new Control[] { _hBar, _vBar, _editor });
  }

  public IWorkbook ActiveWorkbook => _book;
  public IWorksheet ActiveWorksheet => _sheet;
  public IWorkbookSet ActiveWorkbookSet => _book.Set;
  public IWorkbookWindowInfo ActiveWorkbookWindowInfo => _bookWindow;
  public IWorksheetWindowInfo ActiveWorksheetWindowInfo => _sheet.Window;
  public IRange ActiveCell => _sheet.Cells[_sheet.ActiveRow, _sheet.ActiveColumn];
  public bool AllowRangeExplorer { get; set; }
  public bool AllowShapeExplorer { get; set; }
  public bool AllowWorkbookDesigner { get; set; }
  public bool AllowWorkbookExplorer { get; set; }
  public Control FormulaBar { get; set; }
  public string WorkbookSetState { get => null; set { } }
  public event RangeSelectionChangedEventHandler RangeSelectionChanged;

  public string DisplayReference
  {
    get => _displayReference;
    set
    {
      if (!Range.TryParse(value, out _r1, out _c1, out _r2, out _c2)) throw new ArgumentException("Invalid reference: " + value);
      _displayReference = value;
      SheetChanged();
    }
  }

  public bool EndEdit() => CommitEdit();

  // ---- hooks for tests: the same paths the mouse and keyboard handlers take ----
  internal bool TypeIntoActiveCell(string text) => BeginEdit(text, true) && CommitEdit();

  internal void ClickCell(int row, int col)
  {
    CommitEdit();
    if (ShapeIn(row, col) is Shape shape) ActivateShape(shape);
    else SelectCell(row, col);
  }

  internal void PickDropDownItem(int row, int col, int index) =>
    PickItem(ShapeIn(row, col, FormControlType.DropDown) ?? throw new ArgumentException("No drop-down in that cell"), index);

  internal bool PasteText(string text)
  {
    var command = (_book.Set.CommandManager ?? new CommandManager(_book.Set)).CreateCommandPaste(ActiveCell);
    command.ClipboardText = text;
    return command.Execute();
  }

  // ---- sheet and selection ----
  internal void SheetChanged()
  {
    if (!_syncing) UpdateBars();
    Invalidate();
  }

  internal void AfterSelect(bool changed)
  {
    ScrollIntoView();
    Invalidate();
    if (changed) RangeSelectionChanged?.Invoke(this, new RangeSelectionChangedEventArgs(ActiveCell));
  }

  private void SelectCell(int row, int col)
  {
    CommitEdit();
    _sheet.Select(Math.Max(_r1, Math.Min(row, _r2)), Math.Max(_c1, Math.Min(col, _c2)));
  }

  private void Move(int dr, int dc)
  {
    if (dr == 0 && dc == 0) return;
    int r = _sheet.ActiveRow, c = _sheet.ActiveColumn;
    bool Inside() => r >= _r1 && r <= _r2 && c >= _c1 && c <= _c2;
    do { r += dr; c += dc; } while (Inside() && (_sheet.RowPoints(r) == 0 || _sheet.ColumnPoints(c) == 0));
    if (Inside()) SelectCell(r, c);
  }

  // ---- geometry: frozen rows/columns stay, the rest starts at the scroll position ----
  private int ViewWidth => ClientSize.Width - (_vBar.Visible ? _vBar.Width : 0);
  private int ViewHeight => ClientSize.Height - (_hBar.Visible ? _hBar.Height : 0);
  private int FrozenColumnsEnd => Math.Min(_c2 + 1, _c1 + _sheet.Window.SplitColumns);
  private int FrozenRowsEnd => Math.Min(_r2 + 1, _r1 + _sheet.Window.SplitRows);

  private List<(int I, int P, int S)> Spans(bool columns)
  {
    int first = columns ? _c1 : _r1, last = columns ? _c2 : _r2, split = columns ? FrozenColumnsEnd : FrozenRowsEnd;
    int scroll = Math.Max(split, columns ? _leftColumn : _topRow), limit = columns ? ViewWidth : ViewHeight;
    var k = (columns ? _dpiX : _dpiY) / 72.0;
    var edges = new double[last - first + 2];
    for (var i = first; i <= last; i++)
      edges[i - first + 1] = edges[i - first] + (columns ? _sheet.ColumnPoints(i) : _sheet.RowPoints(i));
    var spans = new List<(int, int, int)>();
    void Add(int i, double start)
    {
      int p = (int)Math.Round(start * k), q = (int)Math.Round((start + edges[i - first + 1] - edges[i - first]) * k);
      if (q > p && p < limit) spans.Add((i, p, q - p));
    }
    for (var i = first; i < split; i++) Add(i, edges[i - first]);
    for (var i = scroll; i <= last; i++) Add(i, edges[split - first] + edges[i - first] - edges[scroll - first]);
    return spans;
  }

  private static Rectangle? CellRect(List<(int I, int P, int S)> cols, List<(int I, int P, int S)> rows, int row, int col)
  {
    var c = cols.FirstOrDefault(s => s.I == col);
    var r = rows.FirstOrDefault(s => s.I == row);
    return c.S > 0 && r.S > 0 ? new Rectangle(c.P, r.P, c.S, r.S) : (Rectangle?)null;
  }

  private Rectangle? CellRect(int row, int col) => CellRect(Spans(true), Spans(false), row, col);

  private Rectangle? ShapeRect(Shape shape, List<(int I, int P, int S)> cols, List<(int I, int P, int S)> rows)
  {
    if (!shape.Visible || !(CellRect(cols, rows, shape.Row, shape.Column) is Rectangle cell)) return null;
    int Px(double points, float dpi) => (int)Math.Round(points * dpi / 72);
    return new Rectangle(cell.X + Px(shape.OffsetLeft, _dpiX), cell.Y + Px(shape.OffsetTop, _dpiY), Px(shape.Width, _dpiX), Px(shape.Height, _dpiY));
  }

  private Shape ShapeIn(int row, int col, FormControlType? type = null) =>
    _sheet.ShapeList.Items.LastOrDefault(s => s.Visible && s.Row == row && s.Column == col && (type == null || s.Type == type));

  private Shape ShapeAt(Point point)
  {
    var (cols, rows) = (Spans(true), Spans(false));
    return _sheet.ShapeList.Items.LastOrDefault(s => ShapeRect(s, cols, rows) is Rectangle r && r.Contains(point));
  }

  private bool FullyShown(bool columns, int index)
  {
    var span = Spans(columns).FirstOrDefault(s => s.I == index);
    return span.S > 0 && span.P + span.S <= (columns ? ViewWidth : ViewHeight);
  }

  private void ScrollIntoView()
  {
    if (ViewWidth <= 0 || ViewHeight <= 0) return;
    int row = _sheet.ActiveRow, col = _sheet.ActiveColumn;
    if (col >= FrozenColumnsEnd)
    {
      if (col < _leftColumn) _leftColumn = col;
      while (_leftColumn < col && !FullyShown(true, col)) _leftColumn++;
    }
    if (row >= FrozenRowsEnd)
    {
      if (row < _topRow) _topRow = row;
      while (_topRow < row && !FullyShown(false, row)) _topRow++;
    }
    UpdateBars();
  }

  private void UpdateBars()
  {
    _syncing = true;
    _hBar.Visible = _bookWindow.DisplayHorizontalScrollBar;
    _vBar.Visible = _bookWindow.DisplayVerticalScrollBar;
    int h = _hBar.Visible ? SystemInformation.HorizontalScrollBarHeight : 0, w = _vBar.Visible ? SystemInformation.VerticalScrollBarWidth : 0;
    _hBar.SetBounds(0, ClientSize.Height - h, Math.Max(0, ClientSize.Width - w), h);
    _vBar.SetBounds(ClientSize.Width - w, 0, w, Math.Max(0, ClientSize.Height - h));
    void Sync(ScrollBar bar, int first, int last, ref int current)
    {
      current = Math.Max(first, Math.Min(current, last));
      bar.Minimum = 0;
      bar.Maximum = Math.Max(0, last - first);
      bar.SmallChange = bar.LargeChange = 1;
      bar.Value = current - first;
    }
    Sync(_hBar, FrozenColumnsEnd, _c2, ref _leftColumn);
    Sync(_vBar, FrozenRowsEnd, _r2, ref _topRow);
    _syncing = false;
  }

  private void Scrolled()
  {
    if (_syncing) return;
    CommitEdit();
    _leftColumn = FrozenColumnsEnd + _hBar.Value;
    _topRow = FrozenRowsEnd + _vBar.Value;
    Invalidate();
  }

  // ---- editing ----
  private bool BeginEdit(string text, bool typed)
  {
    int row = _sheet.ActiveRow, col = _sheet.ActiveColumn;
    if (_editing || !_sheet.CanEdit(row, col)) return false;
    _editor.Bounds = CellRect(row, col) ?? new Rectangle(0, 0, 80, 20);
    _editor.Font = CellLook.Get(_sheet, row, col).Font;
    _editor.Text = text;
    _editing = true;
    _typed = typed;
    _editor.Visible = true;
    _editor.Focus();
    _editor.SelectionStart = text.Length;
    return true;
  }

  private bool CommitEdit()
  {
    if (!_editing) return true;
    _editing = false;
    var refocus = _editor.Focused;
    _editor.Visible = false;
    if (refocus) Focus();
    return Store(_sheet.ActiveRow, _sheet.ActiveColumn, _editor.Text);
  }

  private void CancelEdit()
  {
    _editing = false;
    _editor.Visible = false;
    Focus();
  }

  // A committed entry: numeric text becomes a number; the cell's validation may refuse it.
  private bool Store(int row, int col, string text)
  {
    if (!_sheet.CanEdit(row, col)) return false;
    var value = Range.Parse(text, _sheet.Format(row, col) == "@");
    var rule = _sheet.RuleAt(row, col);
    if (rule != null && !rule.Accepts(value))
    {
      MessageBox.Show(rule.ErrorMessage ?? "The value you entered is not valid.", FindForm()?.Text ?? "",
        MessageBoxButtons.OK, MessageBoxIcon.Stop);
      return false;
    }
    _sheet.Cells[row, col].Value = value;
    return true;
  }

  private string EditText()
  {
    var value = ActiveCell.Value;
    return value is bool b ? (b ? "TRUE" : "FALSE") : Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
  }

  // ---- shapes ----
  private void ActivateShape(Shape shape)
  {
    SelectCell(shape.Row, shape.Column);
    if (shape.Type == FormControlType.CheckBox) shape.Toggle();
    else ShowList(shape);
  }

  private void ShowList(Shape shape)
  {
    _menu?.Dispose();
    _menu = new ContextMenuStrip();
    for (var i = 0; i < shape.Items.Count; i++)
    {
      var index = i + 1;
      var item = new ToolStripMenuItem(shape.Items[i].Length == 0 ? " " : shape.Items[i]) { Checked = index == (int)shape.State };
      item.Click += (s, e) => PickItem(shape, index);
      _menu.Items.Add(item);
    }
    var rect = ShapeRect(shape, Spans(true), Spans(false)) ?? Rectangle.Empty;
    _menu.Show(this, new Point(rect.Left, rect.Bottom));
  }

  private void PickItem(Shape shape, int index)
  {
    _menu?.Close();
    shape.Pick(index);
    Invalidate();
  }

  // ---- input ----
  protected override void OnHandleCreated(EventArgs e)
  {
    base.OnHandleCreated(e);
    using var g = CreateGraphics();
    (_dpiX, _dpiY) = (g.DpiX, g.DpiY);
  }

  protected override void OnResize(EventArgs e)
  {
    base.OnResize(e);
    UpdateBars();
  }

  protected override bool IsInputKey(Keys keyData) =>
    (keyData & Keys.KeyCode) is Keys.Tab or Keys.Enter or Keys.Up or Keys.Down or Keys.Left or Keys.Right || base.IsInputKey(keyData);

  protected override void OnKeyDown(KeyEventArgs e)
  {
    base.OnKeyDown(e);
    _suppressChar = false;
    if (e.Handled || e.Alt) return;
    if (e.Control)
    {
      // Ctrl+V is the only clipboard key handled here; copy and cut do nothing, unlike
      // SpreadsheetGear's view.
      if (e.KeyCode == Keys.V) PasteText(Clipboard.GetText());
      return;
    }
    switch (e.KeyCode)
    {
      case Keys.Up: Move(-1, 0); break;
      case Keys.Down: Move(1, 0); break;
      case Keys.Left: Move(0, -1); break;
      case Keys.Right: Move(0, 1); break;
      case Keys.Enter: Move(e.Shift ? -1 : 1, 0); break;
      case Keys.Tab: Move(0, e.Shift ? -1 : 1); break;
      case Keys.F2: BeginEdit(EditText(), false); break;
      case Keys.Delete: Store(_sheet.ActiveRow, _sheet.ActiveColumn, ""); break;
      case Keys.Space when ShapeIn(_sheet.ActiveRow, _sheet.ActiveColumn) is Shape shape:
        ActivateShape(shape);
        _suppressChar = e.SuppressKeyPress = true;
        break;
      default: return;
    }
    e.Handled = true;
  }

  protected override void OnKeyPress(KeyPressEventArgs e)
  {
    base.OnKeyPress(e);
    if (e.Handled || _suppressChar || char.IsControl(e.KeyChar) || (ModifierKeys & (Keys.Control | Keys.Alt)) != 0)
    {
      _suppressChar = false;
      return;
    }
    e.Handled = BeginEdit(e.KeyChar.ToString(), true);
  }

  private void Editor_KeyDown(object sender, KeyEventArgs e)
  {
    int dr = 0, dc = 0;
    switch (e.KeyCode)
    {
      case Keys.Escape: break;
      case Keys.Enter: dr = e.Shift ? -1 : 1; break;
      case Keys.Tab: dc = e.Shift ? -1 : 1; break;
      case Keys.Up: dr = -1; break;
      case Keys.Down: dr = 1; break;
      case Keys.Left when _typed: dc = -1; break;
      case Keys.Right when _typed: dc = 1; break;
      default: return;
    }
    e.Handled = e.SuppressKeyPress = true;
    if (e.KeyCode == Keys.Escape) CancelEdit();
    else if (CommitEdit()) Move(dr, dc);
    Focus();
  }

  protected override void OnMouseDown(MouseEventArgs e)
  {
    base.OnMouseDown(e);
    Focus();
    CommitEdit();
    if (e.Button != MouseButtons.Left) return;
    if (ShapeAt(e.Location) is Shape shape)
    {
      ActivateShape(shape);
      return;
    }
    // A click selects a single cell only; there is no dragging or shift-extending to a range,
    // unlike SpreadsheetGear, whose view selects ranges.
    var col = Spans(true).FirstOrDefault(s => e.X >= s.P && e.X < s.P + s.S);
    var row = Spans(false).FirstOrDefault(s => e.Y >= s.P && e.Y < s.P + s.S);
    if (col.S > 0 && row.S > 0) SelectCell(row.I, col.I);
  }

  protected override void OnMouseDoubleClick(MouseEventArgs e)
  {
    base.OnMouseDoubleClick(e);
    if (ShapeAt(e.Location) == null) BeginEdit(EditText(), false);
  }

  protected override void OnMouseWheel(MouseEventArgs e)
  {
    base.OnMouseWheel(e);
    CommitEdit();
    _topRow = Math.Max(FrozenRowsEnd, _topRow) - Math.Sign(e.Delta) * 3;
    UpdateBars();
    Invalidate();
  }

  protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
  protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }

  // ---- drawing ----
  protected override void OnPaint(PaintEventArgs e)
  {
    base.OnPaint(e);
    var g = e.Graphics;
    var (cols, rows) = (Spans(true), Spans(false));
    g.SetClip(new Rectangle(0, 0, ViewWidth, ViewHeight));
    using var format = new StringFormat(StringFormatFlags.NoWrap) { LineAlignment = StringAlignment.Center };
    using var grid = new Pen(Color.FromArgb(218, 220, 221));
    // Only fills, text and light gridlines are drawn: no headings or cell borders from the file
    // appear, and text is clipped to its own cell rather than spilling into empty neighbours as in
    // SpreadsheetGear.
    foreach (var (r, y, h) in rows)
    foreach (var (c, x, w) in cols)
    {
      var look = CellLook.Get(_sheet, r, c);
      if (look.Fill is Color fill)
        using (var brush = new SolidBrush(fill)) g.FillRectangle(brush, x, y, w, h);
      if (look.Text.Length > 0)
      {
        format.Alignment = look.Align;
        using var brush = new SolidBrush(look.Fore);
        g.DrawString(look.Text, look.Font, brush, new RectangleF(x + 2, y, w - 4, h), format);
      }
      if (_sheet.Window.DisplayGridlines)
      {
        g.DrawLine(grid, x + w - 1, y, x + w - 1, y + h - 1);
        g.DrawLine(grid, x, y + h - 1, x + w - 1, y + h - 1);
      }
    }
    foreach (var shape in _sheet.ShapeList.Items)
      if (ShapeRect(shape, cols, rows) is Rectangle rect) DrawShape(g, shape, rect, format);
    if (CellRect(cols, rows, _sheet.ActiveRow, _sheet.ActiveColumn) is Rectangle active)
      using (var pen = new Pen(Focused || _editing ? Color.Black : Color.Gray, 2))
        g.DrawRectangle(pen, active.X + 1, active.Y + 1, active.Width - 2, active.Height - 2);
  }

  private void DrawShape(Graphics g, Shape shape, Rectangle r, StringFormat format)
  {
    if (shape.Type == FormControlType.CheckBox)
    {
      var side = Math.Min(r.Width, r.Height);
      var box = new Rectangle(r.X + (r.Width - side) / 2, r.Y + (r.Height - side) / 2, side - 1, side - 1);
      using (var back = new SolidBrush(shape.FillVisible ? shape.FillColor : Color.White)) g.FillRectangle(back, box);
      g.DrawRectangle(Pens.DimGray, box);
      if (shape.State != 0)
        using (var pen = new Pen(Color.Black, 2))
          g.DrawLines(pen, new[] { new Point(box.X + 2, box.Y + side / 2), new Point(box.X + side / 2 - 1, box.Bottom - 3), new Point(box.Right - 2, box.Y + 2) });
      return;
    }
    g.FillRectangle(Brushes.White, r);
    g.DrawRectangle(Pens.Gray, r.X, r.Y, r.Width - 1, r.Height - 1);
    var button = new Rectangle(r.Right - 15, r.Y + 1, 14, r.Height - 2);
    g.FillRectangle(System.Drawing.SystemBrushes.Control, button);
    int mx = button.X + button.Width / 2, my = button.Y + button.Height / 2;
    g.FillPolygon(Brushes.Black, new[] { new Point(mx - 4, my - 2), new Point(mx + 4, my - 2), new Point(mx, my + 2) });
    format.Alignment = StringAlignment.Near;
    g.DrawString(shape.SelectedText, CellLook.Get(_sheet, shape.Row, shape.Column).Font, Brushes.Black,
      new RectangleF(r.X + 2, r.Y, Math.Max(0, r.Width - 19), r.Height), format);
  }

  protected override void Dispose(bool disposing)
  {
    if (disposing) _menu?.Dispose();
    base.Dispose(disposing);
  }
}
