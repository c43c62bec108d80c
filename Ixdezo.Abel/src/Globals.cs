/*
 * Copies a project's case, tax and run data into named cells of the shared Spreadsheet.Instance,
 * then recalculates; it also builds a page footer from the same case data. LoadSS writes in this
 * order: case details, state-specific tax status, per-year tax figures limited to the chosen year
 * window, and, when a run is named, that run's settings and optionally its options. Cells this
 * method does not write keep their earlier values.
 */
using Ixdezo.Common;

namespace Ixdezo.Abel
{
    internal static class Globals
    {
        // output spreadsheet global constants
        public const string FINANCIAL_PROFILE_SUMMARY_OUTPUT_TITLE = ": Financial Profile";
        public const string TAX_DATA_SUMMARY_OUTPUT_TITLE = ": Tax Return Data Summary";
        public const string SUMMARY_OUTPUT_TITLE = ": Ability to Pay Analysis";

        // project file constants
        public const string FILE_EXTENSION = "abl";
        public const string FILE_VERSION = "4";
        public static Section TAX_STATUS_SEC = "TAX_STATUS";
        public static Section TAX_SEC = "TAX";  // "TX" is better but this is to ensure consistent sort across programs
        public static Section OPTIONS_SEC = "OPTIONS";

        public const string TAX_STUB = "Tax";

