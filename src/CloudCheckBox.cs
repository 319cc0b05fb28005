/*
 * Draws a checkbox-style control entirely in OnPaint: a small filled box at the left, the label
 * text after it, and, when checked, a gradient-filled check mark over the box. Clicking flips the
 * checked state and repaints, and each paint measures the label with the current font and sets the
 * control's width to fit it, so the width follows the text rather than the designer size.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace CloudToolkit050
{
    public class CloudCheckBox : UserControl
    {
        /// <summary>
        /// Top and bottom colors of the vertical gradient that fills the check mark.
        /// </summary>
        private Color grd1 = Color.FromArgb(229, 238, 249);
        private Color grd2 = Color.FromArgb(206, 223, 245);

        private Color clr1 = Color.FromArgb(246, 249, 253);
        private Color clr2 = Color.FromArgb(181, 207, 241);

        /// <summary>
        /// Built in the constructor from the four fields below; the TextFont setter copies the new
        /// font's size, family, style and unit back into them.
        /// </summary>
        private Font textFont;
        private float fontSize = 12.0f;

        private string fontName = "Segoe UI";
        private FontStyle fontStyle = FontStyle.Regular;

        private GraphicsUnit fontSizing = GraphicsUnit.Pixel;
        private string cbText = "CloudCheckBox";
        private bool cbChecked = false;
        private System.ComponentModel.IContainer components = null;
        private int wdth;

        public CloudCheckBox()
        {
            InitializeComponent();
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            textFont = new Font(fontName, fontSize, fontStyle, fontSizing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            Brush brsh = new SolidBrush(clr1);
            Pen pen = new Pen(clr2);

            Rectangle r = new Rectangle(4, 3, 16, 13);

            g.FillRectangle(brsh, r);
            g.DrawRectangle(pen, r);

            // The 26 added below covers the 24-pixel text offset plus 2 pixels; for example a
            // label measured at 100 pixels makes the control 126 wide.
            wdth = (int)g.MeasureString(cbText, textFont).Width;

            this.Width = (wdth + 26);

            g.DrawString(cbText, textFont, Brushes.Black, 24f, 2f);

            if (cbChecked)
            {
                drawCheck(g);
            }
            brsh.Dispose();
            pen.Dispose();
        }

        protected override void OnResize(EventArgs e)
        {
            this.Invalidate();
            base.OnResize(e);
        }
        protected override void OnClick(EventArgs e)
        {
            cbChecked = !cbChecked;
            this.Invalidate();
            base.OnClick(e);
        }

        private void drawCheck(Graphics g)
        {
            GraphicsPath gp = new GraphicsPath();
            // The gradient spans the whole client rectangle, so the mark shows only the slice of
            // it that its path covers.
            Brush b = new LinearGradientBrush(this.ClientRectangle, grd1, grd2, LinearGradientMode.Vertical);

            // The six lines trace a closed check mark from the left tip near (2,6) down to the
            // bottom vertex (11,15) and up to the right tip near (22,2), reaching past the 16x13
            // box drawn in OnPaint.
            gp.AddLine(2, 6, 4, 4);
            gp.AddLine(4, 4, 11, 11);
            gp.AddLine(11, 11, 21, 1);
            gp.AddLine(21, 1, 23, 3);
            gp.AddLine(23, 3, 11, 15);
            gp.AddLine(11, 15, 2, 6);
            gp.CloseFigure();

            g.FillPath(b, gp);
            g.DrawPath(Pens.Black, gp);
            gp.Dispose();
            b.Dispose();
        }

        #region PublicProperties
        public string Label
        {
            get
            {
                return cbText;
            }
            set
            {
                cbText = value;
                this.Invalidate();
            }
        }
        public bool Checked
        {
            get
            {
                return cbChecked;
            }
            set
            {
                cbChecked = value;
                // Only the top-left 24x24 area, which holds the box and the check mark, is
                // repainted.
                Rectangle rec = new Rectangle(0, 0, 24, 24);
                this.Invalidate(rec);
            }
        }
        public Font TextFont
        {
            get
            {
                return textFont;
            }
            set
            {
                textFont = value;
                fontSize = textFont.Size;
                fontName = textFont.FontFamily.Name;
                fontStyle = textFont.Style;
                fontSizing = textFont.Unit;
                this.Invalidate();
            }
        }
        #endregion

        protected override void  Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CloudCheckBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CloudCheckBox";
            this.Size = new System.Drawing.Size(100, 20);
            this.ResumeLayout(false);

        }
    }
}
