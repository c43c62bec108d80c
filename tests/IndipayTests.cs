/*
 * End-to-end tests of the INDIPAY program driven through its windows, plus direct checks of how
 * saved values load into the spreadsheet and come back out of the grid forms. Start builds the
 * main window the way Program.Main does, and Model, Show, _file and _messages are inherited from
 * ProgramTests. Each dialog is driven through Ui.Modal, which runs the action that opens it and
 * then hands the opened forms, in turn, to the callbacks that follow. Grid, Cell, TypeCell and
 * Output read and write the SpreadsheetGear views of the input and output windows. CaseTree builds
 * a case tree directly for the tests that never open a window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ixdezo.Common;
using Ixdezo.Indipay;
using SpreadsheetGear.Windows.Forms;
using Xunit;

namespace Ixdezo.Tests
{
    public class IndipayTests : ProgramTests
    {

        public IndipayTests() : base("INDIPAY", "ind") { }

        /// <summary>Starts the program as Program.Main does.</summary>
        private frmMain Start(string file = null)
        {
            // Util.Init takes the arguments Main would get, where a single file path opens that
            // case, and returns the command line the main window is built with. Web updates are
            // switched off, and both print handlers are wired the way Main wires them.
            string commandLine = Util.Init(file == null ? new string[0] : new[] { file }, loadSS: Globals.LoadSS, getFooter: Globals.GetFooter);
            var main = new frmMain(commandLine, "ind", typeof(frmModel)) { WebUpdateEnabled = false };
            main.PrintDataRequestFormHandler1 = Program.PrintDataRequestForm1;
            main.PrintDataRequestFormHandler2 = Program.PrintDataRequestForm2;
            return Show(main);
        }

        /// <summary>
        /// Fills every case field the data screens require; a missing tax year is reported as
        /// Required when a data screen is opened. The tax years count back from the tax year, so
        /// three gives rows for the tax year and the two years before it.
        /// </summary>
        private static void EnterCase(BaseModelForm model, string state = "VA", string taxYears = "3")
        {
            Ui.Type(model, "txtName", "Doe");
            Ui.Type(model, "txtAnalyst", "Pat");
            Ui.Type(model, "cboRegion", "Region 3");
            Ui.Type(model, "txtAddress", "1 Main St");
            Ui.Type(model, "txtCity", "Springfield");
            Ui.Choose(model, "cboState", state);
            Ui.Type(model, "txtZipCode", "22150");
            Ui.Type(model, "txtCounty", "Fairfax");
            Ui.Type(model, "txtHousehold", "3");
            Ui.Type(model, "txtTaxYear", "2019");
            Ui.Type(model, "txtTaxYears", taxYears);
        }

        /// <summary>Tax forms: 1040 for 2019, 1040 with a separate spouse 1040 for 2018, 1040 A for 2017.</summary>
        private static void ChooseForms(BaseModelForm model) => Ui.Modal(() => Ui.Click(model, "cmdTaxForm"), f =>
        {
            // Row i of the dialog is the i-th year back from the tax year, and only row 1 gets a
            // separate spouse return.
            string[] forms = { "1040", "1040", "1040 A" };
            for (int i = 0; i < 3; i++) Ui.Choose(f, "cboApplicantForm_" + i, forms[i]);
            // A click sets CheckState, which raises CheckStateChanged under Mono (setting Checked does not).
            Ui.Find<CheckBox>(f, "chkSpouse_1").CheckState = CheckState.Checked;
            Ui.Choose(f, "cboSpouseForm_1", "1040");
            Ui.Click(f, "cmdOK");
        });

        private static WorkbookView Grid(Form f) => Ui.Find<WorkbookView>(f, "ssInput");

        /// <summary>
        /// Uses the zero-based row and column of the active sheet. A typed number reads back as a
        /// double and a ticked check box as true.
        /// </summary>
        private static object Cell(Form f, int row, int col) => Grid(f).ActiveWorksheet.Cells[row, col].Value;

        private static void TypeCell(Form f, int row, int col, string text)
        {
            // The click makes the cell active before typing. The assertion fails the test if the
            // typed text was not taken.
            Grid(f).ClickCell(row, col);
            Assert.True(Grid(f).TypeIntoActiveCell(text));
        }

        /// <summary>The value beside a label in an output window's grid (column 1 = the first run).</summary>
        private static object Output(Form f, string label, int col = 1)
        {
            var cells = Ui.Find<WorkbookView>(f, "ssOutput").ActiveWorksheet.Cells;
            // Only the first 40 rows of column 0 are searched, and the label must match exactly;
            // any other case throws.
            for (int r = 0; r < 40; r++)
                if (cells[r, 0].Value as string == label) return cells[r, col].Value;
            throw new Exception("No row " + label);
        }

        private static int PreviewPages(Form preview)
        {
            // The page count is a private field read by reflection. It is polled every 100 ms for
            // up to 50 tries, about five seconds, and may still be 0 when returned.
            FieldInfo pages = preview.GetType().GetField("_pageCount", BindingFlags.NonPublic | BindingFlags.Instance);
            for (int i = 0; i < 50 && (int)pages.GetValue(preview) == 0; i++) Ui.Wait(100);
            return (int)pages.GetValue(preview);
        }

        /// <summary>PRINT SUMMARY on an output window opens the preview with pages.</summary>
        private static void PrintSummary(Form output) =>
            Ui.Modal(() => Ui.Click(output, "cmdPrintSummary"), p => { Assert.True(PreviewPages(p) >= 1); p.Close(); });

        private static void AddRun(BaseModelForm model, string run, string penalty)
        {
            // A new run is added by name and then opened for editing straight away to set its
            // penalty.
            Ui.Type(model, "txtRun", run);
            Ui.Click(model, "cmdAdd");
            EditRun(model, run, f => { Ui.Type(f, "txtPenalty", penalty); Ui.Click(f, "cmdOK"); });
        }

        private static void EditRun(BaseModelForm model, string run, params Action<Form>[] dialogs)
        {
            ListBox list = Ui.Find<ListBox>(model, "lstRuns");
            // The run is selected by its text before Edit is clicked, and each callback in dialogs
            // handles the next modal form that opens.
            Ui.ClickItem(list, list.Items.IndexOf(run));
            Ui.Modal(() => Ui.Click(model, "cmdEdit"), dialogs);
        }

        // One cell of each grid: its button, view row and column, and the text typed there.
        private static readonly (string Button, int Row, int Col, string Text)[] GridCells =
        {
            ("cmdPhase1", 2, 1, "50000"), ("cmdPhase2Tax", 2, 1, "52000"), ("cmdPhase2Income", 4, 1, "3000"),
            ("cmdPhase2Expenses", 2, 1, "900"), ("cmdPhase2NetWorth", 1, 0, "House"), ("cmdPhase2AdditionalInfo", 1, 2, "Aunt's estate"),
        };

        [Fact]
        public void CaseIsSavedAndReopensWithItsTaxFormsGridsAndRuns()
        {
            frmMain main = Start();
            BaseModelForm model = Model(main);
            EnterCase(model);
            ChooseForms(model);
            // Every grid gets one typed cell, confirmed with OK, so the reopened case below can
            // check each one.
            foreach (var g in GridCells)
                Ui.Modal(() => Ui.Click(model, g.Button), f => { TypeCell(f, g.Row, g.Col, g.Text); Ui.Click(f, "cmdOK"); });
            AddRun(model, "Run1", "25000");

            // The menu handler is called directly, and Ui.ChooseFile answers the file dialog with
            // the test's file.
            Ui.Modal(() => main.mnuSaveAs_Click(null, null), Ui.ChooseFile(_file));
            model.Close();
            // Both windows are gone before the case is reopened from the saved file, so everything
            // checked after this comes from disk.
            main.Dispose();

            BaseModelForm reopened = Model(Start(_file));
            Assert.Equal("Doe", Ui.Find<TextBox>(reopened, "txtName").Text);
            Assert.Equal(new[] { "Run1" }, Ui.Find<ListBox>(reopened, "lstRuns").Items.Cast<string>());
            Ui.Modal(() => Ui.Click(reopened, "cmdTaxForm"), f =>
            {
                Assert.Equal("1040 A", Ui.Find<ComboBox>(f, "cboApplicantForm_2").SelectedItem);
                Assert.True(Ui.Find<CheckBox>(f, "chkSpouse_1").Checked);
                Ui.Click(f, "cmdCancel");
            });
            foreach (var g in GridCells)
                Ui.Modal(() => Ui.Click(reopened, g.Button), f =>
                {
                    Assert.Equal(g.Text, Convert.ToString(Cell(f, g.Row, g.Col)));
                    Ui.Click(f, "cmdCancel");
                });
            // IsDirty is non-public and is read by reflection; a reopened case must not count as
            // changed.
            Assert.False(reopened.GetType().GetProperty("IsDirty", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(reopened) is true);
        }

        [Fact]
        public void TaxFormSelectionOffersTheFormsOfEachYear()
        {
            BaseModelForm model = Model(Start());
            EnterCase(model);
            string[] Items(Form f, string name) => Ui.Find<ComboBox>(f, name).Items.Cast<string>().ToArray();
            // A message box raised along with this dialog is answered Yes and recorded in
            // _messages.
            Ui.Modal(() => Ui.Click(model, "cmdTaxForm"), f =>
            {
                Assert.Equal("Doe: Tax Form Selection", f.Text);
                // With three tax years, only three year rows are filled and the fourth row's form
                // box is disabled. The offered forms depend on the year: the two later rows offer
                // only 1040, and the earliest offers three forms.
                Assert.Equal(new[] { "2019", "2018", "2017", "", "" }, Enumerable.Range(0, 5).Select(i => Ui.Find<MaskedTextBox>(f, "txtYear_" + i).Text));
                Assert.False(Ui.Find<ComboBox>(f, "cboApplicantForm_3").Enabled);
                Assert.Equal(new[] { "1040" }, Items(f, "cboApplicantForm_0"));
                Assert.Equal(new[] { "1040" }, Items(f, "cboApplicantForm_1"));
                Assert.Equal(new[] { "1040", "1040 A", "1040 EZ" }, Items(f, "cboApplicantForm_2"));
                Assert.False(Ui.Find<ComboBox>(f, "cboSpouseForm_2").Enabled);

                // Ticking the spouse box on that row drops 1040 EZ and enables the spouse form;
                // unticking restores both.
                Ui.Find<CheckBox>(f, "chkSpouse_2").CheckState = CheckState.Checked;
                Assert.Equal(new[] { "1040", "1040 A" }, Items(f, "cboApplicantForm_2"));
                Assert.True(Ui.Find<ComboBox>(f, "cboSpouseForm_2").Enabled);
                Ui.Find<CheckBox>(f, "chkSpouse_2").CheckState = CheckState.Unchecked;
                Assert.Equal(new[] { "1040", "1040 A", "1040 EZ" }, Items(f, "cboApplicantForm_2"));
                Ui.Click(f, "cmdCancel");
            }, Ui.Answer(_messages, DialogResult.Yes));

            // With the state set to PR, both the applicant and the spouse are offered only the
            // Short and Long forms.
            Ui.Choose(model, "cboState", "PR");
            Ui.Modal(() => Ui.Click(model, "cmdTaxForm"), f =>
            {
                Assert.Equal(new[] { "Short", "Long" }, Items(f, "cboApplicantForm_2"));
                Assert.Equal(new[] { "Short", "Long" }, Items(f, "cboSpouseForm_0"));
                Ui.Click(f, "cmdCancel");
            });
        }

        [Fact]
        public void ChosenFormsAreKeptAndLockTheirRowsAndPuertoRicoFilesTheLongForm()
        {
            BaseModelForm model = Model(Start());
            EnterCase(model, "PR", "2");
            Ui.Modal(() => Ui.Click(model, "cmdTaxForm"), f =>
            {
                // From 2013 on Puerto Rico's form is the long one; the spouse's follows the box.
                Assert.Equal("Long", Ui.Find<ComboBox>(f, "cboApplicantForm_0").SelectedItem);
                // The applicant's form is already filled in, and its box cannot be changed.
                Assert.False(Ui.Find<ComboBox>(f, "cboApplicantForm_0").Enabled);
                Ui.Find<CheckBox>(f, "chkSpouse_1").CheckState = CheckState.Checked;
                Assert.Equal("Long", Ui.Find<ComboBox>(f, "cboSpouseForm_1").SelectedItem);
                Ui.Click(f, "cmdOK");
            });
            Ui.Modal(() => Ui.Click(model, "cmdTaxForm"), f =>
            {
                // Once confirmed, the spouse's form is kept and the spouse box is disabled, so
                // that row can no longer be switched.
                Assert.Equal("Long", Ui.Find<ComboBox>(f, "cboSpouseForm_1").SelectedItem);
                Assert.False(Ui.Find<CheckBox>(f, "chkSpouse_1").Enabled);
                Ui.Click(f, "cmdCancel");
            });

            // With one year fewer, the forms of the year left out are dropped.
            Ui.Type(model, "txtTaxYears", "1");
            Ui.Modal(() => Ui.Click(model, "cmdTaxForm"), f => Ui.Click(f, "cmdOK"));
            Ui.Type(model, "txtTaxYears", "2");
            Ui.Modal(() => Ui.Click(model, "cmdTaxForm"), f =>
            {
                // After shrinking to one year and confirming, the second year comes back with its
                // spouse box clear and enabled.
                Assert.False(Ui.Find<CheckBox>(f, "chkSpouse_1").Checked);
                Assert.True(Ui.Find<CheckBox>(f, "chkSpouse_1").Enabled);
                Ui.Click(f, "cmdCancel");
            });
        }

        [Fact]
        public void TaxGridsLockYearsWithoutFormsShowLineReferencesKeepValuesAndPrint()
        {
            BaseModelForm model = Model(Start());
            EnterCase(model);
            ChooseForms(model);
            // The Phase 1 and Phase 2 tax grids share one layout. Each entry names the grid's
            // button, the row of the check box printed as itemized deductions, and the summary
            // title.
            foreach (var (button, checkRow, title) in new[] { ("cmdPhase1", 10, "Doe: Phase 1 Data Summary"), ("cmdPhase2Tax", 13, "Doe: Phase 2 Tax Return Summary") })
            {
                Ui.Modal(() => Ui.Click(model, button), f =>
                {
                    // Columns 1 to 5 are the applicant's years from the tax year back, and 6 to 10
                    // are the spouse's. So only the three applicant years and spouse column 7, the
                    // second year, are open.
                    var cells = Grid(f).ActiveWorksheet.Cells;
                    // Applicant 2019..2017 and the spouse's 2018 have forms; 2016, 2015 and the other spouse years not.
                    Assert.Equal(new[] { false, false, false, true, true, true, false, true, true, true },
                                 Enumerable.Range(1, 10).Select(c => cells[2, c].Locked));
                    // The line reference follows the clicked cell's column: the first year is a
                    // 1040 and the third a 1040 A, while a locked column shows no reference.
                    Grid(f).ClickCell(2, 1);
                    Assert.Equal("Form 1040, line 1", Ui.Find<TextBox>(f, "txtLineRef").Text);
                    Grid(f).ClickCell(2, 3);
                    Assert.Equal("Form 1040 A, line 7", Ui.Find<TextBox>(f, "txtLineRef").Text);
                    Grid(f).ClickCell(2, 4);
                    Assert.Equal("", Ui.Find<TextBox>(f, "txtLineRef").Text);
                    TypeCell(f, 2, 1, "50000");
                    // Column 7 is the spouse's second year, which prints in output column 2.
                    TypeCell(f, 2, 7, "20000");
                    // A click on the check row ticks it; the tick reads back as true and prints as
                    // Yes.
                    Grid(f).ClickCell(checkRow, 1);
                    Ui.Click(f, "cmdOK");
                });
                Ui.Modal(() => Ui.Click(model, button), f =>
                {
                    Assert.Equal(50000.0, Cell(f, 2, 1));
                    Assert.Equal(true, Cell(f, checkRow, 1));
                    Ui.Modal(() => Ui.Click(f, "cmdPrint"), o =>
                    {
                        Assert.Equal(title, o.Text);
                        Assert.Equal(50000.0, Output(o, "Wages, salaries, tips"));
                        Assert.Equal(20000.0, Output(o, "Wages, salaries, tips", 2));
                        Assert.Equal("Yes", Output(o, "Itemized deductions (Schedule A)?"));
                        PrintSummary(o);
                        o.Close();
                    });
                    Ui.Click(f, "cmdOK");
                });
            }
        }

        [Fact]
        public void TaxYearTypedAsMoneyIsRefused()
        {
            // The tax forms read the year with int.Parse.
            BaseModelForm model = Model(Start());
            Ui.Type(model, "txtTaxYear", "$2,019");
            Assert.Equal("Must be a whole number.", Ui.Error(model, "txtTaxYear"));
        }

        [Fact]
        public void DataScreensNeedTheCaseFieldsAndLeaveItsChangesToSave()
        {
            BaseModelForm model = Model(Start());
            Ui.Type(model, "txtName", "Doe");
            // With only the name entered, the screen does not open and the empty tax year is
            // marked Required.
            Ui.Modal(() => Ui.Click(model, "cmdPhase2Income"));
            Assert.Equal("Required", Ui.Error(model, "txtTaxYear"));

            EnterCase(model);
            // Cancelling a grid saves nothing, so closing the case still asks to save. The answer
            // is No, and the prompt is the only message recorded.
            Ui.Modal(() => Ui.Click(model, "cmdPhase1"), f => Ui.Click(f, "cmdCancel"));
            Ui.Modal(() => model.Close(), Ui.Answer(_messages, DialogResult.No));
            Assert.Equal(new[] { "Do you want to save changes you made to Case1?" }, _messages);
        }

        [Fact]
        public void DataGridsTakeNumbersCheckBoxesAndChoicesKeepThemAndPrint()
        {
            BaseModelForm model = Model(Start());
            EnterCase(model);
            Ui.Modal(() => Ui.Click(model, "cmdPhase2Income"), f =>
            {
                // Members 3 to 6 start collapsed.
                var cells = Grid(f).ActiveWorksheet.Cells;
                Assert.Equal(new[] { 0.0, 0.0, 0.0, 0.0 }, Enumerable.Range(3, 4).Select(c => cells[0, c].ColumnWidth));
                // More widens the four collapsed member columns.
                Ui.Click(f, "cmdMore");
                Assert.All(Enumerable.Range(3, 4), c => Assert.True(cells[0, c].ColumnWidth > 0));
                TypeCell(f, 1, 1, "Ann");
                // PickDropDownItem takes a row, a column and an item index. The grid keeps the
                // index, 3, while the summary prints the item's text.
                Grid(f).PickDropDownItem(2, 1, 3);
                TypeCell(f, 4, 1, "3000");
                Grid(f).PickDropDownItem(5, 1, 3);
                // A value in member 3's column keeps that column open when the grid reopens, while
                // column 4 collapses again.
                TypeCell(f, 4, 3, "500");
                Ui.Click(f, "cmdOK");
            });
            Ui.Modal(() => Ui.Click(model, "cmdPhase2Expenses"), f => { TypeCell(f, 2, 1, "1200"); Grid(f).PickDropDownItem(2, 2, 3); Ui.Click(f, "cmdOK"); });
            Ui.Modal(() => Ui.Click(model, "cmdPhase2NetWorth"), f =>
            {
                TypeCell(f, 1, 0, "House");
                TypeCell(f, 1, 1, "250000");
                TypeCell(f, 1, 2, "100000");
                // For net worth, the value 250,000 less 100,000 prints as 150,000 in column 3, and
                // the ticked box in column 4 prints as Yes.
                Grid(f).ClickCell(1, 4);
                Ui.Click(f, "cmdOK");
            });
            Ui.Modal(() => Ui.Click(model, "cmdPhase2AdditionalInfo"), f => { Grid(f).ClickCell(1, 1); TypeCell(f, 1, 2, "Aunt's estate"); Ui.Click(f, "cmdOK"); });

            // Reopened, each grid shows what was entered (a drop-down its item, a check box its tick) and prints its summary.
            void Reopen(string button, Action<Form> check, string title, string label, params (int Col, object Value)[] printed) =>
                Ui.Modal(() => Ui.Click(model, button), f =>
                {
                    check(f);
                    Ui.Modal(() => Ui.Click(f, "cmdPrint"), o =>
                    {
                        Assert.Equal("Doe: " + title, o.Text);
                        foreach (var p in printed) Assert.Equal(p.Value, Output(o, label, p.Col));
                        PrintSummary(o);
                        o.Close();
                    });
                    Ui.Click(f, "cmdOK");
                });
            Reopen("cmdPhase2Income", f =>
            {
                Assert.Equal(new object[] { "Ann", 3.0, 3000.0, 3.0 }, new[] { 1, 2, 4, 5 }.Select(r => Cell(f, r, 1)));
                Assert.True(Grid(f).ActiveWorksheet.Cells[0, 3].ColumnWidth > 0);
                Assert.Equal(0.0, Grid(f).ActiveWorksheet.Cells[0, 4].ColumnWidth);
                // F3 opens the cell dialog, labelled with the row and column headers.
                Grid(f).ClickCell(4, 1);
                // F3 is sent by invoking the protected OnKeyDown on the grid form itself. The cell
                // dialog it opens is labelled with the row and column headers, and its single text
                // box writes 4,000 back into the active cell.
                Ui.Modal(() => typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { new KeyEventArgs(Keys.F3) }), c =>
                {
                    Assert.Equal(new[] { "", "Wages and salaries (gross)", "Applicant" }, c.Controls.OfType<Label>().Select(l => l.Text));
                    c.Controls.OfType<TextBox>().Single().Text = "4000";
                    Ui.Click(c, "cmdOK");
                });
                Assert.Equal(4000.0, Cell(f, 4, 1));
            }, "Phase 2 Household Income Summary", "Sex", (1, "Female"));
            // The expense row's 1,200 a month prints as Monthly, and over twelve months as 14,400
            // a year, 1,200 × 12.
            Reopen("cmdPhase2Expenses", f => Assert.Equal(3.0, Cell(f, 2, 2)), "Phase 2 Living Expenses Summary", "Housing (rent or mortgage)", (2, "Monthly"), (3, 14400.0));
            Reopen("cmdPhase2NetWorth", f => Assert.Equal(true, Cell(f, 1, 4)), "Phase 2 Net Worth Summary", "House", (3, 150000.0), (4, "Yes"));
            Reopen("cmdPhase2AdditionalInfo", f => Assert.Equal(true, Cell(f, 1, 1)), "Phase 2 Additional Information Summary",
                   "Transferred any assets in the last 3 years?", (1, "Yes"), (2, "Aunt's estate"));
        }

        [Fact]
        public void RunFormKeepsThePenaltyAndOptionsShowTheDefaults()
        {
            BaseModelForm model = Model(Start());
            EnterCase(model);
            AddRun(model, "Run1", "25000");
            MaskedTextBox Box(Form f, int i) => Ui.Find<MaskedTextBox>(f, "txtInput_" + i);
            EditRun(model, "Run1", f =>
            {
                Assert.Equal("Doe: Run1", f.Text);
                // The penalty is shown as currency, so it is parsed with the currency style.
                Assert.Equal(25000m, decimal.Parse(Ui.Find<MaskedTextBox>(f, "txtPenalty").Text, System.Globalization.NumberStyles.Currency));
                Ui.Modal(() => Ui.Click(f, "cmdOptions"), o =>
                {
                    Assert.Equal("Run1: Optional Inputs", o.Text);
                    // The seven optional inputs open on their defaults. The seventh is empty and
                    // disabled while the case is not retired, and the fourth accepts only 1 to 5.
                    // A message box raised with the options is answered Yes.
                    Assert.Equal(new[] { "0.07", "0.025", "0.5", "5", "0.1", "0.2", "" }, Enumerable.Range(0, 7).Select(i => Box(o, i).Text));
                    Assert.False(Box(o, 6).Enabled);
                    Ui.Type(o, "txtInput_3", "10");
                    Assert.Equal("Must be from 1 to 5.", Ui.Error(o, "txtInput_3"));
                    Ui.Click(o, "cmdCancel");
                }, Ui.Answer(_messages, DialogResult.Yes));
                Ui.Click(f, "cmdCancel");
            });

            // A retired case gets the retiree field and up to 50 years; the run form closes once its run has options.
            Ui.Find<CheckBox>(model, "chkRetired").CheckState = CheckState.Checked;
            // Only the options handler is passed, because OK on the options closes the run form as
            // well.
            EditRun(model, "Run1", f => Ui.Modal(() => Ui.Click(f, "cmdOptions"), o =>
            {
                Assert.True(Box(o, 6).Enabled);
                Assert.Equal("0.03", Box(o, 6).Text);
                Ui.Type(o, "txtInput_3", "30");
                Assert.Equal("", Ui.Error(o, "txtInput_3"));
                Ui.Click(o, "cmdOK");
            }));
            // Cancelled, the options leave the run form open.
            EditRun(model, "Run1", f =>
            {
                Ui.Modal(() => Ui.Click(f, "cmdOptions"), o =>
                {
                    // The options saved above come back: the first default and the 30 years.
                    Assert.Equal(new[] { "0.07", "30" }, new[] { Box(o, 0).Text, Box(o, 3).Text });
                    Ui.Click(o, "cmdCancel");
                });
                Assert.True(f.Visible);
                Ui.Click(f, "cmdCancel");
            });
        }

        [Fact]
        public void CalculateShowsThePhase1AnalysisOfEachRunAndMoreThePhase2Analysis()
        {
            BaseModelForm model = Model(Start());
            // There is one tax year, so only row 0 needs a form.
            EnterCase(model, taxYears: "1");
            Ui.Modal(() => Ui.Click(model, "cmdTaxForm"), f => { Ui.Choose(f, "cboApplicantForm_0", "1040"); Ui.Click(f, "cmdOK"); });
            // Phase 1 takes 80,000 in row 2 and 10,000 in row 9, and the analysis shows 70,000
            // after tax. The Phase 2 wages appear only in the Phase 2 analysis.
            Ui.Modal(() => Ui.Click(model, "cmdPhase1"), f => { TypeCell(f, 2, 1, "80000"); TypeCell(f, 9, 1, "10000"); Ui.Click(f, "cmdOK"); });
            Ui.Modal(() => Ui.Click(model, "cmdPhase2Income"), f => { TypeCell(f, 4, 1, "90000"); Ui.Click(f, "cmdOK"); });
            AddRun(model, "Low", "10000");
            AddRun(model, "More", "900000");
            ListBox list = Ui.Find<ListBox>(model, "lstRuns");
            Ui.ClickItem(list, 0);
            // Both runs are selected, so the analysis shows one column for each.
            list.SetSelected(1, true);

            // After-tax income 70,000 less the allowance for 3 of 24,000, over 5 years at 7% growing 2.5%, less 10%.
            double q = 1.025 / 1.07, ability = 46000 * q * (1 - Math.Pow(q, 5)) / (1 - q) * 0.9;
            // q is about 0.958, so q + q² + … + q⁵ is about 4.403. Then 46,000 × 4.403 × 0.9 gives
            // an ability to pay of about 182,300, which covers the 10,000 penalty but not 900,000.
            Ui.Modal(() => Ui.Click(model, "cmdRun"), o =>
            {
                Assert.Equal("Doe: Phase 1 Analysis", o.Text);
                Assert.Equal(new object[] { "Low", "More" }, new[] { Output(o, "Run", 1), Output(o, "Run", 2) });
                Assert.Equal(70000.0, Output(o, "Weighted-Average After-Tax Income"));
                Assert.Equal(24000.0, Output(o, "Living Expense Allowance (household of 3)"));
                // Compared to six decimal places.
                Assert.Equal(ability, (double)Output(o, "Ability to Pay"), 6);
                Assert.Equal(ability - 900000, (double)Output(o, "Ability to Pay Less Penalty", 2), 6);
                Assert.Equal(new object[] { "Yes", "No" }, new[] { Output(o, "Can Pay the Penalty?", 1), Output(o, "Can Pay the Penalty?", 2) });
                PrintSummary(o);
                // The detail print must run to at least three pages.
                Ui.Modal(() => Ui.Click(o, "cmdPrintDetail"), p => { Assert.True(PreviewPages(p) >= 3); p.Close(); });
                Ui.Modal(() => Ui.Click(o, "cmdMore"), m =>
                {
                    Assert.Equal("Doe: Phase 2 Analysis", m.Text);
                    // Output column 2 of the Phase 2 analysis shows the 90,000 typed as wages.
                    Assert.Equal(90000.0, Output(m, "Annual Household Income", 2));
                    PrintSummary(m);
                    m.Close();
                });
                o.Close();
            });
        }

        [Fact]
        public void DataRequestFormsHandTheOpenerTheirPdfsFromBesideTheExe()
        {
            frmMain main = Start();
            foreach (string menu in new[] { "mnuPrintForm1", "mnuPrintForm2" })
                Assert.True(((ToolStripMenuItem)typeof(frmMain).GetField(menu, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main)).Available);
            // Both data-request menu items must be available, and both PDFs must be in
            // Template.Folder. A click may still fail because no opener exists, but never with
            // native error 2.
            Assert.All(new[] { "INDIPAY_FDRF.pdf", "INDIPAY_FDRF_Spanish.pdf" }, pdf => Assert.True(File.Exists(Path.Combine(Template.Folder, pdf))));
            // The opener is the host's: where there is none (Mono here refuses a document it cannot run with "Access
            // denied"), a missing file would still be told apart as "not found" (2).
            foreach (EventHandler click in new EventHandler[] { main.mnuPrintForm1_Click, main.mnuPrintForm2_Click })
                Assert.False(Record.Exception(() => click(null, null)) is System.ComponentModel.Win32Exception e && e.NativeErrorCode == 2);
        }

        /// <summary>A case of 2019 and 2018 with a separate spouse return for 2019.</summary>
        private static IniTree CaseTree(params (Section Parent, Section Section, string Key, string Value)[] values)
        {
            // Builds, without any window, the sections a saved case holds. Case, tax form and
            // Phase 1 are plain sections; runs and Phase 2 are vectors, with the five Phase 2
            // grids under Phase 2. Each value tuple is set in its section, directly under the root
            // when Parent is null. Util.Init runs last with no arguments, as Start would run it.
            var colMain = new IniTree(true);
            foreach (Section s in new[] { Constants.CASE_SEC, Globals.TAX_FORM_SEC, Globals.PHASE1_SEC }) colMain.Add(s, new IniTree());
            colMain.Add(Constants.RUNS_SEC, new IniTree(true));
            colMain.Add(Globals.PHASE2_SEC, new IniTree(true));
            foreach (Section s in new[] { Globals.PHASE2_TAX_SEC, Globals.PHASE2_INCOME_SEC, Globals.PHASE2_EXPENSES_SEC, Globals.PHASE2_NET_WORTH_SEC, Globals.PHASE2_ADDITIONAL_INFO_SEC })
                colMain[Globals.PHASE2_SEC].Add(s, new IniTree());
            foreach (var (k, v) in new[] { ("Name", "Doe"), ("TaxYear", "2019"), ("TaxYears", "2") }) colMain[Constants.CASE_SEC].SetValue(k, v);
            foreach (var (k, v) in new[] { ("ApplicantForm_2019", "1040"), ("ApplicantForm_2018", "1040"), ("Spouse_2019", "1"), ("SpouseForm_2019", "1040") })
                colMain[Globals.TAX_FORM_SEC].SetValue(k, v);
            foreach (var v in values) (v.Parent == null ? colMain : colMain[v.Parent])[v.Section].SetValue(v.Key, v.Value);
            Util.Init(new string[0], loadSS: Globals.LoadSS, getFooter: Globals.GetFooter);
            return colMain;
        }

        [Fact]
        public void OnlyTheTaxYearsInTheSpanAreLoaded()
        {
            IniTree colMain = CaseTree(
                (null, Globals.PHASE1_SEC, "Applicant_1_2019", "100"), (null, Globals.PHASE1_SEC, "Applicant_1_2018", "200"),
                (null, Globals.PHASE1_SEC, "Applicant_1_2017", "300"), (null, Globals.PHASE1_SEC, "Spouse_2_2019", "400"),
                (Globals.PHASE2_SEC, Globals.PHASE2_TAX_SEC, "Applicant_3_2020", "500"), (Globals.PHASE2_SEC, Globals.PHASE2_TAX_SEC, "Spouse_3_2018", "600"));
            // Keys read Applicant or Spouse, then the grid row, then the year. In PH1, grid row 1
            // lands in sheet row 3 and row 2 in row 4. The applicant's tax year is column B and
            // one year back is C, while the spouse's tax year is G. In PH2Tax, row 3 is sheet row
            // 5 and the spouse's second year is H. The case sheet lists five years back from the
            // tax year even though TaxYears is 2.
            Spreadsheet.LoadSS(colMain, "");
            Spreadsheet s = Spreadsheet.Instance;
            Assert.Equal(new[] { "2019", "2018", "2017", "2016", "2015" }, Enumerable.Range(11, 5).Select(r => s["Case", "B" + r]));
            Assert.Equal(new[] { "100", "200", "400", "600" }, new[] { s["PH1", "B3"], s["PH1", "C3"], s["PH1", "G4"], s["PH2Tax", "H5"] });
            // A year outside the two-year span is skipped rather than written.
            Assert.Null(s.GetRange("PH1", "D3").Value);
            // 2017 would land in D3 and 2020 over the label in A5.
            Assert.Equal("Dividends", s["PH2Tax", "A5"]);
        }

        [Fact]
        public void SavedGridsReloadIntoTheSameCells()
        {
            Section p2 = Globals.PHASE2_SEC;
            IniTree colMain = CaseTree(
                (null, Globals.PHASE1_SEC, "Applicant_1_2019", "50000"), (null, Globals.PHASE1_SEC, "Spouse_8_2019", "3000"), (null, Globals.PHASE1_SEC, "Applicant_9_2018", "1"),
                (p2, Globals.PHASE2_TAX_SEC, "Applicant_11_2018", "6000"), (p2, Globals.PHASE2_TAX_SEC, "Spouse_12_2019", "1"),
                (p2, Globals.PHASE2_INCOME_SEC, "Input_1_1", "Ann"), (p2, Globals.PHASE2_INCOME_SEC, "Input_2_2", "1"), (p2, Globals.PHASE2_INCOME_SEC, "Input_4_3", "500"),
                (p2, Globals.PHASE2_INCOME_SEC, "Input_5_3", "4"), (p2, Globals.PHASE2_EXPENSES_SEC, "Input_1_1", "900"), (p2, Globals.PHASE2_EXPENSES_SEC, "Input_9_2", "1"),
                (p2, Globals.PHASE2_NET_WORTH_SEC, "Input_1_1", "House"), (p2, Globals.PHASE2_NET_WORTH_SEC, "Input_10_4", "250"), (p2, Globals.PHASE2_NET_WORTH_SEC, "Input_1_5", "1"),
                (p2, Globals.PHASE2_ADDITIONAL_INFO_SEC, "Input_7_1", "1"), (p2, Globals.PHASE2_ADDITIONAL_INFO_SEC, "Input_1_2", "Estate"));
            // Saved lists a section's keys in sorted order with their values, so two snapshots
            // match only when every key and value matches.
            string Saved(IniTree col) => string.Join(";", col.Keys.OrderBy(k => k).Select(k => k + "=" + col[k]));
            var grids = new (Func<IniTree, Form> Open, IniTree Parent, Section Section)[]
            {
                (c => new frmPhase1Tax(c), colMain, Globals.PHASE1_SEC), (c => new frmPhase2Tax(c), colMain[p2], Globals.PHASE2_TAX_SEC),
                (c => new frmPhase2Income(c), colMain[p2], Globals.PHASE2_INCOME_SEC), (c => new frmPhase2Expenses(c), colMain[p2], Globals.PHASE2_EXPENSES_SEC),
                (c => new frmPhase2NetWorth(c), colMain[p2], Globals.PHASE2_NET_WORTH_SEC), (c => new frmPhase2AdditionalInfo(c), colMain[p2], Globals.PHASE2_ADDITIONAL_INFO_SEC),
            };
            // Each grid form is opened on the tree and closed with OK without any edits. Its
            // section must then hold exactly what it held before, so loading and saving have to
            // map every key to the same cell and back.
            foreach (var grid in grids)
            {
                string before = Saved(grid.Parent[grid.Section]);
                using (Form form = grid.Open(colMain))
                    Ui.Modal(() => form.ShowDialog(), f => Ui.Click(f, "cmdOK"));
                Assert.Equal(before, Saved(grid.Parent[grid.Section]));
            }
        }
    }
}
