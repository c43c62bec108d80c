/*
 * Starts the application by initializing shared settings from the command-line arguments, then
 * runs the main window with an icon and a handler that opens a PDF form.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Ixdezo.Common;
using Ixdezo.Munipay.Properties;

namespace Ixdezo.Munipay;

internal static class Program {
  [STAThread]
  private static void Main(string[] args) {
    // The returned file name is passed on to the main window.
    string file = Util.Init(args, Globals.LoadSS, Globals.GetFooter, true);
    var f = new frmMain(file, "mun", typeof(frmModel));
    f.Icon = Resources.Icon;
    f.PrintDataRequestFormHandler1 = PrintDataRequestForm;
    Application.Run(f);
  }

  public static void PrintDataRequestForm(Form owner) {
    // The PDF has to sit in the executable's folder; with UseShellExecute the shell opens it in
    // the default viewer.
    var filePath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath)!, "MUNIPAY_FDRF.pdf");
    Process.Start(new ProcessStartInfo(filePath) { UseShellExecute = true });
  }
}
