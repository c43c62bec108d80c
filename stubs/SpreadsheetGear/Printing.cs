// Stand-in for SpreadsheetGear: prints the queued sheets' print areas as cell texts, one page per PrintPage (not the vendor's product).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Text.RegularExpressions;

namespace SpreadsheetGear.Drawing.Printing;

public interface IPrintable { }

public class WorkbookPrintDocument : PrintDocument
{
  private sealed class Page
  {
    internal Worksheet Sheet;
    internal int FirstRow, LastRow, FirstColumn, LastColumn;
    internal float Scale;
  }

  private readonly List<Worksheet> _sheets;
  private List<Page> _pages;
  private int _next;

  public WorkbookPrintDocument(IEnumerable<IPrintable> printables) => _sheets = printables.Cast<Worksheet>().ToList();

  protected override void OnBeginPrint(PrintEventArgs e)
  {
    _pages = null;
    _next = 0;
    base.OnBeginPrint(e);
  }

  // Mono's preview paints every page on a portrait bitmap: hand it a landscape page as a portrait page of swapped size.
  protected override void OnQueryPageSettings(QueryPageSettingsEventArgs e)
  {
    base.OnQueryPageSettings(e);
    var settings = e.PageSettings;
    if (settings.Landscape && PrintController?.IsPreview == true && Type.GetType("Mono.Runtime") != null)
    {
      var paper = settings.PaperSize;
      settings.PaperSize = new PaperSize(paper.PaperName, paper.Height, paper.Width);
      settings.Landscape = false;
    }
  }

  protected override void OnPrintPage(PrintPageEventArgs e)
  {
    base.OnPrintPage(e);
    // Page size is known only now; all pages are laid out once so that &N can be filled in.
    _pages ??= Paginate(e.MarginBounds.Width * 0.72f, e.MarginBounds.Height * 0.72f);
    if (_next < _pages.Count)
    {
      // Each page is drawn on a 200-dpi bitmap first: libgdiplus places text differently on printer and
      // preview surfaces (units, clipping), while a bitmap and an image drawn onto the page come out alike.
      // Mono reports a landscape page's PageBounds in portrait.
      var bounds = e.PageBounds;
      if (e.PageSettings.Landscape && bounds.Width < bounds.Height) bounds = new Rectangle(bounds.X, bounds.Y, bounds.Height, bounds.Width);
      using var bitmap = new Bitmap(Math.Max(1, bounds.Width * 2), Math.Max(1, bounds.Height * 2));
      using (var g = Graphics.FromImage(bitmap))
      {
        g.Clear(Color.White);
        g.ScaleTransform(2, 2);
        g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
        DrawPage(g, e.MarginBounds, bounds, _pages[_next], _next + 1, _pages.Count);
      }
      e.Graphics.DrawImage(bitmap, bounds);
    }
    _next++;
    e.HasMorePages = _next < _pages.Count;
  }

  private List<Page> Paginate(float width, float height)
  {
    var pages = new List<Page>();
    foreach (var sheet in _sheets)
    foreach (var area in Areas(sheet))
    {
      var (r1, c1, r2, c2) = area;
      var setup = (PageSetup)sheet.PageSetup;
      float areaWidth = (float)Enumerable.Range(c1, c2 - c1 + 1).Sum(sheet.ColumnPoints);
      float areaHeight = (float)Enumerable.Range(r1, r2 - r1 + 1).Sum(sheet.RowPoints);
      var scale = 1f;
      if (setup.FitToPages && setup.FitToPagesWide == 1 && areaWidth > width) scale = width / areaWidth;
      if (setup.FitToPages && setup.FitToPagesTall == 1 && areaHeight * scale > height) scale = height / areaHeight;
      var page = new Page { Sheet = sheet, FirstRow = r1, FirstColumn = c1, LastColumn = c2, Scale = scale };
      float used = 0;
      for (var r = r1; r <= r2; r++)
      {
        var h = (float)sheet.RowPoints(r) * scale;
        if (used > 0 && used + h > height)
        {
          page.LastRow = r - 1;
          pages.Add(page);
          page = new Page { Sheet = sheet, FirstRow = r, FirstColumn = c1, LastColumn = c2, Scale = scale };
          used = 0;
        }
        used += h;
      }
      page.LastRow = r2;
      pages.Add(page);
    }
    return pages;
  }

