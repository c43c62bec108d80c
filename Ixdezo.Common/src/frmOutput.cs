/*
 * Shows the results of one entry in an OutputSpec array in a spreadsheet view, built from one or
 * more named runs loaded in turn into the shared Spreadsheet.Instance. Init fills the grid by
 * calling PerformRuns with PrintType.None, which copies each run's summary region into the view.
 * It then sizes the form and lets the resize handler lay out the grid, print group and buttons.
 * Printing reuses PerformRuns so that each run's detail region becomes the print area and is
 * queued between PrintBegin and PrintEnd. Holding Control while printing instead fills HTML
 * templates with cell text and opens them, and More opens another form on the next spec with the
 * same runs.
 */
#nullable disable
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Ixdezo.Common;

public partial class frmOutput : BaseForm
{
  /// <summary>
  /// Never null after construction; when no names are given it holds one empty name, so every
  /// per-run loop makes exactly one pass.
  /// </summary>
  private readonly string[] _runNames;
  /// <summary>
  /// Starts true so that resize events raised before Init finishes skip the layout code; Init
  /// clears it after the initial sizing.
  /// </summary>
  private bool _disableResize = true;
  private System.ComponentModel.IContainer components = null;
  private Button cmdPrintDetail;
  private Button cmdPrintSummary;
  private CustomGroupBox frPrint;
  private Button cmdCancel;
  private Button cmdMore;
  private SpreadsheetGear.Windows.Forms.WorkbookView ssOutput;
  private readonly OutputSpec[] _outputSpec;

  /// <summary>
  /// Selects the current spec; specs after it are reached through the More button.
  /// </summary>
  private readonly int _outputIndex;

  /// <summary>
  /// The base call indexes outputSpec before the body runs, so outputIndex must be a valid index
  /// into outputSpec.
  /// </summary>
  public frmOutput(IniTree colMain, OutputSpec[] outputSpec, int outputIndex = 0, string[] runNames = null) : base(
    colMain, null, outputSpec[outputIndex].HelpTopicId)
  {
    _outputSpec = outputSpec;
    _outputIndex = outputIndex;
    this._runNames = runNames ?? new[] { string.Empty };
    InitializeComponent();
  }

  private OutputSpec OutputSpec => _outputSpec[_outputIndex];

  protected override void Load_FormCustom() => Init();

  private void Init()
  {
    Text = OutputSpec.Title;
    ssOutput.ActiveWorkbookSet.Calculation = SpreadsheetGear.Calculation.Automatic;
    ssOutput.ActiveWorkbookWindowInfo.DisplayWorkbookTabs = false;
    ssOutput.ActiveWorksheetWindowInfo.DisplayHeadings = false;
    // The grid is filled before sizing, so the resize logic can measure the real total column
    // width and row height.
    this.PerformRuns(PrintType.None, SpreadsheetGear.PageOrientation.Portrait);
    // GetUpperBound(0) is the last index, so More appears only when a later spec exists: with 3
    // specs, index 1 shows it and index 2 does not.
    if (_outputIndex < _outputSpec.GetUpperBound(0))
    {
      cmdMore.Text = this.OutputSpec.MoreButtonText;
      cmdMore.Visible = true;
    }

    this._disableResize = true;
    Spreadsheet.InitialSizeInputSsForm(this, frPrint, ssOutput);
    this._disableResize = false;
    // Resize is suppressed during the initial sizing, and this single explicit pass then lays out
    // all controls.
    frmOutput_Resize(null, null);
    ssOutput.ActiveWorksheet.ProtectContents = true;
    // Detail printing needs a detail region, so the button is disabled when none is named.
    if (string.IsNullOrEmpty(OutputSpec.DetailRegion))
    {
      cmdPrintDetail.Enabled = false;
    }

    if (OutputSpec.HidePrint)
    {
      frPrint.Visible = false;
    }

    if (OutputSpec.DisablePrintSummary)
    {
      cmdPrintSummary.Enabled = false;
    }

    if (OutputSpec.DisablePrintDetail)
    {
      cmdPrintDetail.Enabled = false;
    }

    if (OutputSpec.HideGridLines)
    {
      ssOutput.ActiveWorksheetWindowInfo.DisplayGridlines = false;
      ssOutput.ActiveWorksheet.PageSetup.PrintGridlines = false;
    }
  }

