/*
 * Holds constants for output titles, file stubs and INI section names, plus two helpers that read
 * a loaded IniTree case. LoadSS copies the case into the shared Spreadsheet.Instance, sheet by
 * sheet, and then recalculates it. GetFooter builds a footer string from the same case section.
 * The case section is read first in LoadSS because its TaxYear and TaxYears values bound the year
 * loops and filters that follow.
 */
using static Ixdezo.Common.Constants;
using Ixdezo.Common;

namespace Ixdezo.Indipay
{
    static class Globals
    {
        #region Output Titles

        public const string PHASE1_TAX_SUMMARY_OUTPUT_TITLE = ": Phase 1 Data Summary";
        public const string PHASE1_ANALYSIS_SUMMARY_OUTPUT_TITLE = ": Phase 1 Analysis";

        public const string PHASE2_TAX_SUMMARY_OUTPUT_TITLE = ": Phase 2 Tax Return Summary";
        public const string PHASE2_INCOME_SUMMARY_OUTPUT_TITLE = ": Phase 2 Household Income Summary";
        public const string PHASE2_EXPENSES_SUMMARY_OUTPUT_TITLE = ": Phase 2 Living Expenses Summary";
        public const string PHASE2_NET_WORTH_SUMMARY_OUTPUT_TITLE = ": Phase 2 Net Worth Summary";
        public const string PHASE2_ADDITIONAL_INFO_SUMMARY_OUTPUT_TITLE = ": Phase 2 Additional Information Summary";

        public const string SUMMARY_OUTPUT_TITLE = ": Phase 2 Analysis";
        #endregion

        #region Stubs

        public const string FILE_EXTENSION = "ind";

        public const string FILE_VERSION = "4";

        public const string APPLICANT_STUB = "Applicant";
        public const string SPOUSE_STUB = "Spouse";
        public const string INPUT_STUB = "Input";

        public const string TF_SPOUSE_STUB = "Spouse";
        public const string TF_APPLICANT_FORM_STUB = "ApplicantForm";
        public const string TF_SPOUSE_FORM_STUB = "SpouseForm";

        /// <summary>
        /// Because of the leading semicolon, splitting this text on ';' yields an empty first entry
        /// before the named values.
        /// </summary>
        public const string FREQUENCIES = ";Weekly;Monthly;Quarterly;Yearly";
        public const string MALE_FEMALE = ";Male;Female";

        /// <summary>
        /// LoadSS always writes this many tax-form rows on the Case sheet, whatever TaxYears holds.
        /// </summary>
        public const int MAX_TAX_YEARS = 5;

        #endregion

        #region Sections

        /// <summary>
        /// These are static fields, not const, because Section is not a compile-time constant type;
        /// each is built from its text and used as a key into the IniTree.
        /// </summary>
        public static Section TAX_FORM_SEC = "TAX_FORM";
        public static Section PHASE1_SEC = "PHASE1";
        public static Section PHASE2_SEC = "PHASE2";
        public static Section PHASE2_TAX_SEC = "PHASE2_TAX";
        public static Section PHASE2_INCOME_SEC = "PHASE2_INCOME";
        public static Section PHASE2_EXPENSES_SEC = "PHASE2_EXPENSES";
        public static Section PHASE2_NET_WORTH_SEC = "PHASE2_NET_WORTH";
        public static Section PHASE2_ADDITIONAL_INFO_SEC = "PHASE2_ADDITIONAL_INFO";
        public static Section OPTIONS_SEC = "OPTIONS";
        #endregion

