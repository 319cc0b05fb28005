/*
 * Sets a fixed blue-grey text colour at construction and, on each paint, switches the Graphics to
 * anti-aliased shapes and ClearType grid-fit text before the standard Button drawing runs.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CloudToolkit050
{
    /// <summary>
    /// Button with the toolkit's text colour, drawn with anti-aliasing and ClearType text.
    /// CloudButtonListControl stacks these.
    /// </summary>
    public class CloudButton : Button
    {
        private System.ComponentModel.IContainer components = null;
        public CloudButton()
        {
            InitializeComponent();
            this.ForeColor = Color.FromArgb(50, 79, 118);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // The hints must be set before the base paint so the button's face and text are drawn
            // with them.
            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the component container created in InitializeComponent before the base
            // button disposes.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
