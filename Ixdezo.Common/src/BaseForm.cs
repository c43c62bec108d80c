using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Ixdezo.Common
{
    public class BaseForm : BaseStyleForm
    {
        private const string CANCEL = "cmdCancel";
        private const string OK = "cmdOK";

        protected IniTree _colMain;
        protected IniTree _colSec;
        private readonly string _helpTopicId;

        public ErrorProvider ErrorProvider { get; set; }
        public HelpProvider HelpProvider { get; set; }

        /// <summary>
        /// Valid only after Load, because HelpProvider is created there. Returns "0" when no
        /// keyword is set.
        /// </summary>
        public string HelpTopicId => HelpProvider.GetHelpKeyword(this) ?? "0";

        /// <summary>
        /// Private so that derived forms must pass the settings trees; Form_Load uses _colMain
        /// without a null check.
        /// </summary>
        private BaseForm() { }

        public BaseForm(IniTree colMain, IniTree colSec = null, string helpTopicId = null)
        {
            _colMain = colMain;
            _colSec = colSec;
            _helpTopicId = helpTopicId;
            ShowInTaskbar = false;
            //  These are for AForm to use.
            Load += Form_Load;
            Closing += Form_Closing;
        }

        private void Form_Load(object sender, EventArgs e)
        {
            // The designer has no owner or settings to work with, so the runtime setup is skipped.
            if (DesignMode) return;

            // The dirty flag is reset below for this window's own changes, so a case changed
            // before it opened is marked changed again when it closes.
            bool caseWasDirty = _colMain.IsDirty;
            FormClosed += (s, a) => { if (caseWasDirty) _colMain.IsDirty = true; };

            // Position the form just below the owner's title bar
            var location = new Point(0, 0);
            // MDI children are left where the MDI parent puts them; only owned dialogs are
            // repositioned.
            if (MdiParent == null)
            {
                Form ownerForm;
                // Under frmMain the dialog is placed against the active MDI child, shifted by the
                // 3D border width and frmMain.TopAreaHeight.
                if (Owner is frmMain frmMain)
                {
                    ownerForm = frmMain.ActiveMdiChild;
                    if (ownerForm != null)
                    {
                        location = new Point(
                            ownerForm.Left + SystemInformation.Border3DSize.Width,
                            frmMain.TopAreaHeight + ownerForm.Top);
                    }
                }
                else
                {
                    ownerForm = Owner;
                    if (ownerForm != null) location = new Point(ownerForm.Left, ownerForm.Top);
                }

                // Adds the caption height plus the owner's frame border, so the dialog starts just
                // below the owner's title bar. Fixed dialogs use the thinner fixed frame size.
                if (ownerForm != null)
                {
                    location.Y +=
                        SystemInformation.CaptionHeight +
                        (ownerForm.FormBorderStyle == FormBorderStyle.FixedDialog
                        ? SystemInformation.FixedFrameBorderSize.Height
                        : SystemInformation.FrameBorderSize.Height);
                }
            }

            // An empty location means no owner was found, so the default StartPosition is kept.
            if (!location.IsEmpty)
            {
                StartPosition = FormStartPosition.Manual;
                Location = location;
            }

            // Both providers exist only from Load onward, so anything using them must run after
            // this point.
            ErrorProvider = new ErrorProvider(this) { BlinkStyle = ErrorBlinkStyle.NeverBlink };
            HelpProvider = new HelpProvider { HelpNamespace = frmMain.HelpFile };
            HelpProvider.SetShowHelp(this, true);
            if (string.IsNullOrEmpty(_helpTopicId))
            {
                HelpProvider.SetHelpNavigator(this, HelpNavigator.TableOfContents);
            }
            else
            {
                HelpProvider.SetHelpNavigator(this, HelpNavigator.TopicId);
                HelpProvider.SetHelpKeyword(this, _helpTopicId);
            }

            if (Controls.ContainsKey(CANCEL))
            {
                CancelButton = (Button)Controls[CANCEL];
                Controls[CANCEL].CausesValidation = false;  // to allow the user to cancel if there are validation errors, and to indicate that there is nothing to validate
            }
            // When the form has no cmdCancel, OK doubles as the Escape button. Otherwise OK
            // becomes the Enter button.
            if (Controls.ContainsKey(OK))
            {
                if (CancelButton == null) CancelButton = (Button)Controls[OK];
                else AcceptButton = (Button)Controls[OK];
            }
            // ContainsKey looks only at direct children, so an OK button inside a panel gets no
            // handler here.
            if (Controls.ContainsKey(OK))
            {
                Controls[OK].Click += cmdOK_Click;
            }
            if (_colSec != null)
            {
                CreateBindings(_colSec);
            }

            // KeyPreview lets the form see Enter and Space before the focused combo box does.
            KeyPreview = true;
            KeyDown += BaseForm_KeyDown;
            KeyPress += BaseForm_KeyPress;

            // Runs after the bindings exist, so overrides can read bound values. Anything they
            // change is wiped from the dirty state just below.
            Load_FormCustom();

            AssignAccessibilityInformation(this);

            // Reset last, so that seeding fields, binding and custom setup never count as unsaved
            // changes.
            _colMain.IsDirty = false;
        }

        #region Load Combobox on key

        /// <summary>
        /// Determines if key being pressed should open Combobox (without having to click on dropdown button)
        /// </summary>
        private void BaseForm_KeyDown(object sender, KeyEventArgs e)
        {
            ComboBox cbo = ActiveControl as ComboBox;
            if (cbo != null)
            {
                if (!cbo.DroppedDown && (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Space))  // enter or space keys should open dropdown, alphanumeric keys should not
                {
                    bool load = true;
                    if (cbo.DropDownStyle == ComboBoxStyle.DropDown)
                    {
                        // In an editable combo box, Space on partly selected text must type a
                        // space rather than open the list.
                        load = (e.KeyCode == Keys.Enter || string.IsNullOrEmpty(cbo.Text)) ||   // enter key, or space key on empty text, opens dropdown
                            cbo.SelectedText == cbo.Text;                                       // any of these keys opens dropdown if the whole text is selected
                    }
                    if (load)
                    {
                        _forcedDropDown = true;  // will be used in BaseForm_KeyPress
                        cbo.DroppedDown = true;
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Prevents BaseForm_KeyDown handled keydown from being also handled by BaseForm_KeyPress (which has no way to determine if used keys previously)
        /// </summary>
        private bool _forcedDropDown;
        /// <summary>
        /// Setting Handled in KeyDown does not stop KeyPress, so the Enter or Space character is
        /// consumed here. Otherwise it would be typed into the combo text.
        /// </summary>
        private void BaseForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (ActiveControl is ComboBox && _forcedDropDown)
            {
                _forcedDropDown = false;
                e.Handled = true;
            }
        }

        #endregion

        #region Data Form Support

        /// <summary>
        /// Update fields feeding off a external source, after form loads bindings, but before sync/dirty "setup".
        /// </summary>
        protected virtual void Load_FormCustom() { }

        protected virtual bool IsDirty => _colMain.IsDirty;

        protected virtual void Form_Closing(object sender, CancelEventArgs e)
        {
            // The prompt is skipped when DialogResult is OK, so the OK path closes without asking.
            // Answering No or Cancel keeps the form open.
            if (DialogResult != DialogResult.OK && IsDirty)
            {
                var result = Util.DisplayConfirmMsg("You have not saved your changes. Close anyway?");
                e.Cancel = result == DialogResult.No || result == DialogResult.Cancel;
            }
        }

        public bool IsCreatingBindings { get; set; }



        /// <summary>Creates the bindings.</summary>
        /// <param name="colSec">The col sec.</param>
        protected void CreateBindings(IniTree colSec)
        {
            try
            {
                IsCreatingBindings = true; // used in UpdateError as to whether information message should be displayed

                // Ensure the bound fields exist; otherwise they'll get created later with blank values when new values are written.
                var dicBindings = GetBindings(this, colSec);
                foreach (var binding in dicBindings)
                {
                    // A missing field is seeded from the control's designer value before any
                    // binding exists.
                    if (!colSec.ContainsKey(binding.Value.BindingMemberInfo.BindingField))
                    {
                        string ctrlValue = null;
                        // A radio button always stores "1" or "0". A checked checkbox stores "1",
                        // and an unchecked one only creates an empty property.
                        if (binding.Key is RadioButton radioButton) ctrlValue = radioButton.Checked ? "1" : "0";
                        else if (binding.Key is CheckBox checkBox) ctrlValue = checkBox.Checked ? "1" : null; // CBs set as null instead of 0 so as to not put checkbox items in inp file if not needed
                        else ctrlValue = binding.Key.Text;
                        if (!string.IsNullOrEmpty(ctrlValue)) colSec.SetValue(binding.Value.BindingMemberInfo.BindingField, ctrlValue);
                        else colSec.AddProperty(binding.Value.BindingMemberInfo.BindingField);
                    }
                }

                // Bindings are attached only after every field exists, so no binding reads a
                // missing property.
                foreach (var binding in dicBindings)
                {
                    binding.Key.DataBindings.Add(binding.Value);
                    // A DropDownList shows nothing when bound only through Text, so SelectedItem
                    // is bound to the same field with the same update mode.
                    if (binding.Key is ComboBox comboBox && comboBox.DropDownStyle == ComboBoxStyle.DropDownList)  // dropdown list controls need to bind to the SelectedItem
                    {
                        var bindingField = binding.Value.BindingMemberInfo.BindingField;
                        var binding2 = new Binding("SelectedItem", colSec, bindingField)
                        {
                            DataSourceUpdateMode = binding.Value.DataSourceUpdateMode
                        };
                        binding.Key.DataBindings.Add(binding2);
                        // Mono raises no TextChanged when the selection changes, so the choice is
                        // written from here.
                        comboBox.SelectedIndexChanged += (s, e) => binding.Value.WriteValue();
                    }
                }

                colSec.TopMost.IsDirty = false; // must be AFTER syncing bindings!  not sure why.
                IsCreatingBindings = false;
            }
            catch (Exception e)
            {
                // The error is reported but not rethrown, so the form still opens with whatever
                // bindings were added.
                Util.DisplayErrorMsg($"Unable to create control bindings: {e}.");
            }
        }

        private Dictionary<Control, Binding> GetBindings(Control ctrl, IniTree colSec)
        {
            var list = new Dictionary<Control, Binding>();
            var bindingField = Util.GetBindingField(ctrl);
            if (!string.IsNullOrEmpty(bindingField))
            {
                Binding binding;
                if (ctrl is RadioButton || ctrl is CheckBox)
                {
                    // Checkbox and radio button track a boolean property instead of a string property
                    binding = new Binding("Checked", colSec, bindingField);
                    // Null, empty, "0" or any text other than "1" shows as unchecked. Unchecking
                    // always writes "0" back.
                    // Mono writes the state it shows back to the store; that state stands for the
                    // stored value, which is then kept (so a default removed on OK stays removed).
                    object stored = null, shown = null;
                    binding.Format += (s, e) => { stored = e.Value; e.Value = (string)e.Value == "1"; shown = e.Value; };  // convert from string to bool, if empty/0 = false, 1 = true
                    binding.Parse += (s, e) => e.Value = Equals(e.Value, shown) ? stored ?? "" : (bool)e.Value ? "1" : "0";  // convert from bool to string, false = 0, true = 1
                }
                else
                {
                    binding = new Binding("Text", colSec, bindingField);
                    // Mono writes the text it shows back to the store; that text stands for the
                    // stored value, which is then kept as it was (so "7.0%" stays 0.07).
                    object stored = null, shown = null;
                    binding.Format += (s, e) => stored = e.Value;
                    string inputType = Util.GetInputType(ctrl);
                    if (!string.IsNullOrEmpty(inputType))
                    {
                        // Enum.Parse throws on an unknown input type name; CreateBindings catches
                        // and reports it.
                        var controlType = (ControlType)Enum.Parse(typeof(ControlType), inputType);
                        switch (controlType)
                        {
                            case ControlType.DateTime:
                                binding.Format += (s, e) =>
                                {
                                    // Display and stored value both use the dd-MMM-yyyy pattern
                                    // with the current culture's month names. Text that doesn't
                                    // parse is left as typed.
                                    if (e.Value != null && DateTime.TryParse((string)e.Value, out var value))
                                    {
                                        e.Value = value.ToString("dd-MMM-yyyy");
                                    }
                                };
                                binding.Parse += (s, e) =>
                                {
                                    if (e.Value != null && DateTime.TryParse((string)e.Value, out var value))
                                    {
                                        e.Value = value.ToString("dd-MMM-yyyy");
                                    }
                                };
                                break;
                            case ControlType.Currency:
                            case ControlType.Currency1:
                                binding.Format += (s, e) =>
                                {
                                    if (e.Value != null && decimal.TryParse((string)e.Value, out var value))
                                    {
                                        // Currency shows no decimals and Currency1 shows one. In
                                        // en-US, 1234.56 becomes "$1,235" or "$1,234.6".
                                        e.Value = value.ToString(controlType == ControlType.Currency ? "C0" : "C1");
                                    }
                                };
                                EventHandler focusCurrency = (object s, EventArgs e) =>
                                {
                                    Control c = (Control)s;
                                    string text = colSec[bindingField];
                                    if (!string.IsNullOrEmpty(text) && decimal.TryParse(text, System.Globalization.NumberStyles.Currency, null, out var value))
                                    {
                                        // On entry the formatted text becomes the stored number,
                                        // with all its decimals, so leaving writes back the same
                                        // value. SuspendBinding keeps this display-only change
                                        // from reaching the store.
                                        using (new SuspendBinding(c))
                                        {
                                            c.Text = value.ToString();
                                        }
                                    }
                                };
                                EventHandler blurCurrency = (object s, EventArgs e) =>
                                {
                                    Control c = (Control)s;
                                    string text = c.Text;
                                    if (!string.IsNullOrEmpty(text) && decimal.TryParse(text, System.Globalization.NumberStyles.Currency, null, out var value))
                                    {
                                        // On leaving, the plain number is written without
                                        // suspension, so the bound store receives it.
                                        c.Text = value.ToString();
                                    }
                                };

                                ctrl.Enter += focusCurrency;
                                ctrl.Leave += blurCurrency;
                                break;
                            case ControlType.Percent:
                                binding.Format += (s, e) =>
                                {
                                    if (e.Value != null && decimal.TryParse((string)e.Value, out var value))
                                    {
                                        // Values are stored as fractions: P1 multiplies by 100, so
                                        // 0.125 shows as "12.5%" in en-US.
                                        e.Value = value.ToString("P1");
                                    }
                                };
                                EventHandler focusPercent = (s, e) =>
                                {
                                    var c = (Control)s;
                                    var text = c.Text;
                                    // "12.5%" is edited as the stored fraction, 0.125, with all its
                                    // decimals. Text without the percent symbol is treated as
                                    // already a fraction.
                                    if (text.Contains(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.PercentSymbol))
                                    {
                                        text = text.Replace(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.PercentSymbol, null);
                                        if (!string.IsNullOrEmpty(text) && decimal.TryParse(text, out _))
                                        {
                                            using (new SuspendBinding(c))
                                            {
                                                c.Text = colSec[bindingField];
                                            }
                                        }
                                    }
                                };
                                EventHandler blurPercent = (s, e) =>
                                {
                                    var c = (Control)s;
                                    var text = c.Text;
                                    if (text.Contains(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.PercentSymbol))
                                    {
                                        text = text.Replace(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.PercentSymbol, null);
                                        if (!string.IsNullOrEmpty(text) && decimal.TryParse(text, out var value))
                                        {
                                            c.Text = (value / 100).ToString();
                                        }
                                    }
                                };

                                ctrl.Enter += focusPercent;
                                ctrl.Leave += blurPercent;
                                break;
                            case ControlType.LargeNumber:
                                binding.Format += (s, e) =>
                                {
                                    if (e.Value != null && long.TryParse((string)e.Value, out var value))
                                    {
                                        // Shown with group separators, e.g. 1234567 becomes
                                        // "1,234,567".
                                        e.Value = value.ToString("#,##0");
                                    }
                                };
                                EventHandler focusLargeNumber = (object s, EventArgs e) =>
                                {
                                    Control c = (Control)s;
                                    // Separators are stripped using CurrencyGroupSeparator before
                                    // parsing. long.TryParse rejects fractions, so such text stays
                                    // as typed.
                                    string text = c.Text.Replace(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyGroupSeparator, null);
                                    if (!string.IsNullOrEmpty(text) && long.TryParse(text, out var value))
                                    {
                                        using (new SuspendBinding(c))
                                        {
                                            c.Text = value.ToString();
                                        }
                                    }
                                };
                                EventHandler blurLargeNumber = (object s, EventArgs e) =>
                                {
                                    Control c = (Control)s;
                                    string text = c.Text.Replace(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyGroupSeparator, null);
                                    if (!string.IsNullOrEmpty(text) && long.TryParse(text, out var value))
                                    {
                                        c.Text = value.ToString();
                                    }
                                };

                                ctrl.Enter += focusLargeNumber;
                                ctrl.Leave += blurLargeNumber;
                                break;
                        }
                    }
                    binding.Format += (s, e) => shown = e.Value;
                    binding.Parse += (s, e) => { if (Equals(e.Value, shown)) e.Value = stored; };
                }

                // Every keystroke is written to the store, which is why the focus handlers suspend
                // the binding while they rewrite text.
                binding.DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
                list.Add(ctrl, binding);
            }
            // Children are scanned even when the parent is bound. Each control is visited once, so
            // the dictionary keys never collide.
            foreach (Control c in ctrl.Controls)
            {
                GetBindings(c, colSec).ToList().ForEach(kvp => list.Add(kvp.Key, kvp.Value));
            }

            return list;
        }

        #endregion

        #region Accept / Required Validation

        protected virtual void cmdOK_Click(object sender, EventArgs e)
        {
            // Moving focus to OK fires Validating on the control being left before the required
            // check runs.
            Controls[OK].Focus(); // triggers validation
            if (AreRequiredFieldsFilled())
            {
                // Defaults are cleared only once required fields pass, and before the subclass
                // check sees the values.
                RemoveDefaults();
                if (cmdOK_ClickCustom())
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            // Covers both a failed required check and cmdOK_ClickCustom returning false. Focus
            // goes to the first control with an error, searched depth-first in Controls order.
            if (DialogResult != DialogResult.OK)
            {
                Control ctrl = ControlWithError(this);
                ctrl?.Focus();
            }
        }

        private Control ControlWithError(Control ctrl)
        {
            // A copy: Mono's GetError adds an icon window beside the control to this collection.
            foreach (Control c in ctrl.Controls.Cast<Control>().ToList())
            {
                if (!string.IsNullOrEmpty(ErrorProvider.GetError(c))) return c;
                var c2 = ControlWithError(c);
                if (c2 != null) return c2;
            }
            return null;
        }

        /// <summary>
        /// Subclasses can use this method similar to validating event on panel, but without panel focus issue
        /// </summary>
        protected virtual bool cmdOK_ClickCustom() { return true; }

        /// <summary>
        /// Sets control values to null if current value equals the default.
        /// </summary>
        private void RemoveDefaults()
        {
            var ctrlsWithDefault = GetControlsWithDefault(this);
            // suspend isdirty tracking while defaults are cleared, so that clearing them does not change the dirty state
            if (_colSec != null)
            {
                // Dirty tracking is paused while defaults are cleared, and the finally block turns
                // it back on even if clearing throws.
                _colSec.SuspendIsDirtyTracking = true;  // pause tracking isdirty changes
            }
            try
            {
                foreach (var ctrl in ctrlsWithDefault)
                {
                    // Plain string equality, so "1,000" and "1000" do not match.
                    if (Util.GetBoundValue(ctrl) == Util.GetDefault(ctrl)) Util.SetBoundValue(ctrl, null);
                }
            }
            finally
            {
                if (_colSec != null)
                {
                    _colSec.SuspendIsDirtyTracking = false;  // resume tracking isdirty changes
                }
            }
        }

        private List<Control> GetControlsWithDefault(Control ctrl)
        {
            var list = new List<Control>();
            var defaultVal = Util.GetDefault(ctrl);
            // Only controls with a non-empty default are collected.
            if (!string.IsNullOrEmpty(defaultVal)) list.Add(ctrl);
            foreach (Control c in ctrl.Controls)
            {
                GetControlsWithDefault(c).ForEach(list.Add);
            }
            return list;
        }

        protected bool AreRequiredFieldsFilled()
        {
            return AreRequiredFieldsFilledBase(this) && AreRequiredFieldsFilledCustom();
        }

        private bool AreRequiredFieldsFilledBase(Control ctrl)
        {
            // Old "Required" marks are cleared at the start of each check.
            if (ctrl is BaseForm baseForm) baseForm.ErrorProvider.Clear();
            // Disabled and unbound controls are skipped. An empty checkbox is filled with "0"
            // instead of being flagged.
            if (ctrl.Enabled && ctrl.DataBindings.Count > 0 && !(ctrl is ListBox) && string.IsNullOrEmpty(Util.GetBoundValue(ctrl)))  // ListBox complex bindings not handled yet
            {
                if (ctrl is CheckBox) Util.SetBoundValue(ctrl, "0");
                else
                {
                    Util.SetErrorCustom(((BaseForm)ctrl.FindForm()).ErrorProvider, ctrl, "Required");
                    // Returning false skips this control's children, but its siblings are still
                    // checked.
                    return false;
                }
            }
            var reqFilled = true;
            foreach (Control c in ctrl.Controls)
            {
                // &= does not short-circuit, so every empty field is marked, not just the first.
                reqFilled &= AreRequiredFieldsFilledBase(c);
            }
            return reqFilled;
        }

        /// <summary>
        /// Subclasses can use this method instead of trying to attach ErrorProvider.SetError() to a textbox or
        ///     add a nonvisible reqElement control or cbMain.ValidatingElementBinding element specifically for validation
        /// </summary>
        protected virtual bool AreRequiredFieldsFilledCustom() { return true; }

        #endregion

        private void AssignAccessibilityInformation(Control ctrl)
        {
            // A parent is handled before its children, so a child of a group box reads "Group /
            // own description". Nested group boxes chain in the same way.
            if (ctrl is GroupBox) ctrl.AccessibleDescription = ctrl.Text;
            if (ctrl.Parent is GroupBox) ctrl.AccessibleDescription = ctrl.Parent.AccessibleDescription + (ctrl.AccessibilityObject?.Description != null ? " / " + ctrl.AccessibilityObject.Description : null);
            // An unnamed tab stop takes the text of the sibling label with the highest lower
            // TabIndex. A label at 3 names a text box at 4.
            if (ctrl.AccessibilityObject?.Name == null && ctrl.TabStop)
            {
                var lblControl = ctrl.Parent?.Controls.Cast<Control>().Where(c => c is Label && c.TabIndex < ctrl.TabIndex).OrderByDescending(c => c.TabIndex).FirstOrDefault();
                if (lblControl != null) ctrl.AccessibleName = lblControl.Text;
            }
            var accessibilityNameModifier = Util.GetAccessibilityNameModifier(ctrl);
            // The modifier is appended to the resolved name as "Name (modifier)".
            if (accessibilityNameModifier != null) ctrl.AccessibleName = ctrl.AccessibilityObject.Name + " (" + accessibilityNameModifier + ")";
            foreach (Control c in ctrl.Controls)
            {
                AssignAccessibilityInformation(c);
            }
        }
    }
}