        #region Miscellaneous Functions
        /// <summary>
        /// An empty or null run skips the Run and Options sheets, and options set to false skips
        /// only Options. Missing or non-numeric TaxYear, TaxYears or key parts make int.Parse throw
        /// partway through, leaving some cells written.
        /// </summary>
        public static void LoadSS(IniTree colMain, string run, bool options = true)
        {
            // Case Section

            IniTree col = colMain[CASE_SEC];

            Spreadsheet.Instance["Case", "B1"] = col["Region"];
            Spreadsheet.Instance["Case", "B2"] = col["Analyst"];
            Spreadsheet.Instance["Case", "B3"] = col["Name"];
            Spreadsheet.Instance["Case", "B4"] = col["Address"];
            Spreadsheet.Instance["Case", "B5"] = col["City"];
            Spreadsheet.Instance["Case", "B6"] = col["State"];
            Spreadsheet.Instance["Case", "B7"] = col["ZipCode"];
            Spreadsheet.Instance["Case", "B8"] = col["County"];
            Spreadsheet.Instance["Case", "B9"] = col["Household"];
            // Only the exact value "1" becomes "Y"; any other value becomes "N".
            Spreadsheet.Instance["Case", "B17"] = col["Retired"] == "1" ? "Y" : "N";
            Spreadsheet.Instance["Case", "A16"] = col["TaxYears"];

            // Tax form section

            int taxYear = int.Parse(col["TaxYear"]);
            // numYears limits which years the Phase 1 and Phase 2 tax loops accept, while the
            // tax-form loop below ignores it.
            int numYears = int.Parse(col["TaxYears"]);
            col = colMain[TAX_FORM_SEC];
            for (int y = taxYear; y >= taxYear - MAX_TAX_YEARS + 1; y--)
            {
                // The latest year lands on row 11 and each earlier year one row lower, so the five
                // years fill rows 11 through 15.
                int row = 11 + taxYear - y;

                Spreadsheet.Instance["Case", $"B{row}"] = y.ToString();
                Spreadsheet.Instance["Case", $"C{row}"] = col[$"{TF_APPLICANT_FORM_STUB}_{y}"];
                Spreadsheet.Instance["Case", $"D{row}"] = col[$"{TF_SPOUSE_FORM_STUB}_{y}"];
                Spreadsheet.Instance["Case", $"E{row}"] = col[$"{TF_SPOUSE_STUB}_{y}"];
            }

            // Phase 1 section

            col = colMain[PHASE1_SEC];
            foreach (string key in col.Keys)
            {
                string value = col[key];
                // Keys must have the form Stub_Item_Year. A key with fewer parts throws, and extra
                // parts are ignored.
                string[] substrings = key.Split('_');

                string stub = substrings[0];
                int item = int.Parse(substrings[1]);
                int year = int.Parse(substrings[2]);

                // Keeps only the numYears years ending at taxYear. With numYears 3, the years
                // taxYear, taxYear-1 and taxYear-2 pass.
                if (year > taxYear || year < taxYear - numYears + 1)
                    continue;

                // Any stub other than APPLICANT_STUB, not only SPOUSE_STUB, goes to the block
                // starting at offset 7.
                int colOffset = (stub == APPLICANT_STUB ? 2 : 7);

                // The item picks the row and the year's distance back from taxYear picks the
                // column. Applicant item 1 for taxYear gives row 2, column 1. A spouse key two
                // years back gives column 8.
                Spreadsheet.Instance["PH1", 2 + item - 1, colOffset + taxYear - year - 1] = value;
            }

            // Phase 2 section

            if (colMain.HasSection(PHASE2_SEC))
            {
                // Uses the same key format, year filter and column layout as Phase 1, written to
                // the PH2Tax sheet.
                col = colMain[PHASE2_SEC][PHASE2_TAX_SEC];
                foreach (string key in col.Keys)
                {
                    string value = col[key];
                    string[] substrings = key.Split('_');

                    string stub = substrings[0];
                    int item = int.Parse(substrings[1]);
                    int year = int.Parse(substrings[2]);

                    if (year > taxYear || year < taxYear - numYears + 1)
                        continue;

                    int colOffset = (stub == APPLICANT_STUB ? 2 : 7);

                    Spreadsheet.Instance["PH2Tax", 2 + item - 1, colOffset + taxYear - year - 1] = value;
                }

                col = colMain[PHASE2_SEC][PHASE2_INCOME_SEC];
                foreach (string key in col.Keys)
                {
                    string value = col[key];
                    string[] substrings = key.Split('_');

                    // Here the second and third key parts are year then item, the reverse of the
                    // tax sections, and the first part is ignored. No year window filter is
                    // applied.
                    int year = int.Parse(substrings[1]);
                    int item = int.Parse(substrings[2]);

                    // Income fills the Data sheet from column 1. Year 1, item 1 goes to row 1,
                    // column 1.
                    Spreadsheet.Instance["Data", 1 + year - 1, 1 + item - 1] = value;
                }

                col = colMain[PHASE2_SEC][PHASE2_EXPENSES_SEC];
                foreach (string key in col.Keys)
                {
                    string value = col[key];
                    string[] substrings = key.Split('_');

                    int year = int.Parse(substrings[1]);
                    int item = int.Parse(substrings[2]);

                    // Expenses sit one row lower than the other Data blocks and start at column 9.
                    // Year 1, item 1 goes to row 2, column 9.
                    Spreadsheet.Instance["Data", 2 + year - 1, 9 + item - 1] = value;
                }

                col = colMain[PHASE2_SEC][PHASE2_NET_WORTH_SEC];
                foreach (string key in col.Keys)
                {
                    string value = col[key];
                    string[] substrings = key.Split('_');

                    int year = int.Parse(substrings[1]);
                    int item = int.Parse(substrings[2]);

                    // Net worth starts at column 12. Year 2, item 3 goes to row 2, column 14.
                    Spreadsheet.Instance["Data", 1 + year - 1, 12 + item - 1] = value;
                }

                col = colMain[PHASE2_SEC][PHASE2_ADDITIONAL_INFO_SEC];
                foreach (string key in col.Keys)
                {
                    string value = col[key];
                    string[] substrings = key.Split('_');

                    int year = int.Parse(substrings[1]);
                    int item = int.Parse(substrings[2]);

                    // Additional information starts at column 18 on the same rows as income.
                    Spreadsheet.Instance["Data", 1 + year - 1, 18 + item - 1] = value;
                }

            }

            // Options and Run sections

            if (!string.IsNullOrEmpty(run))
            {
                // The run name selects a subsection under the runs section, and its run section
                // supplies the penalty.
                col = colMain[RUNS_SEC][(Section)run][RUN_SEC];
                Spreadsheet.Instance["Run", "B1"] = run;
                Spreadsheet.Instance["Run", "B2"] = col["Penalty"];

                if (options)
                {
                    col = colMain[RUNS_SEC][(Section)run][OPTIONS_SEC];
                    // With an empty options section the Options cells are left as they were,
                    // rather than cleared.
                    if (col.Count > 0)
                    {
                        Spreadsheet.Instance["Options", "B2"] = col["LoanRate"];

                        Spreadsheet.Instance["Options", "B3"] = col["ReturnInterestAssets"];
                        Spreadsheet.Instance["Options", "B4"] = col["SmoothingConstant"];
                        Spreadsheet.Instance["Options", "B5"] = col["CashFlowYears"];
                        Spreadsheet.Instance["Options", "B6"] = col["ContingencyAlowance"];
                        Spreadsheet.Instance["Options", "B7"] = col["MaxDebtPaymentPerIncome"];
                        Spreadsheet.Instance["Options", "B8"] = col["InflationRetireeLivingExpenses"];
                    }
                }
            }

            // Recalculation runs once, after every input is written, so formulas see the complete
            // case.
            Spreadsheet.Instance.Calculate();

        }

        /// <summary>
        /// For an empty run the run part is omitted. For run R1 the result ends with "; Run = R1;
        /// &amp;D".
        /// </summary>
        public static string GetFooter(IniTree colMain, string run)
        {
            IniTree col = colMain[CASE_SEC];

            string runPart = string.IsNullOrEmpty(run) ? string.Empty : "; Run = " + run;

            return $"Name = {col["Name"]}; Analyst = {col["Analyst"]}, {col["Region"]}{runPart}; &D";
        }

        #endregion
    }
}
