/*
 * Paints its own background in OnPaint: a solid BackColor or a vertical two-color gradient, then
 * an optional bitmap that is stretched, drawn at natural size, or fitted with its aspect ratio
 * kept, and finally a thin light border with dotted corners that make the edges look rounded.
 * BackColorTransparency becomes the alpha of both gradient colors in generateGradientBrush, while
 * BackgroundImageTransparency drives MakeTransparentImage, which builds a faded copy of the bitmap
 * whenever the image or that setting changes. The gradient brush is rebuilt on every paint and on
 * resize, with the previous brush disposed each time, so its height follows the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace CloudToolkit050
{
    public class CloudPictureBox : UserControl
    {
        #region Enumerations
        /// <summary>
        /// Chooses in OnPaint between filling with BackColor and filling with the vertical
        /// gradient.
        /// </summary>
        public enum EnumBackColorStyle
        {
            Solid,
            LinearGradient
        }
        /// <summary>
        /// Stretch fills the control inside its 1-pixel frame, None draws the image at natural size
        /// from (1,1), and Fit scales the image down only when it is larger than the control and
        /// otherwise centers it.
        /// </summary>
        public enum EnumBackgroundImageStyle
        {
            Stretch,
            None,
            Fit
        }
        #endregion

        #region Fields
        private Bitmap backgroundImage;
        private EnumBackgroundImageStyle backGroundImageStyle = EnumBackgroundImageStyle.Stretch;
        private EnumBackColorStyle backColorStyle = EnumBackColorStyle.LinearGradient;
        private Color firstGradientColor;
        private Color secondGradientColor;
        private Pen transparentPen;
        private Brush backgroundBrush;
        private Brush gradientBackgroundBrush;
        private Point firstGradientPoint;
        private Point secondGradientPoint;
        /// <summary>
        /// Alpha from 0 to 255 applied to both gradient colors; at its default of 0 the gradient
        /// fill draws nothing visible.
        /// </summary>
        private int backColorTransparency;
        /// <summary>
        /// Percentage from 0 to 100, passed to MakeTransparentImage as value/100.
        /// </summary>
        private int backgroundImageTransparency = 0;
        /// <summary>
        /// Faded copy of backgroundImage; each setter that replaces it disposes the copy it
        /// replaces.
        /// </summary>
        private Image transparentImage;
        private System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>
        /// Double buffering together with AllPaintingInWmPaint and UserPaint lets OnPaint draw the
        /// whole surface in one pass, and the gradient brush is built here so that it exists before
        /// the first paint.
        /// </summary>
        public CloudPictureBox()
        {
            InitializeComponent();

            // optimize double buffered drawing
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            transparentPen = new Pen(Color.FromArgb(0, 0, 0, 0));


            firstGradientPoint = new Point(0,0);
            // Height here is the size at construction; CloudPictureBox_Resize refreshes this point
            // on every resize.
            secondGradientPoint = new Point(0, this.Height);

            firstGradientColor = Color.FromArgb(76, 166, 226);
            secondGradientColor = Color.FromArgb(90, 200, 245);

            BackColor = Color.Black;
            backColorStyle = EnumBackColorStyle.LinearGradient;
            generateGradientBrush();
        }

        #region Public Fields
        [DefaultValue(null), Browsable(true)]
        public Bitmap ControlBackgroundImage
        {
            get { return backgroundImage; }
            set
            {
                // The image is stored before the faded copy is built, so if MakeTransparentImage
                // throws, as it does for null, the empty catch leaves the new value in
                // backgroundImage and the previous copy in transparentImage; with null, OnPaint
                // then skips the image entirely.
                try
                {
                    backgroundImage = value;
                    this.Invalidate();
                    Image oldImage = transparentImage;
                    transparentImage = MakeTransparentImage(backgroundImage, ((float)backgroundImageTransparency / 100));
                    if (oldImage != null)
                        oldImage.Dispose();
                }
                catch 
                {
                }
            }
        }

        [Browsable(true)]
        public int BackgroundImageTransparency
        {
            get { return backgroundImageTransparency; }
            set
            {
                // An out-of-range value leaves the setting unchanged and only shows a message box.
                if (value >= 0 && value <= 100)
                {
                    try
                    {
                        backgroundImageTransparency = value;
                        this.Invalidate();
                        Image oldImage = transparentImage;
                        // For example, 30 gives alpha 0.3, so the copy keeps 70% of each pixel's
                        // original alpha.
                        transparentImage = MakeTransparentImage(backgroundImage, ((float)value / 100));
                        if (oldImage != null)
                            oldImage.Dispose();
                    }
                    catch 
                    {
                    }
                }
                else
                {
                    MessageBox.Show("Value must be between 0 and 100");
                }

            }
        }

        [Category("Appearance"), DefaultValue("Stretch"), Browsable(true)]
        public EnumBackgroundImageStyle BackgroundimageStyle
        {
            get { return backGroundImageStyle; }
            set { backGroundImageStyle = value; this.Invalidate(); }
        }

        [DefaultValue("LinearGradient"), Browsable(true)]
        public EnumBackColorStyle BackColorStyle
        {
            get { return backColorStyle; }
            set { backColorStyle = value; this.Invalidate(); }
        }

        [Browsable(true), Description("Defines the starting point of backcolor's gradient filling")]
        public Point FirstGradientPoint
        {
            get { return firstGradientPoint; }
        }

        [Browsable(true), Description("Defines the ending point of backcolor's gradient filling")]
        public Point SecondGradientPoint
        {
            get { return secondGradientPoint; }
        }

        [Description("Defines the starting color of backcolor's gradient filling")]
        [Browsable(true)]
        public Color FirstGradientColor
        {
            get { return firstGradientColor; }
            set { firstGradientColor = value; }
        }

        [Browsable(true), Description("Defines the ending color of backcolor's gradient filling")]
        public Color SecondGradientColor
        {
            get { return secondGradientColor; }
            set { secondGradientColor = value; }
        }

        [Description("Control's backcolor")]
        [Browsable(true)]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }

         public int BackColorTransparency
        {
            get
            {
                return backColorTransparency;
            }
            set
            {
                // An out-of-range value shows a message, but the brush is still rebuilt and the
                // control repainted with the old value.
                if (value >= 0 && value <= 255)
                {
                    backColorTransparency = value;
                }
                else 
                {
                    MessageBox.Show("The value must be between 0 and 255");
                }
                generateGradientBrush();
                Invalidate();
            }
        }

         /// <summary>
         /// Hidden from the property grid; this control draws its image from
         /// ControlBackgroundImage, not from the base background image.
         /// </summary>
         [Browsable(false)]
         public override Image BackgroundImage
         {
             get
             {
                 return base.BackgroundImage;
             }
         }

         [Browsable(false)]
         public override ImageLayout BackgroundImageLayout
         {
             get
             {
                 return base.BackgroundImageLayout;
             }
         }
        #endregion

         #region Overridden Functions
         protected override void OnPaint(PaintEventArgs e)
         {
             // Rebuilding here is what makes changes made through FirstGradientColor and
             // SecondGradientColor appear, since those setters neither rebuild the brush nor
             // invalidate.
             generateGradientBrush();
             

             if (backColorStyle == EnumBackColorStyle.Solid)
             {
                 // The solid brush is recreated on each paint from the current BackColor, and the
                 // solid fill covers the whole control, including the outer pixel ring.
                 Color fillColor = this.BackColor;
                 if (backgroundBrush != null)
                     backgroundBrush.Dispose();
                 backgroundBrush = new SolidBrush(fillColor);
                
                 e.Graphics.FillRectangle(backgroundBrush, 0, 0, this.Width, this.Height);
             }
             else
             {
                 if (backColorStyle == EnumBackColorStyle.LinearGradient)
                 {

                     // The gradient is inset by 1 pixel, which leaves the outer ring for the
                     // border lines drawn at the end.
                     e.Graphics.FillRectangle(gradientBackgroundBrush, 1, 1, this.Width - 2, this.Height - 2);
                 }
             }
             // The three style blocks below are separate if statements, and only the one matching
             // the current style draws.
             if (backgroundImage != null)
             {
                 #region EnumBackgroundImageStyle.Stretch

                 if (backGroundImageStyle == EnumBackgroundImageStyle.Stretch)
                 {

                     // Below 100 the precomputed faded copy is drawn; at 100 the original bitmap
                     // is drawn unchanged.
                     if (backgroundImageTransparency < 100)
                     {
                         e.Graphics.DrawImage(transparentImage, 1, 1, this.Width - 2, this.Height - 2);
                     }
                     else
                     {
                         e.Graphics.DrawImage(backgroundImage, 1, 1, this.Width - 2, this.Height - 2);
                     }
                 }
                 #endregion
                 #region EnumBackgroundImageStyle.None
                 if (backGroundImageStyle == EnumBackgroundImageStyle.None)
                 {

                     if (backgroundImageTransparency < 100)
                     {
                         // Drawn at natural size from (1,1); an image larger than the control is
                         // clipped at the control's edges.
                         e.Graphics.DrawImage(transparentImage, 1, 1, backgroundImage.Width, backgroundImage.Height);
                     }
                     else
                     {
                         e.Graphics.DrawImage(backgroundImage, 1, 1, backgroundImage.Width, backgroundImage.Height);
                     }
                 }
                 #endregion
                 #region EnumBackgroundImageStyle.Fit

                 if (backGroundImageStyle == EnumBackgroundImageStyle.Fit)
                 {
                     // Scaling happens only when either dimension exceeds the control's; a smaller
                     // image goes to the else branch and is centered at natural size.
                     if (backgroundImage.Width > this.Width || backgroundImage.Height > this.Height)
                     {
                         /* Image's dimensions are larger than control's. Stretch it to fit
                          * the control's size but preserve original aspect ratio */
                         bool imageIsHorizontal = false;
                         bool originalImageIsSquare = false;
                         // Comparing cross-products compares aspect ratios without division: the
                         // image counts as horizontal when its width/height exceeds the control's.
                         // For example, a 400x200 image in a 300x300 control gives 400*300 =
                         // 120000 against 200*300 = 60000.
                         if (backgroundImage.Width * this.Height > backgroundImage.Height * this.Width)
                         {
                             imageIsHorizontal = true;
                         }
                         else if (backgroundImage.Width < backgroundImage.Height)
                         {
                             imageIsHorizontal = false;
                         }
                         else if (backgroundImage.Width == backgroundImage.Height)
                         {
                             originalImageIsSquare = true;
                         }
                         float ratio = 0;
                         float scaledImageWidth = 0, scaledImageHeight = 0;
                         /* If the original image is a square we need to set the scaledImage's dimensions 
                          * to the shortest dimension of our control so the image won't exceed the boundaries 
                          * of the control */
                         if (originalImageIsSquare)
                         {
                             scaledImageWidth = 0;
                             scaledImageHeight = 0;
                             // The square is sized to the control's shorter side; for example, a
                             // 500x500 image in a 300x200 control becomes 200x200.
                             if (this.Width > this.Height)
                             {
                                 scaledImageHeight = this.Height;
                                 scaledImageWidth = this.Height;

                             }
                             else if (this.Width < this.Height)
                             {
                                 scaledImageWidth = this.Width;
                                 scaledImageHeight = this.Width;
                             }
                             /* If control's width and height are equal, scaledImage's width and 
                              * height depends entirely on our control's dimensions */
                             if (this.Width == this.Height)
                             {
                                 scaledImageWidth = this.Width;
                                 scaledImageHeight = this.Height;
                             }
                             // this.Width / 2 is integer division, so an odd width rounds the
                             // center down; in the 300x200 example, x = 150 - 100 = 50 and y = 100
                             // - 100 = 0.
                             float x = (this.Width / 2) - (scaledImageWidth / 2);
                             float y = (this.Height / 2) - (scaledImageHeight / 2);
                             if (backgroundImageTransparency < 100)
                             {
                                 e.Graphics.DrawImage(transparentImage, x, y, scaledImageWidth, scaledImageHeight);
                             }
                             else  {
                                 e.Graphics.DrawImage(backgroundImage, x, y, scaledImageWidth, scaledImageHeight);
                             }
                         }
                         else
                         {
                             if (imageIsHorizontal)
                             {
                                 // An image wider in shape than the control takes the control's
                                 // full width and keeps its aspect ratio. For example, a 400x200
                                 // image in a 300x300 control gives ratio 2, a 300x150 image, and
                                 // y = 150 - 75 = 75.
                                 ratio = (float)backgroundImage.Width / (float)backgroundImage.Height;
                                 scaledImageWidth = this.Width;
                                 scaledImageHeight = this.Width / ratio;
                             }
                             else
                             {
                                 // Any other image takes the control's full height. For example,
                                 // a 200x400 image in a 300x300 control gives ratio 2, a 150x300
                                 // image, and x = 150 - 75 = 75.
                                 ratio = (float)backgroundImage.Height / (float)backgroundImage.Width;
                                 scaledImageWidth = this.Height / ratio;
                                 scaledImageHeight = this.Height;
                             }
                             float x = (this.Width / 2) - (scaledImageWidth / 2);
                             float y = (this.Height / 2) - (scaledImageHeight / 2);
                             if (backgroundImageTransparency < 100)
                             {
                                 e.Graphics.DrawImage(transparentImage, x, y, scaledImageWidth, scaledImageHeight);
                             }
                             else
                             {
                                 e.Graphics.DrawImage(backgroundImage, x, y, scaledImageWidth, scaledImageHeight);
                             }
                         }
                     }
                     else
                     {
                         /* Image's dimensions are smaller than control's. 
                          * Use EnumBackgroundImageStyle.None logic */
                         float x = (this.Width / 2) - (backgroundImage.Width / 2f);
                         // These values center the image at natural size; for example, a 100x50
                         // image in a 300x200 control is drawn at (100, 75).
                         float y = (this.Height / 2) - (backgroundImage.Height / 2f);
                         if (backgroundImageTransparency < 100)
                         {
                             e.Graphics.DrawImage(transparentImage, x, y, (float)backgroundImage.Width, (float)backgroundImage.Height);
                         }
                         else
                         {
                             e.Graphics.DrawImage(backgroundImage, x, y, (float)backgroundImage.Width, (float)backgroundImage.Height);
                         }
                     }
                 }
                 #endregion
             }

             //Getting away from aliasing effects!!!!
             Color light = Color.FromArgb(161, 189, 207);
             Color lighter = Color.FromArgb(202, 214, 212);
             Color lighter2 = Color.FromArgb(188, 208, 221);

             // The four edge lines stop 2 pixels short of each corner, and the 1x1 ellipses drawn
             // after them in two lighter colors fill the corner gaps so that the frame looks
             // rounded.
             Pen linePen = new Pen(light);

             Point from = new Point(0, 2);
             Point to = new Point(0, this.Height - 3);
             e.Graphics.DrawLine(linePen, from, to);
             from = new Point(this.Width - 1, 2);
             to = new Point(this.Width - 1, this.Height - 3);
             e.Graphics.DrawLine(linePen, from, to);
             from = new Point(2, 0);
             to = new Point(this.Width - 3, 0);
             e.Graphics.DrawLine(linePen, from, to);
             from = new Point(2, this.Height - 1);
             to = new Point(this.Width - 3, this.Height - 1);
             e.Graphics.DrawLine(linePen, from, to);
             linePen.Dispose();
             linePen = new Pen(lighter);

             // Each pair of dots sits on either side of a corner pixel, for example (1,0) and
             // (0,1) at the top-left, and the corner pixel itself is left undrawn.
             e.Graphics.DrawEllipse(linePen, 1, 0, 1, 1);
             e.Graphics.DrawEllipse(linePen, 0, 1, 1, 1);
             e.Graphics.DrawEllipse(linePen, 1, this.Height - 1, 1, 1);
             e.Graphics.DrawEllipse(linePen, 0, this.Height - 2, 1, 1);
             e.Graphics.DrawEllipse(linePen, this.Width - 2, 0, 1, 1);
             e.Graphics.DrawEllipse(linePen, this.Width - 1, 1, 1, 1);
             e.Graphics.DrawEllipse(linePen, this.Width - 2, this.Height - 1, 1, 1);
             e.Graphics.DrawEllipse(linePen, this.Width - 1, this.Height - 2, 1, 1);
             linePen.Dispose();

             linePen = new Pen(lighter2);
             // One dot per corner at the inner diagonal position, for example (1,1) at the
             // top-left.
             e.Graphics.DrawEllipse(linePen, 1, 1, 1, 1);
             e.Graphics.DrawEllipse(linePen, 1, this.Height - 2, 1, 1);
             e.Graphics.DrawEllipse(linePen, this.Width - 2, 1, 1, 1);
             e.Graphics.DrawEllipse(linePen, this.Width - 2, this.Height - 2, 1, 1);
             linePen.Dispose();
         }

         protected override void Dispose(bool disposing)
         {
             if (disposing && (components != null))
             {
                 components.Dispose();
             }
             base.Dispose(disposing);
         }
         #endregion

         #region [Private Functions]

         /// <summary>
         /// Creates the components container that Dispose releases, and hooks
         /// CloudPictureBox_Resize to the Resize event.
         /// </summary>
         private void InitializeComponent()
         {
             components = new System.ComponentModel.Container();
             this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
             this.Resize += new System.EventHandler(this.CloudPictureBox_Resize);
         }

         /// <summary>
         /// Both colors take backColorTransparency as their alpha. The gradient runs vertically
         /// from the top to the current Height, and each call replaces the brush, releasing the
         /// previous one.
         /// </summary>
         private void generateGradientBrush()
         {
             Color firstColor = Color.FromArgb(backColorTransparency, firstGradientColor);
             Color secondColor = Color.FromArgb(backColorTransparency, secondGradientColor);
             if (gradientBackgroundBrush != null)
                 gradientBackgroundBrush.Dispose();
             gradientBackgroundBrush = new LinearGradientBrush(new Point(0, 0), new Point(0, this.Height), firstColor, secondColor);

         }

         /// <summary>
         /// Refreshes the read-only gradient point properties and rebuilds the brush for the new
         /// height; the brush uses its own (0,0) to (0,Height) points, not these fields.
         /// </summary>
         private void CloudPictureBox_Resize(object sender, EventArgs e)
         {
             firstGradientPoint = new Point(0, 0);
             secondGradientPoint = new Point(0, this.Height);
             generateGradientBrush();
             this.Invalidate();
         }

         /// <summary>
         /// Returns a new 32bpp ARGB bitmap of the same size, which the caller owns, drawn through
         /// a color matrix that is the identity except for the alpha scale.
         /// </summary>
         private static Bitmap MakeTransparentImage(Image image, float alpha)
         {
             if (image == null)
                 throw new ArgumentNullException("image");
             if (alpha < 0f || alpha > 1f)
                 throw new ArgumentOutOfRangeException("alpha", "Must be between 0.0 and 1.0.");

             ColorMatrix matrix = new ColorMatrix();
             // Matrix33 multiplies each pixel's alpha: alpha 0 leaves the image's own transparency
             // unchanged, and alpha 1 makes it fully transparent.
             matrix.Matrix33 = 1f - alpha;

             var result = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
             using (ImageAttributes attributes = new ImageAttributes())
             {
                 attributes.SetColorMatrix(matrix);
                 using (Graphics g = Graphics.FromImage(result))
                 {
                     // The source rectangle covers the whole image in pixels, so the copy is drawn
                     // one-to-one with no scaling.
                     g.DrawImage(image, new Rectangle(Point.Empty, image.Size), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
                 }
             }

             return result;
         }
         #endregion
    }
}