  private void frmOutput_MouseClick(object sender, MouseEventArgs e)
  {
    if (ModifierKeys == Keys.Control)
    {
      // Control-click saves the shared spreadsheet.
      Spreadsheet.Instance.Save();
    }
  }

  private void ssOutput_KeyDown(object sender, KeyEventArgs e)
  {
    if (e.KeyCode == Keys.Tab && e.Control)
    {
      // Ctrl+Tab moves focus out of the grid to the next tab stop, or to the previous one when
      // Shift is also held.
      ssOutput.Parent.SelectNextControl(ssOutput, !e.Shift, tabStopOnly: true, nested: true, wrap: true);
    }
  }

  private void cmdMore_Click(object sender, EventArgs e)
  {
    using var frm = new frmOutput(_colMain, _outputSpec, _outputIndex + 1, _runNames);
    // The nested form is modal and is disposed by the using declaration once it closes.
    frm.ShowDialog(this);
  }

  private void frmOutput_KeyPress(object sender, KeyPressEventArgs e)
  {
    if ((ModifierKeys & Keys.Control) == Keys.Control && (cmdPrintSummary.Focused || cmdPrintDetail.Focused) &&
        (e.KeyChar == ' ' || e.KeyChar == '\n'))
    {
      // Passes true when the summary button has focus, so the summary template is used; otherwise
      // the detail template is used.
      HandleHtml(cmdPrintSummary.Focused);
    }
  }

  private void cmdPrint_Click(object sender, EventArgs e)
  {
    if ((ModifierKeys & Keys.Control) == Keys.Control)
    {
      HandleHtml(sender == cmdPrintSummary);
    }
    else
    {
      var orientation = GetOrientation(sender == cmdPrintSummary ? PrintType.Summary : PrintType.Detail);
      Spreadsheet.PrintBegin();
      // A summary print queues the on-screen grid, and so does a detail print with several runs,
      // so the comparison grid comes before each run's detail pages.
      if (sender == cmdPrintSummary || this._runNames.Count() > 1)
      {
        Spreadsheet.PrintToQueue(ssOutput.ActiveWorksheet);
      }

      if (sender != cmdPrintSummary)
      {
        // Loads each run, sets its detail region as the print area and queues it.
        this.PerformRuns(PrintType.Detail, orientation);
      }

      Spreadsheet.PrintEnd(true, orientation);
    }
  }

  private SpreadsheetGear.PageOrientation GetOrientation(PrintType printType)
  {
    // Summary is always portrait; detail is landscape unless the spec asks for portrait.
    return printType == PrintType.Summary
      ? SpreadsheetGear.PageOrientation.Portrait
      : OutputSpec.UsePortraitForDetailPrint
        ? SpreadsheetGear.PageOrientation.Portrait
        : SpreadsheetGear.PageOrientation.Landscape;
  }

