/*
 * Gives every form built on it the shared look: window background colour, title bar colour at
 * load, and a default font. It swaps in a control collection that runs `Util.ApplyStyle` on each
 * control before adding it directly to the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ixdezo.Common
{
    public class BaseStyleForm : Form
    {
        private IContainer components = null;

        public BaseStyleForm()
        {
            InitializeComponent();
            BackColor = StyleConstants.WindowBackground;
            Load += new EventHandler(Form_Load);
        }

        private void Form_Load(object sender, EventArgs e)
        {
            Util.SetCaptionProperty(this, Util.CaptionProperty.BackColor, StyleConstants.TitleBackground);
        }

        /// <summary>
        /// The form uses this collection for its own `Controls`, so every control added directly to
        /// the form, including those in subclass layouts, is styled first.
        /// </summary>
        protected override Control.ControlCollection CreateControlsInstance()
        {
            return new MyControlCollection(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Inherit;
            Font = new Font("Calibri", 11F);
            ClientSize = new Size(800, 450);
        }

        private class MyControlCollection : Control.ControlCollection
        {
            public MyControlCollection(Form owner) : base(owner) { }
            public override void Add(Control value)
            {
                Util.ApplyStyle(value);
                base.Add(value);
            }
        }
    }
}
