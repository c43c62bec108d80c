using System;
using System.Windows.Forms;
using Ixdezo.Common;
using Ixdezo.Abel.Properties;

namespace Ixdezo.Abel
{
    internal static class Program
    {
        /// <summary>The main entry point for the application.</summary>
        [STAThread]
        static void Main(string[] args)
        {
            string file = Util.Init(args, Globals.LoadSS, Globals.GetFooter, true);
            frmMain frm = new frmMain(file, Globals.FILE_EXTENSION, typeof(frmModel)) { Icon = Resources.Icon };
            // File > Print Data Request Form: the only way to the data request form.
            frm.PrintDataRequestFormHandler1 = PrintDataRequestForm;
            Application.Run(frm);
        }

        public static void PrintDataRequestForm(Form owner)
        {
            using (frmDataForm frm = new frmDataForm())
            {
                frm.ShowDialog(owner);
            }
        }
    }
}
