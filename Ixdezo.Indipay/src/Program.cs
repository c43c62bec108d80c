/*
 * Starts the application: global setup runs first and returns the application directory, then the
 * main window is built from it. The main window is given the two PDF-opening callbacks and run as
 * the message loop.
 */
using Ixdezo.Common;
using Ixdezo.Indipay.Properties;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace Ixdezo.Indipay
{
    internal static class Program
    {

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread for dialogs, the
        /// clipboard and other COM-based features.
        /// </summary>
        [STAThread()]
        static void Main(string[] args)
        {
            // Initialize any global stuff.
            string appDir = Util.Init(args,
                                       loadSS: Globals.LoadSS,
                                       getFooter: Globals.GetFooter);
            frmMain frm = new frmMain(appDir, Globals.FILE_EXTENSION, typeof(frmModel))
            {
                Icon = Resources.Icon
            };
            // Both handlers must be set before Application.Run, which blocks until the main form
            // closes.
            frm.PrintDataRequestFormHandler1 = PrintDataRequestForm1;
            frm.PrintDataRequestFormHandler2 = PrintDataRequestForm2;
            Application.Run(frm);
        }

        public static void PrintDataRequestForm1(Form owner)
        {
            string strPath = Path.Combine(
                                Path.GetDirectoryName(Application.ExecutablePath), // Application exe is at root of the Indipay output.
                                "INDIPAY_FDRF.pdf"
                                );
            // UseShellExecute passes the PDF to the program the system associates with it; without
            // it, Process.Start would try to run the file as an executable.
            Process.Start(new ProcessStartInfo(strPath) { UseShellExecute = true });
        }

        public static void PrintDataRequestForm2(Form owner)
        {
            string strPath = Path.Combine(
                                Path.GetDirectoryName(Application.ExecutablePath), // Application exe is at root of the Indipay output.
                                "INDIPAY_FDRF_Spanish.pdf"
                                );
            Process.Start(new ProcessStartInfo(strPath) { UseShellExecute = true });
        }
    }
}
