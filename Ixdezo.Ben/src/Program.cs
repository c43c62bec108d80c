/*
 * Starts the program: Util.Init handles the arguments and yields an INI path, which frmMain
 * receives with the "ben" extension and the frmModel type.
 */
#pragma warning disable 1591

#region

using System;
using System.Windows.Forms;
using Ixdezo.Common;
using Ixdezo.Ben.Properties;

#endregion

namespace Ixdezo.Ben
{
    internal static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            const string fileExtension = "ben";

            var iniPath = Util.Init(args, Globals.LoadSS, Globals.GetFooter, true);

            Application.Run(new frmMain(iniPath, fileExtension, typeof(frmModel)) { Icon = Resources.Icon });
        }
    }
}