  // The print area's comma-separated pieces, or the used range when none is set.
  private static IEnumerable<(int, int, int, int)> Areas(Worksheet sheet)
  {
    var printArea = sheet.PageSetup.PrintArea;
    if (!string.IsNullOrWhiteSpace(printArea))
    {
      foreach (var piece in printArea.Split(','))
        if (Range.TryParse(piece, out var r1, out var c1, out var r2, out var c2))
          yield return (r1, c1, r2, c2);
      yield break;
    }
    var rows = sheet.Sheet.Cast<NPOI.SS.UserModel.IRow>().Where(r => r.LastCellNum > 0).ToList();
    if (rows.Count > 0)
      yield return (rows.Min(r => r.RowNum), 0, rows.Max(r => r.RowNum), rows.Max(r => r.LastCellNum) - 1);
  }

  // Drawn in 1/100 inch; fonts are sized in those units (World) so the bitmap's resolution does not matter.
  private static void DrawPage(Graphics g, Rectangle margins, Rectangle bounds, Page page, int number, int count)
  {
    var sheet = page.Sheet;
    var setup = (PageSetup)sheet.PageSetup;
    var small = UnitFont(CellLook.GetFont("Arial", 9, false), 1);
    float k = 100f / 72 * page.Scale, headerY = margins.Top - 35, footerY = margins.Bottom + 15;
    using var format = new StringFormat(StringFormatFlags.NoWrap) { LineAlignment = StringAlignment.Center };
    g.DrawString(Expand(setup.LeftHeader, number, count), small, Brushes.Black, new RectangleF(margins.Left, headerY, margins.Width, 20), format);
    g.DrawString(Expand(setup.LeftFooter, number, count), small, Brushes.Black, new RectangleF(margins.Left, footerY, margins.Width, 20), format);
    format.Alignment = StringAlignment.Far;
    g.DrawString(Expand(setup.RightFooter, number, count), small, Brushes.Black, new RectangleF(margins.Left, footerY, margins.Width, 20), format);

    using var gridPen = new Pen(Color.Gray, 0.5f);
    float y = margins.Top;
    for (var r = page.FirstRow; r <= page.LastRow; r++)
    {
      var h = (float)sheet.RowPoints(r) * k;
      if (h <= 0) continue;
      float x = margins.Left;
      for (var c = page.FirstColumn; c <= page.LastColumn; c++)
      {
        var w = (float)sheet.ColumnPoints(c) * k;
        if (w <= 0) continue;
        var look = CellLook.Get(sheet, r, c);
        if (look.Fill is Color fill)
          using (var brush = new SolidBrush(fill)) g.FillRectangle(brush, x, y, w, h);
        if (look.Text.Length > 0)
        {
          format.Alignment = look.Align;
          using var brush = new SolidBrush(look.Fore);
          g.DrawString(look.Text, UnitFont(look.Font, page.Scale), brush, new RectangleF(x + 1, y, w - 2, h), format);
        }
        if (setup.PrintGridlines) g.DrawRectangle(gridPen, x, y, w, h);
        x += w;
      }
      y += h;
    }
  }

  private static readonly Dictionary<(Font, float), Font> UnitFonts = new();

  private static Font UnitFont(Font font, float scale)
  {
    if (!UnitFonts.TryGetValue((font, scale), out var sized))
      UnitFonts[(font, scale)] = sized = new Font(font.FontFamily, font.SizeInPoints * 100 / 72 * scale, font.Style, GraphicsUnit.World);
    return sized;
  }

  // Excel header/footer codes: &D date, &T time, &P page, &N pages, && ampersand; other codes are dropped.
  internal static string Expand(string text, int page, int pages) =>
    Regex.Replace(text ?? "", @"&(&|""[^""]*""|\d+|[A-Za-z]?)", m =>
    {
      switch (m.Value.ToUpperInvariant())
      {
        case "&&": return "&";
        case "&D": return DateTime.Now.ToShortDateString();
        case "&T": return DateTime.Now.ToShortTimeString();
        case "&P": return page.ToString();
        case "&N": return pages.ToString();
        default: return "";
      }
    });
}
