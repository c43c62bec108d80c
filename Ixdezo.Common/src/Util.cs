using System;
using System.Globalization;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Ixdezo.Common
{
    /// <summary>
    /// Helpers shared by every program: start-up, messages, the Tag binding fields, input types,
    /// defaults and the house style.
    /// </summary>
    public static class Util
    {
        public enum CaptionProperty { BackColor }

        /// <summary>Range accepted by ControlType.Date inputs; each program may narrow it.</summary>
        public static DateTime LowestDate { get; set; } = DateTime.MinValue;
        public static DateTime HighestDate { get; set; } = DateTime.MaxValue;

        /// <summary>Outer form size beyond the right and bottom of its content: frame, caption and a 12 px margin.</summary>
        public static int WindowWidthExtra => 2 * SystemInformation.FrameBorderSize.Width + 12;
        public static int WindowHeightExtra => SystemInformation.CaptionHeight + 2 * SystemInformation.FrameBorderSize.Height + 12;

        private class InputInfo
        {
            public ControlType? Type;
            public decimal? Min;
            public decimal? Max;
            public bool AllowNegative;
            public string Default;
        }

        private static readonly ConditionalWeakTable<Control, InputInfo> _inputs = new ConditionalWeakTable<Control, InputInfo>();

        #region Start-up

        /// <summary>
        /// Hands the program's spreadsheet loader and footer to Spreadsheet, runs the program's
        /// Globals set-up, and returns the model file named on the command line, if any.
        /// </summary>
        public static string Init(string[] args, Spreadsheet.LoadSSDelegate loadSS, Spreadsheet.GetFooterDelegate getFooter, bool enableVisualStyles = true)
        {
            if (enableVisualStyles)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
            }
            Spreadsheet.LoadSS = loadSS;
            Spreadsheet.GetFooter = getFooter;
            // Globals' static constructor sets limits (such as the date range) that the case
            // window checks before the first calculation.
            RuntimeHelpers.RunClassConstructor(loadSS.Method.DeclaringType.TypeHandle);
            return args != null && args.Length > 0 ? args[0] : null;
        }

        public static string GetVersion() => (Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly()).GetName().Version.ToString();

        public static string GetInformationVersion() =>
            (Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly()).GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion;

        public static string GetLeftHeader() => Application.ProductName + " " + GetVersion();

        public static string GetRightFooter() => "Page &P of &N";

        public static string GetPropertyName<T>(Expression<Func<T>> expr) => ((MemberExpression)expr.Body).Member.Name;

        #endregion

        #region Messages

        public static DialogResult DisplayConfirmMsg(string msg) =>
            MessageBox.Show(msg, Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

        public static void DisplayErrorMsg(string msg) =>
            MessageBox.Show(msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);

        public static void DisplayInfoMsg(string msg) =>
            MessageBox.Show(msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);

        public static void SetErrorCustom(ErrorProvider errorProvider, Control ctrl, string msg) => errorProvider.SetError(ctrl, msg);

        /// <summary>Marks the control with the message on the given provider, or on its form's when null.</summary>
        public static void ErrorControlWithMessage(Control ctrl, string msg, ErrorProvider errorProvider) =>
            SetErrorCustom(errorProvider ?? ((BaseForm)ctrl.FindForm()).ErrorProvider, ctrl, msg);

        #endregion

        #region Tag fields and bound values

        /// <summary>Reads KEY=value from a Tag of "K=V;" pairs; null when absent.</summary>
        private static string GetTagValue(Control ctrl, string key)
        {
            foreach (string part in (ctrl.Tag as string ?? string.Empty).Split(';'))
            {
                int pos = part.IndexOf('=');
                if (pos > 0 && part.Substring(0, pos) == key) return part.Substring(pos + 1);
            }
            return null;
        }

        public static string GetBindingField(Control ctrl) => GetTagValue(ctrl, "F");

        public static string GetAccessibilityNameModifier(Control ctrl) => GetTagValue(ctrl, "A");

        /// <summary>The stored (unformatted) value of the control's bound field.</summary>
        public static string GetBoundValue(Control ctrl)
        {
            Binding binding = ctrl.DataBindings[0];
            return ((IniTree)binding.DataSource).GetValue(binding.BindingMemberInfo.BindingField);
        }

        /// <summary>Stores the value in the bound field (null or empty removes it) and refreshes the control.</summary>
        public static void SetBoundValue(Control ctrl, string value)
        {
            Binding binding = ctrl.DataBindings[0];
            ((IniTree)binding.DataSource).SetValueAndNotify(binding.BindingMemberInfo.BindingField, value);
        }

        public static string GetDefault(Control ctrl) => _inputs.TryGetValue(ctrl, out InputInfo info) ? info.Default : null;

        /// <summary>Records the default, and fills the bound field with it while the field is empty.</summary>
        public static void SetDefault(Control ctrl, string value)
        {
            _inputs.GetOrCreateValue(ctrl).Default = value;
            if (ctrl.DataBindings.Count > 0 && string.IsNullOrEmpty(GetBoundValue(ctrl))) SetBoundValue(ctrl, value);
        }

        public static void ClearChildControls(Control container)
        {
            foreach (Control ctrl in container.Controls)
            {
                if (ctrl.DataBindings.Count > 0) SetBoundValue(ctrl, null);
                if (ctrl is ComboBox comboBox) comboBox.SelectedIndex = -1;
                ClearChildControls(ctrl);
            }
        }

        public static void EnableControls(bool enabled, params Control[] controls)
        {
            foreach (Control ctrl in controls) ctrl.Enabled = enabled;
        }

        /// <summary>True for empty text or text that reads as zero, such as "$0".</summary>
        public static bool IsZero(Control ctrl) =>
            string.IsNullOrWhiteSpace(ctrl.Text) ||
            (decimal.TryParse(ctrl.Text, NumberStyles.Currency, CultureInfo.CurrentCulture, out decimal value) && value == 0);

        #endregion

        #region Input types

        public static string GetInputType(Control ctrl) => _inputs.TryGetValue(ctrl, out InputInfo info) ? info.Type?.ToString() : null;

        /// <summary>
        /// Gives the control an input type and range. Entries that do not fit are marked on the
        /// form's error provider and keep the focus. Calling it again changes the range.
        /// </summary>
        public static void SetInputType(Control ctrl, ControlType type, decimal? min = null, decimal? max = null, bool thousandsSeparator = false, bool allowNegative = true)
        {
            InputInfo info = _inputs.GetOrCreateValue(ctrl);
            if (info.Type == null)
            {
                ctrl.Validating += (s, e) => e.Cancel = !CheckInput(ctrl);
                if (ctrl is MaskedTextBox maskedTextBox)
                {
                    // ValidateText reports through TypeValidationCompleted.
                    maskedTextBox.ValidatingType = typeof(string);
                    maskedTextBox.TypeValidationCompleted += (s, e) => CheckInput(ctrl);
                }
            }
            info.Type = type;
            info.Min = min;
            info.Max = max;
            info.AllowNegative = allowNegative;
            if (!string.IsNullOrWhiteSpace(ctrl.Text)) CheckInput(ctrl);
        }

        private static bool CheckInput(Control ctrl)
        {
            string text = ctrl.Text.Trim();
            if (text.Length == 0) return true;
            string msg = InputError(_inputs.GetOrCreateValue(ctrl), text);
            ErrorProvider errorProvider = (ctrl.FindForm() as BaseForm)?.ErrorProvider;
            errorProvider?.SetError(ctrl, msg ?? string.Empty);
            return msg == null;
        }

        private static string InputError(InputInfo info, string text)
        {
            if (info.Type == ControlType.DateTime)
            {
                if (!DateTime.TryParse(text, out DateTime date)) return "Must be a date.";
                if (date < LowestDate || date > HighestDate)
                    return $"Must be a date from {LowestDate:dd-MMM-yyyy} to {HighestDate:dd-MMM-yyyy}.";
                return null;
            }

            NumberFormatInfo format = CultureInfo.CurrentCulture.NumberFormat;
            bool percent = text.EndsWith(format.PercentSymbol);
            if (percent) text = text.Substring(0, text.Length - format.PercentSymbol.Length);
            bool whole = info.Type == ControlType.Year || info.Type == ControlType.MaskedInput || info.Type == ControlType.INTEGER ||
                         info.Type == ControlType.Integer || info.Type == ControlType.IntegerBox || info.Type == ControlType.LargeNumber;
            // The text must also read as the code behind the box reads it: years and integers with
            // int.Parse, counts and values with Decimal.Parse. The workbook reads the rest, money too.
            NumberStyles styles = info.Type == ControlType.Year || info.Type == ControlType.MaskedInput || info.Type == ControlType.Integer ? NumberStyles.Integer :
                                  info.Type == ControlType.IntegerBox || info.Type == ControlType.DecimalBox ? NumberStyles.Number : NumberStyles.Currency;
            if (!decimal.TryParse(text, styles, CultureInfo.CurrentCulture, out decimal value) || (whole && value != decimal.Truncate(value)))
                return whole ? "Must be a whole number." : "Must be a number.";
            if (percent) value /= 100;
            if (!info.AllowNegative && value < 0) return "Must not be negative.";
            if ((info.Min != null && value < info.Min) || (info.Max != null && value > info.Max))
            {
                if (info.Max == null) return $"Must be at least {info.Min}.";
                if (info.Min == null) return $"Must be at most {info.Max}.";
                return $"Must be from {info.Min} to {info.Max}.";
            }
            return null;
        }

        #endregion

        #region Style

        /// <summary>
        /// House style for a control joining a styled form or group: flat blue buttons with white
        /// bold text. Groups are styled with their children.
        /// </summary>
        public static void ApplyStyle(Control ctrl)
        {
            if (ctrl is Button button)
            {
                button.BackColor = StyleConstants.ButtonBackground;
                button.ForeColor = StyleConstants.ActiveButtonText;
                button.FlatStyle = FlatStyle.Flat;
                button.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
                button.UseVisualStyleBackColor = false;
            }
            else if (ctrl is GroupBox || ctrl is Panel)
            {
                foreach (Control child in ctrl.Controls) ApplyStyle(child);
            }
        }

        /// <summary>The title bar colour belongs to the window manager; nothing is set here.</summary>
        public static void SetCaptionProperty(Form form, CaptionProperty property, System.Drawing.Color color) { }

        /// <summary>Replaces %MODEL% with the product name in the form's and its controls' texts.</summary>
        public static void SubstituteModelName(Control ctrl)
        {
            ctrl.Text = ctrl.Text.Replace("%MODEL%", Application.ProductName);
            foreach (Control child in ctrl.Controls) SubstituteModelName(child);
        }

        #endregion
    }
}
