/*
 * A panel that manages a list of named runs. The user types a new name or selects names in a list
 * box, and each button raises an event with those names for the host to act on. Add, Copy and
 * Rename first check the list's current items for a duplicate name, and then select the new name.
 * lstRuns_Click sets each action button's Enabled state from the number of selected items, and
 * txtRun_TextChanged does the same for Add from the text box. This control itself never changes
 * the list's contents.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace Ixdezo.Common;

/// <summary>
/// Raises one event per action and leaves storage to the host; names reach the list through
/// AddBinding. Each event needs a handler, since none is checked for null.
/// </summary>
public class Runs : UserControl
{
    public Runs()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Raised with the typed name once it is not already listed. Afterwards the panel selects that
    /// name and empties the text box.
    /// </summary>
    public event Action<string> Add;

    /// <summary>
    /// Arguments are the selected name followed by the new name, as cmdCopy_Click passes them.
    /// </summary>
    public event Action<string, string> Copy;

    /// <summary>
    /// Arguments are the current name followed by the new name, in the same order as Copy.
    /// </summary>
    public event Action<string, string> Rename;

    /// <summary>
    /// Raised once for each selected name, and only after the user confirms.
    /// </summary>
    public event Action<string> Remove;

    public event Action<string> Edit;

    /// <summary>
    /// Receives every selected name, in the order they appear in the list.
    /// </summary>
    public event Action<string[]> Run;

    public void AddBinding(Binding binding)
    {
        lstRuns.DataBindings.Add(binding);
    }

    /// <summary>
    /// Read-only view of the list's data source. Nothing in this control sets it.
    /// </summary>
    public object DataSource => lstRuns.DataSource;

    /// <summary>
    /// Write-only. True allows extended selection with Shift and Ctrl; false limits the list to one
    /// item, so Run and Remove then get at most one name.
    /// </summary>
    public bool MultiSelect { set => lstRuns.SelectionMode = value ? SelectionMode.MultiExtended : SelectionMode.One; }

    public string FrameText { set => frFrame.Text = value; }

    /// <summary>
    /// Add is enabled only while the text box is non-empty, so a click never sends an empty name.
    /// </summary>
    private void cmdAdd_Click(object sender, EventArgs e)
    {
        // Exact, case-sensitive match: "Run1" and "run1" are both accepted.
        if (lstRuns.Items.Contains(txtRun.Text))
        {
            Util.DisplayErrorMsg("Duplicate entry.");
            return;
        }

        Add(txtRun.Text);
        // Clearing the selection first leaves the new name as the only selected item.
        lstRuns.SelectedIndices.Clear();
        // Assumes the Add handler has already put the name into the bound list.
        lstRuns.SelectedItem = txtRun.Text;
        // Emptying the text raises TextChanged, which disables Add again.
        txtRun.Text = "";
    }

    private void cmdCopy_Click(object sender, EventArgs e)
    {
        // Copy is enabled only with exactly one selection, so SelectedItem is that single name.
        // The cast requires the list items to be strings.
        var oldName = (string)lstRuns.SelectedItem;
        string newName = Interaction.InputBox($"Enter a name for a copy of '{oldName}'.", "Copy", oldName);
        // InputBox returns an empty string on Cancel, so an empty answer is treated as cancel.
        if (string.IsNullOrEmpty(newName))
        {
            return;
        }
        // Keeping the current name is reported as a duplicate, since it is still listed.
        if (lstRuns.Items.Contains(newName))
        {
            Util.DisplayErrorMsg("Duplicate entry.");
            return;
        }

        // The handler gets both names, and then the selection moves to the copy.
        Copy(oldName, newName);
        lstRuns.SelectedItems.Clear();
        lstRuns.SelectedItem = newName;
    }

    private void cmdRename_Click(object sender, EventArgs e)
    {
        // Rename is enabled only with exactly one selection, so SelectedItem is the name being
        // renamed.
        var oldName = (string)lstRuns.SelectedItem;
        string newName = Interaction.InputBox($"Enter a new name for '{oldName}'.", "Rename", oldName);
        if (string.IsNullOrEmpty(newName))
        {
            return;
        }
        if (lstRuns.Items.Contains(newName))
        {
            Util.DisplayErrorMsg("Duplicate entry.");
            return;
        }

        // The handler does the renaming; the panel only moves the selection to the new name.
        Rename(oldName, newName);
        lstRuns.SelectedItems.Clear();
        lstRuns.SelectedItem = newName;
    }

    private void cmdRemove_Click(object sender, EventArgs e)
    {
        // The number in the prompt is the count of selected items, for example "remove 3 run(s)".
        if (Util.DisplayConfirmMsg($"Are you sure you want to remove {lstRuns.SelectedItems.Count} run(s)?") != DialogResult.Yes)
        {
            return;
        }

        foreach (string run in lstRuns.SelectedItems)
        {
            Remove(run);
        }

        // With no runs left, button states are recomputed so selection-dependent buttons are
        // disabled. The handler ignores its arguments, so nulls are fine.
        if (lstRuns.Items.Count == 0)
        {
            lstRuns_Click(null, null);
        }
    }

    private void cmdEdit_Click(object sender, EventArgs e)
    {
        // Also wired to the list's DoubleClick event.
        Edit((string)lstRuns.SelectedItem);
    }

    private void cmdRun_Click(object sender, EventArgs e)
    {
        Run(lstRuns.SelectedItems.Cast<string>().ToArray());
    }

    /// <summary>
    /// Also handles SelectedIndexChanged. Edit, Copy and Rename need exactly one selection; Run and
    /// Remove need at least one.
    /// </summary>
    private void lstRuns_Click(object sender, EventArgs e)
    {
        cmdEdit.Enabled = lstRuns.SelectedItems.Count == 1;
        cmdRun.Enabled = lstRuns.SelectedItems.Count > 0;
        cmdCopy.Enabled = lstRuns.SelectedItems.Count == 1;
        cmdRename.Enabled = lstRuns.SelectedItems.Count == 1;
        cmdRemove.Enabled = lstRuns.SelectedItems.Count > 0;
    }

    private void txtRun_TextChanged(object sender, EventArgs e)
    {
        // A name made only of spaces still enables Add.
        cmdAdd.Enabled = !string.IsNullOrEmpty(txtRun.Text);
    }

    /// <summary>
    /// When a box outside this panel refuses to give up the focus, Mono's ContainerControl keeps
    /// that box as the panel's active control and throws when the panel next gets the focus. The
    /// panel's first control takes the focus instead, as a Tab into the panel would give it.
    /// </summary>
    protected override void WndProc(ref Message m)
    {
        // WM_SETFOCUS is the Win32 message sent when a window gains the keyboard focus.
        const int WM_SETFOCUS = 0x7;
        // In this case base.WndProc is not called, so the container never reaches its step that
        // would throw.
        if (m.Msg == WM_SETFOCUS && ActiveControl != null && !Contains(ActiveControl))
            SelectNextControl(null, true, true, true, true);
        else
            base.WndProc(ref m);
    }

    /// <summary>
    /// Disposes the designer's component container, which may be null.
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
    /// Every action button starts disabled until lstRuns_Click runs. The list is sorted, so names
    /// show alphabetically, and tab order runs from the text box to Add to the list to the buttons.
    /// </summary>
    private void InitializeComponent()
    {
        frFrame = new CustomGroupBox();
        cmdRename = new Button();
        cmdCopy = new Button();
        cmdRun = new Button();
        cmdEdit = new Button();
        cmdRemove = new Button();
        cmdAdd = new Button();
        lstRuns = new ListBox();
        txtRun = new TextBox();
        Label7 = new Label();
        Label6 = new Label();
        frFrame.SuspendLayout();
        SuspendLayout();
        // 
        // frFrame
        // 
        frFrame.Controls.Add(cmdRename);
        frFrame.Controls.Add(cmdCopy);
        frFrame.Controls.Add(cmdRun);
        frFrame.Controls.Add(cmdEdit);
        frFrame.Controls.Add(cmdRemove);
        frFrame.Controls.Add(cmdAdd);
        frFrame.Controls.Add(lstRuns);
        frFrame.Controls.Add(txtRun);
        frFrame.Controls.Add(Label7);
        frFrame.Controls.Add(Label6);
        frFrame.Location = new Point(0, 0);
        frFrame.Name = "frFrame";
        frFrame.Size = new Size(370, 317);
        frFrame.TabIndex = 0;
        frFrame.TabStop = false;
        frFrame.Text = "Runs";
        frFrame.TitleFontSize = 15F;
        // 
        // cmdRename
        // 
        cmdRename.BackColor = Color.FromArgb(40, 160, 203);
        cmdRename.Enabled = false;
        cmdRename.FlatStyle = FlatStyle.Flat;
        cmdRename.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        cmdRename.ForeColor = Color.White;
        cmdRename.Location = new Point(265, 255);
        cmdRename.Name = "cmdRename";
        cmdRename.Size = new Size(84, 25);
        cmdRename.TabIndex = 8;
        cmdRename.Text = "RENAME";
        cmdRename.UseVisualStyleBackColor = false;
        cmdRename.Click += cmdRename_Click;
        // 
        // cmdCopy
        // 
        cmdCopy.BackColor = Color.FromArgb(40, 160, 203);
        cmdCopy.Enabled = false;
        cmdCopy.FlatStyle = FlatStyle.Flat;
        cmdCopy.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        cmdCopy.ForeColor = Color.White;
        cmdCopy.Location = new Point(265, 224);
        cmdCopy.Name = "cmdCopy";
        cmdCopy.Size = new Size(84, 25);
        cmdCopy.TabIndex = 7;
        cmdCopy.Text = "COPY";
        cmdCopy.UseVisualStyleBackColor = false;
        cmdCopy.Click += cmdCopy_Click;
        // 
        // cmdRun
        // 
        cmdRun.BackColor = Color.FromArgb(40, 160, 203);
        cmdRun.Enabled = false;
        cmdRun.FlatStyle = FlatStyle.Flat;
        cmdRun.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        cmdRun.ForeColor = Color.White;
        cmdRun.Location = new Point(265, 193);
        cmdRun.Name = "cmdRun";
        cmdRun.Size = new Size(84, 25);
        cmdRun.TabIndex = 6;
        cmdRun.Text = "CALCULATE";
        cmdRun.UseVisualStyleBackColor = false;
        cmdRun.Click += cmdRun_Click;
        // 
        // cmdEdit
        // 
        cmdEdit.BackColor = Color.FromArgb(40, 160, 203);
        cmdEdit.Enabled = false;
        cmdEdit.FlatStyle = FlatStyle.Flat;
        cmdEdit.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        cmdEdit.ForeColor = Color.White;
        cmdEdit.Location = new Point(265, 162);
        cmdEdit.Name = "cmdEdit";
        cmdEdit.Size = new Size(84, 25);
        cmdEdit.TabIndex = 5;
        cmdEdit.Text = "ENTER/EDIT";
        cmdEdit.UseVisualStyleBackColor = false;
        cmdEdit.Click += cmdEdit_Click;
        // 
        // cmdRemove
        // 
        cmdRemove.BackColor = Color.FromArgb(40, 160, 203);
        cmdRemove.Enabled = false;
        cmdRemove.FlatStyle = FlatStyle.Flat;
        cmdRemove.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        cmdRemove.ForeColor = Color.White;
        cmdRemove.Location = new Point(265, 286);
        cmdRemove.Name = "cmdRemove";
        cmdRemove.Size = new Size(84, 25);
        cmdRemove.TabIndex = 9;
        cmdRemove.Text = "REMOVE";
        cmdRemove.UseVisualStyleBackColor = false;
        cmdRemove.Click += cmdRemove_Click;
        // 
        // cmdAdd
        // 
        cmdAdd.BackColor = Color.FromArgb(40, 160, 203);
        cmdAdd.Enabled = false;
        cmdAdd.FlatStyle = FlatStyle.Flat;
        cmdAdd.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
        cmdAdd.ForeColor = Color.White;
        cmdAdd.Location = new Point(8, 69);
        cmdAdd.Name = "cmdAdd";
        cmdAdd.Size = new Size(69, 25);
        cmdAdd.TabIndex = 2;
        cmdAdd.Text = "ADD";
        cmdAdd.UseVisualStyleBackColor = false;
        cmdAdd.Click += cmdAdd_Click;
        // 
        // lstRuns
        // 
        lstRuns.ItemHeight = 15;
        lstRuns.Location = new Point(8, 127);
        lstRuns.Name = "lstRuns";
        lstRuns.Size = new Size(251, 184);
        lstRuns.Sorted = true;
        lstRuns.TabIndex = 4;
        lstRuns.Click += lstRuns_Click;
        lstRuns.SelectedIndexChanged += lstRuns_Click;
        lstRuns.DoubleClick += cmdEdit_Click;
        // 
        // txtRun
        // 
        txtRun.Location = new Point(8, 40);
        txtRun.Name = "txtRun";
        txtRun.Size = new Size(251, 23);
        txtRun.TabIndex = 1;
        txtRun.TextChanged += txtRun_TextChanged;
        // 
        // Label7
        // 
        Label7.AutoSize = true;
        Label7.Location = new Point(8, 108);
        Label7.Name = "Label7";
        Label7.Size = new Size(79, 15);
        Label7.TabIndex = 3;
        Label7.Text = "Existing Runs:";
        // 
        // Label6
        // 
        Label6.AutoSize = true;
        Label6.Location = new Point(8, 22);
        Label6.Name = "Label6";
        Label6.Size = new Size(58, 15);
        Label6.TabIndex = 0;
        Label6.Text = "New Run:";
        // 
        // Runs
        // 
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = Color.Transparent;
        Controls.Add(frFrame);
        Name = "Runs";
        Size = new Size(350, 327);
        frFrame.ResumeLayout(false);
        frFrame.PerformLayout();
        ResumeLayout(false);
    }

    /// <summary>
    /// Never assigned here, so Dispose skips it.
    /// </summary>
    private IContainer components = null;
    private Button cmdCopy;
    private Button cmdRun;
    private Button cmdEdit;
    private Button cmdRemove;
    private Button cmdAdd;
    private ListBox lstRuns;
    private TextBox txtRun;
    private Label Label7;
    private CustomGroupBox frFrame;
    private Label Label6;
    private Button cmdRename;

    #endregion
}
