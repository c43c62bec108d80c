/*
 * These xUnit tests drive the municipal ability-to-pay program through its Windows Forms screens,
 * the same way a user would. Each test starts a main window and fills a case, its demographic data
 * and its runs through the real dialogs. It then checks what gets saved, refused, computed or
 * printed. The helpers chain in a fixed order: Start builds frmMain, Model gets its case form,
 * EnterCase, EnterDemographics, AddRun and EditRun fill that form, and Ui.Modal passes each dialog
 * a click opens to the lambdas it is given. The shared Rows, Left and Right tables feed both the
 * fill helpers and several assertions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ixdezo.Common;
using Ixdezo.Munipay;
using SpreadsheetGear.Windows.Forms;
using Xunit;

namespace Ixdezo.Tests
{
    /// <summary>
    /// Inherits _file, _messages, Model and Show from ProgramTests; the tests below use them as the
    /// case file path, the collected message texts, the case form and the shown main window.
    /// </summary>
    public class MunipayTests : ProgramTests
    {

        // Demographic rows top to bottom: population, 18+, 65+, below 125% of poverty, median home
        // value, median household income; the left column is the first year, the right the second.
        // Typed as a user may, with separators: the template reads such text as numbers.
        private static readonly string[] Rows = { "txtPopulation_", "txtPopulationBracket_0", "txtPopulationBracket_2", "txtPopulationBracket_4", "txtValue_0", "txtValue_2" };
        /// <summary>
        /// Left[i] and Right[i] go into the boxes of Rows[i]. The bracket test depends on these
        /// numbers: each 18+ value is below its population, and each 65+ value is below its 18+
        /// value.
        /// </summary>
        private static readonly string[] Left = { "10000", "7500", "1500", "1200", "150000", "50000" };
        /// <summary>
        /// The calculate test's capacity figure uses Right[0] (11000 people) and Right[5] (60,000
        /// income), so changing either one changes that test's expected value.
        /// </summary>
        private static readonly string[] Right = { "11000", "8000", "1800", "1300", "180000", "60,000" };

        /// <summary>
        /// Passes "mun" as well; Start gives frmMain the same "mun" in the slot where ProjectTests
        /// passes Globals.FILE_EXTENSION.
        /// </summary>
        public MunipayTests() : base("MUNIPAY", "mun") { }

        /// <summary>Starts the program as Program.Main does, with or without a file on the command line.</summary>
        private frmMain Start(string file = null)
        {
            // Util.Init gets the file as the only argument, or an empty array when there is none,
            // and its result becomes frmMain's command line.
            string commandLine = Util.Init(file == null ? new string[0] : new[] { file }, Globals.LoadSS, Globals.GetFooter, true);
            var main = new frmMain(commandLine, "mun", typeof(frmModel)) { WebUpdateEnabled = false };
            // Gives the main window a handler for the data request form;
            // DataRequestFormShipsBesideTheExeAndIsOnTheFileMenu checks the menu item for it.
            main.PrintDataRequestFormHandler1 = Program.PrintDataRequestForm;
            return Show(main);
        }

        private static ListBox Runs(BaseModelForm model) => Ui.Find<ListBox>(model, "lstRuns");

        /// <summary>
        /// Builds the box name for a row and column. A row ending in "_" just gets the column
        /// appended: "txtPopulation_" with column 1 gives "txtPopulation_1". Otherwise the last
        /// digit is read and the column added to it: "txtPopulationBracket_2" with column 1 gives
        /// "txtPopulationBracket_3". So each pair is an even box on the left and the next box on
        /// the right.
        /// </summary>
        private static string Box(string row, int column) =>
            row.EndsWith("_") ? row + column : row.Substring(0, row.Length - 1) + (int.Parse(row.Substring(row.Length - 1)) + column);

        private static void EnterCase(BaseModelForm model, bool generalFund = true)
        {
            // The "&" in the name is used on purpose: the calculate test expects it doubled in the
            // page footer, because "&" starts a header/footer code there.
            Ui.Type(model, "txtMunicipality", "Springfield & Co");
            Ui.Type(model, "cboRegion", "Region 5");
            Ui.Type(model, "txtAnalyst", "Pat");
            // Only the chosen radio button is set; optEntity_0 is the general fund and optEntity_1
            // the other entity.
            Ui.Find<RadioButton>(model, generalFund ? "optEntity_0" : "optEntity_1").Checked = true;
        }

        /// <summary>Fills Demographic Data, then presses the button.</summary>
        private static Action<Form> FillDemographics(string[] left, string[] right, string button = "cmdOK") => f =>
        {
            for (int i = 0; i < Rows.Length; i++)
            {
                Ui.Type(f, Box(Rows[i], 0), left[i]);
                Ui.Type(f, Box(Rows[i], 1), right[i]);
            }
            // A null button leaves the dialog open, so the caller can change a box before pressing
            // OK itself, as the bracket test does.
            if (button != null) Ui.Click(f, button);
        };

        private static void EnterDemographics(BaseModelForm model, params Action<Form>[] dialogs) =>
            Ui.Modal(() => Ui.Click(model, "cmdDemographicData"), dialogs.Length > 0 ? dialogs : new[] { FillDemographics(Left, Right) });

        private static void AddRun(BaseModelForm model, string run)
        {
            Ui.Type(model, "txtRun", run);
            Ui.Click(model, "cmdAdd");
        }

        private static void Select(BaseModelForm model, params string[] runs)
        {
            ListBox list = Runs(model);
            // Clicking the first run replaces any earlier selection, and SetSelected then adds the
            // others. This is how both runs end up selected for a two-column calculation.
            Ui.ClickItem(list, list.Items.IndexOf(runs[0]));
            foreach (string run in runs.Skip(1)) list.SetSelected(list.Items.IndexOf(run), true);
        }

        private static void FillCosts(Form f, string capital)
        {
            // Only the first cost varies; the other three stay fixed. The run form test expects
            // exactly these values back, and the calculate test uses the 300000 in cell C10.
            Ui.Type(f, "txtInput_0", capital);
            Ui.Type(f, "txtInput_1", "20000");
            Ui.Type(f, "txtInput_2", "300000");
            Ui.Type(f, "txtInput_3", "50000");
        }

        private static Action<Form> FillRun(string capital) => f => { FillCosts(f, capital); Ui.Click(f, "cmdOK"); };

        private static void EditRun(BaseModelForm model, string run, params Action<Form>[] dialogs)
        {
            Select(model, run);
            Ui.Modal(() => Ui.Click(model, "cmdEdit"), dialogs);
        }

        /// <summary>A general-fund case with demographic data and two runs: Run2 costs 30 times more and borrows at 6%.</summary>
        private BaseModelForm CaseWithTwoRuns()
        {
            // The defaults from the options test (20 years at 0.05) apply to Run1, which gives the
            // Payment(0.05, 20, 1000000) expected in cell B9.
            BaseModelForm model = Model(Start());
            EnterCase(model);
            EnterDemographics(model);
            AddRun(model, "Run1");
            EditRun(model, "Run1", FillRun("1000000"));
            AddRun(model, "Run2");
            // A changed option closes the run form with OK by itself.
            EditRun(model, "Run2", f =>
            {
                // Typed as money: 30,000,000 is 30 times Run1's capital of 1,000,000.
                FillCosts(f, "$30,000,000");
                // Raises the rate in txtCOInput_3 from its 0.05 default to 0.06, which the
                // calculate test uses for both of Run2's bonds.
                Ui.Modal(() => Ui.Click(f, "cmdOptions"), o => { Ui.Type(o, "txtCOInput_3", "0.06"); Ui.Click(o, "cmdOK"); });
            });
            // Both runs must be selected so that cmdRun fills column B for Run1 and column C for
            // Run2.
            Select(model, "Run1", "Run2");
            return model;
        }

        /// <summary>
        /// The level annual payment on a loan: amount × rate ÷ (1 − (1 + rate)^−years). For 0.05,
        /// 20 and 1,000,000 this is 50,000 ÷ (1 − 0.37689), which is about 80,242.59. A rate of 0
        /// would give 0 ÷ 0, so it is only called with positive rates.
        /// </summary>
        private static double Payment(double rate, int years, double amount) => amount * rate / (1 - Math.Pow(1 + rate, -years));

        private static int PreviewPages(Form preview)
        {
            // Reads the preview form's private _pageCount field through reflection. It polls up to
            // 50 times, waiting 100 ms each time (about 5 s), until the value is non-zero. If the
            // count is still 0 after that, 0 is returned and the caller's page assertion fails. If
            // the form type has no such field, GetField returns null and GetValue throws.
            FieldInfo pages = preview.GetType().GetField("_pageCount", BindingFlags.NonPublic | BindingFlags.Instance);
            for (int i = 0; i < 50 && (int)pages.GetValue(preview) == 0; i++) Ui.Wait(100);
            return (int)pages.GetValue(preview);
        }

        [Fact]
        public void CaseIsSavedAndReopensWithItsDemographicDataAndRuns()
        {
            frmMain main = Start();
            BaseModelForm model = Model(main);
            // Uses the non-general-fund entity so that the reopened case shows the stored choice
            // was read, not the default.
            EnterCase(model, generalFund: false);
            EnterDemographics(model);
            AddRun(model, "Run1");
            EditRun(model, "Run1", FillRun("1000000"));
            // Saves to _file through the Save As dialog; afterwards the case window's title is the
            // file name.
            Ui.Modal(() => main.mnuSaveAs_Click(null, null), Ui.ChooseFile(_file));
            Assert.Equal(Path.GetFileName(_file), model.Text);

            // The first main window is disposed before a second one opens the saved file from its
            // command line.
            main.Dispose();
            BaseModelForm reopened = Model(Start(_file));
            Assert.Equal("Springfield & Co", Ui.Find<TextBox>(reopened, "txtMunicipality").Text);
            Assert.True(Ui.Find<RadioButton>(reopened, "optEntity_1").Checked);
            Assert.Equal(new[] { "Run1" }, Runs(reopened).Items.Cast<string>());
            string population = null, capital = null;
            // The dialog is only read and then cancelled, so opening it to check a value changes
            // nothing.
            EnterDemographics(reopened, f => { population = Ui.Find<MaskedTextBox>(f, "txtPopulation_1").Text; Ui.Click(f, "cmdCancel"); });
            EditRun(reopened, "Run1", f => { capital = Ui.Find<MaskedTextBox>(f, "txtInput_0").Text; Ui.Click(f, "cmdCancel"); });
            // The right-hand population box holds Right[0] as saved.
            Assert.Equal("11000", population);
            Assert.Equal("1000000", capital);
        }

        [Fact]
        public void DemographicDataShowsTheTemplateYearsAndKeepsItsValuesOnOkOnly()
        {
            BaseModelForm model = Model(Start());
            EnterCase(model);
            string[] labels = null;
            EnterDemographics(model, f =>
            {
                // Reads the two year labels before filling. Each label holds a year and the survey
                // name on two lines, taken from the template.
                labels = new[] { Ui.Find<Label>(f, "lblYear0").Text, Ui.Find<Label>(f, "lblYear1").Text };
                FillDemographics(Left, Right)(f);
            });
            Assert.Equal(new[] { "2012\r\nACS 5-Year", "2022\r\nACS 5-Year" }, labels);

            // Changes a copy, not Right itself, because Right is static and shared by every test.
            string[] changed = (string[])Right.Clone();
            changed[5] = "99999";
            // After changing a box, Cancel raises a prompt; answering Yes discards the change, so
            // the 99999 must not show up when the dialog reopens.
            EnterDemographics(model, FillDemographics(Left, changed, "cmdCancel"), Ui.Answer(_messages, DialogResult.Yes));
            var shown = new List<string>();
            EnterDemographics(model, f =>
            {
                foreach (string row in Rows) shown.AddRange(new[] { Ui.Find<MaskedTextBox>(f, Box(row, 0)).Text, Ui.Find<MaskedTextBox>(f, Box(row, 1)).Text });
                Ui.Click(f, "cmdCancel");
            });
            // Interleaves Left and Right row by row (left, right, left, right) to match the order
            // in which the boxes were read above.
            Assert.Equal(Left.Zip(Right, (l, r) => new[] { l, r }).SelectMany(p => p), shown);
        }

        /// <summary>
        /// Each case breaks one bracket by a value equal to or above its base. The 65+ boxes (2 and
        /// 3) are compared with the 18+ boxes; boxes 0, 1, 4 and 5 are compared with population.
        /// For example, box 3 gets 9000 against 8000 in the right-hand 18+ box, and box 1 gets
        /// 11000, equal to the right-hand population.
        /// </summary>
        [Theory]
        [InlineData("txtPopulationBracket_0", "10000", "Must be less than \"Population\"")]
        [InlineData("txtPopulationBracket_2", "7500", "Must be less than \"Number of Persons Age 18 and Above\"")]
        [InlineData("txtPopulationBracket_4", "10001", "Must be less than \"Population\"")]
        [InlineData("txtPopulationBracket_1", "11000", "Must be less than \"Population\"")]
        [InlineData("txtPopulationBracket_3", "9000", "Must be less than \"Number of Persons Age 18 and Above\"")]
        [InlineData("txtPopulationBracket_5", "11000", "Must be less than \"Population\"")]
        public void DemographicDataRefusesABracketNotBelowItsBase(string box, string value, string message)
        {
            BaseModelForm model = Model(Start());
            EnterCase(model);
            string error = null;
            bool open = false;
            EnterDemographics(model, f =>
            {
                // A later box failing too is not marked: the checks stop at the first failure.
                FillDemographics(Left, Right, null)(f);
                Ui.Type(f, box, value);
                // Box 5 is always broken (equal to the right-hand population 11000), so every case
                // has a second failure after the box under test.
                Ui.Type(f, "txtPopulationBracket_5", "11000");
                Ui.Click(f, "cmdOK");
                error = Ui.Error(f, box);
                // A failed OK keeps the dialog open.
                open = f.Visible;
                // Box 5 carries an error only when it is the box under test, which shows that
                // checking stopped at the first failure.
                Assert.Equal(box == "txtPopulationBracket_5" ? error : "", Ui.Error(f, "txtPopulationBracket_5"));
                Ui.Click(f, "cmdCancel");
            }, Ui.Answer(_messages, DialogResult.Yes));
            Assert.Equal(message, error);
            Assert.True(open);
        }

        [Fact]
        public void DemographicDataRefusesACountTypedAsMoney()
        {
            BaseModelForm model = Model(Start());
            EnterCase(model);
            string money = null, separated = null;
            EnterDemographics(model, f =>
            {
                // The OK check reads the counts with Decimal.Parse, which takes no currency sign.
                Ui.Type(f, "txtPopulation_1", "$52,000");
                money = Ui.Error(f, "txtPopulation_1");
                // Decimal.Parse's default number style accepts thousands separators, so "52,000"
                // gives an empty error in a culture that uses comma as the group separator.
                Ui.Type(f, "txtPopulation_1", "52,000");
                separated = Ui.Error(f, "txtPopulation_1");
                Ui.Click(f, "cmdCancel");
            }, Ui.Answer(_messages, DialogResult.Yes));
            Assert.Equal("Must be a whole number.", money);
            Assert.Equal("", separated);
        }

        [Fact]
        public void RunFormKeepsItsCostsAndTheOrderMovedWithUpAndDown()
        {
            BaseModelForm model = Model(Start());
            EnterCase(model);
            EnterDemographics(model);
            AddRun(model, "Run1");
            EditRun(model, "Run1", f =>
            {
                // The run form's title is the municipality, a colon, and the run name.
                Assert.Equal("Springfield & Co: Run1", f.Text);
                FillCosts(f, "1000000");
                ListBox list = Ui.Find<ListBox>(f, "lstExpenditures");
                // Traced with items [a, b, c]: selecting index 2 and moving up twice gives [c, a,
                // b], then down gives [a, c, b]. Given the order asserted below, the list started
                // as Compliance, Superfund, Penalty.
                Ui.ClickItem(list, 2);
                Ui.Click(f, "cmdUp");
                Ui.Click(f, "cmdUp");
                Ui.Click(f, "cmdDown");
                Ui.Click(f, "cmdOK");
            });

            string[] costs = null, order = null;
            EditRun(model, "Run1", f =>
            {
                // Reopens the run and reads all four cost boxes back, plus the expenditure order,
                // before cancelling.
                costs = Enumerable.Range(0, 4).Select(i => Ui.Find<MaskedTextBox>(f, "txtInput_" + i).Text).ToArray();
                order = Ui.Find<ListBox>(f, "lstExpenditures").Items.Cast<string>().ToArray();
                Ui.Click(f, "cmdCancel");
            });
            Assert.Equal(new[] { "1000000", "20000", "300000", "50000" }, costs);
            Assert.Equal(new[] { "Compliance", "Penalty", "Superfund" }, order);
        }

        [Theory]
        [InlineData(true, "frGF", "frEF", "txtGFInput_0=0.2;txtGFInput_1=0.1;txtGFInput_2=0.01")]
        [InlineData(false, "frEF", "frGF", "txtEFInput_2=0.01;txtEFInput_3=0.02;txtEFInput_4=0.1")]
        public void OptionsEnableTheEntitysFundFrameWithTheTemplateDefaults(bool generalFund, string enabled, string disabled, string fundDefaults)
        {
            BaseModelForm model = Model(Start());
            EnterCase(model, generalFund);
            EnterDemographics(model);
            AddRun(model, "Run1");
            var frames = new List<bool>();
            var shown = new List<string>();
            EditRun(model, "Run1", f =>
            {
                FillCosts(f, "1000000");
                Ui.Modal(() => Ui.Click(f, "cmdOptions"), o =>
                {
                    Assert.Equal("Run1: Optional Inputs", o.Text);
                    frames.Add(Ui.Find<GroupBox>(o, enabled).Enabled);
                    frames.Add(Ui.Find<GroupBox>(o, disabled).Enabled);
                    // Reads the five common option boxes, then the fund boxes named before "=" in
                    // each "box=value" pair of fundDefaults.
                    foreach (string box in "txtCOInput_0 txtCOInput_1 txtCOInput_2 txtCOInput_3 txtCOInput_4".Split(' ').Concat(fundDefaults.Split(';').Select(d => d.Split('=')[0])))
                        shown.Add(box + "=" + Ui.Find<MaskedTextBox>(o, box).Text);
                    Ui.Click(o, "cmdOK");
                });
                // Unchanged options do not close the run form, so OK is pressed here; in
                // CaseWithTwoRuns, a changed option closes it instead.
                Ui.Click(f, "cmdOK");
            });
            // The entity's own fund frame is enabled, and the other fund's frame is disabled.
            Assert.Equal(new[] { true, false }, frames);
            // The 20, 10 and 0.05 defaults match the terms and rate that Payment is given for Run1
            // and for the third cost in the calculate test.
            Assert.Equal(("txtCOInput_0=20;txtCOInput_1=10;txtCOInput_2=5;txtCOInput_3=0.05;txtCOInput_4=0.05;" + fundDefaults).Split(';'), shown);
        }

        [Fact]
        public void CancelledOptionsLeaveTheRunFormOpen()
        {
            BaseModelForm model = CaseWithTwoRuns();
            EditRun(model, "Run2", f =>
            {
                Ui.Modal(() => Ui.Click(f, "cmdOptions"), o => Ui.Click(o, "cmdCancel"));
                // Cancelling the options must leave the run form showing; this test's own Cancel
                // then closes it.
                Assert.True(f.Visible);
                Ui.Click(f, "cmdCancel");
            });
        }

        [Fact]
        public void CalculateShowsEachRunsResultsFromTheTemplatesFormulas()
        {
            BaseModelForm model = CaseWithTwoRuns();
            Ui.Modal(() => Ui.Click(model, "cmdRun"), f =>
            {
                Assert.Equal("Springfield & Co: Municipal Ability to Pay Analysis", f.Text);
                WorkbookView view = Ui.Find<WorkbookView>(f, "ssOutput");
                var cells = view.ActiveWorksheet.Cells;
                // The "&" in the municipality name appears as "&&", a literal ampersand in a
                // footer, while "&D" is the date code.
                Assert.Equal("Municipality = Springfield && Co; Analyst = Pat, Region 5; &D", view.ActiveWorksheet.PageSetup.LeftFooter);
                Assert.Equal(new object[] { "Run", "Run1", "Run2" }, new[] { cells["A1"].Value, cells["B1"].Value, cells["C1"].Value });
                Assert.Equal("Annual Payment on Compliance Bond", cells["A9"].Value);
                // Precision 6 compares to six decimal places. C9 is Run2's 30,000,000 at the
                // raised 6% rate over 20 years, and C10 is the 300,000 third cost over 10 years.
                Assert.Equal(Payment(0.05, 20, 1000000), (double)cells["B9"].Value, 6);
                Assert.Equal(Payment(0.06, 20, 30000000), (double)cells["C9"].Value, 6);
                Assert.Equal(Payment(0.06, 10, 300000), (double)cells["C10"].Value, 6);

                // 11000 people at 2.5 a household, each able to pay 1% of $60,000, less a 5% balance.
                double capacity = 0.01 * 60000 * 11000 / 2.5 / 1.05;
                // Worked: 11000 ÷ 2.5 = 4400 households, × 600 each = 2,640,000, ÷ 1.05 ≈
                // 2,514,285.71.
                Assert.Equal("Annual Capacity", cells["A15"].Value);
                Assert.Equal(capacity, (double)cells["B15"].Value, 6);
                // Run1 has no shortfall and is marked "Yes".
                Assert.Equal(new object[] { 0.0, "Yes" }, new[] { cells["B19"].Value, cells["B20"].Value });
                Assert.Equal(capacity, (double)cells["C16"].Value, 6);
                // Run2's shortfall in C19 is C12 less the capacity in C16, and C20 marks it "No".
                Assert.Equal((double)cells["C12"].Value - capacity, (double)cells["C19"].Value, 6);
                Assert.Equal("No", cells["C20"].Value);
                f.Close();
            });
        }

        [Fact]
        public void PrintSummaryAndDetailOpenThePreview()
        {
            BaseModelForm model = CaseWithTwoRuns();
            int summary = 0, detail = 0;
            Ui.Modal(() => Ui.Click(model, "cmdRun"), f =>
            {
                // Each print button opens a preview; its page count is read, and then it is closed
                // before the next button.
                Ui.Modal(() => Ui.Click(f, "cmdPrintSummary"), p => { summary = PreviewPages(p); p.Close(); });
                Ui.Modal(() => Ui.Click(f, "cmdPrintDetail"), p => { detail = PreviewPages(p); p.Close(); });
                f.Close();
            });
            Assert.True(summary >= 1);
            Assert.True(detail >= 2, "one detail page per run");
        }

        [Fact]
        public void DataRequestFormShipsBesideTheExeAndIsOnTheFileMenu()
        {
            frmMain main = Start();
            // Reads the private menu field through reflection. Its text keeps the "&" that
            // underlines the access key.
            var item = (ToolStripMenuItem)typeof(frmMain).GetField("mnuPrintForm1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
            Assert.True(item.Available);
            Assert.Equal("&Print Data Request Form", item.Text);
            Assert.True(File.Exists(Path.Combine(Template.Folder, "MUNIPAY_FDRF.pdf")));
            // A PDF file begins with the "%PDF" header, so the check shows the file is a PDF and
            // not just present.
            Assert.StartsWith("%PDF", File.ReadAllText(Path.Combine(Template.Folder, "MUNIPAY_FDRF.pdf")));
        }
    }
}