  private void frmOutput_Resize(object sender, EventArgs e)
  {
    if (_disableResize)
    {
    }
    else
    {
      // The grid's new width and height are applied only when positive; the height also leaves a
      // 12-pixel gap plus room for the print group.
      var i = Width - ssOutput.Left - ssOutput.Margin.Left - ssOutput.Margin.Right - Util.WindowWidthExtra;
      if (i > 0)
      {
        ssOutput.Width = i;
      }

      i = Height - ssOutput.Top - ssOutput.Margin.Top - ssOutput.Margin.Bottom - 12 - frPrint.Height -
          Util.WindowHeightExtra;
      if (i > 0)
      {
        ssOutput.Height = i;
      }

      // Each scroll bar allows for the other one: with 400 pixels of columns, a 458-pixel view and
      // overflowing rows, 400 plus a 17-pixel vertical bar is 417, so no horizontal bar is shown.
      ssOutput.ActiveWorkbookWindowInfo.DisplayHorizontalScrollBar =
        Spreadsheet.TotalColWidth(ssOutput) +
        (Spreadsheet.TotalRowHeight(ssOutput) > ssOutput.Height ? SystemInformation.VerticalScrollBarWidth : 0) >
        ssOutput.Width;
      ssOutput.ActiveWorkbookWindowInfo.DisplayVerticalScrollBar =
        Spreadsheet.TotalRowHeight(ssOutput) +
        (Spreadsheet.TotalColWidth(ssOutput) > ssOutput.Width ? SystemInformation.HorizontalScrollBarHeight : 0) >
        ssOutput.Height;
      frPrint.Top = ssOutput.Top + ssOutput.Height + 12;
      // Cancel is right-aligned with the grid, level with the print buttons, and More sits 12
      // pixels to its left with the bottoms aligned.
      i = ssOutput.Left + ssOutput.Width - cmdCancel.Width;
      if (i > 0)
      {
        cmdCancel.Left = i;
      }

      i = frPrint.Top + cmdPrintDetail.Top;
      if (i > 0)
      {
        cmdCancel.Top = i;
      }

      i = cmdCancel.Left - 12 - cmdMore.Width;
      if (i > 0)
      {
        cmdMore.Left = i;
      }

      i = cmdCancel.Top - (cmdMore.Height - cmdCancel.Height);
      if (i > 0)
      {
        cmdMore.Top = i;
      }

      if (cmdCancel.Visible)
      {
        cmdCancel.Focus();
      }
    }
  }

  private void PerformRuns(PrintType printType, SpreadsheetGear.PageOrientation orientation)
  {
    var first = true;
    // Starts at 1 so the first run's summary lands in column B, leaving column A for the labels
    // copied by SetupGridMultipleRuns.
    var col = 1;
    foreach (var run in _runNames)
    {
      PerformRun(run, col, first, printType);
      if (printType != PrintType.None)
      {
        if (OutputSpec.CustomProcessing != null)
        {
          OutputSpec.CustomProcessing(Spreadsheet.Instance.PrintSheet, false);
        }


        // The run name goes into the footer only for landscape pages.
        Spreadsheet.Instance.LeftFooter =
          Spreadsheet.GetFooter(_colMain, orientation == SpreadsheetGear.PageOrientation.Landscape ? run : null);
        Spreadsheet.Instance.PrintToQueue();
      }
      else if (OutputSpec.CustomProcessing != null)
      {
        // In display mode custom processing runs on the view's sheet with true; when printing it
        // runs on the print sheet with false.
        OutputSpec.CustomProcessing(ssOutput.ActiveWorksheet, true);
      }

      first = false;
      col++;
    }

    if (printType == PrintType.None)
    {
      // Replaces the left footer copied from the first run with a footer that carries no run name.
      ssOutput.ActiveWorksheet.PageSetup.LeftFooter = Spreadsheet.GetFooter(_colMain, null);
      ssOutput.ActiveWorksheet.PageSetup.RightFooter = Spreadsheet.Instance.RightFooter;
      ssOutput.ActiveWorksheet.PageSetup.LeftHeader = Spreadsheet.Instance.LeftHeader;
    }
  }

