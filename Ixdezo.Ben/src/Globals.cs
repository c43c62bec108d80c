#pragma warning disable 1591

#region

using System;
using Ixdezo.Common;

#endregion

namespace Ixdezo.Ben
{
    /// <summary>Globals Class: holds code that relates to all forms.</summary>
    internal static class Globals
    {
        /// <summary>Appended to the case name, so case "A" gives the title "A: Economic Benefit Results".</summary>
        public const string OUTPUT_TITLE = ": Economic Benefit Results";

        public const string FILE_VERSION = "1";

        /// <summary>A run's optional inputs (frmOptions).</summary>
        public static Section OPTIONS_SEC = "OPTIONS";

        /// <summary>A run's specific cost estimates (frmSpecific).</summary>
        public static Section SPECIFIC_SEC = "SPECIFIC";

        /// <summary>Loads INI file into spreadsheet.</summary>
        /// <param name="colMain">INI file.</param>
        /// <param name="run">Name of run to load.</param>
        /// <param name="options">True to load the run's options and specific estimates, false to leave the template's defaults.</param>
        public static void LoadSS(IniTree colMain, string run, bool options = true)
        {
            string entity;

            IniTree section = colMain[Constants.CASE_SEC];
            if (section["Entity_NFPO"] == "1") entity = "NFP";
            else if (section["Entity_NFP"] == "1") entity = "MUNI";
            else if (section["Entity_C"] == "1") entity = "C";
            else if (section["Entity_FF"] == "1") entity = "FF";
            else entity = "FP";

            Spreadsheet.Instance["Input", "B11"] = section["Case_Name"];
            Spreadsheet.Instance["Input", "B12"] = section["Analyst"];
            Spreadsheet.Instance["Input", "B13"] = section["Region"];
            Spreadsheet.Instance["Input", "B14"] = entity;
            Spreadsheet.Instance["Input", "B20"] = section["Penalty_Date"];

            if (!string.IsNullOrEmpty(run))
            {
                IniTree colRun = colMain[Constants.RUNS_SEC][(Section)run];
                section = colRun[Constants.RUN_SEC];
                Spreadsheet.Instance["Input", "B21"] = run;
                Spreadsheet.Instance["Input", "B22"] = section["Noncompliance_Date"];
                Spreadsheet.Instance["Input", "B23"] = section["Compliance_Date"];
                Spreadsheet.Instance["Input", "B31"] = section["CI_Cost"];
                Spreadsheet.Instance["Input", "B32"] = section["CI_Date"];
                Spreadsheet.Instance["Input", "B39"] = section["OT_Cost"];
                Spreadsheet.Instance["Input", "B40"] = section["OT_Date"];
                Spreadsheet.Instance["Input", "B45"] = section["Annual_Cost"];
                Spreadsheet.Instance["Input", "B46"] = section["Annual_Date"];

                if (options)
                {
                    // Options equal to the template's defaults are not stored (null), and are left
                    // as the template has them.
                    section = colRun[OPTIONS_SEC];
                    Spreadsheet.Instance["Input", "B27"] = section["Discount_Rate"];
                    Spreadsheet.Instance["Input", "B33"] = section["CI_Index"];
                    Spreadsheet.Instance["Input", "B35"] = YesNo(section["CI_CFR"]);
                    Spreadsheet.Instance["Input", "B36"] = section["CI_Useful_Life"];
                    Spreadsheet.Instance["Input", "B57"] = YesNo(section["CI_DNA"]);
                    Spreadsheet.Instance["Input", "B41"] = section["OT_Index"];
                    Spreadsheet.Instance["Input", "B43"] = YesNo(section["OT_TaxDeductible"]);
                    Spreadsheet.Instance["Input", "B58"] = YesNo(section["OT_DNA"]);
                    Spreadsheet.Instance["Input", "B47"] = section["Annual_Index"];

                    // The specific estimates replace the costs the template scales by its indices.
                    section = colRun[SPECIFIC_SEC];
                    Spreadsheet.Instance["SpecCost", "B8"] = section["CI_CS_OT_Cost"];
                    Spreadsheet.Instance["SpecCost", "C8"] = section["CI_CS_DL_Cost"];
                    Spreadsheet.Instance["SpecCost", "B11"] = section["OT_CS_OT_Cost"];
                    Spreadsheet.Instance["SpecCost", "C11"] = section["OT_CS_DL_Cost"];
                }
            }
            Spreadsheet.Instance.Calculate();
        }

        /// <summary>A check box value ("1"/"0") as the template's "Y"/"N"; null stays null.</summary>
        private static string YesNo(string value) => value == null ? null : value == "1" ? "Y" : "N";

        /// <summary>Creates footer for printouts: text to print in footer section.</summary>
        /// <param name="colMain">INI file.</param>
        /// <param name="run">Name of run to load.</param>
        /// <returns>Footer.</returns>
        public static string GetFooter(IniTree colMain, string run)
        {
            IniTree colCase = colMain[Constants.CASE_SEC];
            string runPart = string.IsNullOrEmpty(run) ? string.Empty : "; Run = " + run;
            return $"Case = {colCase["Case_Name"]}; Analyst = {colCase["Analyst"]}, {colCase["Region"]}{runPart}; &D";
        }
    }
}
