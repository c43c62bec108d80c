using Ixdezo.Common;

namespace Ixdezo.Munipay
{
    internal static class Globals
    {
        // output spreadsheet global constants
        public const string OUTPUT_TITLE = ": Municipal Ability to Pay Analysis";

        // project file constants
        public const string FILE_VERSION = "1";
        public static Section DEMOGRAPHIC_SEC = "DEMOGRAPHIC";
        public static Section OPTIONS_SEC = "OPTIONS";

        public static void LoadSS(IniTree colMain, string run, bool options = true)
        {
            IniTree section = colMain[Constants.CASE_SEC];

            Spreadsheet.Instance["Case&Cen", "B1"] = section["Municipality_Name"];
            Spreadsheet.Instance["Case&Cen", "B2"] = section["Analyst"];
            Spreadsheet.Instance["Case&Cen", "B3"] = section["Region"];
            // Any value other than "1" is a municipality with an enterprise fund.
            Spreadsheet.Instance["Case&Cen", "B4"] = section["Entity_GF"] == "1" ? "GF" : "EF";

            // The left column (B) holds the _2000 keys and the right column (C) the _2010 keys,
            // as frmDemographicData labels them from B8 and C8.
            section = colMain[DEMOGRAPHIC_SEC];
            string[] keys = { "Population", "Population18", "Population65", "Population125", "MedianHomeValue", "MedianHouseholdIncome" };
            for (int i = 0; i < keys.Length; i++)
            {
                Spreadsheet.Instance["Case&Cen", "B" + (9 + i)] = section[keys[i] + "_2000"];
                Spreadsheet.Instance["Case&Cen", "C" + (9 + i)] = section[keys[i] + "_2010"];
            }

            // A null or empty run (frmDemographicData) loads only the case and demographic data.
            if (!string.IsNullOrEmpty(run))
            {
                section = colMain[Constants.RUNS_SEC][(Section)run][Constants.RUN_SEC];
                Spreadsheet.Instance["Run", "B1"] = run;
                Spreadsheet.Instance["Run", "B2"] = section["ComplianceCapitalCosts"];
                Spreadsheet.Instance["Run", "B3"] = section["ComplianceAnnualCosts"];
                Spreadsheet.Instance["Run", "B4"] = section["SuperfundCostContribution"];
                Spreadsheet.Instance["Run", "B5"] = section["PenaltyPayment"];
                Spreadsheet.Instance["Run", "B7"] = section["Expenditures_0"];
                Spreadsheet.Instance["Run", "B8"] = section["Expenditures_1"];
                Spreadsheet.Instance["Run", "B9"] = section["Expenditures_2"];

                // Not when frmOptions reads the defaults; a value left out (equal to its default)
                // is null and leaves the template's default in place.
                if (options)
                {
                    section = colMain[Constants.RUNS_SEC][(Section)run][OPTIONS_SEC];
                    Spreadsheet.Instance["Option", "B2"] = section["GF_MaxDebtServiceRatio"];
                    Spreadsheet.Instance["Option", "B3"] = section["GF_MaxONDPVRatio"];
                    Spreadsheet.Instance["Option", "B4"] = section["GF_MaxPropertyTaxIncrease"];
                    Spreadsheet.Instance["Option", "D2"] = section["CO_ComplianceCostsBondMaturity"];
                    Spreadsheet.Instance["Option", "D3"] = section["CO_SuperfundContributionNoteMaturity"];
                    Spreadsheet.Instance["Option", "D4"] = section["CO_PenaltyPaymentSchedule"];
                    Spreadsheet.Instance["Option", "D5"] = section["CO_InterestRate"];
                    Spreadsheet.Instance["Option", "D6"] = section["CO_MinGFBalance"];
                    Spreadsheet.Instance["Option", "F4"] = section["EF_MaxAvgResidentialChargeIncrease"];
                    Spreadsheet.Instance["Option", "F5"] = section["EF_MaxAvgResidentialChargeTotal"];
                    Spreadsheet.Instance["Option", "F6"] = section["EF_MinWorkingCapital"];
                }
            }

            // A single recalculation follows all the writes, so formulas see the complete input.
            Spreadsheet.Instance.Calculate();
        }

        public static string GetFooter(IniTree colMain, string run)
        {
            IniTree section = colMain[Constants.CASE_SEC];
            string runPart = string.IsNullOrEmpty(run) ? string.Empty : "; Run = " + run;

            // "&" starts a footer code, so a name such as "Smith & Co" needs it doubled.
            return $"Municipality = {section["Municipality_Name"].Replace("&", "&&")}; " +
                $"Analyst = {section["Analyst"]}, {section["Region"]}{runPart}; &D";
        }
    }
}
