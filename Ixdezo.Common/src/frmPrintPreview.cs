/*
 * A print-preview form that shows a PrintDocument, with toolbar buttons to print, switch zoom,
 * step between pages and close. Assigning Document hooks that document's print events. These count
 * pages during each rendering pass and show a wait cursor until the pass ends, and then they set
 * the Previous and Next buttons. Moving between pages changes the preview's StartPage, and its
 * change event runs the same button check. Print sends the same document to the printer through a
 * print dialog, and Escape closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Ixdezo.Common;

/// <summary>
/// Preview form whose Previous and Next buttons depend on a page count taken while the document
/// renders.
/// </summary>
internal class frmPrintPreview : BaseStyleForm
{
    /// <summary>
    /// Pages seen in the last rendering pass. Reset in BeginPrint, so it is complete only after
    /// EndPrint.
    /// </summary>
    private int _pageCount;

    public frmPrintPreview()
    {
        InitializeComponent();
    }

    public PrintDocument Document
    {
        set
        {
            // Handlers are attached only when a different document is assigned, so reassigning the
            // same one does not double-count pages.
            if (printPreviewControl.Document != value)
            {
                printPreviewControl.Document = value;
                // Each rendering pass, whether for preview or for printing, resets the count here
                // and shows the wait cursor.
                value.BeginPrint += (s, e) =>
                {
                    _pageCount = 0;
                    Cursor.Current = Cursors.WaitCursor;
                };
                value.EndPrint += (s, e) =>
                {
                    // The total is known only once every page has rendered, so navigation is
                    // refreshed here.
                    CheckPageStatus();
                    Cursor.Current = Cursors.Default;
                };
                value.PrintPage += (s, e) =>
                {
                    // Runs once for each rendered page, so after EndPrint the count equals the
                    // document's page total.
                    _pageCount++;
                };
            }
        }
        get => printPreviewControl.Document;
    }

    /// <summary>
    /// Escape closes the form; every other key goes to the base handling.
    /// </summary>
    protected override bool ProcessDialogKey(Keys keyData)
    {
        switch (keyData)
        {
            case Keys.Escape:
                Close();
                return true;
        }

        return base.ProcessDialogKey(keyData);
    }

    /// <summary>
    /// StartPage is zero-based, so the first page is 0 and has nothing before it.
    /// </summary>
    private bool HasPreviousPage => printPreviewControl.StartPage > 0;

    /// <summary>
    /// StartPage is zero-based. With 3 pages, StartPage 1 gives 3 &gt; 2 (more to show) and
    /// StartPage 2 gives 3 &gt; 3 (none).
    /// </summary>
    private bool HasNextPage => _pageCount > printPreviewControl.StartPage + 1;

    /// <summary>
    /// Runs after a full rendering pass and after each page change, so both buttons follow the
    /// latest count and position.
    /// </summary>
    private void CheckPageStatus()
    {
        toolStripButtonPreviousPage.Enabled = HasPreviousPage;
        toolStripButtonNextPage.Enabled = HasNextPage;
    }

    private void printPreviewControl_StartPageChanged(object sender, EventArgs e)
    {
        CheckPageStatus();
    }

    private void toolStripButtonPrint_Click(object sender, EventArgs e)
    {
        // Choices made in the dialog go to the document's printer settings, which Print then uses.
        var dialog = new PrintDialog { Document = Document };
        if (dialog.ShowDialog(this) == DialogResult.OK)
        {
            // The preview control leaves its own controller on the document; without the standard
            // one the pages would be drawn into the preview again instead of going to the printer.
            Document.PrintController = new StandardPrintController();
            Document.Print();
        }
    }

    private void toolStripButtonZoom_Click(object sender, EventArgs e)
    {
        // CheckOnClick has already flipped Checked: checked means actual size, unchecked means fit
        // to window.
        if (toolStripButtonZoom.Checked)
        {
            printPreviewControl.AutoZoom = false;
            // A zoom of 1.0 shows the page at 100 percent.
            printPreviewControl.Zoom = 1.0;
        }
        else
        {
            printPreviewControl.AutoZoom = true;
        }
    }

    private void toolStripButtonPreviousPage_Click(object sender, EventArgs e)
    {
        // Checks again before moving, so StartPage never goes below zero.
        if (HasPreviousPage)
        {
            printPreviewControl.StartPage--;
        }
    }

    private void toolStripButtonNextPage_Click(object sender, EventArgs e)
    {
        // Checks again before moving, so StartPage never goes past the last counted page.
        if (HasNextPage)
        {
            printPreviewControl.StartPage++;
        }
    }

    private void toolStripButtonClose_Click(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Disposes the designer's component container when one exists.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Lays out the toolbar above a preview that fills the rest of the form. The zoom button starts
    /// unchecked, which matches the preview control's default fit-to-window mode.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(frmPrintPreview));
        this.printPreviewControl = new PrintPreviewControl();
        this.toolStrip = new ToolStrip();
        this.toolStripButtonPrint = new ToolStripButton();
        this.toolStripButtonZoom = new ToolStripButton();
        this.toolStripSeparator1 = new ToolStripSeparator();
        this.toolStripButtonPreviousPage = new ToolStripButton();
        this.toolStripButtonNextPage = new ToolStripButton();
        this.toolStripSeparator2 = new ToolStripSeparator();
        this.toolStripButtonClose = new ToolStripButton();
        this.toolStrip.SuspendLayout();
        this.SuspendLayout();
        //
        // printPreviewControl
        //
        this.printPreviewControl.Dock = DockStyle.Fill;
        this.printPreviewControl.Location = new System.Drawing.Point(0, 25);
        this.printPreviewControl.Name = "printPreviewControl";
        this.printPreviewControl.Size = new System.Drawing.Size(792, 546);
        this.printPreviewControl.TabIndex = 0;
        this.printPreviewControl.StartPageChanged += printPreviewControl_StartPageChanged;
        //
        // toolStrip
        //
        this.toolStrip.Items.AddRange(new ToolStripItem[] {
            this.toolStripButtonPrint,
            this.toolStripButtonZoom,
            this.toolStripSeparator1,
            this.toolStripButtonPreviousPage,
            this.toolStripButtonNextPage,
            this.toolStripSeparator2,
            this.toolStripButtonClose});
        this.toolStrip.Location = new System.Drawing.Point(0, 0);
        this.toolStrip.Name = "toolStrip";
        this.toolStrip.Size = new System.Drawing.Size(792, 25);
        this.toolStrip.TabIndex = 1;
        this.toolStrip.Text = "toolStrip";
        //
        // toolStripButtonPrint
        //
        this.toolStripButtonPrint.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.toolStripButtonPrint.Image = (Image)resources.GetObject("toolStripButtonPrint.Image");
        this.toolStripButtonPrint.ImageTransparentColor = Color.Magenta;
        this.toolStripButtonPrint.Name = "toolStripButtonPrint";
        this.toolStripButtonPrint.Size = new System.Drawing.Size(36, 22);
        this.toolStripButtonPrint.Text = "Print";
        this.toolStripButtonPrint.Click += toolStripButtonPrint_Click;
        //
        // toolStripButtonZoom
        //
        this.toolStripButtonZoom.CheckOnClick = true;
        this.toolStripButtonZoom.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.toolStripButtonZoom.Image = (Image)resources.GetObject("toolStripButtonZoom.Image");
        this.toolStripButtonZoom.ImageTransparentColor = Color.Magenta;
        this.toolStripButtonZoom.Name = "toolStripButtonZoom";
        this.toolStripButtonZoom.Size = new System.Drawing.Size(43, 22);
        this.toolStripButtonZoom.Text = "Zoom";
        this.toolStripButtonZoom.Click += toolStripButtonZoom_Click;
        //
        // toolStripSeparator1
        //
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
        //
        // toolStripButtonPreviousPage
        //
        this.toolStripButtonPreviousPage.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.toolStripButtonPreviousPage.Image = (Image)resources.GetObject("toolStripButtonPreviousPage.Image");
        this.toolStripButtonPreviousPage.ImageTransparentColor = Color.Magenta;
        this.toolStripButtonPreviousPage.Name = "toolStripButtonPreviousPage";
        this.toolStripButtonPreviousPage.Size = new System.Drawing.Size(85, 22);
        this.toolStripButtonPreviousPage.Text = "Previous Page";
        this.toolStripButtonPreviousPage.Click += toolStripButtonPreviousPage_Click;
        //
        // toolStripButtonNextPage
        //
        this.toolStripButtonNextPage.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.toolStripButtonNextPage.Image = (Image)resources.GetObject("toolStripButtonNextPage.Image");
        this.toolStripButtonNextPage.ImageTransparentColor = Color.Magenta;
        this.toolStripButtonNextPage.Name = "toolStripButtonNextPage";
        this.toolStripButtonNextPage.Size = new System.Drawing.Size(64, 22);
        this.toolStripButtonNextPage.Text = "Next Page";
        this.toolStripButtonNextPage.Click += toolStripButtonNextPage_Click;
        //
        // toolStripSeparator2
        //
        this.toolStripSeparator2.Name = "toolStripSeparator2";
        this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
        //
        // toolStripButtonClose
        //
        this.toolStripButtonClose.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.toolStripButtonClose.Image = (Image)resources.GetObject("toolStripButtonClose.Image");
        this.toolStripButtonClose.ImageTransparentColor = Color.Magenta;
        this.toolStripButtonClose.Name = "toolStripButtonClose";
        this.toolStripButtonClose.Size = new System.Drawing.Size(40, 22);
        this.toolStripButtonClose.Text = "Close";
        this.toolStripButtonClose.Click += toolStripButtonClose_Click;
        //
        // frmPrintPreview
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(792, 571);
        this.Controls.Add(this.printPreviewControl);
        this.Controls.Add(this.toolStrip);
        this.Name = "CustomPrintPreviewDialog";
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Print Preview";
        this.toolStrip.ResumeLayout(false);
        this.toolStrip.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    /// <summary>
    /// Never assigned here, so Dispose skips it.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private PrintPreviewControl printPreviewControl;
    private ToolStrip toolStrip;
    private ToolStripButton toolStripButtonClose;
    private ToolStripButton toolStripButtonPrint;
    private ToolStripButton toolStripButtonZoom;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripButton toolStripButtonPreviousPage;
    private ToolStripButton toolStripButtonNextPage;
    private ToolStripSeparator toolStripSeparator2;

    #endregion
}