  private void PerformRun(string run, int col, bool first, PrintType printType)
  {
    // Loading a run replaces the contents of the shared instance, so every read that follows
    // refers to this run.
    Spreadsheet.LoadSS(_colMain, run);
    if (first)
    {
      ssOutput.ActiveWorksheet.PageSetup.LeftFooter = Spreadsheet.Instance.LeftFooter;
      ssOutput.ActiveWorksheet.PageSetup.RightFooter = Spreadsheet.Instance.RightFooter;
      ssOutput.ActiveWorksheet.PageSetup.LeftHeader = Spreadsheet.Instance.LeftHeader;
    }

    if (printType == PrintType.None)
    {
      if (first)
      {
        if (OutputSpec.SingleRun)
        {
          SetupGridSingleRun();
        }
        else
        {
          SetupGridMultipleRuns();
        }
      }

      if (!OutputSpec.SingleRun)
      {
        // Get regions from the spreadsheet
        var summaryRange = Spreadsheet.Instance["Read", OutputSpec.SummaryRegion];
        // For col 2 the target cell is "C1".
        Spreadsheet.Instance.TransferCellRangeColumn("Print", summaryRange, ssOutput,
          $"{(char)('A' + col)}1", 1);
      }
    }
    else
    {
      var range = Spreadsheet.Instance["Read", OutputSpec.DetailRegion];
      // Drops empty entries, so "A1:F20,,H1:K20" becomes "A1:F20,H1:K20".
      range = string.Join(",", range.Split(',').Where(r => !string.IsNullOrEmpty(r)));
      Spreadsheet.Instance.PrintArea = range;
    }
  }

  private void SetupGridMultipleRuns()
  {
    var windowInfo = ssOutput.ActiveWorksheetWindowInfo;
    windowInfo.SplitRows = 1;
    windowInfo.SplitColumns = 1;
    // Freezes the label row and column so they stay visible while scrolling.
    windowInfo.FreezePanes = true;
    var summaryRangeString = Spreadsheet.Instance["Read", OutputSpec.SummaryRegion];
    var range = Spreadsheet.Instance.GetRange("Read", summaryRangeString);
    Spreadsheet.Instance.TransferCellRangeColumn("Print", summaryRangeString, ssOutput, "A1");
    // With 3 runs the view shows columns A to D: the labels plus one column per run.
    ssOutput.DisplayReference =
      $"A1:{(char)('A' + this._runNames.Length)}{range.RowCount}";
  }

  private void SetupGridSingleRun()
  {
    var summaryRangeString = Spreadsheet.Instance["Read", OutputSpec.SummaryRegion];
    var range = Spreadsheet.Instance.GetRange("Read", summaryRangeString);
    Spreadsheet.Instance.TransferCellRange("Print", summaryRangeString, ssOutput, "A1");
    // A 3-column summary region gives 'A' + 3 - 1 = 'C', so the view shows "A1:C<rows>".
    ssOutput.DisplayReference = $"A1:{(char)('A' + range.ColumnCount - 1)}{range.RowCount}";
  }

  /// <summary>
  /// Opens one HTML page per run that names a template; runs whose template cell reads null are
  /// skipped.
  /// </summary>
  private void HandleHtml(bool isSummary)
  {
    foreach (var run in _runNames)
    {
      Spreadsheet.LoadSS(_colMain, run);
      var cell = isSummary ? this.OutputSpec.SummaryHtml : this.OutputSpec.DetailHtml;
      var file = Spreadsheet.Instance["Read", cell];
      if (file != null)
      {
        // Template names are resolved against the executable's folder.
        file = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), file);
        var text = File.ReadAllText(file);
        // Each ">=name<" token is replaced by that cell's text from the "Print" sheet.
        text = Regex.Replace(text, ">=[a-zA-Z0-9]+<", this.GetCellValue,
          RegexOptions.None);
        file = Path.ChangeExtension(Path.GetTempFileName(), "html");
        // Only the .html name is used; the empty file GetTempFileName made goes.
        File.Delete(Path.ChangeExtension(file, "tmp"));
        File.WriteAllText(file, text);
        Process.Start(new ProcessStartInfo(file) { UseShellExecute = true });
      }
    }
  }

  public string GetCellValue(Match match) =>
    ">" + Spreadsheet.Instance.GetCellText("Print", match.Value.Substring(2, match.Value.Length - 3)) + "<";

  private enum PrintType
  {
    /// <summary>
    /// None fills the on-screen grid without printing.
    /// </summary>
    None,
    Summary,
    Detail
  }
}
