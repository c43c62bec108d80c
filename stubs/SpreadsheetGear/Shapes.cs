// Stand-in for SpreadsheetGear: check-box and drop-down form controls kept per worksheet (not the vendor's product).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace SpreadsheetGear.Shapes;

/// <summary>
/// Keeps the check-box and drop-down controls added to one worksheet: AddFormControl anchors each
/// new control to the cell under its top-left corner by adding up column widths and row heights,
/// and a control's state can be pushed into a linked cell.
/// </summary>
public enum FormControlType { CheckBox, DropDown }

public interface IShapes : IEnumerable<IShape>
{
  IShape AddFormControl(FormControlType type, double left, double top, double width, double height);
}

public interface IShape
{
  IFillFormat Fill { get; }
  IControlFormat ControlFormat { get; }
  ITextFrame TextFrame { get; }
  IRange TopLeftCell { get; }
  bool Visible { get; set; }
}

public interface IFillFormat
{
  IColorFormat ForeColor { get; }
  bool Visible { get; set; }
}

public interface IColorFormat
{
  Color RGB { get; set; }
}

public interface IControlFormat
{
  double Value { get; set; }
  string LinkedCell { get; set; }
  int ListIndex { get; set; }
  void AddItem(string text);
}

public interface ITextFrame
{
  ICharacters Characters { get; }
}

public interface ICharacters
{
  string Text { get; set; }
}

internal sealed class ShapeList : IShapes
{
  private readonly Worksheet _sheet;
  internal readonly List<Shape> Items = new();
  internal ShapeList(Worksheet sheet) => _sheet = sheet;

  public IShape AddFormControl(FormControlType type, double left, double top, double width, double height)
  {
    // The shape is anchored to the cell holding its top-left corner, so it moves with that cell.
    int col = 0, row = 0;
    double x = 0, y = 0;
    while (col < 255 && x + _sheet.ColumnPoints(col) <= left) x += _sheet.ColumnPoints(col++);
    while (row < 65535 && y + _sheet.RowPoints(row) <= top) y += _sheet.RowPoints(row++);
    var shape = new Shape(_sheet, type, row, col, left - x, top - y, width, height);
    Items.Add(shape);
    _sheet.Changed();
    return shape;
  }

  public IEnumerator<IShape> GetEnumerator() => Items.GetEnumerator();
  IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}

internal sealed class Shape : IShape, IFillFormat, IColorFormat, IControlFormat, ITextFrame, ICharacters
{
  private readonly Worksheet _sheet;
  private bool _visible = true;
  private string _linkedCell;
  internal readonly FormControlType Type;
  internal readonly int Row, Column;
  internal readonly double OffsetLeft, OffsetTop, Width, Height;
  internal readonly List<string> Items = new();
  internal bool FillVisible;
  internal Color FillColor = Color.White;
  internal double State;

  internal Shape(Worksheet sheet, FormControlType type, int row, int col, double offsetLeft, double offsetTop, double width, double height)
  {
    _sheet = sheet; Type = type; Row = row; Column = col;
    OffsetLeft = offsetLeft; OffsetTop = offsetTop; Width = width; Height = height;
  }

  public IFillFormat Fill => this;
  public IControlFormat ControlFormat => this;
  public ITextFrame TextFrame => this;
  public IRange TopLeftCell => _sheet.Cells[Row, Column];
  public bool Visible { get => _visible; set { _visible = value; _sheet.Changed(); } }

  IColorFormat IFillFormat.ForeColor => this;
  bool IFillFormat.Visible { get => FillVisible; set => FillVisible = value; }
  Color IColorFormat.RGB { get => FillColor; set => FillColor = value; }
  ICharacters ITextFrame.Characters => this;
  /// <summary>
  /// The caption is only stored; the view draws no text beside a check box, unlike SpreadsheetGear,
  /// which shows a form control's text.
  /// </summary>
  string ICharacters.Text { get; set; }

  // A check box holds 0 or 1; a drop-down holds the 1-based index of the chosen item (0 = none).
  public double Value { get => State; set { State = value; _sheet.Changed(); } }
  public int ListIndex { get => (int)State; set => Value = value; }
  public void AddItem(string text) => Items.Add(text ?? "");

  // Linking pushes the control's state into the cell, as a user change would.
  public string LinkedCell { get => _linkedCell; set { _linkedCell = value; WriteLink(); } }

  internal string SelectedText => State >= 1 && State <= Items.Count ? Items[(int)State - 1] : "";

  private void WriteLink()
  {
    if (string.IsNullOrEmpty(_linkedCell) || (Type == FormControlType.DropDown && State < 1)) return;
    _sheet.Cells[_linkedCell].Value = Type == FormControlType.CheckBox ? (object)(State != 0) : State;
  }

  internal void Toggle()
  {
    Value = State != 0 ? 0 : 1;
    WriteLink();
    _sheet.Book.IsModified = true;
  }

  internal void Pick(int index)
  {
    Value = Math.Max(0, Math.Min(index, Items.Count));
    WriteLink();
    _sheet.Book.IsModified = true;
  }
}
