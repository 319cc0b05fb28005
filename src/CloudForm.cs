/*
 * Draws a borderless window with its own rounded-top frame, two-tone caption, title and icon, and
 * moves the window when the caption is dragged. OnPaintBackground fills the whole surface with
 * Magenta, which TransparencyKey makes see-through, then fills the outline polygon with BackColor,
 * so only the cut-off top corners stay transparent. Resize rebuilds the outline, the caption
 * polygon, the brushes and the caption-button positions that painting reads. Activated and
 * Deactivate switch between active and inactive colours. Menu, tool and status strips added as
 * direct children share one CloudToolstripRenderer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
namespace CloudToolkit050
{
    public class CloudForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ImageList imageList1;
        private CloudCaptionButton cloudCaptionButton1;
        private CloudCaptionButton cloudCaptionButton2;
        private CloudCaptionButton cloudCaptionButton3;
        #region Private Fields
        /// <summary>
        /// Extra horizontal offset for the title: its x is TextPosition + IconPointX + 16, which is
        /// 34 by default.
        /// </summary>
        private int textPosition = 8;
        private int iconPointX = 10;
        /// <summary>
        /// Outline of 19 points: a rounded top-left corner from (0,11) to (11,0), the top edge, the
        /// mirrored top-right corner, both sides down to Height-1, the bottom edge and back to the
        /// start.
        /// </summary>
        private PointF[] borderpoints = new PointF[19];
        private PointF[] captionpoints = new PointF[19];
        private Color firstGradientColor_1;
        private Color firstGradientColor_2;
        private Brush gradientBrush1;
        private Font captionFont;
        private Brush textBrush;
        /// <summary>
        /// Caption fills for the active and inactive states; the ...2 brushes paint the rounded cap
        /// polygon and the ...3 brushes paint the band below it. generateCaptionBrushes rebuilds
        /// them.
        /// </summary>
        private Brush gradientCaptionBrush2; private Brush gradientCaptionBrush3; private Brush gradientCaptionBrush2_Disabled; private Brush gradientCaptionBrush3_Disabled;
        private int captionHeight = 30;
        /// <summary>
        /// Set by any mouse press inside captionRectangle and cleared on release; while it is set,
        /// MouseMove drags the form.
        /// </summary>
        private bool mouseClicked = false;
        /// <summary>
        /// Chooses between the normal and _Disabled brushes and pens in fillCaption and drawBorder.
        /// </summary>
        private bool isThisActive = true;
        #endregion
        #region Private Drawing Fields
        /// <summary>
        /// Full-width strip from the top down to CaptionHeight, used as the drag handle; it must be
        /// rebuilt whenever Width or CaptionHeight changes.
        /// </summary>
        private Rectangle captionRectangle;
        private RectangleF lowerCaptionPart;
        private Rectangle innerBorderRectangle;
        private Pen bigBorderPen; private Pen bigBorderPen_Disabled;
        /// <summary>
        /// Cursor position in client coordinates at the moment of the press, i.e. where inside the
        /// form it was grabbed.
        /// </summary>
        private Point mouseClickedPoint;
        private Point menustripPoint;
        private List<MenuStrip> menustrips;
        private List<ToolStrip> toolstrips;
        private CloudToolstripRenderer rend;
        #endregion
        
        public CloudForm()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // 3-pixel pens for the inner frame drawn along the sides and bottom below the caption.
            bigBorderPen = new Pen(Color.FromArgb(176, 207, 247)); bigBorderPen_Disabled = new Pen(Color.FromArgb(212, 222, 236)); bigBorderPen.Width = 3; bigBorderPen_Disabled.Width = 3;
            menustrips = new List<MenuStrip>();
            toolstrips = new List<ToolStrip>();
            rend = new CloudToolstripRenderer();
            firstGradientColor_1 = Color.FromArgb(229, 238, 249);
            firstGradientColor_2 = Color.FromArgb(181, 207, 241);
            // Every pixel painted pure Magenta becomes transparent, which is what cuts the rounded
            // corners out of the window.
            this.TransparencyKey = Color.Magenta;
            // Reads Height, which InitializeComponent has already set through ClientSize.
            calculateGradients();
            captionRectangle = new Rectangle(0, 0, this.Width, captionHeight);
            captionFont = new Font("Segoe UI", 12, FontStyle.Regular, GraphicsUnit.Pixel);
            textBrush = new SolidBrush(Color.FromArgb(62, 106, 184));
            menustripPoint = new Point(77, captionHeight + 3);
            // The outline points and caption brushes are not built in the constructor: this call
            // changes the size, which raises Resize, and its handler builds them while the form is
            // still hidden.
            this.SetBoundsCore(2, captionHeight, this.Width - 2, this.Height - captionHeight-2, BoundsSpecified.All);
          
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CloudForm));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.cloudCaptionButton3 = new CloudCaptionButton();
            this.cloudCaptionButton2 = new CloudCaptionButton();
            this.cloudCaptionButton1 = new CloudCaptionButton();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "MinimizeHover.png");
            this.imageList1.Images.SetKeyName(1, "MinimizeNormal.png");
            this.imageList1.Images.SetKeyName(2, "MaximizeHover.png");
            this.imageList1.Images.SetKeyName(3, "MaximizeNormal.png");
            this.imageList1.Images.SetKeyName(4, "CloseHover.png");
            this.imageList1.Images.SetKeyName(5, "CloseNormal.png");
            // 
            // cloudCaptionButton3
            // 
            this.cloudCaptionButton3.BackColor = System.Drawing.Color.Transparent;
            this.cloudCaptionButton3.CaptionButtonType = CloudCaptionButton.ButtonType.Close;
            this.cloudCaptionButton3.Location = new System.Drawing.Point(595, 4);
            this.cloudCaptionButton3.Name = "cloudCaptionButton3";
            this.cloudCaptionButton3.Size = new System.Drawing.Size(25, 25);
            this.cloudCaptionButton3.TabIndex = 2;
            this.cloudCaptionButton3.Resize += new System.EventHandler(this.cloudCaptionButton3_Resize);
            // 
            // cloudCaptionButton2
            // 
            this.cloudCaptionButton2.BackColor = System.Drawing.Color.Transparent;
            this.cloudCaptionButton2.CaptionButtonType = CloudCaptionButton.ButtonType.Maximize;
            this.cloudCaptionButton2.Location = new System.Drawing.Point(564, 4);
            this.cloudCaptionButton2.Name = "cloudCaptionButton2";
            this.cloudCaptionButton2.Size = new System.Drawing.Size(25, 25);
            this.cloudCaptionButton2.TabIndex = 1;
            // 
            // cloudCaptionButton1
            // 
            this.cloudCaptionButton1.BackColor = System.Drawing.Color.Transparent;
            this.cloudCaptionButton1.CaptionButtonType = CloudCaptionButton.ButtonType.Minimize;
            this.cloudCaptionButton1.Location = new System.Drawing.Point(533, 4);
            this.cloudCaptionButton1.Name = "cloudCaptionButton1";
            this.cloudCaptionButton1.Size = new System.Drawing.Size(25, 25);
            this.cloudCaptionButton1.TabIndex = 0;
            // 
            // CloudForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(633, 487);
            this.Controls.Add(this.cloudCaptionButton3);
            this.Controls.Add(this.cloudCaptionButton2);
            this.Controls.Add(this.cloudCaptionButton1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CloudForm";
            this.Deactivate += new System.EventHandler(this.CloudForm_Deactivate);
            this.Load += new System.EventHandler(this.CloudForm_Load);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CloudForm_MouseUp);
            this.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.CloudForm_ControlAdded);
            this.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.CloudForm_ControlRemoved);
            this.Activated += new System.EventHandler(this.CloudForm_Activated);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CloudForm_MouseDown);
            this.Resize += new System.EventHandler(this.CloudForm_Resize);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CloudForm_MouseMove);
            this.TextChanged += new System.EventHandler(this.CloudForm_TextChanged);
            this.ResumeLayout(false);

        }

        #region Public Properties
        public int TextPosition
        {
            get { return textPosition; }
            set 
            { 
                textPosition = value;
                this.Invalidate();
            }
        }
        public int IconPointX
        {
            get { return iconPointX; }
            set
            {
                iconPointX = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Everything derived from the caption height is rebuilt before the repaint:
        /// captionpoints[0], lowerCaptionPart, the brush gradient ends and the drag rectangle.
        /// </summary>
        public int CaptionHeight
        {
            get { return captionHeight; }
            set
            {
                captionHeight = value;
                calculateBorderPoints();
                generateCaptionBrushes();
                captionRectangle = new Rectangle(0, 0, this.Width, captionHeight);
                this.Invalidate();
            }
        }
        #endregion

        /// <summary>
        /// The gradient runs from the top to the current Height, so it is rebuilt on each resize,
        /// and the previous brush is disposed first so its GDI handle is released.
        /// </summary>
        private void calculateGradients()
        {
                if (gradientBrush1 != null)
                    gradientBrush1.Dispose();
                gradientBrush1 = new LinearGradientBrush(new Point(0, 0), new Point(0, this.Height), firstGradientColor_1, firstGradientColor_2);
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Rectangle r = new Rectangle(0, 0, this.Width, this.Height);
            Brush b = new SolidBrush(Color.Magenta);
            e.Graphics.FillRectangle(b, r);
            // Filling the outline with BackColor leaves Magenta only outside the rounded top
            // corners.
            using (Brush back = new SolidBrush(this.BackColor))
                e.Graphics.FillPolygon(back, borderpoints);
            b.Dispose();
            // Caption, border, then text and icon, so each later layer is drawn on top of the
            // earlier ones.
            fillCaption(e.Graphics);
            drawBorder(e.Graphics);
            drawCaptionText(e.Graphics);
            drawIcon(e.Graphics);
        }
       
        private void drawIcon(Graphics e)
        {
            // A 21-pixel square centred vertically: with CaptionHeight 30 the top is 15 - 10 = 5,
            // so it spans 5 to 26 (integer division).
            Rectangle r = new Rectangle(iconPointX, captionHeight / 2 - 10, 21, 21);
            e.DrawIcon(this.Icon, r);
        }
        private void drawCaptionText(Graphics e)
        {
            // The measured text height is centred on captionHeight/2; x begins 16 pixels past
            // IconPointX plus TextPosition, right of the 21-pixel icon.
            e.DrawString(this.Text,captionFont,textBrush, new PointF(textPosition+iconPointX+16,captionHeight/2-(e.MeasureString(this.Text,captionFont).Height/2)));
        }
        private void fillCaption(Graphics e)
        {
            // Both pens are created on each paint and disposed at the end of the method.
            Pen upperLinePen = new Pen(Color.FromArgb(221, 233, 248));
            Pen lowerLinePen = new Pen(Color.FromArgb(194, 216, 243));
            if (isThisActive)
            {
                // The polygon covers the rounded cap above y = 11 and the rectangle covers the
                // band from there down to CaptionHeight; in both states the two lines draw a
                // double separator under the caption.
                e.FillPolygon(gradientCaptionBrush2, captionpoints);
                e.FillRectangle(gradientCaptionBrush3, lowerCaptionPart);
                e.DrawLine(upperLinePen, new Point(0, captionHeight), new Point(this.Width, captionHeight));
                e.DrawLine(lowerLinePen, new Point(0,captionHeight+1), new Point(this.Width, captionHeight + 1));
            }
            else
            {
                e.FillPolygon(gradientCaptionBrush2_Disabled, captionpoints);
                e.FillRectangle(gradientCaptionBrush3_Disabled, lowerCaptionPart);
                e.DrawLine(upperLinePen, new Point(0,captionHeight), new Point( this.Width,captionHeight));
                e.DrawLine(lowerLinePen, new Point(0,captionHeight+1), new Point(this.Width, captionHeight+1));
            }
            upperLinePen.Dispose();
            lowerLinePen.Dispose();
        }
        private void CloudForm_Resize(object sender, EventArgs e)
        {

           

            innerBorderRectangle = new Rectangle(2, captionHeight - 2, this.Width - 5, this.Height - (captionHeight + 1));
            // The three buttons are right-aligned in 6-pixel steps, all using the first button's
            // width: with Width 631 and 25-pixel buttons their X values are 538, 569 and 600.
            cloudCaptionButton1.Location = new Point(this.Width - (3 * cloudCaptionButton1.Width) - 18, 4);
            cloudCaptionButton2.Location = new Point(this.Width - (2 * cloudCaptionButton1.Width) - 12, 4);
            cloudCaptionButton3.Location = new Point(this.Width - (1 * cloudCaptionButton1.Width) - 6, 4);
            captionRectangle = new Rectangle(0, 0, this.Width, captionHeight);
            calculateGradients();
            // Must run on each resize because the right-hand and bottom outline points depend on
            // Width and Height.
            calculateBorderPoints();
            generateCaptionBrushes();
            menustripPoint = new Point(77, captionHeight);
        }
        private void calculateBorderPoints()
        {
            borderpoints[0] = new PointF(0, 7 + 4);
            borderpoints[1] = new PointF(1.5f, 5 + 3);
            borderpoints[2] = new PointF(2f, 4.4f + 2.5f);
            borderpoints[3] = new PointF(3, 3.5f + 2);
            borderpoints[4] = new PointF(5.5f, 2 + 1);
            borderpoints[5] = new PointF(7.5f, 1.3f + 0.7f);
            borderpoints[6] = new PointF(10, 1);
            borderpoints[7] = new PointF(11, 0);
            borderpoints[8] = new PointF(this.Width - 11, 0);
            borderpoints[9] = new PointF(this.Width - 10, 1);
            borderpoints[10] = new PointF(this.Width - 7.5f, 1.3f + 0.7f);
            borderpoints[11] = new PointF(this.Width - 5.5f, 2 + 1);
            borderpoints[12] = new PointF(this.Width - 3, 3.5f + 2);
            borderpoints[13] = new PointF(this.Width - 2, 4.4f + 2.5f);
            borderpoints[14] = new PointF(this.Width - 1.5f, 5 + 3);
            borderpoints[15] = new PointF(this.Width - 1, 7 + 4);
            borderpoints[16] = new PointF(this.Width - 1, this.Height - 1);
            borderpoints[17] = new PointF(0, this.Height - 1);
            borderpoints[18] = new PointF(0, 7 + 4);
            // The caption polygon starts at the left edge at CaptionHeight, follows the outline's
            // top from (0,11) across to (Width-1,11) and returns to (0,11).
            captionpoints[0] = new Point(0, captionHeight);
            for (int i = 0; i < 16; i++)
            {
                captionpoints[i + 1] = borderpoints[i];
            }
            captionpoints[17] = borderpoints[0];
            // The band below the cap runs from y = 11 down to CaptionHeight, which makes it 19
            // pixels tall at the default height of 30.
            lowerCaptionPart = new RectangleF(0, captionpoints[17].Y, this.Width, captionHeight - captionpoints[17].Y);
        }
        private void generateCaptionBrushes()
        {
            // The old brushes are disposed before new ones replace them, so repeated resizes do
            // not pile up GDI handles.
            foreach (Brush old in new Brush[] { gradientCaptionBrush2, gradientCaptionBrush3, gradientCaptionBrush2_Disabled, gradientCaptionBrush3_Disabled })
                if (old != null)
                    old.Dispose();
            gradientCaptionBrush2 = new LinearGradientBrush(new PointF(0, 0 ), new PointF(0, captionHeight), Color.FromArgb(226, 238, 253),Color.FromArgb(217, 232, 252));
            // This band brush starts its gradient at y = 11, where lowerCaptionPart begins.
            gradientCaptionBrush3 = new LinearGradientBrush(new PointF(0, 7 + 4), new PointF(0, captionHeight), Color.FromArgb(203, 224, 250), Color.FromArgb(227, 238, 253));
            gradientCaptionBrush2_Disabled = new LinearGradientBrush(new PointF(0, 0), new PointF(0, captionHeight), Color.FromArgb(226, 231, 239), Color.FromArgb(222, 229, 238));
            gradientCaptionBrush3_Disabled = new LinearGradientBrush(new PointF(0, 0), new PointF(0, captionHeight), Color.FromArgb(216, 225, 238), Color.FromArgb(226, 232, 239));

        }
        private void drawBorder(Graphics e)
        {
            Pen borderPen = new Pen(Color.Black);

            // A thin outline along the whole shape; the last point equals the first, so the path
            // closes.
            e.DrawLines(borderPen, borderpoints);
            borderPen.Dispose();

            if (bigBorderPen != null)
            {
                if (isThisActive)
                {
                    // The heavy frame covers the left, bottom and right edges two to three pixels
                    // inside, starting just below the caption; no line is drawn along the top.
                    e.DrawLine(bigBorderPen, new Point(2, captionHeight + 1), new Point(2, this.Height - 3));
                    e.DrawLine(bigBorderPen, new Point(2, this.Height - 3), new Point(this.Width - 3, this.Height - 3));
                    e.DrawLine(bigBorderPen, new Point(this.Width - 3, this.Height - 3), new Point(this.Width - 3, captionHeight + 1));
                }
                else
                {
                    e.DrawLine(bigBorderPen_Disabled, new Point(2, captionHeight + 1), new Point(2, this.Height - 3));
                    e.DrawLine(bigBorderPen_Disabled, new Point(2, this.Height - 3), new Point(this.Width - 3, this.Height - 3));
                    e.DrawLine(bigBorderPen_Disabled, new Point(this.Width - 3, this.Height - 3), new Point(this.Width - 3, captionHeight + 1));
                }
            }
        }
        private void CloudForm_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            
                if (captionRectangle.Contains(e.Location))
                {
                    // Because the form has no border, client coordinates are offsets from the
                    // window's top-left corner.
                    mouseClickedPoint = this.PointToClient(Control.MousePosition);
                    mouseClicked = true;
                }
                else
                    mouseClicked = false;
        }

        private void CloudForm_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (mouseClicked)
            {
                // Screen cursor minus the grab offset keeps the grabbed spot under the cursor: a
                // grab at (100,10) with the cursor now at (500,300) puts the form at (400,290).
                Point newLocation = Control.MousePosition;
                newLocation.X = newLocation.X - mouseClickedPoint.X;
                newLocation.Y = newLocation.Y - mouseClickedPoint.Y;
                this.Location = newLocation;
            }
        }

        private void CloudForm_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            mouseClicked = false;
        }

        private void CloudForm_Load(object sender, EventArgs e)
        {
            
        }

        private void CloudForm_ControlAdded(object sender, ControlEventArgs e)
        {
            // An exact runtime type-name comparison: subclasses do not match, and it keeps
            // MenuStrip and StatusStrip, both ToolStrip subclasses, in separate branches.
            if (e.Control.GetType().ToString() == "System.Windows.Forms.MenuStrip")
            {
                System.Windows.Forms.MenuStrip ms = (System.Windows.Forms.MenuStrip)e.Control;
                 ms.Renderer = rend;
                menustrips.Add(ms);
            }
            else if (e.Control.GetType().ToString() == "System.Windows.Forms.ToolStrip")
            {
                ToolStrip ts = (ToolStrip)e.Control;
                ts.Renderer = rend;
                toolstrips.Add(ts);
            }

            else if (e.Control.GetType().ToString() == "System.Windows.Forms.StatusStrip")
            {
                // Status strips get the renderer but are not recorded in either list.
                StatusStrip ss = (StatusStrip)e.Control;
                ss.Renderer = rend;
            }
        }

        private void CloudForm_ControlRemoved(object sender, ControlEventArgs e)
        {
            // Mirrors ControlAdded for the two tracked lists, matching by the same exact type
            // names.
            if (e.Control.GetType().ToString() == "System.Windows.Forms.MenuStrip")
            {
                menustrips.Remove((MenuStrip)e.Control);
            }
            else if (e.Control.GetType().ToString() == "System.Windows.Forms.ToolStrip")
            {
                toolstrips.Remove((ToolStrip)e.Control);
            }
        }

       
        private void cloudCaptionButton3_Resize(object sender, EventArgs e)
        {
        }

        private void CloudForm_Activated(object sender, EventArgs e)
        {
            // The flag only takes effect on the next paint, so the form is invalidated to redraw
            // the caption and frame in the new state.
            isThisActive = true;
            this.Invalidate();
        }

        private void CloudForm_Deactivate(object sender, EventArgs e)
        {
            isThisActive = false;
            this.Invalidate();
        }

        private void CloudForm_TextChanged(object sender, EventArgs e)
        {
            // The title is drawn during background painting, so a text change needs a repaint.
            this.Invalidate();
        }
    }
}
