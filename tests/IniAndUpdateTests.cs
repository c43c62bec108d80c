/*
 * Opens an INI-format model file and checks that it saves back as XML, then runs the web update
 * check against a local HTTP server. Each test changes process-wide state: the exe's config file,
 * the stored date of the next check and sometimes the thread culture. The constructor and Dispose
 * save and restore that state. Settings writes the two update keys and Reread makes the running
 * program see them. Serve starts an UpdateServer that answers every request. Check waits while the
 * check, which downloads on a worker thread, opens its dialogs or quietly finishes.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Ixdezo.Common;
using Ixdezo.Project;
using Interaction = Microsoft.VisualBasic.Interaction;
using Xunit;

namespace Ixdezo.Tests
{
    /// <summary>Older INI model files (through the kernel32 stand-in) and Help > Web Update against a local server.</summary>
    public class IniAndUpdateTests : ProgramTests
    {
        /// <summary>
        /// Path of the config file beside the running exe; Settings edits this same file.
        /// </summary>
        private readonly string _configFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).FilePath;
        /// <summary>
        /// Null when the config file did not exist before the test, so Dispose deletes it rather
        /// than rewriting it.
        /// </summary>
        private readonly string _config;
        private readonly CultureInfo _culture = Thread.CurrentThread.CurrentCulture;
        /// <summary>
        /// Set only by Serve; tests without a server leave it null.
        /// </summary>
        private UpdateServer _server;

        public IniAndUpdateTests() : base("PROJECT", "prj")
        {
            // The config is read before any test edits it, so Dispose can put it back exactly.
            _config = File.Exists(_configFile) ? File.ReadAllText(_configFile) : null;
            // The next silent check is due.
            Interaction.SaveSetting(Template.ProductName, "Updates", "Last", "01/01/2000");
        }

        public override void Dispose()
        {
            // Base disposal closes the main windows and deletes the model file before the shared
            // settings are restored.
            base.Dispose();
            Thread.CurrentThread.CurrentCulture = _culture;
            _server?.Dispose();
            // After restoring or deleting the file, Reread drops the cached copy so the next test
            // reads the restored settings.
            if (_config != null) File.WriteAllText(_configFile, _config); else File.Delete(_configFile);
            Reread();
        }

        /// <summary>Starts the program as Program.Main does; the dialogs of its start-up check are left to Check.</summary>
        private frmMain Start(bool webUpdate = false)
        {
            // No command-line arguments are passed; Util.Init builds the command line that frmMain
            // takes.
            string commandLine = Util.Init(new string[0], Globals.LoadSS, Globals.GetFooter, true);
            // WebUpdateEnabled defaults to false here, so a plain Start makes no start-up check.
            var main = new frmMain(commandLine, Globals.FILE_EXTENSION, typeof(frmModel)) { WebUpdateEnabled = webUpdate };
            return Show(main);
        }

        /// <summary>Sets the two web update settings in the config file beside the exe, as a user would.</summary>
        private static void Settings(string checkSite, string url)
        {
            // Both keys are removed first, so the saved file holds just the new value for each.
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            config.AppSettings.Settings.Remove("INTERNET_CHECK_SITE");
            config.AppSettings.Settings.Remove("UPDATES_URL");
            config.AppSettings.Settings.Add("INTERNET_CHECK_SITE", checkSite);
            config.AppSettings.Settings.Add("UPDATES_URL", url);
            config.Save();
            Reread();
        }

        /// <summary>
        /// Mono reads the configuration once and its RefreshSection does nothing: drops what it read, so
        /// the check reads the edited file as a restarted program would.
        /// </summary>
        private static void Reread()
        {
            // Both fields are private members of the runtime's configuration classes. If either is
            // absent, GetField returns null and the next call throws.
            object system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            system.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(system, null);
        }

        /// <summary>Serves Updates.ini with this version of the product on 127.0.0.1 and points the settings at it.</summary>
        private void Serve(string version)
        {
            // Update file body: the [MAIN] key is the product name plus "1" and holds the offered
            // version; URL becomes the link text the dialog shows.
            _server = new UpdateServer($"[MAIN]\r\n{Template.ProductName}1={version}\r\nURL=http://127.0.0.1/latest\r\n");
            // The check site is the loopback address, and the updates URL names Updates.ini on the
            // server's port. The server answers any path alike.
            Settings("127.0.0.1", _server.Url + "Updates.ini");
        }

        /// <summary>
        /// The check downloads on a worker thread: waits for the dialogs it opens (or, with none, until the
        /// server was asked and a second more).
        /// </summary>
        private void Check(Action start, params Action<Form>[] dialogs)
        {
            // Counts handlers that have finished; the wrappers built for Ui.Modal increment it.
            int handled = 0;
            Ui.Modal(() =>
            {
                start();
                // Waits up to 200 × 50 ms = 10 s for every expected dialog to be handled.
                for (int i = 0; i < 200 && handled < dialogs.Length; i++) Ui.Wait(50);
                // With no dialog expected, waits up to 5 s until the server has a request. With no
                // server, _server?.Requests == 0 is false, so this loop ends at once.
                for (int i = 0; i < 100 && dialogs.Length == 0 && _server?.Requests == 0; i++) Ui.Wait(50);
                // The extra second lets the worker thread finish storing the next-check date after
                // the download.
                if (dialogs.Length == 0) Ui.Wait(1000);
            }, dialogs.Select(d => (Action<Form>)(f => { d(f); handled++; })).ToArray());
        }

        private static string Text(Form f, string name) => Ui.Find<Control>(f, name).Text;
        private static bool Shown(Form f, string name) => Ui.Find<Control>(f, name).Visible;
        /// <summary>
        /// The stored next-check date, written as MM/dd/yyyy.
        /// </summary>
        private static string NextCheck() => Interaction.GetSetting(Template.ProductName, "Updates", "Last");

        [Fact]
        public void IniModelFileOpensWithItsCaseAndRunsAndSavesBackAsXml()
        {
            // Sections are named by backslash paths under MAIN. RUNS lists Base and High. High's
            // RUN section holds only CI_Cost, the value the test later reads back.
            File.WriteAllText(_file, string.Join("\r\n",
                "[MAIN]", "CASE=0", "RUNS=1",
                @"[MAIN\CASE]", "Case_Name=Old Mill", "Analyst=Pat", "Region=Region 1", "Entity_NFPO=1", "Penalty_Date=01-Jan-2021", "File_Version=1",
                @"[MAIN\RUNS]", "Base=1", "High=1",
                @"[MAIN\RUNS\Base]", "RUN=0",
                @"[MAIN\RUNS\Base\RUN]", "CI_Cost=100000", "CI_Date=15-Jun-2019", "Discount_Rate=0.07",
                @"[MAIN\RUNS\High]", "RUN=0",
                @"[MAIN\RUNS\High\RUN]", "CI_Cost=250000", ""));
            frmMain main = Start();
            // The open dialog is answered by ChooseFile, which types the path into it.
            Ui.Modal(() => main.mnuOpen_Click(null, null), Ui.ChooseFile(_file));

            var model = (BaseModelForm)main.MdiChildren.Last();
            Assert.Equal(Path.GetFileName(_file), model.Text);
            Assert.Equal("Old Mill", Ui.Find<TextBox>(model, "txtCase").Text);
            Assert.Equal("01-Jan-2021", Ui.Find<MaskedTextBox>(model, "txtPenaltyDate").Text);
            Assert.True(Ui.Find<RadioButton>(model, "optEntity_2").Checked);
            ListBox runs = Ui.Find<ListBox>(model, "lstRuns");
            Assert.Equal(new[] { "Base", "High" }, runs.Items.Cast<string>());
            string cost = null;
            // A mouse click on index 1 selects High alone, so cmdEdit opens that run's window.
            Ui.ClickItem(runs, 1);
            Ui.Modal(() => Ui.Click(model, "cmdEdit"), f => { cost = Text(f, "txtCICost"); Ui.Click(f, "cmdCancel"); });
            // The box shows the value formatted as currency, so it is parsed with
            // NumberStyles.Currency to compare with 250000.
            Assert.Equal(250000m, decimal.Parse(cost, System.Globalization.NumberStyles.Currency));

            // Saving writes XML over the INI file, and File_Version goes from 1 to 2.
            main.mnuSave_Click(null, null);
            string xml = File.ReadAllText(_file);
            Assert.StartsWith("<?xml", xml);
            Assert.Contains("<DATA Name=\"Case_Name\" Value=\"Old Mill\" />", xml);
            Assert.Contains("<DATA Name=\"CI_Cost\" Value=\"250000\" />", xml);
            Assert.Contains("<DATA Name=\"File_Version\" Value=\"2\" />", xml);
        }

        [Fact]
        public void UpToDateIsSaidOnlyWhenAskedFor()
        {
            // Offers the very version the program reports, so the check finds nothing newer.
            Serve(Util.GetVersion());
            frmMain main = Start(webUpdate: true);
            // The silent start-up check shows no dialog yet asks the server once and moves the
            // next check to tomorrow.
            Check(() => { });
            Assert.Equal(1, _server.Requests);
            Assert.Equal(DateTime.Now.AddDays(1).ToString("MM/dd/yyyy"), NextCheck());

            string info = null;
            bool link = true;
            int thread = 0;
            // The menu check reports even an up-to-date result. The handler records the thread the
            // dialog runs on.
            Check(() => main.mnuWebUpdate_Click(null, null), f => { info = Text(f, "lblInfo"); link = Shown(f, "lblURL"); thread = Environment.CurrentManagedThreadId; Ui.Click(f, "cmdOK"); });
            Assert.Equal("This product is up to date.", info);
            Assert.False(link);
            // Shown on the program's own thread: Mono's X11 driver fails with windows on others.
            Assert.Equal(Environment.CurrentManagedThreadId, thread);
        }

        [Fact]
        public void NewerVersionShowsTheLinkAndRemindDaysMoveTheNextCheck()
        {
            // A culture whose dates are not written with slashes.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            // 99.0 is higher than the program's version, so the dialog offers the link.
            Serve("99.0");
            string info = null, url = null;
            bool remind = false;
            Check(() => Start(webUpdate: true), f =>
            {
                info = Text(f, "lblInfo");
                url = Text(f, "lblURL");
                remind = Shown(f, "lblRemind_0") && Shown(f, "txtDays");
                // Three remind days put the next check three days out, as asserted below.
                Ui.Find<NumericUpDown>(f, "txtDays").Value = 3;
                Ui.Click(f, "cmdOK");
            });
            Assert.Equal("Click on the link below to install the latest product updates:", info);
            Assert.Equal("http://127.0.0.1/latest", url);
            Assert.True(remind);
            Assert.Equal(DateTime.Now.AddDays(3).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), NextCheck());

            // Not due yet: the next start does not check.
            Check(() => Start(webUpdate: true));
            // Still one request: the second start made no check because the date three days out
            // had not arrived.
            Assert.Equal(1, _server.Requests);
        }

        [Fact]
        public void WithoutServerOrInternetTheCheckSaysSo()
        {
            // Port 0 makes the system pick a free port; stopping the listener leaves nothing
            // there, so the download is refused.
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            string nothingThere = $"http://127.0.0.1:{((IPEndPoint)port.LocalEndpoint).Port}/Updates.ini";
            port.Stop();
            Settings("127.0.0.1", nothingThere);
            frmMain main = Start();
            // A failed download from the menu gives the message "Unable to check for updates."
            Check(() => main.mnuWebUpdate_Click(null, null), Ui.Answer(_messages));

            // An answer the check does not take for an address ("::1" is too short) means no Internet;
            // the silent check then says nothing.
            Settings("::1", nothingThere);
            Check(() => main.mnuWebUpdate_Click(null, null), Ui.Answer(_messages));
            // Makes the next start-up check due again.
            Interaction.SaveSetting(Template.ProductName, "Updates", "Last", "01/01/2000");
            Check(() => Start(webUpdate: true));
            // Exactly two messages: the silent check made after Last was reset showed nothing.
            Assert.Equal(new[] { "Unable to check for updates.", "Internet access appears to be unavailable." }, _messages);
        }

        /// <summary>A local stand-in of the update server: answers every request with the given file.</summary>
        private sealed class UpdateServer : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();
            public string Url { get; }
            public int Requests;

            public UpdateServer(string content)
            {
                // A free port is found the same way as in WithoutServerOrInternetTheCheckSaysSo,
                // then HttpListener takes it.
                var free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                Url = $"http://127.0.0.1:{((IPEndPoint)free.LocalEndpoint).Port}/";
                free.Stop();
                _listener.Prefixes.Add(Url);
                _listener.Start();
                byte[] body = Encoding.ASCII.GetBytes(content);
                Task.Run(() =>
                {
                    while (_listener.IsListening)
                    {
                        HttpListenerContext context;
                        // Close makes GetContext throw, which ends the loop and the task.
                        try { context = _listener.GetContext(); } catch { return; }
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                        // Counted after the response is closed, so Check's wait sees the request
                        // only once the answer has been sent.
                        Requests++;
                    }
                });
            }

            public void Dispose() => _listener.Close();
        }
    }
}
