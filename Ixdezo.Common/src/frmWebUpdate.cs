/*
 * Checks a remote settings file for a newer product version and offers a download link in a modal
 * dialog. Check decides whether to run and pushes the stored next-check date forward one day.
 * GetUpdate then fetches the text on the thread pool and hands it back on the UI thread to
 * ProcessReceivedUpdate. That method parses the text, compares versions and passes the result to
 * ActOnUpdate, which lays out and shows the form. The date persists in per-user settings through
 * the Visual Basic GetSetting/SaveSetting calls, and later launches read it back to throttle
 * silent checks.
 */
using System;
using System.Configuration;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Diagnostics;

namespace Ixdezo.Common
{
    internal class frmWebUpdate : BaseStyleForm
    {
        /// <summary>
        /// Read from the app settings key on every access; the literal is used only when the key is
        /// absent.
        /// </summary>
        private static string UPDATES_URL => ConfigurationManager.AppSettings["UPDATES_URL"] ?? "http://models.updates.example/Updates.ini";
        private static string INTERNET_CHECK_SITE => ConfigurationManager.AppSettings["INTERNET_CHECK_SITE"] ?? "www.google.com";
        private const string INTERNET_UNAVAILABLE = "No Internet";
        private const string UPDATES_SECTION = "Updates";
        private const string LAST_UPDATE_CHECK_KEY = "Last";
        /// <summary>
        /// Always paired with the en-US culture for both writing and parsing, so the stored value
        /// parses the same way under any user culture.
        /// </summary>
        private const string DATE_FORMAT = "MM/dd/yyyy";

        private const string INFO_CHECKING = "Checking for updates...";
        private const string INFO_UPDATES_AVAILABLE = "Click on the link below to install the latest product updates:";
        private const string INFO_UP_TO_DATE = "This product is up to date.";

        private System.Windows.Forms.Label lblRemind_1;
        private System.Windows.Forms.Label lblRemind_0;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.LinkLabel lblURL;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.NumericUpDown txtDays;

        /// <summary>
        /// Set before calling Check. When true, checks wait for the stored date and the "no
        /// Internet" message is suppressed. The reminder controls appear, and the dialog opens only
        /// if an update exists.
        /// </summary>
        public bool IsSilent { get; set; }

        private System.ComponentModel.IContainer components = null;

        public frmWebUpdate()
        {
            InitializeComponent();
        }

        #region Event Handlers

        /// <summary>
        /// The reminder box is visible only in silent mode after ActOnUpdate. A positive value such
        /// as 7 overwrites the stored date with today plus 7; zero keeps the one-day date already
        /// written by Check.
        /// </summary>
        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            if (txtDays.Visible)
            {
                int days = (int)txtDays.Value;
                if (days > 0)
                {
                    UpdateNextCheckDate(days);
                }
            }
            Close();
        }

        private void lblURL_Click(object sender, EventArgs e)
        {
            Uri uri;
            // Only an absolute http or https link is launched through the shell. The form closes
            // either way through cmdOK_Click, so the reminder days are saved too.
            if (Uri.TryCreate(lblURL.Text, UriKind.Absolute, out uri) &&
                (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                ProcessStartInfo sInfo = new ProcessStartInfo(lblURL.Text);
                sInfo.UseShellExecute = true;
                Process.Start(sInfo);
            }

            cmdOK_Click(null, null);
        }

        private void lblURL_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                lblURL_Click(sender, EventArgs.Empty);
        }

        #endregion

        #region Method: Public

        /// <summary>
        /// Returns the stored date, which UpdateNextCheckDate writes as a future day rather than
        /// the time of the last check. A missing or unparsable value yields 1 January 2000, which
        /// is always in the past, so the check proceeds.
        /// </summary>
        public static DateTime GetLastUpdateDate()
        {
            string lastCheck = Microsoft.VisualBasic.Interaction.GetSetting(
               Application.ProductName, UPDATES_SECTION,
               LAST_UPDATE_CHECK_KEY, "01/01/2000");

            DateTime dtLastCheck;
            if (DateTime.TryParseExact(lastCheck, DATE_FORMAT, new System.Globalization.CultureInfo("en-US"),
                System.Globalization.DateTimeStyles.None, out dtLastCheck))
                return dtLastCheck;
            else
                return new DateTime(2000, 1, 1);
        }

