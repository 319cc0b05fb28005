/*
 * Paints a clickable header strip for a CloudGroup and exposes its appearance as properties. Each
 * colour setter stores the colour, calls generatePensNBrushes to release the old pen and brushes
 * and build new ones, then repaints. The text and image setters store the value and repaint. The
 * icon setters first recompute the cached icon position through CalculateIconPoint. The
 * constructor sets the default colours and font, plus an icon spot sized for a 22-pixel icon.
 */
namespace CloudToolkit050
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public partial class Header
    {
        #region "Constructors"
        /// <summary>
        /// InitializeComponent runs first so that Width and Height are already the designed 252 by
        /// 27 when the icon spot and gradients are computed from them.
        /// </summary>
        public Header()
        {
            InitializeComponent();
            fontColor1 = Color.FromArgb(33, 93, 198);
            fontColor2 = Color.FromArgb(66, 142, 255);
            this.useFont = new Font("Eurostile", 16, FontStyle.Regular, GraphicsUnit.Pixel);

            // Built here and released in Dispose. Painting uses textBrushNormal and
            // textBrushMouseOn instead.
            textBrush = new SolidBrush(Color.FromArgb(33, 93, 198));

            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
            // Reserves a 22-pixel slot before any icon is set. With Right alignment at 252 by 27,
            // the point is (252 - 5 - 22, 13 - 11), which is (225, 2).
            switch (currentIconAlign)
            {
                case IconAlignement.Left:
                    iconPoint = new Point(iconPadding, (this.Height / 2) - 11);
                    break;
                case IconAlignement.Center:
                    iconPoint = new Point((this.Width / 2) - 11, (this.Height / 2) - 11);
                    break;
                case IconAlignement.Right:
                    iconPoint = new Point((this.Width - iconPadding) - 22, (this.Height / 2) - 11);
                    break;
            }

            borderColor = Color.DarkGray;
            fillColor1 = Color.FromArgb(225, 238, 253);
            fillColor2 = Color.FromArgb(227, 238, 253);
            fillColor2_1 = Color.FromArgb(205, 225, 250);
            fillColor2_2 = Color.FromArgb(226, 237, 253);
            // The lines after this release and replace borderPen and fillBrush. This fillBrush fades
            // over the full height rather than the top half until generatePensNBrushes runs again.
            generatePensNBrushes();
            borderPen.Dispose();
            fillBrush.Dispose();
            borderPen = new Pen(borderColor);
            fillBrush = new LinearGradientBrush(new Point(0, 0), new Point(0, this.Height), fillColor1, fillColor2);
        }
        #endregion

        #region - "Properties" -

        #region - "Text Properties" -
        public String HeaderText
        {
            get { return text; }
            set { text = value; Invalidate(); }
        }
        #endregion

        #region - "Color Properties" -

        public Color BorderColor
        {
            get { return borderColor; }
            // Rebuilds the whole set of pens and brushes, not only the border pen.
            set { borderColor = value; generatePensNBrushes(); Invalidate(); }
        }

        /// <summary>
        /// The width is kept on the current pen, and generatePensNBrushes carries it over to the
        /// pen it builds after a colour change.
        /// </summary>
        public Single BorderWidth
        {
            get { return borderPen.Width; }
            set { borderPen.Width = value; Invalidate(); }
        }

        public Color FillColor1
        {
            get { return fillColor1; }
            set { fillColor1 = value; generatePensNBrushes(); Invalidate(); }
        }

        public Color FillColor2
        {
            get { return fillColor2; }
            set { fillColor2 = value; generatePensNBrushes(); Invalidate(); }
        }


        public Color FillColor2_1
        {
            get { return fillColor2_1; }
            set { fillColor2_1 = value; generatePensNBrushes(); Invalidate(); }
        }
        public Color FillColor2_2
        {
            get { return fillColor2_2; }
            set { fillColor2_2 = value; generatePensNBrushes(); Invalidate(); }
        }


        /// <summary>
        /// Both font colours rebuild the text brushes. OnPaint chooses between them using the hover
        /// flag that the mouse enter and leave handlers set.
        /// </summary>
        public Color FontColorNormal
        {
            get { return fontColor1; }
            set { fontColor1 = value; generatePensNBrushes(); Invalidate(); }
        }

        public Color FontColorMouseOn
        {
            get { return fontColor2; }
            set { fontColor2 = value; generatePensNBrushes(); Invalidate(); }
        }

        #endregion

        #region - "Icon Alignement Properties" -
        /// <summary>
        /// Stores the bitmap and recomputes iconPoint, so the icon is placed by its own size at
        /// the current alignment.
        /// </summary>
        public Bitmap Icon
        {
            get
            { return icon; }
            set
            { icon = value; CalculateIconPoint(); Invalidate(); }
        }

        public IconAlignement IconAlign
        {
            get
            { return currentIconAlign; }
            set
            {
                // Recomputed at once because painting only reads the cached iconPoint.
                currentIconAlign = value;
                CalculateIconPoint();
                Invalidate();
            }
        }

        public Int32 IconPadding
        {
            get
            { return iconPadding; }
            set
            {
                // Measured from the left edge for Left and from the right edge for Right. Center
                // ignores it.
                iconPadding = value;
                CalculateIconPoint();
                Invalidate();
            }
        }
        #endregion

        #region - "Header Context"
        public bool ImageHeader
        {
            get
            { return imageHeader; }
            set
            {
                // When true, OnPaint draws the three images in place of the gradients and border,
                // and draws no background unless all three images are set.
                imageHeader = value;
                Invalidate();
            }
        }

        /// <summary>
        /// A null default lets the designer treat an unset image as the default and skip writing it
        /// out.
        /// </summary>
        [DefaultValue(null)]
        public Bitmap HeaderLeftSide
        {
            get
            { return headerLeftSide; }
            set
            {
                headerLeftSide = value; Invalidate();
            }
        }
        [DefaultValue(null)]
        public Bitmap HeaderCenter
        {
            get
            { return headerCenter; }
            set
            {
                // The centre image is stretched across the width left between the two side images,
                // which keep their own widths. All three images are stretched to the full height.
                headerCenter = value;
                Invalidate();
            }
        }

        [DefaultValue(null)]
        public Bitmap HeaderRightSide
        {
            get
            { return headerRightSide; }
            set
            {
                headerRightSide = value;
                Invalidate();
            }
        }
        #endregion
        #endregion
        #region - Helper Functions

        /// <summary>
        /// Each gradient covers half the height. At height 27, fillBrush fades from y 0 to 13 and
        /// fillBrush2 from 13 to 27, matching the two rectangles that OnPaint fills.
        /// </summary>
        private void generatePensNBrushes()
        {
            // The previous pen and brushes are released; the border keeps its width.
            float borderWidth = borderPen == null ? 1 : borderPen.Width;
            // Null entries are skipped, which covers the first call from the constructor, when no
            // pen or brush exists yet and the width falls back to 1.
            foreach (IDisposable d in new IDisposable[] { borderPen, fillBrush, fillBrush2, textBrushNormal, textBrushMouseOn })
                if (d != null)
                    d.Dispose();
            borderPen = new Pen(borderColor, borderWidth);
            fillBrush = new LinearGradientBrush(new Point(0, 0), new Point(0, (this.Height / 2)), fillColor1, fillColor2);
            fillBrush2 = new LinearGradientBrush(new Point(0, (this.Height / 2)), new Point(0, this.Height), fillColor2_1, fillColor2_2);


            textBrushNormal = new SolidBrush(fontColor1);
            textBrushMouseOn = new SolidBrush(fontColor2);
        }
        #endregion
    }


}
