/*
 * Drives the ABEL program's windows from xUnit the way a user would, then checks what the forms,
 * the saved file and the program's spreadsheet hold. Each UI test starts a fresh main window
 * through Start, fills the case header with EnterCase, and opens dialogs inside Ui.Modal with one
 * handler per dialog the click opens. The helpers build on each other: EditRun selects a run and
 * opens it, and FillTaxData and FillNonSuperfund supply the inputs whose expected results the
 * calculation test traces. The last two tests skip the windows and load a hand-built IniTree
 * straight into the spreadsheet with Spreadsheet.LoadSS.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ixdezo.Abel;
using Ixdezo.Common;
using SpreadsheetGear.Windows.Forms;
using Xunit;

namespace Ixdezo.Tests
{
    public class AbelTests : ProgramTests
    {

        /// <summary>
        /// Hands the program name and file extension to the ProgramTests base; Show, Model, _file
        /// and _messages used below are not declared in this class, so they come from that base.
        /// </summary>
        public AbelTests() : base("ABEL", "abl") { }

        /// <summary>Starts the program as Program.Main does, with or without a file on the command line.</summary>
        private frmMain Start(string file = null)
        {
            // An empty array stands for a start with no arguments and a one-element array for a
            // file passed on the command line; the string Util.Init returns becomes the main
            // window's first constructor argument.
            string commandLine = Util.Init(file == null ? new string[0] : new[] { file }, Globals.LoadSS, Globals.GetFooter, true);
            var main = new frmMain(commandLine, Globals.FILE_EXTENSION, typeof(frmModel)) { WebUpdateEnabled = false };
            // Sets the data request print handler the program's startup sets, so the data request
            // test can reach it through mnuPrintForm1_Click.
            main.PrintDataRequestFormHandler1 = Program.PrintDataRequestForm;
            return Show(main);
        }

        /// <summary>
        /// With cboTaxYears "3" and txtTaxYear "2024" the tax data grid gets the year columns 2024,
        /// 2023 and 2022; the state defaults to TX, and the PR and VI tests pass their own.
        /// </summary>
        private static void EnterCase(BaseModelForm model, string state = "TX")
        {
            Ui.Type(model, "txtFirmName", "Acme");
            Ui.Type(model, "txtAddress", "1 Main St");
            Ui.Type(model, "txtCity", "Springfield");
            Ui.Choose(model, "cboState", state);
            Ui.Type(model, "txtZipCode", "01234");
            Ui.Type(model, "cboRegion", "Region 1");
            Ui.Type(model, "txtAnalyst", "Pat");
            Ui.Choose(model, "cboForm", "1120");
            Ui.Choose(model, "cboScale", "Dollars");
            Ui.Choose(model, "cboTaxYears", "3");
            Ui.Type(model, "txtTaxYear", "2024");
        }

        /// <summary>
        /// Input dialogs hold their grid in "ssInput"; result and summary windows pass "ssOutput".
        /// </summary>
        private static WorkbookView Grid(Form f, string name = "ssInput") => Ui.Find<WorkbookView>(f, name);

        /// <summary>
        /// The assertion makes a refused entry fail the test at once; the invalid-input check calls
        /// TypeIntoActiveCell directly because a refusal is expected there.
        /// </summary>
        private static void TypeCell(WorkbookView view, int row, int col, string text)
        {
            view.ClickCell(row, col);
            Assert.True(view.TypeIntoActiveCell(text));
        }

        /// <summary>Taxable income (grid row 6), depreciation (row 3) and cash (row 8) for 2024, 2023, 2022.</summary>
        private static Action<Form> FillTaxData(string button = "cmdOK") => f =>
        {
            WorkbookView view = Grid(f);
            string[] income = { "100000", "80000", "60000" };
            // Column 0 holds the row labels, so c runs 1..3 over the years: c = 1 puts 100000
            // under 2024 and c = 3 puts 60000 under 2022, each with 20000 of depreciation.
            for (int c = 1; c <= 3; c++)
            {
                TypeCell(view, 6, c, income[c - 1]);
                TypeCell(view, 3, c, "20000");
            }
            TypeCell(view, 8, 1, "50000");
            // The closing button is a parameter so a caller can close the grid another way; every
            // caller here keeps cmdOK.
            Ui.Click(f, button);
        };

        private static void AddRun(BaseModelForm model, string run)
        {
            Ui.Type(model, "txtRun", run);
            Ui.Click(model, "cmdAdd");
        }

        private static void Select(BaseModelForm model, params string[] runs)
        {
            // runs must name at least one item, or runs[0] throws; a name missing from the list
            // gives IndexOf −1, which SetSelected rejects with ArgumentOutOfRangeException.
            ListBox list = Ui.Find<ListBox>(model, "lstRuns");
            // The first run is clicked, as a user would, to set the selection; the rest are added
            // with SetSelected so several runs stay selected for a multi-run calculation.
            Ui.ClickItem(list, list.Items.IndexOf(runs[0]));
            foreach (string run in runs.Skip(1)) list.SetSelected(list.Items.IndexOf(run), true);
        }

        private static void EditRun(BaseModelForm model, string run, params Action<Form>[] dialogs)
        {
            Select(model, run);
            // Any further handlers, such as Ui.Answer for a message box, are passed on to Ui.Modal
            // together with the run form's handler.
            Ui.Modal(() => Ui.Click(model, "cmdEdit"), dialogs);
        }

        /// <summary>A non-Superfund run: a tax-deductible one-time cost in the penalty year and a penalty.</summary>
        private static void FillNonSuperfund(Form f, string deductible = "100000")
        {
            Ui.Type(f, "txtPenaltyYear", "2025");
            Ui.Type(f, "txtPenaltyPayment", "50000");
            // Costs 0, 2 and 3 are typed as 0; a zero cost clears and disables its year box, as
            // the run form test checks, so only cost 1 carries a year.
            Ui.Type(f, "txtCostEstimate_0", "0");
            Ui.Type(f, "txtCostEstimate_1", deductible);
            Ui.Type(f, "txtCostYear_1", "2025");
            Ui.Type(f, "txtCostEstimate_2", "0");
            Ui.Type(f, "txtCostEstimate_3", "0");
        }

        private static int PreviewPages(Form preview)
        {
            // A missing field makes GetField return null, and the GetValue calls below then throw
            // NullReferenceException.
            FieldInfo pages = preview.GetType().GetField("_pageCount", BindingFlags.NonPublic | BindingFlags.Instance);
            // Polls at most 50 times, 100 ms apart, about five seconds, while the count reads
            // zero; the last value is returned even if still zero, so the caller's page-count
            // assertion fails instead of hanging.
            for (int i = 0; i < 50 && (int)pages.GetValue(preview) == 0; i++) Ui.Wait(100);
            return (int)pages.GetValue(preview);
        }

        private static void PressKey(Form f, Keys key) =>
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { new KeyEventArgs(key) });

        /// <summary>A click on a check box (Mono raises CheckStateChanged for a click, not for setting Checked).</summary>
        private static void Tick(Form f, string name) =>
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Ui.Find<CheckBox>(f, name), new object[] { EventArgs.Empty });

        [Fact]
        public void CaseIsSavedAndReopensWithItsTaxDataTaxStatusAndRuns()
        {
            frmMain main = Start();
            BaseModelForm model = Model(main);
            // A new case is titled "Case1" until it is saved.
            Assert.Equal("Case1", model.Text);
            EnterCase(model, "PR");
            Ui.Modal(() => Ui.Click(model, "cmdTaxData"), FillTaxData());
            // _optPR_2 is not the default (_optPR_0 starts checked, as the tax status test shows),
            // so finding it checked after reopening proves it was saved.
            Ui.Modal(() => Ui.Click(model, "cmdTaxStatus"), f => { Ui.Find<RadioButton>(f, "_optPR_2").Checked = true; Ui.Click(f, "cmdOK"); });
            AddRun(model, "Base");
            EditRun(model, "Base", f => { FillNonSuperfund(f); Ui.Click(f, "cmdOK"); });

            // The Save As handler is called directly; Ui.ChooseFile answers its file dialog with
            // _file, and the window title then becomes that file's name.
            Ui.Modal(() => main.mnuSaveAs_Click(null, null), Ui.ChooseFile(_file));
            Assert.Equal(Path.GetFileName(_file), model.Text);
            // The first window is disposed before the second starts with _file as its argument, so
            // everything checked below must come back from the file.
            main.Dispose();

            BaseModelForm reopened = Model(Start(_file));
            Assert.Equal("Acme", Ui.Find<TextBox>(reopened, "txtFirmName").Text);
            Assert.Equal("PR", Ui.Find<ComboBox>(reopened, "cboState").Text);
            Assert.Equal("2024", Ui.Find<MaskedTextBox>(reopened, "txtTaxYear").Text);
            Assert.Equal(new[] { "Base" }, Ui.Find<ListBox>(reopened, "lstRuns").Items.Cast<string>());
            // Cell [6, 2] is the 2023 taxable income, 80000, which FillTaxData typed as income[1]
            // into column 2.
            Ui.Modal(() => Ui.Click(reopened, "cmdTaxData"), f => { Assert.Equal(80000.0, Grid(f).ActiveWorksheet.Cells[6, 2].Value); Ui.Click(f, "cmdCancel"); });
            Ui.Modal(() => Ui.Click(reopened, "cmdTaxStatus"), f => { Assert.True(Ui.Find<RadioButton>(f, "_optPR_2").Checked); Ui.Click(f, "cmdCancel"); });
            EditRun(reopened, "Base", f => { Assert.Equal("2025", Ui.Find<MaskedTextBox>(f, "txtPenaltyYear").Text); Ui.Click(f, "cmdCancel"); });
        }

        [Fact]
        public void TaxDataGridShowsTheYearsTakesNumbersGivesLineReferencesAndKeepsItsValues()
        {
            BaseModelForm model = Model(Start());
            EnterCase(model);
            Ui.Choose(model, "cboTaxYears", "4");
            Ui.Modal(() => Ui.Click(model, "cmdTaxData"), f =>
            {
                Assert.Equal("Acme: Tax Return Data", f.Text);
                WorkbookView view = Grid(f);
                var cells = view.ActiveWorksheet.Cells;
                // A1:E12 is 12 rows by 5 columns: the label column plus the four years chosen just
                // above.
                Assert.Equal("A1:E12", view.DisplayReference);
                // The year headers run down from the case tax year: 2024, 2023, 2022, 2021.
                Assert.Equal(new object[] { 2024.0, 2023.0, 2022.0, 2021.0 }, Enumerable.Range(1, 4).Select(c => cells[0, c].Value));

                TypeCell(view, 6, 2, "75000");
                // Row 6, column 2 gives the line reference for the 2023 column on the case's form
                // 1120.
                Assert.Equal("Form 1120, line 30 (tax year 2023)", Ui.Find<TextBox>(f, "txtLineRef").Text);
                view.ClickCell(6, 0);
                // Column 0 holds labels, so selecting it clears the line reference.
                Assert.Equal("", Ui.Find<TextBox>(f, "txtLineRef").Text);
                view.ClickCell(1, 4);
                // Called directly because the entry is refused; Ui.Answer closes the resulting
                // message box and records its text in _messages, and the cell stays empty.
                Ui.Modal(() => view.TypeIntoActiveCell("lots"), Ui.Answer(_messages));
                Assert.Equal(new[] { "Invalid input" }, _messages);
                Assert.Null(cells[1, 4].Value);

                // F3 edits the active cell in a dialog labelled with its row and year.
                Ui.Modal(() => PressKey(f, Keys.F3), d =>
                {
                    Assert.Contains("Form 1120, line 1a (tax year 2021)", string.Join("|", d.Controls.Cast<Control>().Select(c => c.Text)));
                    Assert.Contains("Gross Receipts or Sales", string.Join("|", d.Controls.Cast<Control>().Select(c => c.Text)));
                    // Single throws unless the F3 dialog holds exactly one TextBox.
                    d.Controls.OfType<TextBox>().Single().Text = "12345";
                    Ui.Click(d, "cmdOK");
                });
                Assert.Equal(12345.0, cells[1, 4].Value);
                Ui.Click(f, "cmdOK");
            });

            Ui.Modal(() => Ui.Click(model, "cmdTaxData"), f =>
            {
                var cells = Grid(f).ActiveWorksheet.Cells;
                Assert.Equal(75000.0, cells[6, 2].Value);
                Assert.Equal(12345.0, cells[1, 4].Value);
                // Print shows the summary of what the grid holds.
                Ui.Modal(() => Ui.Click(f, "cmdPrint"), o =>
                {
                    Assert.Equal("Acme: Tax Return Data Summary", o.Text);
                    // The summary mirrors the grid's zero-based cells one row down in spreadsheet
                    // addresses: grid [6, 2] becomes C7 and header [0, 4] becomes E1.
                    var summary = Grid(o, "ssOutput").ActiveWorksheet.Cells;
                    Assert.Equal("Taxable Income", summary["A7"].Value);
                    Assert.Equal(75000.0, summary["C7"].Value);
                    Assert.Equal(2021.0, summary["E1"].Value);
                    o.Close();
                });
                Ui.Click(f, "cmdCancel");
            });
        }

        [Fact]
        public void TaxStatusShowsPuertoRicoChoicesOrTheVirginIslandsBox()
        {
            BaseModelForm model = Model(Start());
            EnterCase(model, "PR");
            Ui.Modal(() => Ui.Click(model, "cmdTaxStatus"), f =>
            {
                // The tax status title starts with the case's state code.
                Assert.Equal("PR: Tax Status", f.Text);
                Assert.True(Ui.Find<GroupBox>(f, "frPR").Visible);
                Assert.False(Ui.Find<GroupBox>(f, "frVI").Visible);
                Assert.True(Ui.Find<RadioButton>(f, "_optPR_0").Checked);
                Ui.Click(f, "cmdCancel");
            });
            // Only the state changes; reopening the dialog shows whether it follows the new state.
            Ui.Choose(model, "cboState", "VI");
            Ui.Modal(() => Ui.Click(model, "cmdTaxStatus"), f =>
            {
                Assert.False(Ui.Find<GroupBox>(f, "frPR").Visible);
                Assert.True(Ui.Find<GroupBox>(f, "frVI").Visible);
                Ui.Click(f, "cmdCancel");
            });
        }

        [Fact]
        public void RunFormSwitchesSuperfundInputsAndAZeroCostClearsItsYearAndOptionsShowTheDefaults()
        {
            BaseModelForm model = Model(Start());
            EnterCase(model);
            AddRun(model, "Base");
            EditRun(model, "Base", f =>
            {
                Assert.Equal("Acme: Base", f.Text);
                Assert.True(Ui.Find<GroupBox>(f, "frNonSuperfund").Enabled);
                Assert.False(Ui.Find<GroupBox>(f, "frSuperfund").Enabled);
                Ui.Type(f, "txtCostEstimate_2", "5000");
                Ui.Type(f, "txtCostYear_2", "2024");
                // Typing 0 back over the 5000 cost is what clears and disables the year typed for
                // it.
                Ui.Type(f, "txtCostEstimate_2", "0");
                Assert.Equal("", Ui.Find<MaskedTextBox>(f, "txtCostYear_2").Text);
                Assert.False(Ui.Find<MaskedTextBox>(f, "txtCostYear_2").Enabled);

                // Ticking Superfund disables the non-Superfund group, empties its cost estimates
                // and sets the tax treatment to Deductible.
                Tick(f, "chkSuperfund");
                Assert.False(Ui.Find<GroupBox>(f, "frNonSuperfund").Enabled);
                Assert.Equal("", Ui.Find<MaskedTextBox>(f, "txtCostEstimate_2").Text);
                Assert.Equal("Deductible", Ui.Find<ComboBox>(f, "cboTaxTreatment").Text);
                Ui.Type(f, "txtPenaltyYear", "2025");
                Ui.Type(f, "txtSuperfundRemediation", "200000");

                Ui.Modal(() => Ui.Click(f, "cmdOptions"), o =>
                {
                    Assert.Equal("Base: Optional Inputs", o.Text);
                    string[] shown = { "txtReinvestmentRate", "txtInflationRate", "txtDiscountRate", "txtSmoothingConstant", "txtIncomeTaxRate",
                                       "txtCashFlowYears", "txtPayments", "txtPaymentPeriod", "txtInterestRate" };
                    // The nine boxes are read in the order listed above; these are the values a
                    // new run's options show.
                    Assert.Equal(new[] { "0.05", "0.025", "0.07", "0.5", "0.21", "5", "5", "5", "0.05" }, shown.Select(n => Ui.Find<MaskedTextBox>(o, n).Text));
                    Ui.Click(o, "cmdCancel");
                });
                Ui.Click(f, "cmdCancel");
            }, Ui.Answer(_messages, DialogResult.Yes));

            // Once the run has options, OK in them closes the run form as well; Cancel leaves it open.
            EditRun(model, "Base", f =>
            {
                FillNonSuperfund(f);
                // OK in the options closes the run form too, so this handler never clicks the run
                // form's OK.
                Ui.Modal(() => Ui.Click(f, "cmdOptions"), o => { Ui.Type(o, "txtDiscountRate", "0.08"); Ui.Click(o, "cmdOK"); });
            });
            EditRun(model, "Base", f =>
            {
                Ui.Modal(() => Ui.Click(f, "cmdOptions"), o => Ui.Click(o, "cmdCancel"));
                Assert.True(f.Visible);
                Ui.Click(f, "cmdCancel");
            });
        }

        [Fact]
        public void CalculateShowsAbilityToPayPerRunFromTheTaxDataAndPrintsToThePreview()
        {
            BaseModelForm model = Model(Start());
            EnterCase(model);
            // Tax data must be entered before the runs, since the results below are computed from
            // it.
            Ui.Modal(() => Ui.Click(model, "cmdTaxData"), FillTaxData());
            AddRun(model, "Penalty");
            EditRun(model, "Penalty", f => { FillNonSuperfund(f); Ui.Click(f, "cmdOK"); });
            AddRun(model, "Superfund");
            EditRun(model, "Superfund", f =>
            {
                Tick(f, "chkSuperfund");
                Ui.Type(f, "txtPenaltyYear", "2025");
                Ui.Type(f, "txtSuperfundRemediation", "200000");
                Ui.Click(f, "cmdOK");
            });
            // Both runs are selected, so the results have one column per run: B for Penalty, C for
            // Superfund.
            Select(model, "Penalty", "Superfund");

            int summaryPages = 0, detailPages = 0;
            Ui.Modal(() => Ui.Click(model, "cmdRun"), f =>
            {
                Assert.Equal("Acme: Ability to Pay Analysis", f.Text);
                var cells = Grid(f, "ssOutput").ActiveWorksheet.Cells;
                Func<string, double> at = a => (double)cells[a].Value;
                Assert.Equal("Penalty", cells["B1"].Value);
                Assert.Equal("Superfund", cells["C1"].Value);
                // After-tax cash flows 99,000, 83,200, 67,400 smoothed at 0.5 from the oldest; cash 50,000
                // reinvested for a year at 5%; five years of cash flow inflated at 2.5%, discounted at 7%.
                double x = 1.025 / 1.07, ability = 50000 * 1.05 + 87150 * x * (1 - Math.Pow(x, 5)) / (1 - x);
                // The third argument of Assert.Equal is the number of decimal places compared.
                Assert.Equal(87150, at("B7"), 6);
                Assert.Equal(ability, at("B10"), 6);
                Assert.Equal(ability, at("C10"), 6);
                // 79000 is the 100000 deductible cost less 21% tax, and 158000 the 200000
                // remediation less the same.
                Assert.Equal(79000, at("B11"), 6);
                Assert.Equal(158000, at("C11"), 6);
                Assert.Equal(50000, at("B13"), 6);
                Assert.Equal(0, at("C13"), 6);
                // Row 14 is ability minus both costs: for Penalty 79000 + 50000 = 129000; the
                // Superfund run has no penalty, so only 158000.
                Assert.Equal(ability - 129000, at("B14"), 6);
                Assert.Equal(ability - 158000, at("C14"), 6);
                Ui.Modal(() => Ui.Click(f, "cmdPrintSummary"), p => { summaryPages = PreviewPages(p); p.Close(); });
                Ui.Modal(() => Ui.Click(f, "cmdPrintDetail"), p => { detailPages = PreviewPages(p); p.Close(); });
                f.Close();
            });
            Assert.True(summaryPages >= 1);
            // One grid page plus two detail pages for each of the two runs gives at least 1 + 2 ×
            // 2 = 5.
            Assert.True(detailPages >= 5, "the grid and two detail pages per run");
        }

        [Fact]
        public void DataRequestFormRefusesYearsOutsideTheRangeAndPrintsTheChosenForm()
        {
            frmMain main = Start();
            // The data request dialog is kept so the print dialog's handler can close it
            // afterwards.
            Form dialog = null;
            string area = null, line = null, firstYear = null, lastYear = null;
            Ui.Modal(() => main.mnuPrintForm1_Click(null, null), f =>
            {
                dialog = f;
                Assert.Equal("Print Data Request Form", f.Text);
                Ui.Choose(f, "cboTaxForm", "1065");
                Ui.Choose(f, "cboTaxYears", "5");
                Ui.Type(f, "txtTaxYear", "1999");
                // Both 1999 and 2026 fall outside 2000..2025 and get the same message; 2023 clears
                // it.
                Assert.Equal("Must be from 2000 to 2025.", Ui.Error(f, "txtTaxYear"));
                Ui.Type(f, "txtTaxYear", "2026");
                Assert.Equal("Must be from 2000 to 2025.", Ui.Error(f, "txtTaxYear"));
                Ui.Type(f, "txtTaxYear", "2023");
                Assert.Equal("", Ui.Error(f, "txtTaxYear"));
                Ui.Click(f, "cmdPrint");
            }, printDialog =>
            {
                // The sheet values are read while the print dialog is open, then asserted after
                // both dialogs have closed.
                area = Spreadsheet.Instance["Read", "B13"];
                line = Spreadsheet.Instance["Form", "B7"];
                firstYear = Spreadsheet.Instance["Form", "C4"];
                lastYear = Spreadsheet.Instance["Form", "G4"];
                Ui.Click(printDialog, "Cancel");
                // BeginInvoke posts the Cancel click to the UI thread, so it runs after this
                // handler returns and the print dialog has closed.
                dialog.BeginInvoke((Action)(() => Ui.Click(dialog, "cmdCancel")));
            });
            Assert.Equal("A1:G18", area);
            Assert.Equal("line 16c", line);
            Assert.Equal("2023", firstYear);
            // Five years counted down from 2023 fill C4 to G4, so G4 is 2019.
            Assert.Equal("2019", lastYear);
        }

        /// <summary>
        /// Builds a case file in memory with the case, runs, tax and tax status sections, tax year
        /// 2023 over three years, and "7" under each tax key given.
        /// </summary>
        private static IniTree Case(string state, params string[] tax)
        {
            var main = new IniTree(true);
            main.Add(Constants.CASE_SEC, new IniTree());
            main.Add(Constants.RUNS_SEC, new IniTree(true));
            main.Add(Globals.TAX_SEC, new IniTree());
            main.Add(Globals.TAX_STATUS_SEC, new IniTree());
            main[Constants.CASE_SEC].SetValue("State", state);
            main[Constants.CASE_SEC].SetValue("TaxYear", "2023");
            main[Constants.CASE_SEC].SetValue("TaxYears", "3");
            foreach (string key in tax) main[Globals.TAX_SEC].SetValue(key, "7");
            return main;
        }

        [Fact]
        public void OnlyTheSelectedYearsOfTaxDataLoadMostRecentFirst()
        {
            // The final false differs from Start's true; no window is created, and the spreadsheet
            // is loaded directly below.
            Util.Init(new string[0], Globals.LoadSS, Globals.GetFooter, false);
            Spreadsheet.LoadSS(Case("TX", "Tax_6_2024", "Tax_6_2023", "Tax_6_2021", "Tax_6_2020", "Tax_1_2022"), "");
            Func<string, object> fin = a => Spreadsheet.Instance.GetRange("Fin", a).Value;
            Assert.Equal(new object[] { 2023.0, 2022.0, 2021.0 }, new[] { "B2", "C2", "D2" }.Select(fin));
            // Keys follow Tax_row_year: row 6 lands on Fin row 8 in the matching year column, so
            // 2023 fills B8 and 2021 fills D8; there is no 2022 key, and 2024 and 2020 lie outside
            // 2023..2021, so C8, E8 and F8 stay empty.
            Assert.Equal(new object[] { 7.0, null, 7.0, null, null }, new[] { "B8", "C8", "D8", "E8", "F8" }.Select(fin));
            // Tax_1_2022 lands in row 3 under 2022, column C, the same two-row offset as row 6 to
            // row 8.
            Assert.Equal(7.0, fin("C3"));
        }

        [Fact]
        public void PuertoRicoTakesTheFirstStatusInTheOrderSCPAndFallsBackToExempt()
        {
            Util.Init(new string[0], Globals.LoadSS, Globals.GetFooter, false);
            // Loads a fresh case for each call and returns Case!B11 followed by Case!B14 as one
            // two-letter string.
            string Status(string state, params string[] flags)
            {
                IniTree main = Case(state);
                // A bare flag name is stored as "1"; "name=value" stores that value, so
                // "PR_TaxStatus_S=0" is present but not set.
                foreach (string[] flag in flags.Select(f => f.Split('='))) main[Globals.TAX_STATUS_SEC].SetValue(flag[0], flag.Length > 1 ? flag[1] : "1");
                Spreadsheet.LoadSS(main, "");
                return Spreadsheet.Instance["Case", "B11"] + Spreadsheet.Instance["Case", "B14"];
            }
            // S wins over C and P, C over P and E, and P over E; with S and C both "0", PR falls
            // back to E.
            Assert.Equal("SN", Status("PR", "PR_TaxStatus_S", "PR_TaxStatus_C", "PR_TaxStatus_P"));
            Assert.Equal("CN", Status("PR", "PR_TaxStatus_C", "PR_TaxStatus_P", "PR_TaxStatus_E"));
            Assert.Equal("PN", Status("PR", "PR_TaxStatus_P", "PR_TaxStatus_E"));
            Assert.Equal("EN", Status("PR", "PR_TaxStatus_S=0", "PR_TaxStatus_C=0"));
            // In these cases B14 reads Y only for VI with VI_TaxStatus_E set; VI with no flags
            // gives C and N.
            Assert.Equal("CY", Status("VI", "VI_TaxStatus_E"));
            Assert.Equal("CN", Status("VI"));
        }
    }
}