        public void Check()
        {
            bool bCheckAllowed = true;
            if (IsSilent)
            {
                DateTime dtLastCheck = frmWebUpdate.GetLastUpdateDate();
                // The stored date parses to midnight. If tomorrow's date was stored, a launch at
                // any time tomorrow passes this test, while a later launch today does not.
                bCheckAllowed = (DateTime.Now > dtLastCheck);
            }

            if (bCheckAllowed)
            {
                // Update the next check date right away so there can't be more
                // than one instance checking for updates at the same time
                UpdateNextCheckDate(1);
                this.lblInfo.Text = INFO_CHECKING;
                // GetUpdate is async void, so Check returns before the download finishes and its
                // exceptions cannot be caught here.
                GetUpdate();
            }
        }

        #endregion

        #region Method: Private

        private void UpdateNextCheckDate(int days)
        {
            Microsoft.VisualBasic.Interaction.SaveSetting(Application.ProductName, UPDATES_SECTION, LAST_UPDATE_CHECK_KEY,
                (DateTime.Now.AddDays(days)).ToString(DATE_FORMAT, new System.Globalization.CultureInfo("en-US")));
        }

        private string DownloadUpdate()
        {
            // Before checking for an update, check that the Internet
            // is available by trying to do a name lookup for a website
            string update = INTERNET_UNAVAILABLE;
            try
            {
                var addressList = System.Net.Dns.GetHostAddressesAsync(INTERNET_CHECK_SITE).Result;
                if (addressList[0].ToString().Length > 6)
                    update = string.Empty;
            }
            catch { }

            if (String.IsNullOrEmpty(update))
            {
                // Blocking on .Result is done off the UI thread because this runs inside Task.Run.
                // A failed request leaves update empty, and ProcessReceivedUpdate then reports
                // failure unless parsing yields both entries.
                var client = new System.Net.Http.HttpClient();
                try
                {
                    // Get the potential updates file
                    using (var response = client.GetAsync(UPDATES_URL).Result)
                    using (var content = response.Content.ReadAsStreamAsync().Result)
                    {
                        StreamReader reader = new StreamReader(content, System.Text.Encoding.UTF8);
                        update = reader.ReadToEndAsync().Result;
                    }
                }
                catch { }
            }

            return update;
        }

        /// <summary>
        /// Downloads on the thread pool and shows the result on the calling (UI) thread: Mono's X11
        /// driver fails when a window runs on a thread pool thread.
        /// </summary>
        private async void GetUpdate()
        {
            // The await resumes on the UI synchronization context, so the code below may touch the
            // form. The "Unable to check" error shows even in silent mode.
            string update = await Task.Run((Func<string>)DownloadUpdate);
            if (update == INTERNET_UNAVAILABLE)
            {
                if (!this.IsSilent)
                    Util.DisplayErrorMsg("Internet access appears to be unavailable.");
            }
            else if (!ProcessReceivedUpdate(update))
            {
                Util.DisplayErrorMsg("Unable to check for updates.");
            }
        }

        /// <summary>
        /// Returns true only when parsing completed and both entries were found. For product "Foo"
        /// the version key is "Foo1": "2.1.0" against a running "2.0.5" compares component-wise and
        /// gives needsUpdate true.
        /// </summary>
        private bool ProcessReceivedUpdate(string update)
        {
            bool bSuccess = false;
            IniTree ini = new IniTree();

            string url = null;
            bool? bNeedsUpdate = new bool?();
            try
            {
                // Write the received file to disk and then read it
                string tempFile = System.IO.Path.GetTempFileName();
                // IniTree reads from a file, so the text takes a round trip through a temp file
                // that the finally deletes even when parsing throws.
                System.IO.File.WriteAllText(tempFile, update);
                try { ini.ReadFile(tempFile); }
                finally { System.IO.File.Delete(tempFile); }

                string version = ini[Application.ProductName + "1"];
                url = ini["URL"];
                if (!string.IsNullOrEmpty(version) && !string.IsNullOrEmpty(url))
                {
                    Version verActual = new Version(Util.GetVersion());
                    Version verPotential = new Version(version);
                    bNeedsUpdate = verPotential > verActual;
                }
                bSuccess = true;
            }
            catch { }

            // ActOnUpdate runs outside the try, so exceptions raised while showing the dialog are
            // not swallowed here.
            if (bNeedsUpdate != null)
                ActOnUpdate(bNeedsUpdate.Value, url);
            else
                bSuccess = false;

            return bSuccess;
        }

