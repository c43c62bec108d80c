using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ixdezo.Common;
using Xunit;

// The template is one process-wide workbook and the forms share one UI thread's state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ixdezo.Tests
{
    /// <summary>Drives the programs' windows the way a user would, answering their modal dialogs.</summary>
    internal static class Ui
    {
        private static int _depth;

        /// <summary>
        /// Runs open(), which shows modal dialogs; each new dialog is handed to the next handler in
        /// turn. Fails when a dialog has no handler or a handler is left unused.
        /// </summary>
        public static void Modal(Action open, params Action<Form>[] handlers)
        {
            // Dialogs belong to the innermost Modal call.
            int level = ++_depth;
            var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            int next = 0;
            Exception error = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !seen.Contains(f) && f.Visible && f.Modal);
                if (form == null || _depth != level) return;
                seen.Add(form);
                Action<Form> handler = next < handlers.Length ? handlers[next++] : f => throw new Exception("Unexpected dialog");
                // Posted, so that the timer keeps ticking while the handler opens nested dialogs.
                form.BeginInvoke((Action)(() =>
                {
                    try { handler(form); }
                    catch (Exception ex)
                    {
                        error = error ?? new Exception("In dialog '" + form.Text + "' " + MessageText(form), ex);
                        form.Dispose();
                    }
                }));
            };
            timer.Start();
            try { open(); }
            finally { timer.Stop(); timer.Dispose(); _depth--; }
            if (error != null) throw error;
            Assert.Equal(handlers.Length, next);
        }

        /// <summary>Handler that records a message box's text and answers it.</summary>
        public static Action<Form> Answer(List<string> messages, DialogResult result = DialogResult.OK) =>
            f => { messages.Add(MessageText(f)); f.DialogResult = result; };

        public static string MessageText(Form form) =>
            form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) as string;

        public static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        /// <summary>Clicks the button with this name or, in the platform's own dialogs, this caption.</summary>
        public static void Click(Control parent, string name)
        {
            Control[] found = parent.Controls.Find(name, true);
            (found.Length > 0 ? (Button)found.Single() : parent.Controls.OfType<Button>().Single(b => b.Text == name)).PerformClick();
        }

        /// <summary>
        /// Types into a box as a user would: it gets the focus, takes the text, then is left (its
        /// Leave and Validating handlers run; the focus is not moved on, which Mono does not hold back
        /// for a refused entry).
        /// </summary>
        public static void Type(Control parent, string name, string text)
        {
            Control box = Find<Control>(parent, name);
            box.Focus();
            box.Text = text;
            Leave(box);
        }

        /// <summary>Picks an item in a drop-down list, then leaves it.</summary>
        public static void Choose(Control parent, string name, string item)
        {
            ComboBox box = Find<ComboBox>(parent, name);
            box.Focus();
            box.SelectedItem = item;
            Leave(box);
        }

        private static void Leave(Control box)
        {
            Raise(box, "OnLeave", EventArgs.Empty);
            var validating = new System.ComponentModel.CancelEventArgs();
            Raise(box, "OnValidating", validating);
            if (!validating.Cancel) Raise(box, "OnValidated", EventArgs.Empty);
        }

        private static void Raise(Control ctrl, string handler, EventArgs args) =>
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ctrl, new object[] { args });

        /// <summary>Handler that picks a file in the file dialog (it is given time to list the folder first).</summary>
        public static Action<Form> ChooseFile(string path) => f =>
        {
            Wait(1000);
            f.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            f.Controls.OfType<Button>().Single(b => b.Text == "Save" || b.Text == "Open").PerformClick();
        };

        /// <summary>A mouse click on a list item: it alone is then selected.</summary>
        public static void ClickItem(ListBox list, int index)
        {
            System.Drawing.Rectangle item = list.GetItemRectangle(index);
            var args = new MouseEventArgs(MouseButtons.Left, 1, item.X + 2, item.Y + 2, 0);
            Raise(list, "OnMouseDown", args);
            Raise(list, "OnMouseUp", args);
            Pump();
        }

        public static void Wait(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end) Application.DoEvents();
        }

        public static void Pump(int times = 5)
        {
            for (int i = 0; i < times; i++) Application.DoEvents();
        }

        /// <summary>The error mark the form's ErrorProvider shows beside a control.</summary>
        public static string Error(Control parent, string name)
        {
            Control ctrl = Find<Control>(parent, name);
            return ((BaseForm)ctrl.FindForm()).ErrorProvider.GetError(ctrl);
        }
    }

    /// <summary>
    /// Under the console runner the product name is this assembly's, so the template of the
    /// program under test is copied to where Spreadsheet looks for it.
    /// </summary>
    internal static class Template
    {
        public static string Folder => Path.GetDirectoryName(Application.ExecutablePath);

        /// <summary>The product name as the library sees it (here that of the calling assembly).</summary>
        public static string ProductName => Path.GetFileNameWithoutExtension(frmMain.HelpManualFile);

        public static void Use(string product)
        {
            File.Copy(Path.Combine(Folder, product + ".xls"), Path.Combine(Folder, ProductName + ".xls"), true);
            // Reading LoadSS drops the workbook cached from another program's template.
            _ = Spreadsheet.LoadSS;
        }
    }

    /// <summary>
    /// What each program's tests share: its template in use, the main windows they start (disposed
    /// after each test), the messages they record and a model file of their own.
    /// </summary>
    public abstract class ProgramTests : IDisposable
    {
        protected readonly List<frmMain> _mains = new List<frmMain>();
        protected readonly List<string> _messages = new List<string>();
        protected readonly string _file;

        protected ProgramTests(string product, string extension)
        {
            Template.Use(product);
            _file = Path.Combine(Path.GetTempPath(), "ixdezo-" + product.ToLowerInvariant() + "-" + Guid.NewGuid().ToString("N") + "." + extension);
        }

        public virtual void Dispose()
        {
            _mains.ForEach(m => m.Dispose());
            File.Delete(_file);
        }

        /// <summary>Shows a started main window as Program.Main does.</summary>
        protected frmMain Show(frmMain main)
        {
            _mains.Add(main);
            main.Show();
            Ui.Pump();
            return main;
        }

        protected static BaseModelForm Model(frmMain main) => (BaseModelForm)main.MdiChildren.Last();
    }
}