        /// <summary>
        /// Throws if TaxYear or TaxYears is not an integer string, or if a TAX key lacks numeric
        /// second and third underscore-separated parts. When run is null or empty, the Run and
        /// Option sheets are left unchanged.
        /// </summary>
        public static void LoadSS(IniTree colMain, string run, bool options = true)
        {
            IniTree section = colMain[Constants.CASE_SEC];
            string state = section["State"];

            Spreadsheet.Instance["Case", "B1"] = section["Firm_Name"];
            Spreadsheet.Instance["Case", "B2"] = section["Address"];
            Spreadsheet.Instance["Case", "B4"] = section["City"];
            Spreadsheet.Instance["Case", "B5"] = state;
            Spreadsheet.Instance["Case", "B6"] = section["ZipCode"];
            Spreadsheet.Instance["Case", "B7"] = section["TaxYears"];
            Spreadsheet.Instance["Case", "B8"] = section["TaxYear"];
            Spreadsheet.Instance["Case", "B9"] = section["Scale"];
            Spreadsheet.Instance["Case", "B10"] = section["Form"];
            Spreadsheet.Instance["Case", "B12"] = section["Region"];
            Spreadsheet.Instance["Case", "B13"] = section["Analyst"];

            section = colMain[TAX_STATUS_SEC];

            if (state == "PR")
            {
                string taxStatus;

                // The flags are checked in the order S, C, P, and the first one set to "1" wins;
                // if none is set, the status is "E". Only PR writes B11 and only VI writes B14, so
                // other states leave both cells as they were.
                if (section["PR_TaxStatus_S"] == "1")
                    taxStatus = "S";
                else if (section["PR_TaxStatus_C"] == "1")
                    taxStatus = "C";
                else if (section["PR_TaxStatus_P"] == "1")
                    taxStatus = "P";
                else
                    taxStatus = "E";

                Spreadsheet.Instance["Case", "B11"] = taxStatus;
            }
            else if (state == "VI")
            {
                Spreadsheet.Instance["Case", "B14"] = section["VI_TaxStatus_E"] == "1" ? "Y" : "N";
            }

            section = colMain[TAX_SEC];

            int maxYear = int.Parse(colMain[Constants.CASE_SEC]["TaxYear"]);
            int years = int.Parse(colMain[Constants.CASE_SEC]["TaxYears"]);

            // The second part of each key picks the row and the third part gives the year, and
            // years outside the window are skipped. Example: TaxYear 2020 and TaxYears 3 keep 2018
            // to 2020. Key "X_2_2019" goes to row 3 + 2 - 2 = 3 and column 2 + 2020 - 2019 - 1 =
            // 2. The newest year fills column 1, and older years move right.
            foreach (string key in section.Keys)
            {
                string value = section[key];
                string[] keyParts = key.Split('_');
                int subKey = int.Parse(keyParts[1]);       // Index-1
                int year = int.Parse(keyParts[2]);

                // show only selected years of data
                if (year <= maxYear && year >= maxYear - years + 1)
                    Spreadsheet.Instance["Fin", 3 + subKey - 2, 2 + maxYear - year - 1] = value;
            }

            if (!string.IsNullOrEmpty(run))
            {
                section = colMain[Constants.RUNS_SEC][(Section)run][Constants.RUN_SEC];
                Spreadsheet.Instance["Run", "B2"] = run;
                Spreadsheet.Instance["Run", "B3"] = section["PenaltyYear"];

                // Superfund runs fill only the remediation and tax treatment cells. Other runs
                // fill the penalty payment and four amount/year pairs. Cells of the kind not
                // chosen keep whatever they held before.
                bool isSuperfund = section["Superfund"] == "1";

                if (isSuperfund)
                {
                    Spreadsheet.Instance["Run", "B5"] = "SF";
                    Spreadsheet.Instance["Run", "B15"] = section["SuperfundRemediation"];
                    Spreadsheet.Instance["Run", "C15"] = section["TaxTreatment"];
                }
                else
                {
                    Spreadsheet.Instance["Run", "B5"] = "NonSF";
                    Spreadsheet.Instance["Run", "B7"] = section["PenaltyPayment"];
                    Spreadsheet.Instance["Run", "B9"] = section["Depreciable_CI"];
                    Spreadsheet.Instance["Run", "C9"] = section["Depreciable_CI_Year"];
                    Spreadsheet.Instance["Run", "B10"] = section["TD_OneTime"];
                    Spreadsheet.Instance["Run", "C10"] = section["TD_OneTimeYear"];
                    Spreadsheet.Instance["Run", "B11"] = section["NTD_OneTime"];
                    Spreadsheet.Instance["Run", "C11"] = section["NTD_OneTimeYear"];
                    Spreadsheet.Instance["Run", "B12"] = section["AR_Costs"];
                    Spreadsheet.Instance["Run", "C12"] = section["AR_CostsYear"];
                }

                if (options)
                {
                    section = colMain[Constants.RUNS_SEC][(Section)run][OPTIONS_SEC];

                    // An empty options section writes nothing, so the Option sheet keeps its
                    // existing values. Passing false for options skips this sheet altogether.
                    if (section.Count > 0)
                    {
                        Spreadsheet.Instance["Option", "B2"] = section["ReinvestmentRate"];
                        Spreadsheet.Instance["Option", "B3"] = section["InflationRate"];
                        Spreadsheet.Instance["Option", "B4"] = section["DiscountRate"];
                        Spreadsheet.Instance["Option", "B5"] = section["SmoothingConstant"];
                        Spreadsheet.Instance["Option", "B6"] = section["IncomeTaxRate"];
                        Spreadsheet.Instance["Option", "B7"] = section["CashFlowYears"];
                        Spreadsheet.Instance["Option", "B10"] = section["Payments"];
                        Spreadsheet.Instance["Option", "B11"] = section["PaymentPeriod"];
                        Spreadsheet.Instance["Option", "B12"] = section["InterestRate"];
                    }
                }
            }

            // Recalculation comes after every input is written, so dependent formulas see the
            // complete set.
            Spreadsheet.Instance.Calculate();
        }

        public static string GetFooter(IniTree colMain, string run)
        {
            // Firm, analyst and region come from the case section. The trailing &D is the
            // spreadsheet header/footer code for the current date.
            IniTree section = colMain[Constants.CASE_SEC];

            return $"Firm = {section["Firm_Name"]}; " +
                $"Analyst = {section["Analyst"]}, {section["Region"]}; &D";
        }
    }
}
