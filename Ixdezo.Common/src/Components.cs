/*
 * Supplies a shared font and palette, plus a group box that paints an uppercase bold title band
 * and styles each child added to it. Children pass through a private control collection that calls
 * Util.ApplyStyle before inserting them. On the first paint outside design mode, every child is
 * moved 6 pixels left, once.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Ixdezo.Common {
    public static class StyleConstants {
        /// <summary>
        /// Mutable static fields; the group box constructor reads them, so later changes affect
        /// only boxes created afterwards.
        /// </summary>
        public static Font ApplicationFont = new Font(new FontFamily("Calibri"), 11);
        public static Color WindowBackground = Color.FromArgb(237, 239, 240);
        public static Color ButtonBackground = Color.FromArgb(40, 160, 203);
        public static Color TitleBackground = Color.FromArgb(212, 212, 212);
        public static Color ActiveButtonText = Color.White;
        public static Color InactiveButtonText = Color.FromArgb(26, 68, 128);
    }

    public class CustomGroupBox : GroupBox {
        /// <summary>
        /// Set on the first paint even in design mode, so a box first painted in the designer never
        /// shifts its children.
        /// </summary>
        private bool _oneTime = false;

        public CustomGroupBox() {
            this.DoubleBuffered = true;
            this.TitleBackColor = StyleConstants.TitleBackground;
            this.TitleForeColor = StyleConstants.InactiveButtonText;
            this.TitleFontSize = StyleConstants.ApplicationFont.Size;
            this.Radius = 1;
        }

        protected override void OnPaint(PaintEventArgs e) {
            if(!_oneTime) {
                _oneTime = true;
                if(this.DesignMode) {
                    return;
                }

                this.ShiftControls();
            }

            base.OnPaint(e);
            GroupBoxRenderer.DrawParentBackground(e.Graphics, this.ClientRectangle, this);
            var titleBand = this.ClientRectangle;

            using (var path = this.GetRoundRectangle(this.ClientRectangle, this.Radius)) {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                // Band height is title font height plus top and bottom padding, e.g. 18 + 3 + 3
                // gives a 24-pixel strip at the top.
                titleBand = new Rectangle(0, 0, titleBand.Width, TitleFont.Height + this.Padding.Bottom + this.Padding.Top);
                var previousClip = e.Graphics.ClipBounds;
                e.Graphics.SetClip(titleBand);

                TextRenderer.DrawText(e.Graphics, this.Text.ToUpper(), TitleFont, titleBand, TitleForeColor, TextFormatFlags.Default);
                // Restoring the clip keeps any later drawing on this Graphics from being confined
                // to the title band.
                e.Graphics.SetClip(previousClip);
            }
        }

        private Color TitleBackColor { get; set; }
        private Font TitleFont { get; set; }
        private Color TitleForeColor { get; set; }
        private int Radius { get; set; }

        /// <summary>
        /// The setter always builds a bold font from the family of Font at that moment, so changing
        /// Font later leaves the title family unchanged until this is set again.
        /// </summary>
        public float TitleFontSize {
            get {
                return this.TitleFont == null ? this.Font.Size : this.TitleFont.Size;
            }
            set {
                this.TitleFont = new Font(this.Font.FontFamily, value, FontStyle.Bold);
            }
        }

        /// <summary>
        /// Each arc's width and height are r, so r acts as a diameter; subtracting 1 keeps the
        /// right and bottom arcs inside the bounds.
        /// </summary>
        private GraphicsPath GetRoundRectangle(Rectangle bounds, int r) {
            var gp = new GraphicsPath();
            gp.AddArc(bounds.X, bounds.Y, r, r, 180, 90);
            gp.AddArc(bounds.X + bounds.Width - r - 1, bounds.Y, r, r, 270, 90);
            gp.AddArc(bounds.X + bounds.Width - r - 1, bounds.Y + bounds.Height - r - 1, r, r, 0, 90);
            gp.AddArc(bounds.X, bounds.Y + bounds.Height - r - 1, r, r, 90, 90);
            gp.CloseAllFigures();
            return gp;
        }

        protected override ControlCollection CreateControlsInstance() {
            return new MyControlCollection(this);
        }

        private void ShiftControls() {
            foreach(Control c in this.Controls) {
                // There is no lower bound, so a child near the left edge ends up at a negative
                // Left.
                c.Left = c.Left - 6;
            }
        }

        private class MyControlCollection : Control.ControlCollection {
            public MyControlCollection(Control owner)
                : base(owner) {
            }

            public override void Add(Control value) {
                // Styling happens before the base Add, so the child is already styled when it
                // joins the collection.
                Util.ApplyStyle(value);
                base.Add(value);
            }
        }
    }
}
