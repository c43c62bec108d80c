/*
 * Tests of the IniTree settings tree and of the rules a BaseForm dialog applies to its tagged
 * fields. IniTreeTests build a fixed tree with Model, then check the XML round trip, how the dirty
 * flag spreads, cloning and the Section-cast guard on subtrees. FormRulesTests wrap a FieldsForm
 * around one OPTIONS section. xUnit builds a new instance for every test, so each test gets its
 * own tree and shown form, and Dispose closes that form.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Ixdezo.Common;
using Xunit;

namespace Ixdezo.Tests
{
    public class IniTreeTests
    {
        /// <summary>
        /// The root and runs trees are built with true and read back as vectors; the case and run
        /// sections are built without it and hold plain values. A subtree key must be cast to
        /// Section, because Add with a plain string throws, as the clone test expects.
        /// </summary>
        private static IniTree Model()
        {
            var main = new IniTree(true);
            main.Add(Constants.CASE_SEC, new IniTree());
            main.Add(Constants.RUNS_SEC, new IniTree(true));
            main[Constants.CASE_SEC].SetValue("Case_Name", "Acme & Sons");
            var run = new IniTree(true);
            run.Add(Constants.RUN_SEC, new IniTree());
            run[Constants.RUN_SEC].SetValue("CI_Cost", "1000");
            main[Constants.RUNS_SEC].Add((Section)"Base", run);
            return main;
        }

        [Fact]
        public void WritesXmlAndReadsItBackWithSectionsAndValues()
        {
            string file = Path.GetTempFileName();
            Model().WriteFile(file);
            // Path.GetTempFileName creates the file empty, so an XML declaration on its first line
            // shows that WriteFile wrote XML over it.
            Assert.Contains("<?xml", File.ReadAllLines(file)[0]);

            var read = new IniTree(true);
            read.ReadFile(file);
            // A tree that has just been read counts as clean. The ampersand in the case name and
            // each section's vector flag must both survive the round trip.
            Assert.False(read.IsDirty);
            Assert.Equal("Acme & Sons", read[Constants.CASE_SEC]["Case_Name"]);
            Assert.False(read[Constants.CASE_SEC].IsVector);
            Assert.True(read[Constants.RUNS_SEC][(Section)"Base"].IsVector);
            Assert.Equal("1000", read[Constants.RUNS_SEC][(Section)"Base"][Constants.RUN_SEC]["CI_Cost"]);
        }

        [Fact]
        public void ChangesMarkEveryParentDirtyAndClearingWalksDown()
        {
            IniTree main = Model();
            // Start clean, so that only the changes below can set the flag.
            main.IsDirty = false;
            IniTree run = main[Constants.RUNS_SEC][(Section)"Base"][Constants.RUN_SEC];

            // Setting the value the key already holds is not a change, so nothing is flagged.
            run.SetValue("CI_Cost", "1000");
            Assert.False(main.IsDirty);

            // A real change flags the run section and every tree above it, up to the root.
            run.SetValue("CI_Cost", "2000");
            Assert.True(main.IsDirty);
            Assert.True(main[Constants.RUNS_SEC].IsDirty);

            // Clearing the root's flag also clears it down through the subtrees.
            main.IsDirty = false;
            Assert.False(run.IsDirty);

            // While tracking is suspended, a change sets no flag. A null value removes the key,
            // and reading a missing key by string gives null.
            run.SuspendIsDirtyTracking = true;
            run.SetValue("CI_Cost", null);
            Assert.False(run.IsDirty);
            Assert.Null(run["CI_Cost"]);
            Assert.False(run.ContainsKey("CI_Cost"));
        }

        [Fact]
        public void CloneIsIndependentAndSubtreesNeedTheSectionCast()
        {
            IniTree main = Model();
            // Clone copies the nested sections, so a change in the copy's case section leaves the
            // original's value alone.
            IniTree copy = main.Clone();
            copy[Constants.CASE_SEC].SetValue("Case_Name", "Other");
            Assert.Equal("Acme & Sons", main[Constants.CASE_SEC]["Case_Name"]);

            // A plain string key for a subtree is refused with a plain Exception. A missing
            // Section key throws ArgumentException, unlike a missing string key, which reads as
            // null.
            Assert.Equal("(Section) cast is missing.", Assert.Throws<Exception>(() => main.Add("Run2", new IniTree())).Message);
            Assert.Throws<ArgumentException>(() => main[(Section)"Missing"]);
        }
    }

    /// <summary>A settings dialog like the programs' own: tagged fields, input types and defaults.</summary>
    internal class FieldsForm : BaseForm
    {
        /// <summary>
        /// Each tag is a list of semicolon-ended entries. F= names the section key the field binds
        /// to, and A= appends its text in parentheses to the accessible name. The rate tag puts A=
        /// first and contains an empty entry, and the tests expect both to be accepted.
        /// </summary>
        public readonly MaskedTextBox txtCount = new MaskedTextBox { Name = "txtCount", Tag = "F=Count;A=2000\r\nACS 5-Year;" };
        public readonly MaskedTextBox txtRate = new MaskedTextBox { Name = "txtRate", Tag = "A=Rate;;F=Rate;", Top = 30 };
        public readonly MaskedTextBox txtDate = new MaskedTextBox { Name = "txtDate", Tag = "F=Date;", Top = 60 };
        public readonly MaskedTextBox txtNote = new MaskedTextBox { Name = "txtNote", Tag = "F=Note;", Top = 90 };
        public readonly CheckBox chkFlag = new CheckBox { Name = "chkFlag", Tag = "F=Flag;", Top = 120 };
        public readonly ComboBox cboIndex = new ComboBox { Name = "cboIndex", Tag = "F=Index;", Top = 150, DropDownStyle = ComboBoxStyle.DropDownList };
        public readonly Button cmdOK = new Button { Name = "cmdOK", Text = "OK", Top = 180 };

        public FieldsForm(IniTree colMain, IniTree colSec) : base(colMain, colSec)
        {
            cboIndex.Items.AddRange(new object[] { "2.5%", "CCI", "PPI" });
            Controls.AddRange(new Control[] { txtCount, txtRate, txtDate, txtNote, chkFlag, cboIndex, cmdOK });
            // Count takes whole numbers from 0 with no upper limit, and it is the field the OK
            // test expects to be reported as Required. Rate is a percent from 0 to 0.3, stored as
            // a fraction. The date is checked against Util.LowestDate and Util.HighestDate.
            Util.SetInputType(txtCount, ControlType.IntegerBox, 0, null, true, false);
            Util.SetInputType(txtRate, ControlType.Percent, 0, 0.3m);
            Util.SetInputType(txtDate, ControlType.Date);
        }

        protected override void Load_FormCustom()
        {
            // Defaults are given in stored form, so 0.07 shows as 7.0 percent. A field that still
            // holds its default when OK is clicked is not written back to the section.
            Util.SetDefault(txtRate, "0.07");
            Util.SetDefault(cboIndex, "CCI");
            Util.SetDefault(chkFlag, "0");
        }
    }

    public class FormRulesTests : IDisposable
    {
        private readonly IniTree _main = new IniTree(true);
        private readonly IniTree _section = new IniTree();
        private readonly FieldsForm _form;

        public FormRulesTests()
        {
            _main.Add((Section)"OPTIONS", _section);
            _section.SetValue("Note", "kept");
            // The section is seeded before the form is built, so loading binds its value into the
            // note box. Show and a message pump let the load run before any test looks at the
            // form.
            _form = new FieldsForm(_main, _section);
            _form.Show();
            Ui.Pump();
        }

        public void Dispose() => _form.Dispose();

        [Fact]
        public void TagFieldsBindAndNameTheControls()
        {
            Assert.Equal("kept", _form.txtNote.Text);
            // Binding stored values on load leaves the tree clean. Typing marks it dirty and
            // stores the text under the tag's key.
            Assert.False(_main.IsDirty);
            Ui.Type(_form, "txtCount", "250");
            Assert.True(_main.IsDirty);
            Assert.Equal("250", _section["Count"]);
            Assert.EndsWith("(2000\r\nACS 5-Year)", _form.txtCount.AccessibleName);
            Assert.EndsWith("(Rate)", _form.txtRate.AccessibleName);
        }

        [Fact]
        public void InputTypesRefuseEntriesOutsideTheirKindAndRange()
        {
            Ui.Type(_form, "txtCount", "2.5");
            Assert.Equal("Must be a whole number.", Ui.Error(_form, "txtCount"));
            Ui.Type(_form, "txtCount", "-3");
            Assert.Equal("Must not be negative.", Ui.Error(_form, "txtCount"));
            Ui.Type(_form, "txtCount", "1,200");
            // A thousands separator is accepted in a whole number.
            Assert.Equal("", Ui.Error(_form, "txtCount"));

            Ui.Type(_form, "txtRate", "45%");
            Assert.Equal("Must be from 0 to 0.3.", Ui.Error(_form, "txtRate"));
            Ui.Type(_form, "txtRate", "12.5%");
            Assert.Equal("", Ui.Error(_form, "txtRate"));
            // A percent typed as 12.5% is stored as the fraction 0.125.
            Assert.Equal("0.125", _section["Rate"]);

            // The date limits are static on Util. The error message quotes them in the same
            // day-month-year form in which a valid date is stored.
            Util.LowestDate = new DateTime(1987, 7, 1);
            Util.HighestDate = new DateTime(2029, 12, 31);
            Ui.Type(_form, "txtDate", "30-Jun-1987");
            Assert.Equal("Must be a date from 01-Jul-1987 to 31-Dec-2029.", Ui.Error(_form, "txtDate"));
            Ui.Type(_form, "txtDate", "soon");
            Assert.Equal("Must be a date.", Ui.Error(_form, "txtDate"));
            Ui.Type(_form, "txtDate", "1-Jul-1987");
            Assert.Equal("", Ui.Error(_form, "txtDate"));
            Assert.Equal("01-Jul-1987", _section["Date"]);
        }

        [Fact]
        public void DefaultsFillEmptyFieldsAndOkKeepsOnlyTheChangedOnes()
        {
            Assert.StartsWith("7.0", _form.txtRate.Text);
            Assert.Equal("CCI", _form.cboIndex.SelectedItem);
            Ui.Type(_form, "txtCount", "10");
            _form.txtDate.Text = "1-Jan-2000";
            Ui.Choose(_form, "cboIndex", "PPI");

            // On OK, Rate and Flag still hold their defaults, so they are dropped from the
            // section. Index moved off its default and is kept, and so is the typed Count.
            _form.cmdOK.PerformClick();

            Assert.Equal(DialogResult.OK, _form.DialogResult);
            Assert.Null(_section["Rate"]);
            Assert.Null(_section["Flag"]);
            Assert.Equal("PPI", _section["Index"]);
            Assert.Equal("10", _section["Count"]);
        }

        [Fact]
        public void OkMarksEmptyRequiredFieldsAndSkipsDisabledOnes()
        {
            // The disabled date field is skipped by the required check, so its empty box gets no
            // error. Only the empty count blocks OK, which then succeeds once a value is typed.
            _form.txtDate.Enabled = false;
            _form.cmdOK.PerformClick();

            Assert.NotEqual(DialogResult.OK, _form.DialogResult);
            Assert.Equal("Required", Ui.Error(_form, "txtCount"));
            Assert.Equal("", Ui.Error(_form, "txtDate"));
            Assert.Equal("", Ui.Error(_form, "txtNote"));

            Ui.Type(_form, "txtCount", "3");
            _form.cmdOK.PerformClick();
            Assert.Equal(DialogResult.OK, _form.DialogResult);
        }
    }
}
