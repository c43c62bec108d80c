/*
 * Drives the BEN program's windows from xUnit as a user would and checks what the forms, the saved
 * XML case file and the result grid show. Each test starts a fresh main window, builds a case with
 * NewCase, and opens each run, its options and its specific cost estimates inside Ui.Modal with
 * one handler per dialog opened. The saved file is checked through Saved, which reads one run's
 * section straight from the XML, so the tests can prove that only options differing from the
 * template are written. Calculation tests compare runs whose inputs differ in one value, and
 * PreviewPages reads the print preview's page count.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Ixdezo.Ben;
using Ixdezo.Common;
using SpreadsheetGear.Windows.Forms;
using Xunit;

namespace Ixdezo.Tests
{
    public class BenTests : ProgramTests
    {

        /// <summary>
        /// Hands the program name and file extension to the ProgramTests base, which supplies Show,
        /// Model, _file and _messages.
        /// </summary>
        public BenTests() : base("BEN", "ben") { }

        /// <summary>Starts the program as Program.Main does, with or without a file on the command line.</summary>
        private frmMain Start(string file = null)
        {
            // No arguments for a new case, or the file as the single command-line argument; the
            // string returned is the main window's first constructor argument.
            string iniPath = Util.Init(file == null ? new string[0] : new[] { file }, Globals.LoadSS, Globals.GetFooter, true);
            var main = new frmMain(iniPath, "ben", typeof(frmModel)) { WebUpdateEnabled = false };
            return Show(main);
        }

        private static void Select(BaseModelForm model, params string[] runs)
        {
            // At least one run name is needed; an unknown name gives IndexOf −1, which SetSelected
            // rejects.
            ListBox list = Ui.Find<ListBox>(model, "lstRuns");
            Ui.ClickItem(list, list.Items.IndexOf(runs[0]));
            foreach (string run in runs.Skip(1)) list.SetSelected(list.Items.IndexOf(run), true);
        }

        /// <summary>A new case with the runs named, each added but not yet entered.</summary>
        private BaseModelForm NewCase(frmMain main, params string[] runs)
        {
            BaseModelForm model = Model(main);
            Ui.Type(model, "txtCase", "Acme");
            Ui.Type(model, "cboRegion", "Region 1");
            Ui.Type(model, "txtAnalyst", "Pat");
            // This penalty date is the one the statute text later reports as the payment date.
            Ui.Type(model, "txtPenaltyDate", "01-Jan-2024");
            foreach (string run in runs)
            {
                Ui.Type(model, "txtRun", run);
                Ui.Click(model, "cmdAdd");
            }
            return model;
        }

        private static void FillRun(Form f, string capitalCost = "100000", string complianceDate = "01-Mar-2022")
        {
            // The noncompliance and compliance dates become the specific estimate dates, and the
            // 100000 capital cost its original cost, as the specific estimate test checks.
            Ui.Type(f, "txtNoncomplianceDate", "15-Jun-2019");
            Ui.Type(f, "txtComplianceDate", complianceDate);
            Ui.Type(f, "txtCICost", capitalCost);
            Ui.Type(f, "txtCIDate", "01-Jan-2019");
            Ui.Type(f, "txtOTCost", "20000");
            Ui.Type(f, "txtOTDate", "01-Jan-2019");
            Ui.Type(f, "txtAnnualCost", "5000");
            Ui.Type(f, "txtAnnualDate", "01-Jan-2019");
        }

        private static void EditRun(BaseModelForm model, string run, params Action<Form>[] dialogs)
        {
            Select(model, run);
            Ui.Modal(() => Ui.Click(model, "cmdEdit"), dialogs);
        }

        /// <summary>
        /// Fills a run and closes it with OK; only the capital cost and compliance date vary, so
        /// two runs differ in just the value a test changes.
        /// </summary>
        private static Action<Form> EnterRun(string capitalCost = "100000", string complianceDate = "01-Mar-2022") =>
            f => { FillRun(f, capitalCost, complianceDate); Ui.Click(f, "cmdOK"); };

        /// <summary>The keys and values of a run's section in the saved file.</summary>
        private string[] Saved(string run, string section) =>
            XDocument.Load(_file).Descendants("SECTION").Single(s => (string)s.Attribute("Name") == run)
                .Elements("SECTION").Single(s => (string)s.Attribute("Name") == section)
                .Elements("DATA").Select(d => (string)d.Attribute("Name") + "=" + (string)d.Attribute("Value")).OrderBy(k => k).ToArray();

        private static bool Checked(Form f, string name) => Ui.Find<CheckBox>(f, name).Checked;

        /// <summary>
        /// NumberStyles.Currency lets formatted text such as "$100,000" parse, with the symbol and
        /// separators of the current culture.
        /// </summary>
        private static double Number(Form f, string name) => double.Parse(Ui.Find<Control>(f, name).Text, NumberStyles.Currency);

        [Fact]
        public void CaseIsSavedAndReopensWithItsRunsOptionsAndSpecificEstimates()
        {
            frmMain main = Start();
            BaseModelForm model = NewCase(main, "Base", "Late");
            EditRun(model, "Base", f =>
            {
                FillRun(f);
                Ui.Modal(() => Ui.Click(f, "cmdOptions"), o =>
                {
                    Ui.Type(o, "txtUsefulLife", "20");
                    // OK in the specific estimates raises a warning that Ui.Answer answers Yes, so
                    // the estimate is kept.
                    Ui.Modal(() => Ui.Click(o, "cmdSpecific"), s => Ui.Click(s, "cmdOK"), Ui.Answer(_messages, DialogResult.Yes));
                    Ui.Click(o, "cmdOK");
                });
            });
            Ui.Modal(() => main.mnuSaveAs_Click(null, null), Ui.ChooseFile(_file));
            // Only the useful life differs from the template, so it is the only option written.
            Assert.Equal(new[] { "CI_Useful_Life=20" }, Saved("Base", "OPTIONS"));
            Assert.Equal(4, Saved("Base", "SPECIFIC").Length);
            main.Dispose();

            BaseModelForm reopened = Model(Start(_file));
            Assert.Equal("Acme", Ui.Find<TextBox>(reopened, "txtCase").Text);
            Assert.Equal(new[] { "Base", "Late" }, Ui.Find<ListBox>(reopened, "lstRuns").Items.Cast<string>());
            EditRun(reopened, "Base", f =>
            {
                Assert.Equal(100000, Number(f, "txtCICost"));
                Ui.Modal(() => Ui.Click(f, "cmdOptions"), o =>
                {
                    Assert.Equal("20", Ui.Find<Control>(o, "txtUsefulLife").Text);
                    // Once a specific estimate is saved, the cost index choice stays disabled
                    // after reopening.
                    Assert.False(Ui.Find<ComboBox>(o, "cboCostIndex_0").Enabled);
                    Ui.Modal(() => Ui.Click(o, "cmdSpecific"), s =>
                    {
                        Assert.Equal("01-Mar-2022", Ui.Find<Control>(s, "txtCostDate_1").Text);
                        Assert.Equal("$100,000", Ui.Find<Control>(s, "txtOriginalCost_0").Text);
                        // The index at the compliance date exceeds the one at the estimate date,
                        // so the escalated cost is above the 100000 original.
                        Assert.True(Number(s, "txtCostIndex_2") > Number(s, "txtCostIndex_0"));
                        Assert.True(Number(s, "txtCost_0") > 100000);
                        Ui.Click(s, "cmdCancel");
                    });
                    Ui.Click(o, "cmdCancel");
                });
                // Cancelled, the options leave the run form open.
                Assert.True(f.Visible);
                Ui.Click(f, "cmdCancel");
            });
        }

        [Fact]
        public void EnterEditAfterTabbingFromACorrectedDateOpensTheRun()
        {
            BaseModelForm model = NewCase(Start(), "Base");
            Control date = Ui.Find<Control>(model, "txtPenaltyDate");
            Exception error = null;
            // Records any exception the UI thread leaves unhandled during the steps below; the
            // finally block unhooks it even when an assertion fails.
            System.Threading.ThreadExceptionEventHandler record = (s, e) => error = e.Exception;
            Application.ThreadException += record;
            try
            {
                // Tab from a refused date, then from the corrected one, into the Runs panel.
                date.Focus();
                // 31 February is not a date, so the first tab leaves from a refused value before
                // the corrected one is tabbed from.
                date.Text = "31-Feb-2025";
                // Moves focus forward as Tab does: tab stops only, nested controls included,
                // wrapping at the end.
                model.SelectNextControl(date, true, true, true, true);
                date.Text = "15-Mar-2025";
                model.SelectNextControl(date, true, true, true, true);
                string title = null;
                EditRun(model, "Base", f => { title = f.Text; Ui.Click(f, "cmdCancel"); });
                Assert.Equal("Acme: Base", title);
            }
            finally { Application.ThreadException -= record; }
            Assert.Null(error);
        }

        [Fact]
        public void RunFormKeepsItsValuesAndOkWithAnEmptyFieldSaysRequired()
        {
            BaseModelForm model = NewCase(Start(), "Run1");
            EditRun(model, "Run1", f =>
            {
                Assert.Equal("Acme: Run1", f.Text);
                FillRun(f);
                // Clearing one required field leaves the form open with "Required" on that field
                // only.
                Ui.Type(f, "txtOTCost", "");
                Ui.Click(f, "cmdOK");
                Assert.Equal("Required", Ui.Error(f, "txtOTCost"));
                Assert.Equal("", Ui.Error(f, "txtCICost"));
                Assert.True(f.Visible);
                Ui.Type(f, "txtOTCost", "20000");
                Ui.Click(f, "cmdOK");
            });
            EditRun(model, "Run1", f =>
            {
                Assert.Equal("15-Jun-2019", Ui.Find<Control>(f, "txtNoncomplianceDate").Text);
                Assert.Equal(20000, Number(f, "txtOTCost"));
                Ui.Click(f, "cmdCancel");
            });
        }

        [Fact]
        public void OptionsShowTheTemplateDefaultsRefuseOutOfRangeValuesAndKeepOnlyChanges()
        {
            frmMain main = Start();
            BaseModelForm model = NewCase(main, "Run1");
            EditRun(model, "Run1", f =>
            {
                FillRun(f);
                Ui.Modal(() => Ui.Click(f, "cmdOptions"), o =>
                {
                    Assert.Equal("Run1: Optional Inputs", o.Text);
                    Assert.Equal("0.07", Ui.Find<Control>(o, "txtDiscountRate").Text);
                    Assert.Equal("15", Ui.Find<Control>(o, "txtUsefulLife").Text);
                    // All three cost index boxes start on PCI.
                    Assert.Equal(new[] { "PCI", "PCI", "PCI" }, new[] { 0, 1, 2 }.Select(i => Ui.Find<ComboBox>(o, "cboCostIndex_" + i).Text));
                    Assert.Equal(new[] { true, true, true, false },
                        new[] { "chkConsiderFutureReplacement", "chkDNA_0", "chkTaxDeductible", "chkDNA_1" }.Select(n => Checked(o, n)));

                    Ui.Type(o, "txtUsefulLife", "2");
                    // Useful life must be 3..25 and the discount rate 0..0.99; each error shows as
                    // soon as the value is typed.
                    Assert.Equal("Must be from 3 to 25.", Ui.Error(o, "txtUsefulLife"));
                    Ui.Type(o, "txtDiscountRate", "1.5");
                    Assert.Equal("Must be from 0 to 0.99.", Ui.Error(o, "txtDiscountRate"));
                    Ui.Type(o, "txtDiscountRate", "0.07");
                    Ui.Type(o, "txtUsefulLife", "25");
                    Ui.Choose(o, "cboCostIndex_1", "CCI");
                    // Set through Checked rather than a click; the saved OT_DNA=1 shows the change
                    // was still recorded.
                    Ui.Find<CheckBox>(o, "chkDNA_1").Checked = true;
                    Ui.Click(o, "cmdOK");
                });
            });
            Ui.Modal(() => main.mnuSaveAs_Click(null, null), Ui.ChooseFile(_file));
            // Only the three changed options are written; the discount rate was typed back to its
            // default 0.07 and is absent.
            Assert.Equal(new[] { "CI_Useful_Life=25", "OT_DNA=1", "OT_Index=CCI" }, Saved("Run1", "OPTIONS"));

            // Reopened, the options show the run's own values; its defaults stay the template's.
            EditRun(model, "Run1", f => Ui.Modal(() => Ui.Click(f, "cmdOptions"), o =>
            {
                Assert.Equal("25", Ui.Find<Control>(o, "txtUsefulLife").Text);
                Assert.True(Checked(o, "chkDNA_1"));
                // Setting useful life back to the template's 15 removes CI_Useful_Life from the
                // next save, so a value equal to the default is not stored.
                Ui.Type(o, "txtUsefulLife", "15");
                Ui.Click(o, "cmdOK");
            }));
            main.mnuSave_Click(null, null);
            Assert.Equal(new[] { "OT_DNA=1", "OT_Index=CCI" }, Saved("Run1", "OPTIONS"));
        }

        [Fact]
        public void SpecificCostEstimatesShowTheTemplateValuesAndLockTheIndicesAfterYes()
        {
            BaseModelForm model = NewCase(Start(), "Run1");
            EditRun(model, "Run1", f =>
            {
                FillRun(f);
                Ui.Modal(() => Ui.Click(f, "cmdOptions"), o =>
                {
                    Ui.Modal(() => Ui.Click(o, "cmdSpecific"), s =>
                    {
                        Assert.Equal("Run1: Specific Cost Estimates", s.Text);
                        Assert.Equal("15-Jun-2019", Ui.Find<Control>(s, "txtCostDate_0").Text);
                        Assert.Equal("01-Mar-2022", Ui.Find<Control>(s, "txtCostDate_1").Text);
                        Assert.Equal("$100,000", Ui.Find<Control>(s, "txtOriginalCost_1").Text);
                        Assert.Equal("$20,000", Ui.Find<Control>(s, "txtOriginalCost_2").Text);
                        // Indices 0 and 1 sit at the estimate dates, 2 and 3 at the later
                        // installation dates.
                        double[] index = Enumerable.Range(0, 4).Select(i => Number(s, "txtCostIndex_" + i)).ToArray();
                        // The same index at the estimate date, a later (higher) one at each installation date.
                        Assert.Equal(index[0], index[1]);
                        Assert.True(index[0] < index[2] && index[2] < index[3]);
                        // Each cost is the original scaled by the ratio of indices: 100000 /
                        // index[0] × index[2], compared to two decimals.
                        Assert.Equal(Math.Round(100000 / index[0] * index[2], 2), Number(s, "txtCost_0"), 2);
                        Assert.Equal(Math.Round(100000 / index[1] * index[3], 2), Number(s, "txtCost_1"), 2);
                        Ui.Click(s, "cmdOK");
                        // Answering No to the warning keeps the estimates open and unsaved.
                        Assert.True(s.Visible);
                        Ui.Click(s, "cmdCancel");
                    }, Ui.Answer(_messages, DialogResult.No));
                    Ui.Click(o, "cmdCancel");
                });
                Ui.Modal(() => Ui.Click(f, "cmdOptions"), o =>
                {
                    // Nothing was saved, so the cost index choice is still enabled.
                    Assert.True(Ui.Find<ComboBox>(o, "cboCostIndex_0").Enabled);
                    Ui.Modal(() => Ui.Click(o, "cmdSpecific"), s =>
                    {
                        // A typed 150000 replaces the calculated capital cost.
                        Ui.Type(s, "txtCost_0", "150000");
                        Ui.Click(s, "cmdOK");
                    }, Ui.Answer(_messages, DialogResult.Yes));
                    // The saved estimate locks the indices at once.
                    Assert.False(Ui.Find<ComboBox>(o, "cboCostIndex_0").Enabled);
                    Ui.Click(o, "cmdOK");
                });
                Ui.Modal(() => Ui.Click(f, "cmdOptions"), o =>
                {
                    // After the estimate is saved, the indices and both DNA boxes stay locked
                    // while the useful life can still change.
                    Assert.Equal(new[] { false, false, false, false, false },
                        new[] { "cboCostIndex_0", "cboCostIndex_1", "cboCostIndex_2", "chkDNA_0", "chkDNA_1" }.Select(n => Ui.Find<Control>(o, n).Enabled));
                    Assert.True(Ui.Find<Control>(o, "txtUsefulLife").Enabled);
                    Ui.Click(o, "cmdCancel");
                });
                Ui.Click(f, "cmdOK");
            });
            // Every message raised through the test was this same warning.
            Assert.Equal("Warning: Saving this screen will prevent any further changes to this run on prior screens.  Continue?", _messages.Distinct().Single());

            // The estimate typed is the one calculated.
            Select(model, "Run1");
            Ui.Modal(() => Ui.Click(model, "cmdRun"), f =>
            {
                var cells = Ui.Find<WorkbookView>(f, "ssOutput").ActiveWorksheet.Cells;
                Assert.Equal("Capital Investment, On-Time", cells["A8"].Value);
                // B8, the on-time capital investment, shows the 150000 typed, not a figure
                // recomputed from the index ratio.
                Assert.Equal(150000d, cells["B8"].Value);
                f.Close();
            });
        }

        [Fact]
        public void StatuteShowsTheTemplateTextForTheRun()
        {
            BaseModelForm model = NewCase(Start(), "Run1");
            // The entity chosen on the case form decides the closing sentence of the statute text.
            Ui.Find<RadioButton>(model, "optEntity_3").Checked = true;
            string title = null, text = null;
            EditRun(model, "Run1", f =>
            {
                FillRun(f);
                Ui.Modal(() => Ui.Click(f, "cmdStatute"), s => { title = s.Text; text = Ui.Find<RichTextBox>(s, "txtInstructions").Text; Ui.Click(s, "cmdOK"); });
                Ui.Click(f, "cmdOK");
            });
            Assert.Equal("Run1: Statute-Specific Information", title);
            // The text opens with the run's dates from FillRun and the case's penalty date.
            Assert.StartsWith("Run Run1: noncompliance from 15-Jun-2019 (on-time) to 01-Mar-2022 (delayed); penalty paid 01-Jan-2024.", text);
            Assert.EndsWith("Municipalities pay no income tax, so the costs are not deducted.", text);
        }

        [Fact]
        public void CalculateShowsOneColumnPerRunThatDiffersAsItsInputsDo()
        {
            // Run2 doubles the capital cost and Run3 moves compliance a year later; everything
            // else matches Run1.
            BaseModelForm model = NewCase(Start(), "Run1", "Run2", "Run3");
            EditRun(model, "Run1", EnterRun());
            EditRun(model, "Run2", EnterRun("200000"));
            EditRun(model, "Run3", EnterRun("100000", "01-Mar-2023"));
            Select(model, "Run1", "Run2", "Run3");
            Ui.Modal(() => Ui.Click(model, "cmdRun"), f =>
            {
                Assert.Equal("Acme: Economic Benefit Results", f.Text);
                var cells = Ui.Find<WorkbookView>(f, "ssOutput").ActiveWorksheet.Cells;
                Assert.Equal(new object[] { "Run", "Run1", "Run2", "Run3" }, new[] { "A1", "B1", "C1", "D1" }.Select(a => cells[a].Value));
                Assert.Equal("Economic Benefit at Penalty Payment Date", cells["A15"].Value);
                double[] capital = { (double)cells["B8"].Value, (double)cells["C8"].Value, (double)cells["D8"].Value };
                double[] benefit = { (double)cells["B15"].Value, (double)cells["C15"].Value, (double)cells["D15"].Value };
                // Doubling the capital cost doubles the capital row, compared to one decimal
                // place.
                Assert.Equal(2 * capital[0], capital[1], 1);
                Assert.Equal(capital[0], capital[2]);
                Assert.True(benefit[0] > 0);
                Assert.True(benefit[1] > benefit[0], "a larger investment delayed is worth more");
                Assert.True(benefit[2] > benefit[0], "a longer delay is worth more");
                f.Close();
            });
        }

        [Fact]
        public void PrintSummaryAndDetailOpenThePreview()
        {
            BaseModelForm model = NewCase(Start(), "Run1", "Run2");
            EditRun(model, "Run1", EnterRun());
            EditRun(model, "Run2", EnterRun("200000"));
            Select(model, "Run1", "Run2");
            int summary = 0, detail = 0;
            Ui.Modal(() => Ui.Click(model, "cmdRun"), f =>
            {
                Ui.Modal(() => Ui.Click(f, "cmdPrintSummary"), p => { summary = PreviewPages(p); p.Close(); });
                Ui.Modal(() => Ui.Click(f, "cmdPrintDetail"), p => { detail = PreviewPages(p); p.Close(); });
                f.Close();
            });
            Assert.True(summary >= 1);
            // With two runs, one grid page plus one detail page per run gives at least 3.
            Assert.True(detail >= 3, "the grid and one detail page per run");
        }

        private static int PreviewPages(Form preview)
        {
            // A missing field makes GetField return null, and GetValue then throws
            // NullReferenceException.
            FieldInfo pages = preview.GetType().GetField("_pageCount", BindingFlags.NonPublic | BindingFlags.Instance);
            // Waits up to 50 × 100 ms while the count reads zero and returns whatever it last
            // read, which may still be zero.
            for (int i = 0; i < 50 && (int)pages.GetValue(preview) == 0; i++) Ui.Wait(100);
            return (int)pages.GetValue(preview);
        }
    }
}
