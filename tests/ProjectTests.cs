/*
 * These xUnit tests drive the project present value program through its Windows Forms screens.
 * They cover the blank and typed case, date and name validation, adding and editing runs,
 * calculation, print preview and printing, saving as XML, reopening from the menu, the recent
 * files list and the command line, and the prompts for unsaved changes. Start creates frmMain and
 * passes any message raised while it opens to the given handlers. Helpers fill the case and its
 * runs through the real dialogs, and CaseWithTwoRuns builds two runs that differ only in capital
 * cost for the calculate and print tests. Message texts are collected in the inherited _messages
 * list.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ixdezo.Common;
using Ixdezo.Project;
using SpreadsheetGear.Windows.Forms;
using Xunit;

namespace Ixdezo.Tests
{
    public class ProjectTests : ProgramTests
    {

        public ProjectTests() : base("PROJECT", "prj") { }

        /// <summary>Starts the program as Program.Main does, with or without a file on the command line.</summary>
        private frmMain Start(string file = null, params Action<Form>[] dialogs)
        {
            // As in MunipayTests, the file becomes the only command-line argument, or there are
            // none.
            string commandLine = Util.Init(file == null ? new string[0] : new[] { file }, Globals.LoadSS, Globals.GetFooter, true);
            var main = new frmMain(commandLine, Globals.FILE_EXTENSION, typeof(frmModel)) { WebUpdateEnabled = false };
            // Showing runs inside Ui.Modal so that a message box raised while opening a
            // command-line file reaches the handlers, as in the missing-file test.
            Ui.Modal(() => Show(main), dialogs);
            return main;
        }

        private static ListBox Runs(BaseModelForm model) => Ui.Find<ListBox>(model, "lstRuns");

        private static void EnterCase(BaseModelForm model, string name = "Acme")
        {
            Ui.Type(model, "txtCase", name);
            Ui.Type(model, "cboRegion", "Region 1");
            Ui.Type(model, "txtAnalyst", "Pat");
            // Dates are typed in day-month-year form with a three-letter month.
            Ui.Type(model, "txtPenaltyDate", "01-Jan-2021");
        }

        private static void AddRun(BaseModelForm model, string run)
        {
            Ui.Type(model, "txtRun", run);
            Ui.Click(model, "cmdAdd");
        }

        private static void Select(BaseModelForm model, params string[] runs)
        {
            ListBox list = Runs(model);
            Ui.ClickItem(list, list.Items.IndexOf(runs[0]));
            foreach (string run in runs.Skip(1)) list.SetSelected(list.Items.IndexOf(run), true);
        }

        /// <summary>
        /// Fills every run input; only the capital cost varies. The button lets the same fill end
        /// with Cancel.
        /// </summary>
        private static Action<Form> FillRun(string capitalCost, string button = "cmdOK") => f =>
        {
            Ui.Type(f, "txtCICost", capitalCost);
            Ui.Type(f, "txtCIDate", "15-Jun-2019");
            Ui.Type(f, "txtCIInflation", "0.03");
            Ui.Type(f, "txtAnnualCost", "5000");
            Ui.Type(f, "txtAnnualDate", "01-Jan-2020");
            Ui.Type(f, "txtAnnualInflation", "0.02");
            Ui.Type(f, "txtAnnualCreditedYears", "5");
            Ui.Type(f, "txtOperationDate", "01-Jul-2021");
            Ui.Type(f, "txtDiscountRate", "0.07");
            Ui.Click(f, button);
        };

        private static void EditRun(BaseModelForm model, string run, params Action<Form>[] dialogs)
        {
            Select(model, run);
            Ui.Modal(() => Ui.Click(model, "cmdEdit"), dialogs);
        }

        /// <summary>A case with two runs whose capital costs differ.</summary>
        private BaseModelForm CaseWithTwoRuns()
        {
            BaseModelForm model = Model(Start());
            EnterCase(model);
            AddRun(model, "Run1");
            // Run2 doubles Run1's capital cost and keeps every other input the same, so the
            // calculate test expects its present value to double.
            EditRun(model, "Run1", FillRun("100000"));
            AddRun(model, "Run2");
            EditRun(model, "Run2", FillRun("200000"));
            Select(model, "Run1", "Run2");
            return model;
        }

        private static int PreviewPages(Form preview)
        {
            FieldInfo pages = preview.GetType().GetField("_pageCount", BindingFlags.NonPublic | BindingFlags.Instance);
            // Waits up to about 5 seconds for a non-zero page count; 0 is returned if none
            // arrives.
            for (int i = 0; i < 50 && (int)pages.GetValue(preview) == 0; i++) Ui.Wait(100);
            return (int)pages.GetValue(preview);
        }

        [Fact]
        public void StartsWithBlankCaseAndKeepsWhatIsTyped()
        {
            BaseModelForm model = Model(Start());
            Assert.Equal("Case1", model.Text);
            // A new case is titled Case1, and its case name starts empty.
            Assert.Equal("", Ui.Find<TextBox>(model, "txtCase").Text);

            EnterCase(model);
            Ui.Find<RadioButton>(model, "optEntity_3").Checked = true;

            // GetBoundValue returns each control's stored value as a string. Radio buttons store
            // "1" when checked and "0" otherwise, so checking optEntity_3 leaves optEntity_0 at
            // "0".
            Assert.Equal("Acme", Util.GetBoundValue(Ui.Find<TextBox>(model, "txtCase")));
            Assert.Equal("01-Jan-2021", Util.GetBoundValue(Ui.Find<MaskedTextBox>(model, "txtPenaltyDate")));
            Assert.Equal("1", Util.GetBoundValue(Ui.Find<RadioButton>(model, "optEntity_3")));
            Assert.Equal("0", Util.GetBoundValue(Ui.Find<RadioButton>(model, "optEntity_0")));
        }

        [Fact]
        public void PenaltyDateOutsideTheAllowedDatesIsRefused()
        {
            BaseModelForm model = Model(Start());
            // The day before the first allowed date is refused, while the last allowed date
            // passes, so both ends of the range are inclusive.
            Ui.Type(model, "txtPenaltyDate", "30-Jun-1987");
            Assert.Equal("Must be a date from 01-Jul-1987 to 31-Dec-2029.", Ui.Error(model, "txtPenaltyDate"));
            Ui.Type(model, "txtPenaltyDate", "31-Dec-2029");
            Assert.Equal("", Ui.Error(model, "txtPenaltyDate"));
        }

        [Fact]
        public void EmptyCaseNameBlocksSaveAndEdit()
        {
            frmMain main = Start();
            BaseModelForm model = Model(main);
            EnterCase(model, "");
            AddRun(model, "Run1");
            Select(model, "Run1");

            // With an empty case name, Edit opens no run form; it marks txtCase as Required
            // instead.
            Ui.Click(model, "cmdEdit");
            Assert.Equal("Required", Ui.Error(model, "txtCase"));

            // Save is refused the same way, and no file is written at _file.
            Ui.Modal(() => main.mnuSave_Click(null, null), Ui.ChooseFile(_file));
            Assert.Equal("Required", Ui.Error(model, "txtCase"));
            Assert.False(File.Exists(_file));
        }

        [Fact]
        public void RunsAreAddedCopiedRenamedAndRemovedAndDuplicatesRefused()
        {
            BaseModelForm model = Model(Start());
            AddRun(model, "Base");
            // The second add of the same name shows a single message, and the list keeps one
            // "Base".
            Ui.Modal(() => AddRun(model, "Base"), Ui.Answer(_messages));
            Assert.Equal(new[] { "Duplicate entry." }, _messages);

            Select(model, "Base");
            // The copy and rename dialogs each hold a single TextBox, which is filled directly
            // before OK.
            Ui.Modal(() => Ui.Click(model, "cmdCopy"), f => { f.Controls.OfType<TextBox>().Single().Text = "Copy"; Ui.Click(f, "OK"); });
            Select(model, "Copy");
            Ui.Modal(() => Ui.Click(model, "cmdRename"), f => { f.Controls.OfType<TextBox>().Single().Text = "Low"; Ui.Click(f, "OK"); });
            Assert.Equal(new[] { "Base", "Low" }, Runs(model).Items.Cast<string>());

            Select(model, "Base");
            // Remove asks first; Yes confirms it.
            Ui.Modal(() => Ui.Click(model, "cmdRemove"), Ui.Answer(_messages, DialogResult.Yes));
            Assert.Equal(new[] { "Low" }, Runs(model).Items.Cast<string>());
        }

        [Fact]
        public void RunFormKeepsValuesOnOkAndDropsThemOnCancel()
        {
            BaseModelForm model = Model(Start());
            EnterCase(model);
            AddRun(model, "Run1");
            EditRun(model, "Run1", FillRun("100000"));
            // Cancel after typing raises the prompt checked below; Yes discards the typed 999.
            EditRun(model, "Run1", FillRun("999", "cmdCancel"), Ui.Answer(_messages, DialogResult.Yes));
            Assert.Equal("You have not saved your changes. Close anyway?", _messages.Single());

            string shown = null;
            EditRun(model, "Run1", f => { Assert.Equal("Acme: Run1", f.Text); shown = Ui.Find<MaskedTextBox>(f, "txtCICost").Text; Ui.Click(f, "cmdCancel"); });
            // Parsed with the Currency style, so the check holds whether the box shows a currency
            // sign and separators or not.
            Assert.Equal(100000m, decimal.Parse(shown, System.Globalization.NumberStyles.Currency));
        }

        [Fact]
        public void CalculateWithoutRunDataSaysSo()
        {
            BaseModelForm model = Model(Start());
            EnterCase(model);
            AddRun(model, "Empty");
            Select(model, "Empty");
            // A run with no inputs stops the calculation with a message naming that run.
            Ui.Modal(() => Ui.Click(model, "cmdRun"), Ui.Answer(_messages));
            Assert.Equal(new[] { "No data entered for: Empty" }, _messages);
        }

        [Fact]
        public void CalculateShowsOneColumnPerRunComputedFromItsInputs()
        {
            BaseModelForm model = CaseWithTwoRuns();
            Ui.Modal(() => Ui.Click(model, "cmdRun"), f =>
            {
                Assert.Equal("Acme: Project Present Value Results", f.Text);
                var cells = Ui.Find<WorkbookView>(f, "ssOutput").ActiveWorksheet.Cells;
                Assert.Equal("Run", cells["A1"].Value);
                Assert.Equal("Run1", cells["B1"].Value);
                Assert.Equal("Run2", cells["C1"].Value);
                Assert.Equal("PV of Capital Investment", cells["A8"].Value);
                double pv1 = (double)cells["B8"].Value, pv2 = (double)cells["C8"].Value;
                Assert.True(pv1 > 0);
                // The runs differ only in capital cost, doubled, so their present value doubles
                // too.
                Assert.Equal(2 * pv1, pv2, 6);
                // Row 11 is expected to be equal in both columns, so it must not depend on capital
                // cost, the one input that differs.
                Assert.Equal((double)cells["B11"].Value, (double)cells["C11"].Value, 6);
                f.Close();
            });
        }

        [Fact]
        public void PrintSummaryAndDetailOpenThePreviewAndTheWorkbookCanBeDumped()
        {
            BaseModelForm model = CaseWithTwoRuns();
            string dump = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Spreadsheet.xls");
            // Deleted first so that File.Exists below proves this save wrote the file.
            File.Delete(dump);
            int summary = 0, detail = 0;
            Ui.Modal(() => Ui.Click(model, "cmdRun"), f =>
            {
                Ui.Modal(() => Ui.Click(f, "cmdPrintSummary"), p => { summary = PreviewPages(p); p.Close(); });
                Ui.Modal(() => Ui.Click(f, "cmdPrintDetail"), p => { detail = PreviewPages(p); p.Close(); });
                // What a Ctrl+click on the output window does.
                Ui.Modal(() => Spreadsheet.Instance.Save(), Ui.Answer(_messages));
                f.Close();
            });
            Assert.True(summary >= 1);
            Assert.True(detail >= 3, "the grid and one detail page per run");
            // The message shows the full path written.
            Assert.Equal("Saved to: " + dump, _messages.Single());
            Assert.True(File.Exists(dump));
        }

        [Fact]
        public void PrintInThePreviewGoesToThePrinter()
        {
            BaseModelForm model = CaseWithTwoRuns();
            bool? drawnForPreview = null;
            Ui.Modal(() => Ui.Click(model, "cmdRun"), f =>
            {
                Ui.Modal(() => Ui.Click(f, "cmdPrintSummary"), p =>
                {
                    PreviewPages(p);
                    var document = (PrintDocument)p.GetType().GetProperty("Document").GetValue(p);
                    // Records whether the controller that prints the document is a preview one. If
                    // BeginPrint never fires, the value stays null, and Assert.False then fails
                    // too.
                    document.BeginPrint += (s, e) => drawnForPreview = document.PrintController.IsPreview;
                    // Presses the preview toolbar's print button and answers the print dialog with
                    // OK.
                    Ui.Modal(() => p.Controls.OfType<ToolStrip>().Single().Items["toolStripButtonPrint"].PerformClick(), d => Ui.Click(d, "OK"));
                    p.Close();
                });
                f.Close();
            });
            Assert.False(drawnForPreview);
        }

        [Fact]
        public void ExitAfterAPreviewSavesTheRecentFiles()
        {
            BaseModelForm model = CaseWithTwoRuns();
            var main = (frmMain)model.MdiParent;
            // Saved first so that the file is on the recent files list.
            Ui.Modal(() => main.mnuSaveAs_Click(null, null), Ui.ChooseFile(_file));
            // The preview leaves a hidden printing form open.
            Ui.Modal(() => Ui.Click(model, "cmdRun"), f =>
            {
                Ui.Modal(() => Ui.Click(f, "cmdPrintSummary"), p => { PreviewPages(p); p.Close(); });
                f.Close();
            });
            main.Close();
            // A fresh main window reads the recent list back; its first entry must end with the
            // saved file's name.
            var recent = (ToolStripMenuItem)typeof(frmMain).GetField("mnuMRU_0", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Start());
            Assert.EndsWith(Path.GetFileName(_file), recent.Text);
        }

        [Fact]
        public void PrintSetupAboutAndHelplineOpen()
        {
            frmMain main = Start();
            string about = null, helpline = null;
            // Each menu handler is called directly, and its dialog is closed by the handler passed
            // in.
            Ui.Modal(() => main.mnuPrintSetup_Click(null, null), f => Ui.Click(f, "Cancel"));
            Ui.Modal(() => main.mnuAbout_Click(null, null), f => { about = f.Text; f.Close(); });
            // Joins the text of every control on the helpline dialog so that the number can be
            // searched in one string.
            Ui.Modal(() => main.mnuHelpLine_Click(null, null), f => { helpline = string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)); f.Close(); });
            Assert.Equal("About " + Template.ProductName, about);
            Assert.Contains("800-555-0199", helpline);
        }

        [Fact]
        public void SaveAsWritesXmlThatOpenRecentFilesAndTheCommandLineReopen()
        {
            frmMain main = Start();
            BaseModelForm model = Model(main);
            EnterCase(model);
            AddRun(model, "Run1");
            EditRun(model, "Run1", FillRun("100000"));

            Ui.Modal(() => main.mnuSaveAs_Click(null, null), Ui.ChooseFile(_file));
            Assert.StartsWith("<?xml", File.ReadAllText(_file));
            // The case name is stored as a Value attribute in the XML.
            Assert.Contains("Value=\"Acme\"", File.ReadAllText(_file));
            Assert.Equal(Path.GetFileName(_file), model.Text);

            model.Close();
            // Pumps messages so the close finishes before the next menu action.
            Ui.Pump();
            Ui.Modal(() => main.mnuOpen_Click(null, null), Ui.ChooseFile(_file));
            Assert.Equal("Acme", Ui.Find<TextBox>(Model(main), "txtCase").Text);

            Model(main).Close();
            Ui.Pump();
            // The first recent files item is passed as the sender, as a click on it would do.
            main.mnuMRU_Click(typeof(frmMain).GetField("mnuMRU_0", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main), null);
            Assert.Equal(new[] { "Run1" }, Runs(Model(main)).Items.Cast<string>());

            // Disposes the window, then opens the file from a new window's command line.
            main.Dispose();
            BaseModelForm reopened = Model(Start(_file));
            Assert.Equal("Acme", Ui.Find<TextBox>(reopened, "txtCase").Text);
            Assert.Equal("01-Jan-2021", Ui.Find<MaskedTextBox>(reopened, "txtPenaltyDate").Text);

            // A changed case is still a changed case after a run was opened and cancelled, and
            // after results were shown.
            EditRun(reopened, "Run1", f => Ui.Click(f, "cmdCancel"));
            Ui.Type(reopened, "txtCase", "Acme 2");
            Ui.Modal(() => Ui.Click(reopened, "cmdRun"), f => f.Close());
            // Cancel answers the save prompt and keeps the case open.
            Ui.Modal(() => reopened.Close(), Ui.Answer(_messages, DialogResult.Cancel));
            Assert.Equal("Do you want to save changes you made to " + Path.GetFileName(_file) + "?", _messages.Single());
        }

        [Fact]
        public void FailedSaveKeepsTheSavedFileAndTheCaseChanged()
        {
            frmMain main = Start();
            BaseModelForm model = Model(main);
            EnterCase(model);
            Ui.Modal(() => main.mnuSaveAs_Click(null, null), Ui.ChooseFile(_file));
            string saved = File.ReadAllText(_file);

            // A pasted control character cannot be written to the XML file.
            Ui.Type(model, "txtCase", "Acme\u0001");
            // The failed save reports the error and must leave the earlier saved file as it was.
            Ui.Modal(() => main.mnuSave_Click(null, null), Ui.Answer(_messages));
            Assert.StartsWith("Unable to save file: " + _file, _messages.Single());
            Assert.Equal(saved, File.ReadAllText(_file));
            Ui.Modal(() => model.Close(), Ui.Answer(_messages, DialogResult.Cancel));
            // The second message is the save prompt, so the case is still marked changed after the
            // failure.
            Assert.Equal("Do you want to save changes you made to " + Path.GetFileName(_file) + "?", _messages[1]);
            // File.Delete does nothing when the .tmp file is absent, so this cleanup runs either
            // way.
            File.Delete(_file + ".tmp");
        }

        [Fact]
        public void MissingFileIsReportedAndClosingAChangedCaseAsks()
        {
            string missing = Path.Combine(Path.GetTempPath(), "no-such-case.prj");
            // The missing path on the command line gives a message while the window opens.
            frmMain main = Start(missing, Ui.Answer(_messages));
            Assert.Equal("File does not exist: " + missing, _messages.Single());

            main.mnuNew_Click(null, null);
            BaseModelForm model = Model(main);
            Ui.Type(model, "txtCase", "Changed");
            // No discards the change and closes the case; the prompt is the second message, after
            // the missing-file one.
            Ui.Modal(() => model.Close(), Ui.Answer(_messages, DialogResult.No));
            Assert.Equal("Do you want to save changes you made to Case1?", _messages[1]);
            Assert.True(model.IsDisposed);
        }
    }
}
