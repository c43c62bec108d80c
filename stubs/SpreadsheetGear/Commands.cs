// Stand-in for SpreadsheetGear: the paste commands a workbook view runs on Ctrl+V (not the vendor's product).
using System;
using System.Linq;
using SpreadsheetGear.Commands.CommandRange;

namespace SpreadsheetGear.Commands
{
  public class CommandManager
  {
    // Attaching to the set is what matters: the view's paste asks the set's manager for its command.
    public CommandManager(IWorkbookSet workbookSet) => ((WorkbookSet)workbookSet).CommandManager = this;

    public virtual Command CreateCommandPaste(IRange range) =>
      new PasteSpecial(range, PasteType.Values, PasteOperation.None, false, false);

    public virtual Command CreateCommandPasteSpecial(IRange range, PasteType pasteType, PasteOperation pasteOperation, bool skipBlanks, bool transpose) =>
      new PasteSpecial(range, pasteType, pasteOperation, skipBlanks, transpose);
  }

  public class Command
  {
    internal string ClipboardText;
    internal virtual bool Execute() => false;
  }
}

namespace SpreadsheetGear.Commands.CommandRange
{
  public class PasteSpecial : Command
  {
    private readonly Range _range;
    private readonly bool _skipBlanks;

    public PasteSpecial(IRange range, PasteType pasteType, PasteOperation pasteOperation, bool skipBlanks, bool transpose)
    {
      _range = (Range)range;
      _skipBlanks = skipBlanks;
    }

    // Writes tab/newline separated text from the active cell on; locked cells of a protected sheet and
    // entries their cell's validation refuses are skipped. Returns whether anything was written.
    internal override bool Execute()
    {
      var sheet = _range.Sheet;
      var lines = (ClipboardText ?? System.Windows.Forms.Clipboard.GetText() ?? "").Replace("\r\n", "\n").Split('\n');
      if (lines.Length > 1 && lines[lines.Length - 1] == "") lines = lines.Take(lines.Length - 1).ToArray();
      var written = false;
      for (var r = 0; r < lines.Length; r++)
      {
        var fields = lines[r].Split('\t');
        for (var c = 0; c < fields.Length; c++)
        {
          int row = _range.R1 + r, col = _range.C1 + c;
          var value = Range.Parse(fields[c], sheet.Format(row, col) == "@");
          if (row > 65535 || col > 255 || !sheet.CanEdit(row, col) || (value == null && _skipBlanks) ||
              sheet.RuleAt(row, col)?.Accepts(value) == false) continue;
          sheet.Write(row, col, value);
          written = true;
        }
      }
      if (written)
      {
        sheet.Book.IsModified = true;
        if (sheet.Book.Set.Calculation == Calculation.Automatic) sheet.Book.Calculate();
        sheet.Changed();
      }
      return written;
    }
  }
}
