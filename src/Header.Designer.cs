namespace CloudToolkit050
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using System;
    using System.Drawing.Drawing2D;
    using System.Drawing;
    using System.Drawing.Imaging;

    public partial class Header : UserControl
    {

        #region - Actions -

        #region - Painting -
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                foreach (IDisposable d in new IDisposable[] { useFont, textBrush, borderPen, fillBrush, fillBrush2, textBrushNormal, textBrushMouseOn })
                    d.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Header
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DoubleBuffered = true;
            this.Name = "Header";
            this.Size = new System.Drawing.Size(252, 27);
            this.MouseEnter += new System.EventHandler(this.Header_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.Header_MouseLeave);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Header_MouseUp);
            this.ResumeLayout(false);
	    }

	    #endregion

	    #region - "Color Variables" -

        private Color fillColor1;
        private Color fillColor2;
        private Color fillColor2_1;
        private Color fillColor2_2;

        private Color fontColor1;
        private Color fontColor2;

        #endregion

        #region - "Fonts" -
        Font useFont;
        #endregion

        #region - "Pens, Brushes" -

        private Brush textBrush;

        private String text;

        private Pen borderPen;
        private Color borderColor;

        private Brush fillBrush;
        private Brush fillBrush2;

        private Brush textBrushNormal;
        private Brush textBrushMouseOn;
        #endregion

        #region - "PaintFunctions" -

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            if (!imageHeader)
            {
                e.Graphics.FillRectangle(fillBrush, 0, 0, this.Width, this.Height / 2);
                e.Graphics.FillRectangle(fillBrush2, 0, (this.Height / 2), this.Width, this.Height / 2);
                e.Graphics.DrawRectangle(borderPen, 0, 0, (this.Width - borderPen.Width), (this.Height - borderPen.Width));
            }
            else
            {
                if (headerCenter != null && headerLeftSide != null && headerRightSide != null)
                {
                    e.Graphics.DrawImage(headerLeftSide, 0, 0, headerLeftSide.Width, Height);
                    e.Graphics.DrawImage(headerCenter, headerLeftSide.Width, 0, Width - (headerLeftSide.Width + headerRightSide.Width), Height);
                    e.Graphics.DrawImage(headerRightSide, headerLeftSide.Width + Width - (headerLeftSide.Width + headerRightSide.Width), 0, headerRightSide.Width, Height);
                }
            }

            if (!isMouseOn)
            {
                e.Graphics.DrawString(text, useFont, textBrushNormal, new PointF(5, (this.Height / 2) - (useFont.Height / 2)));
            }
            else
            {
                e.Graphics.DrawString(text, useFont, textBrushMouseOn, new PointF(5, (this.Height / 2) - (useFont.Height / 2)));
            }

            drawIcon(e.Graphics);
        }

        private void drawIcon(Graphics graphics)
        {
            try
            {
                if (icon != null)
                {
                    graphics.DrawImage(icon, iconPoint.X, iconPoint.Y, icon.Width, icon.Height);
                }
            }
            catch
            {

            }


        }

        #endregion

        #region - "Icon Functions" -

        private Point iconPoint;
        private Bitmap icon;
        private Int32 iconPadding = 5;
        public enum IconAlignement { Left, Center, Right };
        private IconAlignement currentIconAlign = IconAlignement.Right;

        public void CalculateIconPoint()
        {
            try
            {
                switch (currentIconAlign)
                {

                    case IconAlignement.Left:
                        if (icon != null)
                        {
                            iconPoint = new Point(iconPadding, (this.Height / 2) - (icon.Height / 2));
                        }
                        else
                        {
                            iconPoint = new Point(iconPadding, (this.Height / 2) - 11);
                        }
                        break;
                    case IconAlignement.Center:
                        if (icon != null)
                        {
                            iconPoint = new Point((this.Width / 2) - (icon.Width / 2), (this.Height / 2) - (icon.Height / 2));
                        }
                        else
                        {
                            iconPoint = new Point((this.Width / 2) - 11, (this.Height / 2) - 11);
                        }
                        break;
                    case IconAlignement.Right:
                        if (icon != null)
                        {
                            iconPoint = new Point((this.Width - iconPadding) - icon.Width, (this.Height / 2) - (icon.Height / 2));
                        }
                        else
                        {
                            iconPoint = new Point((this.Width - iconPadding) - 22, (this.Height / 2) - 11);
                        }
                        break;
                }
            }
            catch { }
        }
        #endregion

        #region - "Events" -
        bool isMouseOn = false;

        private void Header_MouseEnter(object sender, EventArgs e)
        {
            isMouseOn = true;
            Invalidate();
        }

        private void Header_MouseLeave(object sender, EventArgs e)
        {
            isMouseOn = false;
            Invalidate();
        }

        private void Header_MouseUp(object sender, MouseEventArgs e)
        {
            CloudGroup group = (this.Parent as CloudGroup);
            if (group == null)
            {
                return;
            }
            if (group.IsOpen == true)
            {
                group.Close();

            }
            else
            {
                group.Open();
            }

        }
        #endregion
        #endregion
        #region - Designer - variables

        bool imageHeader = false;

        private Bitmap headerLeftSide;
        private Bitmap headerCenter;
        private Bitmap headerRightSide;

        #endregion



    }


}
