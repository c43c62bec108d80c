using System.Windows.Forms;
using SpreadsheetGear;
using SpreadsheetGear.Commands;
using SpreadsheetGear.Commands.CommandRange;


namespace Ixdezo.Common
{
    /// <summary>
    /// Command manager that routes Paste and PasteSpecial through PasteSpecial
    /// with one fixed paste type, no paste operation, no blank skipping and no transposing.
    /// </summary>
    public class CustomCommandManager : CommandManager
    {
        public CustomCommandManager(IWorkbookSet workbookSet) : base(workbookSet)
        {
        }

        /// <summary>
        /// A plain paste becomes a values-only paste special, so only cell values are pasted.
        /// </summary>
        public override Command CreateCommandPaste(IRange range)
        {
            return new PasteSpecial(range, PasteType.Values, PasteOperation.None, false, false);
        }

        public override Command CreateCommandPasteSpecial(IRange range, PasteType pasteType, PasteOperation pasteOperation, bool skipBlanks, bool transpose)
        {
            // The requested paste type, operation, blank skipping and transpose are ignored, so a
            // paste special acts exactly like a plain paste.
            return new PasteSpecial(range, PasteType.Values, PasteOperation.None, false, false);
        }
    }
}
