/*
 * Implements a user-painted slider: a minus bar at the left, a plus sign at the right, a
 * horizontal track between them, and a draggable bar whose position reflects Value, with an
 * optional percentage text. generateGraphicsPaths rebuilds every path, rectangle, brush and pen
 * from the size fields and the current value. OnPaint only draws those cached objects, so setters
 * that change geometry, color or value call generateGraphicsPaths and then Invalidate.
 * calculateValueChange derives value units per track pixel from the track width and must run after
 * the track rectangle is current. Mouse down on the bar starts a drag, mouse move turns the cursor
 * position back into a value and raises ValueChanged, and mouse up ends the drag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Security.Permissions;
using System.Windows.Forms.Design;


namespace CloudToolkit050
{
    [Designer(typeof(TrackBarDesigner))]
    public class CloudTrackBar : UserControl
    {
        #region Component Designer generated code
        // required designer variable
        private System.ComponentModel.IContainer components = null;

        // clean up any resources being used
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container, then the cached GDI+ objects. This includes
            // lightBorderPen, which disposeGraphics does not cover.
            if (disposing && (components != null))
            {
                components.Dispose();
                disposeGraphics();
                lightBorderPen.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CloudTrackBar";
            this.Size = new System.Drawing.Size(369, 86);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CloudTrackBar_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CloudTrackBar_MouseDown);
            this.Resize += new System.EventHandler(this.CloudTrackBar_Resize);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CloudTrackBar_MouseUp);
            this.ResumeLayout(false);
        }
        #endregion

        #region Class fields
        // the distance of CloudTrackBar's borders from figures
        private float distanceFromBorder = 5f;
        // the distance of figures from adjuster
        private float distanceFromMark = 5f;
        // the size of the minus and plus figures
        private float markSize = 8f;
        // height of adjuster
        private float adjusterHeight = 6f;
        // width of adjuster's sliding bar
        private float adjusterBarWidth = 10f;
        // height of adjuster's sliding bar
        private float adjusterBarHeight = 24f;
        //colors of gradient for sliding bar
        public Color gradient1 = Color.FromArgb(229, 238, 249);
        public Color gradient2 = Color.FromArgb(206, 223, 245);
        //border coler of adjusterbar and figures
        public Color borderColor = Color.FromArgb(181, 207, 241);
        //inner colors of Adjusterbar
        private Color upperGradientColor1 = Color.FromArgb(246, 249, 253);
        /// <summary>
        /// Top-half colors of the sliding bar. AdjusterGradient1 and AdjusterGradient2 set them,
        /// and generateGraphicsPaths feeds them into gradientBrush_adjusBar.
        /// </summary>
        private Color upperGradientColor2 = Color.FromArgb(229, 238, 249);
        /// <summary>
        /// Colors for gradientBrush2_adjusBar; no property exposes them.
        /// </summary>
        private Color lowerGradientColor1 = Color.FromArgb(210, 225, 244);
        private Color lowerGradientColor2 = Color.FromArgb(233, 242, 253);
        //brushes for filling gradient color
        Brush gradientBrush_minus;
        /// <summary>
        /// The control owns these brushes, the two paths and borderPen. disposeGraphics frees them,
        /// and generateGraphicsPaths recreates them on each geometry, color or value change.
        /// </summary>
        Brush gradientBrush_plus;
        Brush gradientBrush_adjuster;
        Brush gradientBrush_adjusBar;
        Brush gradientBrush2_adjusBar;
        //pen for draw border lines
        Pen borderPen;
        Pen lightBorderPen;
        //graphics paths fo figures
        System.Drawing.Drawing2D.GraphicsPath graphicsPath_minus;   // fo minus Mark
        System.Drawing.Drawing2D.GraphicsPath graphicsPath_plus;    // fo plus mark
        //rectangle for draw adjuster
        RectangleF adjusterRectangle;
        /// <summary>
        /// adjusterRectangle is the track between the figures. adjusterBarRectangle is the
        /// draggable bar, placed along the track from value and valueChange.
        /// </summary>
        RectangleF adjusterBarRectangle;

        //value of each pixel in adjuster control
        float valueChange = 0;
        // current value of trackbar
        int value = 0;
        // maximum and the minimnum values of trackBar
        int minimumValue = 0;
        /// <summary>
        /// Value units per pixel are computed from maximumValue alone. minimumValue enters neither
        /// calculateValueChange nor the bar position.
        /// </summary>
        int maximumValue = 1000;

        // if true mouse is down and is carrying sliding bar
        bool isCarryingAdjusterBar = false;
        // distance of left border of sliding bar from left of adjuster
        float mousePointFromLeftBorderOfSlider = 0f;


        //text fields
        bool showText = false;
        Brush textBrush;
        Font textFont;
        Color textColor = Color.FromArgb(133, 164, 206);
        /// <summary>
        /// Percentage text drawn when showText is true. Only updateValueText fills it, so it stays
        /// empty until Value, a range setter or a drag runs.
        /// </summary>
        string valueText = "";
        float textSize = 12;
        string textFontFamilyName = "Segoe UI";
        FontStyle textStyle = FontStyle.Regular;
        GraphicsUnit textSizing = GraphicsUnit.Pixel;
        /// <summary>
        /// textDistanceFromLeftBorder is recomputed in every drawText to center the string.
        /// textDistanceFromUpBorder is fixed at 5 in the constructor.
        /// </summary>
        float textDistanceFromLeftBorder;
        float textDistanceFromUpBorder;
        
        #endregion

        #region Class methods

        // class constructor
        public CloudTrackBar()
        {
            // must be called first -> generated code by Visual Studio
            InitializeComponent();
            // initialize class fields
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            // Drawing goes to an off-screen buffer first, which reduces flicker from the frequent
            // rebuild-and-invalidate calls while dragging.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            // WinForms accepts a transparent BackColor only once SupportsTransparentBackColor is
            // enabled, which is why the SetStyle calls come first.
            this.BackColor = Color.Transparent;

            // Paths come before calculateValueChange because the latter reads
            // adjusterRectangle.Width. On this first call valueChange is still 0, so the paths are
            // built again once it is known, which places the bar at the start of the track.
            generateGraphicsPaths();
            calculateValueChange();
            generateGraphicsPaths();
            //gradient1
            gradient1 = Color.FromArgb(229, 238, 249);
            //gradient2
            gradient2 = Color.FromArgb(206, 223, 245);
            //borderColor
            borderColor = Color.FromArgb(181, 207, 241);

            // Vertical gradients: start and end points share x = 0 and differ only in y. They span
            // the minus bar's height, the plus sign's full height and the track's height
            // respectively.
            gradientBrush_minus = new System.Drawing.Drawing2D.LinearGradientBrush(
                new PointF(0, this.Height / 2 - markSize / 2),
                new PointF(0, this.Height / 2 + markSize / 2),
                gradient1,
                gradient2);

            gradientBrush_plus = new System.Drawing.Drawing2D.LinearGradientBrush(
                new PointF(0, this.Height / 2 - (markSize / 2 + markSize)),
                new PointF(0, this.Height / 2 + (markSize / 2 + markSize)),
                gradient1,
                gradient2);

            gradientBrush_adjuster = new System.Drawing.Drawing2D.LinearGradientBrush(
                new PointF(0, this.Height / 2 - adjusterHeight / 2),
                new PointF(0, this.Height / 2 + adjusterHeight / 2),
                gradient1,
                gradient2);

            borderPen = new Pen(borderColor);
            lightBorderPen = new Pen(Color.FromArgb(193, 210, 232));
            textBrush = new SolidBrush(textColor);
            textDistanceFromUpBorder = 5f;
            // Builds textFont from the default family, size, style and unit fields.
            updateFont();
        }

        private void updateFont()
        {
            // Always rebuilds from the stored fields, not from whatever textFont currently holds.
            setFont(textFontFamilyName, textSize, textStyle, textSizing);
        }

       

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
        }

       
      

        // set and get the two colors of gradient   

        //property management

        //Gradient1 property
        public Color Gradient1
        {
            set
            {
                // The gradient colors reach the screen only through the minus, plus and track
                // brushes, which generateGraphicsPaths rebuilds, hence the call before Invalidate.
                gradient1 = value;
                generateGraphicsPaths();
                this.Invalidate();
            }
            get
            {
                return gradient1;
            }
        }


        //Gradient2 property
        public Color Gradient2
        {
            set
            {
                gradient2 = value;
                generateGraphicsPaths();
                this.Invalidate();
            }
            get
            {
                return gradient2;
            }
        }

       

        protected override void OnPaint(PaintEventArgs e)
        {
            // Paint order sets the stacking: figures and track first, then the bar over the track,
            // then the text over everything.
            drawMinus(e.Graphics);
            drawPlus(e.Graphics);
            drawAdjuster(e.Graphics);
            drawAdjusterBar(e.Graphics);
            if (showText)
                drawText(e.Graphics);
        }

      
       
        //FigureSize property
        [Browsable(true)]
        public float FigureSize
        {
            set
            {
                // markSize sizes both figures and also sets the track's inset of 4 markSize plus
                // margins on each side, so the track and bar move when it changes.
                markSize = value;
                generateGraphicsPaths();
                this.Invalidate();
            }
            get
            {
                return markSize;
            }
        }


        //AdjusterHeight property
       [Browsable(true)]
        public float AdjusterHeight
        {
            set
            {
                // Changes only the track's height and its brush; the bar and figures keep their
                // sizes.
                adjusterHeight = value;
                generateGraphicsPaths();
                this.Invalidate();
            }
            get
            {
                return adjusterHeight;
            }
        }


        //AdjusterBarWidth property
        [Browsable(true)]
        public float AdjusterBarWidth
        {
            set
            {
                adjusterBarWidth = value;
                generateGraphicsPaths();
                calculateValueChange();
                this.Invalidate();
            }
            get
            {
                return adjusterBarWidth;
            }
        }


        //AdjusterBarHeight property
        [Browsable(true)]
        public float AdjusterBarHeight
        {
            set
            {
                adjusterBarHeight = value;
                generateGraphicsPaths();
                this.Invalidate();
            }
            get
            {
                return adjusterBarHeight;
            }
        }


        //AdjusterGradient1 property
        [Browsable(true)]
        public Color AdjusterGradient1
        {
            set
            {
                // Reaches the bar only through gradientBrush_adjusBar, which generateGraphicsPaths
                // rebuilds with this color.
                upperGradientColor1 = value;
                generateGraphicsPaths();
                calculateValueChange();
                this.Invalidate();
            }
            get
            {
                return upperGradientColor1;
            }
        }

        
        //AdjustergGradient2 property
        [Browsable(true)]
        public Color AdjusterGradient2
        {
            set
            {
                upperGradientColor2 = value;
                generateGraphicsPaths();
                calculateValueChange();
                this.Invalidate();
            }
            get
            {
                return upperGradientColor2;
            }
        }


        //BorderColor property
        [Browsable(true)]
        public Color BorderColor
        {
            set
            {
                // borderPen is recreated from this color in generateGraphicsPaths. It outlines the
                // figures, the track and the bar.
                borderColor = value;
                generateGraphicsPaths();
                calculateValueChange();
                this.Invalidate();
            }
            get
            {
                return borderColor;
            }
        }

     

        //this method generates the figures in trackbar like mark and marl and adjuster
        // private helper methods
        private void generateGraphicsPaths()
        {
            // Frees the objects built by the previous call first, since each call allocates new
            // paths, brushes and pens.
            disposeGraphics();
            //generate graphics path for minus bar
            graphicsPath_minus = new System.Drawing.Drawing2D.GraphicsPath();
            // Minus bar: 3 markSize wide and markSize tall, centered on Height / 2. This uses
            // integer division, so heights 86 and 87 both center on 43.
            RectangleF r = new RectangleF(distanceFromBorder, this.Height / 2 - markSize / 2, markSize * 3, markSize);
            graphicsPath_minus.AddRectangle(r);
            // generate graphics path for plus bar
            graphicsPath_plus = new System.Drawing.Drawing2D.GraphicsPath();
            // Thirteen points trace a plus sign 3 markSize wide and tall, ending on the first
            // point to close it. Example: width 369, height 86, markSize 8 give an outline
            // spanning x 340–364 and y 31–55, with the horizontal arm between y 39 and 47.
            PointF[] points = new PointF[13];
            points[0] = new PointF(this.Width - distanceFromBorder - 3 * markSize, this.Height / 2 - markSize / 2);
            points[1] = new PointF(this.Width - distanceFromBorder - 2 * markSize, this.Height / 2 - markSize / 2);
            points[2] = new PointF(this.Width - distanceFromBorder - 2 * markSize, this.Height / 2 - (markSize / 2 + markSize));
            points[3] = new PointF(this.Width - distanceFromBorder - markSize, this.Height / 2 - (markSize / 2 + markSize));
            points[4] = new PointF(this.Width - distanceFromBorder - markSize, this.Height / 2 - markSize / 2);
            points[5] = new PointF(this.Width - distanceFromBorder, this.Height / 2 - markSize / 2);
            points[6] = new PointF(this.Width - distanceFromBorder, this.Height / 2 + markSize / 2);
            points[7] = new PointF(this.Width - distanceFromBorder - markSize, this.Height / 2 + markSize / 2);
            points[8] = new PointF(this.Width - distanceFromBorder - markSize, this.Height / 2 + (markSize / 2 + markSize));
            points[9] = new PointF(this.Width - distanceFromBorder - 2 * markSize, this.Height / 2 + (markSize / 2 + markSize));
            points[10] = new PointF(this.Width - distanceFromBorder - 2 * markSize, this.Height / 2 + markSize / 2);
            points[11] = new PointF(this.Width - distanceFromBorder - 3 * markSize, this.Height / 2 + markSize / 2);
            points[12] = new PointF(this.Width - distanceFromBorder - 3 * markSize, this.Height / 2 - markSize / 2);
            graphicsPath_plus.AddLines(points);

            // The track starts after the border margin, 4 markSize and distanceFromMark, and the
            // same is reserved on the right. With the defaults and width 369: X = 5 + 5 + 32 = 42
            // and width = 369 − 84 = 285. A control 84 pixels wide or less gives zero or negative
            // width.
            adjusterRectangle = new RectangleF(distanceFromBorder + distanceFromMark + 4 * markSize, this.Height / 2 - adjusterHeight / 2,
                this.Width - 2 * (distanceFromMark + distanceFromBorder + 4 * markSize), adjusterHeight);

            // The bar's left edge is the track start plus value / valueChange, i.e. value
            // converted to pixels. Example: valueChange = 1000 / 285 ≈ 3.509, so value 500 gives
            // about 142.5 px and X ≈ 184.5.
            adjusterBarRectangle = new RectangleF(adjusterRectangle.X + (value / valueChange), this.Height / 2 - adjusterBarHeight / 2,
                adjusterBarWidth, adjusterBarHeight);

            gradientBrush_minus = new System.Drawing.Drawing2D.LinearGradientBrush(
                new PointF(0, this.Height / 2 - markSize / 2),
                new PointF(0, this.Height / 2 + markSize / 2),
                gradient1,
                gradient2);

            gradientBrush_plus = new System.Drawing.Drawing2D.LinearGradientBrush(
                new PointF(0, this.Height / 2 - (markSize / 2 + markSize)),
                new PointF(0, this.Height / 2 + (markSize / 2 + markSize)),
                gradient1,
                gradient2);
            // The upper bar gradient runs from the bar's top to two thirds of the control height.
            // With height 86, integer math gives 86 / 3 * 2 = 56.
            gradientBrush_adjusBar = new System.Drawing.Drawing2D.LinearGradientBrush(
                new PointF(0, this.Height / 2 - adjusterBarHeight / 2),
                new PointF(0, this.Height / 3 * 2),
                upperGradientColor1,
                upperGradientColor2);
            gradientBrush2_adjusBar = new System.Drawing.Drawing2D.LinearGradientBrush(
                 new PointF(0, this.Height / 3 * 2),
                new PointF(0, this.Height),
                lowerGradientColor1,
                lowerGradientColor2);



            // Its extent comes from adjusterBarRectangle, so this must follow the line that sets
            // that rectangle.
            gradientBrush_adjuster = new System.Drawing.Drawing2D.LinearGradientBrush(
               adjusterBarRectangle,
               gradient1,
               gradient2,
               System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            borderPen = new Pen(borderColor);
            textBrush = new SolidBrush(textColor);
            gradientBrush_minus.Dispose();
            gradientBrush_plus.Dispose();
            gradientBrush_minus = new System.Drawing.Drawing2D.LinearGradientBrush(
                new PointF(0, this.Height / 2 - markSize / 2),
                new PointF(0, this.Height / 2 + markSize / 2),
                gradient1,
                gradient2);

            gradientBrush_plus = new System.Drawing.Drawing2D.LinearGradientBrush(
                new PointF(0, this.Height / 2 - (markSize / 2 + markSize)),
                new PointF(0, this.Height / 2 + (markSize / 2 + markSize)),
                gradient1,
                gradient2);

        }

        // release the paths, brushes and pens that generateGraphicsPaths built last time
        private void disposeGraphics()
        {
            // Null checks cover the first call from the constructor, when nothing has been built
            // yet.
            foreach (IDisposable d in new IDisposable[] { graphicsPath_minus, graphicsPath_plus, gradientBrush_minus, gradientBrush_plus,
                gradientBrush_adjusBar, gradientBrush2_adjusBar, gradientBrush_adjuster, borderPen, textBrush })
                if (d != null)
                    d.Dispose();
        }

        // draw minus bar in trackbar
        private void drawMinus(Graphics e)
        {
            // Fill first, then outline, so the border stays visible on top.
            e.FillPath(gradientBrush_minus, graphicsPath_minus);
            e.DrawPath(borderPen, graphicsPath_minus);
        }

        // draw plus bar in trackbar
        private void drawPlus(Graphics e)
        {
            e.FillPath(gradientBrush_plus, graphicsPath_plus);
            e.DrawPath(borderPen, graphicsPath_plus);
        }

        // draw ajustment
        private void drawAdjuster(Graphics e)
        {
            // The track is filled with the plus sign's brush. That gradient spans y 31–55 by
            // default while the track spans 40–46, so only its middle shows.
            e.FillRectangle(gradientBrush_plus, adjusterRectangle);
            e.DrawRectangle(borderPen, adjusterRectangle.X, adjusterRectangle.Y, adjusterRectangle.Width, adjusterRectangle.Height);
        }

             
        //set the valueChange variable : value of each pixel of adjuster
        private void calculateValueChange()
        {
            // Value units per track pixel. Example: 1000 over 285 px ≈ 3.509, so a one-pixel drag
            // changes the value by about 3.5. Reads adjusterRectangle, so generateGraphicsPaths
            // must have run since the last size change.
            valueChange = maximumValue / adjusterRectangle.Width;
        }

        //Value property
        public int Value
        {
            set
            {
                // Values outside minimumValue..maximumValue are ignored: nothing changes and
                // ValueChanged is not raised. With the default 0–1000 range, setting 1200 leaves
                // Value as it was.
                if (!(value > maximumValue || value < minimumValue))
                {
                    this.value = value;

                    // The ratio is computed before the paths so the bar is placed with the current
                    // pixel ratio. The event fires last, after text and geometry are updated.
                    calculateValueChange();
                    generateGraphicsPaths();
                    this.Invalidate();
                    updateValueText();
                    OnValueChanged(new EventArgs());

                }
            }
            get
            {
                return value;
            }
        }


        //MinimumValue property
        public int MinimumValue
        {
            set
            {
                minimumValue = value;

                // The current value is pulled up to the new minimum without raising ValueChanged.
                if (this.value < value)
                    this.value = value;

                calculateValueChange();
                generateGraphicsPaths();
                updateValueText();
                this.Invalidate();
            }
            get
            {
                return minimumValue;
            }
        }

        //MaximumValue property
        public int MaximumValue
        {
            set
            {
                maximumValue = value;

                // The value is pulled down to the new maximum without raising ValueChanged. The
                // pixel ratio changes as well, so the bar moves even when the value stays the
                // same.
                if (this.value > value)
                    this.value = value;

                calculateValueChange();
                generateGraphicsPaths();
                updateValueText();
                this.Invalidate();
            }
            get
            {
                return maximumValue;
            }
        }


        #region Mouse events...
        private void CloudTrackBar_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a press inside the bar starts a drag. The grab offset keeps the bar's left edge
            // that far from the cursor, so the bar does not jump under it.
            if (adjusterBarRectangle.Contains(e.Location))
            {
                isCarryingAdjusterBar = true;
                mousePointFromLeftBorderOfSlider = e.Location.X - adjusterBarRectangle.Left;
            }
        }

        #endregion
        //show sliding bar value as a text

        //ShowText property
        public bool ShowText
        {
            set
            {
                showText = value;
                this.Invalidate();
            }
            get
            {
                return showText;
            }
        }

        //draw the sliding bar
        private void drawAdjusterBar(Graphics e)
        {
            // Any exception thrown while drawing the bar is swallowed, so painting still goes on
            // to the text.
            try
            {
                e.FillRectangle(gradientBrush_adjusBar,
                adjusterBarRectangle.X, adjusterBarRectangle.Y,
                adjusterBarRectangle.Width, adjusterBarRectangle.Height);

                e.DrawRectangle(borderPen,
                adjusterBarRectangle.X, adjusterBarRectangle.Y,
                adjusterBarRectangle.Width, adjusterBarRectangle.Height);
            }
            catch { }

        }

        // draw sliding bar value
        private void drawText(Graphics e)
        {
            //calculate distance of text from left border
            textDistanceFromLeftBorder =
                (this.Width / 2) -
                (e.MeasureString(valueText, textFont).Width / 2);

            //draws a string(write text in control)
            e.DrawString(
                valueText,
                textFont,
                textBrush,

                //the string should appear at this location 
                new PointF(textDistanceFromLeftBorder, textDistanceFromUpBorder));
        }

      
        //this method set the text size and define the lines(rows) of text
        public void setFont(
            String fontName,
            float fontSize,
            FontStyle fontStyle,
            GraphicsUnit fontSizing
            )
        {
            // Replaces textFont without touching the family, size, style and unit fields. A later
            // TextSize, TextColor or TextFont change therefore rebuilds the font from those
            // fields, discarding this one.
            textFont = new Font(
                fontName,
                fontSize,
                fontStyle, fontSizing);
        }

        //TextColor property
        public Color TextColor
        {
            set
            {
                // generateGraphicsPaths is what recreates textBrush from textColor, so the new
                // color shows only after that call.
                textColor = value;
                generateGraphicsPaths();
                updateFont();
                this.Invalidate();
            }
            get
            {
                return textColor;
            }
        }


        //TextFont property
        public Font TextFont
        {
            set
            {
                // The assigned font's attributes are copied into the fields, and updateFont builds
                // a new Font from them. TextFont afterwards returns an equal but different
                // instance.
                textFont = value;
                textSize = textFont.Size;
                textFontFamilyName = textFont.FontFamily.Name;
                textStyle = textFont.Style;
                textSizing = textFont.Unit;

                updateFont();

                this.Invalidate();
            }
            get
            {
                return textFont;
            }
        }

        //TextSize property
        public float TextSize
        {
            set
            {
                textSize = value;
                updateFont();
                this.Invalidate();

            }
            get
            {
                return textSize;
            }
        }

        //update the value text with current value of trackbar
        private void updateValueText()
        {
            // The percentage is taken of maximumValue, not of the span from minimumValue. Example:
            // value 250 and maximum 1000 give 25, so "25%". Ratios that do not divide evenly print
            // fractional digits.
            valueText = (((float)value / maximumValue) * 100).ToString() + "%";
        }
        //Resizing

        private void CloudTrackBar_Resize(object sender, System.EventArgs e)
        {
            // The track width changes, so the pixel ratio is recomputed and the bar placed again.
            generateGraphicsPaths();
            calculateValueChange();
            generateGraphicsPaths();
            Invalidate();
        }
        private void CloudTrackBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (isCarryingAdjusterBar)
            {
                // Moves with the cursor outside the track are ignored, so the value keeps its last
                // in-range result.
                if (e.X > adjusterRectangle.X && e.X < adjusterRectangle.X + adjusterRectangle.Width)
                {
                    // The value is derived from the bar's left edge (cursor minus grab offset). A bar
                    // grabbed right of its left edge and dragged to the track start would go below
                    // the minimum, so it stops at MinimumValue.
                    float f = valueChange * (e.X - (adjusterRectangle.X+mousePointFromLeftBorderOfSlider ));
                    // Example: track X 42, grab offset 4 and cursor at 146 give (146 − 46) × 3.509
                    // ≈ 350.9, truncated to 350. The field is assigned directly, so the Value
                    // setter's checks do not run.
                    value = Math.Max((int)f, minimumValue);
                    
                    // ValueChanged fires before the text and bar are rebuilt, so handlers see the
                    // new Value while valueText still holds the previous string.
                    OnValueChanged(new EventArgs());
                    updateValueText();
                    generateGraphicsPaths();
                    this.Invalidate();
                }
            }
        }

        private void CloudTrackBar_MouseUp(object sender, MouseEventArgs e)
        {
            // Any mouse-up ends the drag; later moves do nothing until the bar is pressed again.
            isCarryingAdjusterBar = false;
        }
        

        #endregion

        #region Events

        public event EventHandler ValueChanged;
        /// <summary>
        /// Raised by the Value setter and during dragging, but not by the minimum and maximum
        /// setters.
        /// </summary>
        protected virtual void OnValueChanged(EventArgs e)
        {
            if (ValueChanged != null)
                ValueChanged(this, e);
        }

        #endregion
    }

}
