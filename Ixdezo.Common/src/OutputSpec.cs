using System;
using SpreadsheetGear;

namespace Ixdezo.Common
{
    /// <summary>
    /// One output screen of frmOutput. A struct, so that the elements of a new array can be filled
    /// in place.
    /// </summary>
    public struct OutputSpec
    {
        public string Title;
        public string HelpTopicId;
        /// <summary>Read-sheet cell holding the summary range on the Print sheet.</summary>
        public string SummaryRegion;
        /// <summary>Read-sheet cell holding the detail print areas on the Print sheet.</summary>
        public string DetailRegion;
        public bool SingleRun;
        public bool HideGridLines;
        public bool HidePrint;
        public bool DisablePrintSummary;
        public bool DisablePrintDetail;
        public bool UsePortraitForDetailPrint;
        public string MoreButtonText;
        public string SummaryHtml;
        public string DetailHtml;
        /// <summary>Called with the sheet and true for the on-screen grid, false for the print sheet.</summary>
        public Action<IWorksheet, bool> CustomProcessing;
    }
}
