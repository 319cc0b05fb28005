/*
 * Draws a horizontal progress bar as a user-painted control: a solid background, a gradient fill
 * whose width is the value's share of the Minimum–Maximum range, a half-transparent white band
 * over the top half, and a one-pixel border. The three range setters keep min <= val <= max. Every
 * setter invalidates, so OnPaint always redraws from the current fields. Value invalidates only
 * the strip between the old and new fill edges, while range and color changes repaint the whole
 * control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace CloudToolkit050
{
    public class CloudProgressBar : UserControl
    {
        #region Component Designer generated code
        // required designer variable
        private System.ComponentModel.IContainer components = null;

        // clean up any resources being used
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
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(246, 249, 253);
            this.Name = "CloudProgressBar";
            this.Size = new System.Drawing.Size(100, 30);
            this.ResumeLayout(false);
        }
        #endregion

        #region Class fields
        /// <summary>
        /// Range and current value. The Minimum, Maximum and Value setters keep min &lt;= val &lt;=
        /// max. Minimum clamps at zero, but Maximum can pull min below zero because it has no such
        /// clamp.
        /// </summary>
        private int min = 0;
        private int max = 100;
        private int val = 0;
        //Progressgivg tools/
        private Color ProgressBarColor1 = Color.FromArgb(229, 238, 249);
        private Color ProgressBarColor2 = Color.FromArgb(206, 223, 245);
        /// <summary>
        /// OnPaint fills the whole client area with this color, exposed as BackgroundColor, so the
        /// inherited BackColor set in InitializeComponent does not show through.
        /// </summary>
        private Color BackColor1 = Color.FromArgb(246, 249, 253);
        private Color LineColor = Color.FromArgb(181, 207, 241);
        #endregion
        public CloudProgressBar()
        {
            InitializeComponent();
            //Settings/
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // With these styles all drawing happens in OnPaint, and a resize repaints the whole
            // control.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
        }
        //Full control repaint if control size changed/
        protected override void OnResize(EventArgs e)
        {
            this.Invalidate();
            base.OnResize(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle PBarRec = this.ClientRectangle;
            Rectangle TopHalfBar = this.ClientRectangle;
            // The gradient spans the full client width before PBarRec is shortened. The fill
            // therefore shows the left part of a fixed gradient instead of squeezing both colors
            // into the filled length.
            Brush BarBrush = new LinearGradientBrush(PBarRec, ProgressBarColor1, ProgressBarColor2, LinearGradientMode.Horizontal);
            Brush BackBrush = new SolidBrush(BackColor1);
            Brush HalfGlassBrush = new SolidBrush(Color.FromArgb(128, Color.White));
            Pen LinePen = new Pen(LineColor, 1);


            //Calculate length of progress bar
            float percent = max == min ? 0 : ((float)(val - min) / (float)(max - min));
            // Equal Minimum and Maximum give 0, which avoids dividing by zero. Example: range
            // 0–100, value 25 and width 200 give 0.25 and a 50-pixel fill.
            int width = (int)((PBarRec.Width) * percent);
            PBarRec.Width = width;
            // The glass band covers the top half of the full width, filled and empty parts alike.
            // It is drawn after the bar so it tints it.
            TopHalfBar.Height = this.Height / 2;

            //Draw to screen
            g.FillRectangle(BackBrush, this.ClientRectangle);
            g.FillRectangle(BarBrush, PBarRec);
            g.FillRectangle(HalfGlassBrush, TopHalfBar);
            // The border is drawn last so it sits over both the fill and the band.
            drawBorder(g);

            //clean up
            HalfGlassBrush.Dispose();
            BackBrush.Dispose();
            BarBrush.Dispose();
            LinePen.Dispose();
            g.Dispose();
        }

        private void drawBorder(Graphics g)
        {
            Rectangle Rec = this.ClientRectangle;
            // DrawRectangle draws one pixel past Width and Height, so both shrink by one to keep
            // the right and bottom edges inside the client area.
            Rec.Height -= 1;
            Rec.Width -= 1;
            Pen borderPen = new Pen(LineColor);
            g.DrawRectangle(borderPen, Rec);
            borderPen.Dispose();
        }
        //Miinimum  property
        public int Minimum
        {
            get
            {
                return min;
            }
            set
            {
                // Negative minimums clamp to 0. A minimum above max drags max up to it, and val is
                // raised to stay in range. Example: max 100, set 150 gives min = max = val = 150.
                if (value < 0)
                    value = 0;
                if (value > max)
                    max = value;
                min = value;

                if (val < min)
                    val = min;

                this.Invalidate();
            }
        }

        //Maximum property
        public int Maximum
        {
            get
            {
                return max;
            }
            set
            {
                // A maximum below min pulls min down with it. Val is then lowered so it does not
                // exceed the new maximum.
                if (value < min)
                    min = value;
                max = value;

                if (val > max)
                    val = max;
                this.Invalidate();
            }
        }

        //Value property
        public int Value
        {
            get
            {
                return val;
            }
            set
            {
                //checking values/
                int oldValue = val;
                // Out-of-range values are clamped to the nearest bound rather than rejected.
                if (value < min)
                {
                    val = min;
                }
                else
                {
                    if (value > max)
                    {
                        val = max;
                    }
                    else
                    {
                        val = value;
                    }
                }

                Rectangle newBar = this.ClientRectangle;
                Rectangle oldBar = this.ClientRectangle;

                //calculate bar dimensions/
                float percent = max == min ? 0 : ((float)(val - min) / (float)(max - min));
                newBar.Width = (int)(newBar.Width * percent);
                //old dimensions a calculated so only the minimum portion of the bar is repainted/
                percent = max == min ? 0 : ((float)(oldValue - min) / (float)(max - min));
                oldBar.Width = (int)(oldBar.Width * percent);
                Rectangle dirtyRect = new Rectangle();
                //checks to see if new value is greater than old and makes minimal rect
                //that enclosing only the incremental/decremental difference of the bar/
                if (newBar.Width > oldBar.Width)
                {
                    // Example: width 100, range 0–100, value moving from 20 to 50 gives oldBar 20
                    // and newBar 50, so the dirty strip is X 20, width 30. Going back from 50 to
                    // 20 yields the same strip, measured from the new edge.
                    dirtyRect.X = oldBar.Size.Width;
                    dirtyRect.Width = newBar.Width - oldBar.Width;
                }
                else
                {
                    dirtyRect.X = newBar.Size.Width;
                    dirtyRect.Width = oldBar.Width - newBar.Width;
                }
                // The strip covers the full height, so the glass band and border inside it are
                // redrawn along with the fill.
                dirtyRect.Height = this.Height;

                this.Invalidate(dirtyRect);
            }
        }
        #region Colors...
        //Colors
        public Color BarColor1
        {
            get
            {
                return ProgressBarColor1;
            }
            set
            {
                // Color changes can affect any part of the control, so the whole control is
                // invalidated rather than a strip.
                ProgressBarColor1 = value;
                this.Invalidate();
            }
        }
        public Color BarColor2
        {
            get
            {
                return ProgressBarColor2;
            }
            set
            {
                ProgressBarColor2 = value;
                this.Invalidate();
            }
        }
        public Color BackgroundColor
        {
            get
            {
                return BackColor1;
            }
            set
            {
                BackColor1 = value;
                this.Invalidate();
            }
        }
        public Color BorderColor
        {
            get
            {
                return LineColor;
            }
            set
            {
                LineColor = value;
                this.Invalidate();
            }
        }
        #endregion
    }
}
