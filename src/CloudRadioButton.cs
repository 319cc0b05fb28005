/*
 * A RadioButton with a fixed dark-blue text colour and a transparent background that turns on
 * anti-aliasing and grid-fitted ClearType text on the paint Graphics, then lets the base class
 * draw the control with it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CloudToolkit050
{
    public class CloudRadioButton : RadioButton
    {
        private System.ComponentModel.IContainer components = null;
        public CloudRadioButton()
        {
            InitializeComponent();
            this.ForeColor = Color.FromArgb(50,79,118);
            this.BackColor = Color.Transparent;
           
            

        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // The new arguments wrap the same Graphics and clip rectangle, so the settings above
            // carry into the base drawing.
            PaintEventArgs nE = new PaintEventArgs(g, e.ClipRectangle);
            base.OnPaint(nE);
        }

        protected override void Dispose(bool disposing)
        {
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