        private void ActOnUpdate(bool needsUpdate, string url)
        {
            this.lblURL.Visible = needsUpdate;
            this.lblRemind_0.Visible = this.IsSilent;
            this.lblRemind_1.Visible = this.IsSilent;
            this.txtDays.Visible = this.IsSilent;

            if (needsUpdate)
            {
                this.lblInfo.Text = INFO_UPDATES_AVAILABLE;
                this.lblURL.Text = url;
                // Sizes the form so the link keeps equal margins on both sides. With Left 16 and
                // Right 400, Width is 432 plus the frame border; the OK button is then
                // right-aligned with the link.
                this.Width = this.lblURL.Right + this.lblURL.Left * 2 + SystemInformation.FixedFrameBorderSize.Width;
                this.cmdOK.Left = this.lblURL.Right - this.cmdOK.Width;
            }
            else
                this.lblInfo.Text = INFO_UP_TO_DATE;

            // Without silent mode the dialog always appears, including the up-to-date message.
            // Visible is cleared first because ShowDialog throws on a form that is already
            // visible.
            if (needsUpdate || !this.IsSilent)
            {
                this.Visible = false;
                this.ShowDialog();
            }
        }

        #endregion

        #region Designer

        /// <summary>
        /// Disposes the designer container before the base form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The reminder controls and link start hidden with txtDays at 1; ActOnUpdate decides what
        /// is shown.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.cmdOK = new System.Windows.Forms.Button();
            this.lblRemind_1 = new System.Windows.Forms.Label();
            this.lblRemind_0 = new System.Windows.Forms.Label();
            this.lblURL = new System.Windows.Forms.LinkLabel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.txtDays = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.txtDays)).BeginInit();
            this.SuspendLayout();
            //
            // cmdOK
            //
            this.cmdOK.BackColor = System.Drawing.Color.FromArgb(40, 160, 203);
            this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdOK.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.cmdOK.ForeColor = System.Drawing.Color.White;
            this.cmdOK.Location = new System.Drawing.Point(209, 130);
            this.cmdOK.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(89, 33);
            this.cmdOK.TabIndex = 5;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = false;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            //
            // lblRemind_1
            //
            this.lblRemind_1.Location = new System.Drawing.Point(204, 85);
            this.lblRemind_1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblRemind_1.Name = "lblRemind_1";
            this.lblRemind_1.Size = new System.Drawing.Size(59, 18);
            this.lblRemind_1.TabIndex = 4;
            this.lblRemind_1.Text = "day(s)";
            this.lblRemind_1.Visible = false;
            //
            // lblRemind_0
            //
            this.lblRemind_0.Location = new System.Drawing.Point(16, 85);
            this.lblRemind_0.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblRemind_0.Name = "lblRemind_0";
            this.lblRemind_0.Size = new System.Drawing.Size(140, 18);
            this.lblRemind_0.TabIndex = 2;
            this.lblRemind_0.Text = "Remind me again in";
            this.lblRemind_0.Visible = false;
            //
            // lblURL
            //
            this.lblURL.AutoSize = true;
            this.lblURL.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblURL.Location = new System.Drawing.Point(16, 48);
            this.lblURL.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblURL.Name = "lblURL";
            this.lblURL.Size = new System.Drawing.Size(25, 18);
            this.lblURL.TabIndex = 1;
            this.lblURL.TabStop = true;
            this.lblURL.Text = "url";
            this.lblURL.Visible = false;
            this.lblURL.Click += new System.EventHandler(this.lblURL_Click);
            this.lblURL.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.lblURL_PreviewKeyDown);
            //
            // lblInfo
            //
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new System.Drawing.Point(16, 16);
            this.lblInfo.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(33, 18);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "info";
            //
            // txtDays
            //
            this.txtDays.Location = new System.Drawing.Point(147, 83);
            this.txtDays.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.txtDays.Name = "txtDays";
            this.txtDays.Size = new System.Drawing.Size(49, 25);
            this.txtDays.TabIndex = 3;
            this.txtDays.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.txtDays.Visible = false;
            //
            // frmWebUpdate
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(312, 175);
            this.Controls.Add(this.txtDays);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.lblRemind_1);
            this.Controls.Add(this.lblRemind_0);
            this.Controls.Add(this.lblURL);
            this.Controls.Add(this.lblInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWebUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Web Update";
            ((System.ComponentModel.ISupportInitialize)(this.txtDays)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
