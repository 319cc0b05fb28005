/*
 * Stacks child controls whose type name contains CloudButton into a vertical list on a transparent
 * panel, stretching each one to the panel's width. Adding a control, resizing the panel or
 * changing either height property all lead to sortItems. sortItems walks Controls in order,
 * optionally forces each matching child to StandardHeight, and places it under the previous one
 * with a one-pixel overlap. It also records the slot under the last button in buttonRectangle,
 * which the design-time mouse handler tests for hover.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace CloudToolkit050
{
    public class CloudButtonListControl : Panel
    {
        private System.ComponentModel.IContainer components = null;
        #region Private Fields
        private Brush buttonDesignBrush;
        private Brush buttonDesignBrushMouseOn;
        private bool useStandardHeight = true;
        private int standardHeight = 20;
        /// <summary>
        /// Bottom edge (running sum of heights) and index of the last matched button from the
        /// latest sortItems pass; they are never reset, so a pass that matches nothing keeps the
        /// previous values.
        /// </summary>
        private int lastYIndex = 0;
        private int indexDecrease = 0;
        private bool isMouseOn = false;
        #endregion
        /// <summary>
        /// Area just under the last button, rebuilt at the end of every sortItems call.
        /// </summary>
        private Rectangle buttonRectangle;
        private bool isAddButtonAdded = false;

        public CloudButtonListControl()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.BackColor = Color.Transparent;
            buttonDesignBrush = new SolidBrush(Color.FromArgb(162,204,255));
            buttonDesignBrushMouseOn = new SolidBrush(Color.FromArgb(140, 184, 238));

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // The constructor creates both brushes, so they are released here with the other
                // managed resources.
                buttonDesignBrush.Dispose();
                buttonDesignBrushMouseOn.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CloudButtonListControl
            // 
            this.Size = new System.Drawing.Size(170, 352);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CloudButtonListControl_MouseMove);
            this.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.CloudButtonList_ControlAdded);
            this.SizeChanged += new System.EventHandler(this.CloudButtonListControl_SizeChanged);
            this.ResumeLayout(false);

        }
        #region Public Properties

        public bool UseStandardHeight
        {
            get { return useStandardHeight; }
            // A new value takes effect at once through sortItems; turning the flag off leaves
            // current heights as they are, since sortItems only resizes while the flag is on.
            set
            {
                try
                {
                    useStandardHeight = value;
                    sortItems();
                }
                catch { }
            }
        }
        public int StandardHeight
        {
            get { return standardHeight; }
            set
            {
                try
                {
                    standardHeight = value;
                    sortItems();
                }
                catch
                { }
            }
        }
        #endregion

        public void AddButton(CloudButton buttonToAdd)
        {
            try
            {
                // Controls.Add raises ControlAdded, whose handler also applies the standard height
                // and sorts, so both steps run again here on the newly appended last control.
                this.Controls.Add(buttonToAdd);
                if (useStandardHeight)
                    this.Controls[this.Controls.Count-1].Height = standardHeight;
                sortItems();
            }
            catch { }
        }

        /// <summary>
        /// One pass sets each matching child's height, position and width. With three 20-pixel
        /// buttons the tops are 0, 19 and 38, and the pass ends with lastYIndex 60 and
        /// indexDecrease 2. Exceptions are swallowed, so a failure part-way leaves the later
        /// buttons where they were.
        /// </summary>
        public void sortItems()
        {
            try
            {
                int dif = 0;
                for (int i = 0; i < this.Controls.Count; i++)
                {
                    // Matching is a substring test on the full type name, so any such type is laid
                    // out; other controls are skipped but still count in i and so still raise the
                    // overlap.
                    if (this.Controls[i].GetType().ToString().Contains("CloudButton"))
                    {
                        // The standard height is applied before dif is advanced, so the positions
                        // follow the new heights in this same pass.
                        if (useStandardHeight && this.Controls[i].Height != standardHeight)
                            this.Controls[i].Height = standardHeight;
                        // Subtracting i overlaps each button with the previous one by one more
                        // pixel per index, so neighbouring edges share a line.
                        this.Controls[i].Location = new Point(0, dif - i);
                        this.Controls[i].Size = new Size(this.Width, this.Controls[i].Height);
                        dif += this.Controls[i].Height;

                        lastYIndex = dif;
                        indexDecrease = i;
                    }
                    

                }
             
            }
            catch { }
            // Placed after the catch, so it is rebuilt even when the loop throws; with the example
            // above its top is 60 - 2 = 58.
            buttonRectangle = new Rectangle(0, lastYIndex-indexDecrease, this.Width, standardHeight);
            
        }

        private void CloudButtonList_ControlAdded(object sender, ControlEventArgs e)
        {
            // Uses the last control rather than e.Control; the two are the same when Controls.Add
            // appends.
            if (useStandardHeight)
                this.Controls[this.Controls.Count-1].Height = standardHeight;
            sortItems();
        }

        private void CloudButtonListControl_SizeChanged(object sender, EventArgs e)
        {
            // Re-sorting on resize stretches every button to the new width.
            sortItems();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
        }

        /// <summary>
        /// Only in the designer: a cursor over the next-slot rectangle sets isMouseOn and repaints,
        /// while moving off clears the flag without a repaint.
        /// </summary>
        private void CloudButtonListControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.DesignMode)
            {
                if (buttonRectangle.Contains(e.Location))
                {
                    isMouseOn = true;
                    this.Invalidate();
                }
                else
                    isMouseOn = false;
            }
        }
    }
}
