/*
 * A collapsible panel with a header strip on top: Open and Close move its height toward
 * MaximumHeight or the header's height, either at once or in steps driven by sizingTimer, and
 * isOpen changes only when the target is reached. Appearance properties are forwarded to header1,
 * and the color and border setters also rebuild the body's pen and brush through generateBrushes
 * and repaint. When the panel resizes or moves inside a CloudGroupBoxContainer, it calls the
 * container's SortItems, and a resize also raises ControlSizeChanged. After each handled move, a
 * short timer1 cooldown makes further Move events skip the sort.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CloudToolkit050
{
    public class CloudGroup : Panel
    {
        
        #region variables




        /// <summary>
        /// Owns both timers created in InitializeComponent; Dispose also treats its being non-null
        /// as the signal to release the body pen and brush.
        /// </summary>
        private IContainer components = null;
        private Timer sizingTimer;
        private bool isOpen = true;
        /// <summary>
        /// sizeIncrease is the unsigned step per tick, exposed as AnimationSpeed; animationIncrease
        /// is the signed copy taken when an animation starts, -4 for closing and +4 for opening
        /// with the defaults.
        /// </summary>
        private int sizeIncrease = 4;
        private int animationIncrease = 4;
        /// <summary>
        /// Target height when open; the constructor replaces the initial 70 with the designer
        /// height of 191.
        /// </summary>
        private int maximumHeight = 70;
        private bool animationsEnabled = true;
        /// <summary>
        /// isControlJustMoved, maximumWaitingTime and counter form the move cooldown: timer1 counts
        /// ticks and clears the flag once counter reaches 2.
        /// </summary>
        private bool isControlJustMoved = false;
        private int maximumWaitingTime = 2;
        private int counter = 0;
        public Header header1;
        private System.Windows.Forms.Timer timer1;
        #endregion

        /// <summary> 
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // components is always assigned by InitializeComponent, so on a normal dispose the pen
            // and brush from generateBrushes are released as well.
            if (disposing && (components != null))
            {
                components.Dispose();
                backColorPen.Dispose();
                backColorBrush.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Designer generated code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.sizingTimer = new System.Windows.Forms.Timer(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.header1 = new Header();
            this.SuspendLayout();
            // 
            // sizingTimer
            // 
            this.sizingTimer.Interval = 1;
            this.sizingTimer.Tick += new System.EventHandler(this.sizingTimer_Tick);
            // 
            // timer1
            // 
            this.timer1.Interval = 10;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // header1
            // 
            this.header1.BackColor = System.Drawing.Color.Transparent;
            this.header1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.header1.BorderColor = System.Drawing.Color.DarkGray;
            this.header1.BorderWidth = 1F;
            this.header1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.header1.FillColor1 = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(249)))), ((int)(((byte)(253)))));
            this.header1.FillColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(239)))), ((int)(((byte)(249)))));
            this.header1.HeaderText = null;
            this.header1.Icon = null;
            this.header1.IconAlign = CloudToolkit050.Header.IconAlignement.Right;
            this.header1.IconPadding = 5;
            this.header1.Location = new System.Drawing.Point(0, 0);
            this.header1.Name = "header1";
            this.header1.Size = new System.Drawing.Size(254, 27);
            this.header1.TabIndex = 0;
            // 
            // CloudGroup
            // 
            this.Controls.Add(this.header1);
            this.Name = "CloudGroup";
            this.Size = new System.Drawing.Size(254, 191);
            this.Move += new System.EventHandler(this.CloudGroup_Move);
            this.SizeChanged += new System.EventHandler(this.CloudGroup_SizeChanged);
            this.ResumeLayout(false);

        }

        #endregion

        public CloudGroup()
		{
            // Dieser Aufruf ist für den Designer erforderlich.
            InitializeComponent();
            // Must come after InitializeComponent because it reads header1's border and fill
            // settings, and OnPaint needs these objects to exist before the first paint.
            generateBrushes();
            // Painting only in WM_PAINT with double buffering keeps the body from flickering while
            // the timer resizes it each tick; SupportsTransparentBackColor must be set before
            // BackColor can be Transparent, otherwise Windows Forms rejects the color.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
            // Height here is the 191 set by InitializeComponent, so by default an opened group
            // returns to that height.
            maximumHeight = this.Height;
            header1.Location = new Point(0, 0);

		}

        #region Renderer
        /// <summary>
        /// Rebuilds the body pen and brush from header1's current border color, border width and
        /// FillColor1, disposing the previous ones first so repeated property sets don't accumulate
        /// GDI objects.
        /// </summary>
        private void generateBrushes()
        {
            if (backColorPen != null)
                backColorPen.Dispose();
            if (backColorBrush != null)
                backColorBrush.Dispose();
            backColorPen = new Pen(header1.BorderColor);
            backColorPen.Width = header1.BorderWidth;
            backColorBrush = new SolidBrush(header1.FillColor1);
        }

        #endregion
        

        #region OnPaint
        private Pen backColorPen;
        private Brush backColorBrush;


        protected override void OnPaint(PaintEventArgs e)
        {
            // The fill starts at y 15, under the header, and runs to the bottom of the panel.
            e.Graphics.FillRectangle(backColorBrush, 0, 15, this.Width, this.Height);
            // The frame starts on the header's last row. With header height 27 and panel 254 ×
            // 191, it is drawn at y 26 with width 253 and height 164, so its bottom edge lands on
            // row 190, the last visible row.
            e.Graphics.DrawRectangle(backColorPen, 0, header1.Height - 1, this.Width - 1, this.Height - header1.Height);
            base.OnPaint(e);
        }
        

        #endregion

        #region State changing
        /// <summary>
        /// Passing true to changeOpenState selects the closing path. isOpen stays true until the
        /// animation reaches the header height, so a Close issued during that animation passes this
        /// check again.
        /// </summary>
        public void Close()   //groups wird geschlossen
        {
            if (isOpen)
            {
                changeOpenState(true);

            }
        }

        /// <summary>
        /// isOpen stays false until an opening animation finishes; an Open issued while a close
        /// animation is still running finds isOpen true and returns without changing anything.
        /// </summary>
        public void Open()   //groups wird geöffnet
        {
            if (!isOpen)
            {
                changeOpenState(false);
            }
        }
        /// <summary>
        /// Collapses to exactly the header height in one step; the resulting SizeChanged still
        /// triggers the container sort.
        /// </summary>
        public void CloseWithoutAnimation()
        {
            if (isOpen)
            {
                this.Size = new Size(this.Width, header1.Height);
                isOpen = false;
            }
        }
        /// <summary>
        /// Restores maximumHeight, which can differ from the height the panel had before closing if
        /// MaximumHeight was changed in the meantime.
        /// </summary>
        public void OpenWithoutAnimation()
        {
            if (!isOpen)
            {
                this.Size = new Size(this.Width, maximumHeight);
                isOpen = true;
            }
        }

        /// <summary>
        /// Closing uses a negative step and opening a positive one, both sized by sizeIncrease at
        /// the moment of the call. With animations off, it falls back to the immediate methods,
        /// which check isOpen again.
        /// </summary>
        private void changeOpenState(bool isClosing)
        {
            if (isClosing)
            {
                if (animationsEnabled)
                {
                    animationIncrease = -1 * sizeIncrease;
                    sizingTimer.Start();
                }
                else
                {
                    CloseWithoutAnimation();
                }
            }
            else
            {
                if (animationsEnabled)
                {
                    animationIncrease = 1 * sizeIncrease;
                    sizingTimer.Start();
                }
                else
                {
                    OpenWithoutAnimation();
                }
            }
        }
        #endregion

        #region External Properties


        public Bitmap Icon
        {
            get
            {
                return header1.Icon;
            }
            set
            {
                header1.Icon = value;
            }
        }
        public Header.IconAlignement IconAlign
        {
            get
            {
                return header1.IconAlign;
            }
            set
            {
                header1.IconAlign = value;
            }
        }
        public int IconPadding
        {
            get
            {
                return header1.IconPadding;
            }
            set
            {
                header1.IconPadding = value;
            }
        }

        public bool AnimationEnabled
        {
            get
            {
                return animationsEnabled;
            }
            set
            {
                animationsEnabled = value;
            }
        }

        /// <summary>
        /// Setting this does not resize the panel; it only changes the target for the next open.
        /// </summary>
        public int MaximumHeight
        {
            get
            {
                return maximumHeight;
            }
            set
            {
                maximumHeight = value;
            }
        }

        /// <summary>
        /// Pixels per sizingTimer tick; it is read only when an open or close starts, so a change
        /// takes effect on the next animation.
        /// </summary>
        public int AnimationSpeed
        {
            get
            {
                return sizeIncrease;
            }
            set
            {
                sizeIncrease = value;
            }
        }


        /// <summary>
        /// The setter always uses the immediate path, even when animations are enabled, and does
        /// nothing if the panel is already in the requested state.
        /// </summary>
        public bool IsOpen
        {
            get
            {
                return isOpen;
            }
            set
            {
                if (value == false)
                {
                    CloseWithoutAnimation();
                }
                else if (value == true)
                {
                    OpenWithoutAnimation();
                }
            }
        }
        #endregion

        #region Designer properties

                

        [Browsable(true), System.ComponentModel.Description("Text which is shown in the header")]
        public string HeaderText
        {
            get
            {
                return header1.HeaderText;
            }
            set
            {
                header1.HeaderText = value;
            }
        }

        /// <summary>
        /// The border and fill setters forward to header1, then rebuild the body pen and brush and
        /// repaint, because the body reuses the header's border color, border width and FillColor1.
        /// </summary>
        [Browsable(true), System.ComponentModel.Description("Header's border color")]
        public Color BorderColor
        {
            get
            {
                return header1.BorderColor;
            }
            set
            {
                header1.BorderColor = value;
                generateBrushes();
                this.Invalidate();
            }
        }

        [Browsable(true), System.ComponentModel.Description("Width of the border")]
        public float BorderWidth
        {
            get
            {
                return header1.BorderWidth;
            }
            set
            {
                header1.BorderWidth = value;
                generateBrushes();
                this.Invalidate();
            }
        }

        [Browsable(true), System.ComponentModel.Description("First color of header's gradient")]
        public Color FillColor1
        {
            get
            {
                return header1.FillColor1;
            }
            set
            {
                header1.FillColor1 = value;
                generateBrushes();
                this.Invalidate();
            }
        }

        [Browsable(true), System.ComponentModel.Description("Second color of header's gradient")]
        public Color FillColor2
        {
            get
            {
                return header1.FillColor2;
            }
            set
            {
                header1.FillColor2 = value;
                generateBrushes();
                this.Invalidate();
            }
        }

        [Browsable(true), System.ComponentModel.Description("First color of header's second part's gradient")]
        public Color FillColor2_1
        {
            get
            {
                return header1.FillColor2_1;
            }
            set
            {
                header1.FillColor2_1 = value;
                generateBrushes();
                this.Invalidate();
            }
        }

        [Browsable(true), System.ComponentModel.Description("Second color of header's second part's gradient")]
        public Color FillColor2_2
        {
            get
            {
                return header1.FillColor2_2;
            }
            set
            {
                header1.FillColor2_2 = value;
                generateBrushes();
                this.Invalidate();
            }
        }

        /// <summary>
        /// The font colors are forwarded without rebuilding brushes or invalidating the panel.
        /// </summary>
        [Browsable(true), System.ComponentModel.Description("Text color when the mouse doesn't hover the header")]
        public Color FontColorNormal
        {
            get
            {
                return header1.FontColorNormal;
            }
            set
            {
                header1.FontColorNormal = value;
            }
        }
        [Browsable(true), System.ComponentModel.Description("Text color when the mouse hovers the header")]
        public Color FontColorMouseOn
        {
            get
            {
                return header1.FontColorMouseOn;
            }
            set
            {
                header1.FontColorMouseOn = value;
            }
        }

        #endregion


        #region Sizing events

        public enum IconAlignement
        {
            Left,Center,Right
        }

        /// <summary>
        /// Each tick moves the height by animationIncrease. Once a close passes the header height,
        /// or an open passes maximumHeight, the timer stops, the height is clamped and isOpen is
        /// set to the state reached. For example, closing 191 → 27 in 4 px steps reaches 27 after
        /// 41 ticks, overshoots to 23 on the 42nd, and snaps back to 27. With AnimationSpeed 0 the
        /// height never changes and the timer never stops.
        /// </summary>
        private void sizingTimer_Tick(object sender, System.EventArgs e)
        {
            this.Size = new Size(this.Width, this.Height + animationIncrease);
            this.Invalidate();
            if (animationIncrease < 0 && this.Height < header1.Height)
            {
                sizingTimer.Stop();
                isOpen = false;
                this.Height = header1.Height;
            }
            if (animationIncrease > 0 && this.Height > maximumHeight)
            {
                sizingTimer.Stop();
                isOpen = true;
                this.Height = maximumHeight;
            }
        }

        /// <summary>
        /// Keeps header1 as wide as the panel on every resize, including each animation tick. The
        /// parent check matches any parent type whose name contains CloudGroup. A missing parent or
        /// a failed cast throws, and the empty catch swallows it, so ControlSizeChanged is raised
        /// only after SortItems returns normally.
        /// </summary>
        private void CloudGroup_SizeChanged(object sender, System.EventArgs e)
        {
            header1.Size = new Size(this.Width, header1.Height);
            header1.CalculateIconPoint();
            try
            {
                if (this.Parent.GetType().ToString().Contains("CloudGroup"))
                {
                    CloudGroupBoxContainer groupContainer = this.Parent as CloudGroupBoxContainer;
                    groupContainer.SortItems();
                    this.OnControlSizeChanged(new EventArgs());
                }
            }
            catch
            {
            }
        }



        /// <summary>
        /// Raised only from CloudGroup_SizeChanged. The handler is copied to a local first, so a
        /// subscriber removed between the null check and the call cannot cause a null invocation.
        /// </summary>
        public event EventHandler ControlSizeChanged;
        protected virtual void OnControlSizeChanged(EventArgs e)
        {
            EventHandler handler = ControlSizeChanged;
            if (handler != null)
                handler(this, e);
        }

        #endregion

        #region Movement events


        /// <summary>
        /// A handled move sets isControlJustMoved and starts timer1, so Move events during the next
        /// two ticks skip the sort. In design mode, the sort is skipped but the cooldown still
        /// starts.
        /// </summary>
        private void CloudGroup_Move(object sender, System.EventArgs e)
        {
            if (isControlJustMoved == false)
            {
                try
                {
                    if (this.Parent.GetType().ToString().Contains("CloudGroupBoxContainer"))
                    {
                        if (this.DesignMode == false)
                        {
                            CloudGroupBoxContainer groupContainer = this.Parent as CloudGroupBoxContainer;
                            groupContainer.SortItems();
                        }
                        isControlJustMoved = true;
                        timer1.Start();
                    }
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// With a 10 ms interval and maximumWaitingTime of 2, the flag clears on the second tick,
        /// nominally about 20 ms after the move, and counter resets for the next cooldown.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            counter += 1;
            if (counter == maximumWaitingTime)
            {
                isControlJustMoved = false;
                counter = 0;
                timer1.Stop();
            }
        }

        #endregion

       

        
        #region Image Header

        /// <summary>
        /// The image header settings go straight to header1; DefaultValue(null) lets the designer
        /// leave unset bitmaps out of generated code.
        /// </summary>
        public bool ImageHeader
        {
            get
            {
                return header1.ImageHeader;
            }
            set
            {
                header1.ImageHeader = value;
            }
        }
        [DefaultValue(null)]
        public Bitmap HeaderLeftSide
        {
            get
            {
                return header1.HeaderLeftSide;
            }
            set
            {
                header1.HeaderLeftSide = value;
            }
        }
        [DefaultValue(null)]
        public Bitmap HeaderCenter
        {
            get
            {
                return header1.HeaderCenter;
            }
            set
            {
                header1.HeaderCenter = value;
            }
        }
        [DefaultValue(null)]
        public Bitmap HeaderRightSide
        {
            get
            {
                return header1.HeaderRightSide;
            }
            set
            {
                header1.HeaderRightSide = value;
            }
        }

        #endregion
    }

}
