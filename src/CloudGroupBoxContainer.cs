/*
 * Stacks CloudGroup panels top to bottom inside a transparent, double-buffered panel. Groups join
 * the groupBoxes list through AddGroupBox, either as a newly styled group or as one the caller
 * supplies, and leave it through the ControlRemoved handler. Each of these changes calls
 * SortItems, which re-places every listed group and stores the next free y in nextLocation. The
 * parameterless AddGroupBox also raises GroupAdded, which first copies the group names into the
 * array that GroupBoxName returns.
 */
using System.Windows.Forms;
using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Collections.Generic;

namespace CloudToolkit050
{

    #region - GroupBoxContainer

    /// <summary>
    /// The order of groupBoxes sets the stacking order. The list is public, so code that changes it
    /// directly must call SortItems to move the groups.
    /// </summary>
    public class CloudGroupBoxContainer : Panel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Hooking ControlRemoved means a CloudGroup taken out of Controls by any route also leaves
        /// groupBoxes, and the groups below move up to close the gap.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CloudGroupBoxContainer
            // 
            this.Name = "CloudGroupBoxContainer";
            this.Size = new System.Drawing.Size(239, 309);
            this.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.CloudGroupBoxContainer_ControlRemoved);
            this.ResumeLayout(false);
        }

        #region - Variables -
        /// <summary>
        /// Supplies both the name suffix and the TabIndex for generated groups. It only grows, so a
        /// name is not reused after a group is removed.
        /// </summary>
        private Int32 uniqueIndex = 0;
        /// <summary>
        /// Holds the y just below the last group. SortItems rewrites it, and the ControlAdded
        /// handler places a new control there before sorting.
        /// </summary>
        private Int32 nextLocation = 5;
        /// <summary>
        /// Sets the left offset and is also used on both sides as a margin, so a group's width is
        /// the container width minus 10.
        /// </summary>
        private Int32 locationX = 5;
        private Int32 locationY = 5;
        private Int32 groupBoxPadding = 5;
        private Boolean animationsEnabled = true;
        #endregion
        #region - Variables for Optimization-
        public List<CloudGroup> groupBoxes;
        #endregion
        #region - Events -
        public event EventHandler GroupAdded;
        #endregion
        #region - Constructors -

        public CloudGroupBoxContainer()
        {
            InitializeComponent();
            // SupportsTransparentBackColor has to be on before BackColor is set to Transparent,
            // because WinForms otherwise rejects that colour.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
            groupBoxes = new List<CloudGroup>();
        }
        #endregion

        #region - Actions -
        /// <summary>
        /// Builds an open group 150 high whose header shows its generated name. The first call
        /// gives groupToAdd0 with TabIndex 0.
        /// </summary>
        public void AddGroupBox()
        {
            groupToAdd = new CloudGroup();
            groupToAdd.AnimationSpeed = 4;
            groupToAdd.BackColor = Color.Transparent;
            groupToAdd.BorderColor = Color.DarkGray;
            groupToAdd.BorderWidth = 1F;
            groupToAdd.FillColor1 = Color.FromArgb(246, 249, 253);
            groupToAdd.FillColor2 = Color.FromArgb(229, 239, 249);
            groupToAdd.HeaderText = null;
            groupToAdd.IsOpen = true;
            groupToAdd.Location = new Point(locationX, nextLocation);
            groupToAdd.MaximumHeight = 191;
            groupToAdd.Name = "groupToAdd" + uniqueIndex;
            // Fills the width minus both margins, for example 239 - 10 = 229 at the designer size.
            groupToAdd.Size = new Size(this.Width-(locationX*2),150);
            groupToAdd.TabIndex = uniqueIndex;
            groupToAdd.HeaderText = groupToAdd.Name;
            uniqueIndex++;
            groupToAdd.Show();
            groupToAdd.Parent = this;
            groupBoxes.Add(groupToAdd);
            SortItems();
            // The event is raised after sorting, so handlers see the final positions and a name
            // list that includes the new group.
            OnGroupAdded(new EventArgs());
        }

        /// <summary>
        /// Keeps the supplied group's height but stretches it to the container width. GroupAdded is
        /// not raised, so GroupBoxName is not rebuilt on this path.
        /// </summary>
        public void AddGroupBox(CloudGroup cloudGroupBoxToAdd)
        {
            try
            {
                cloudGroupBoxToAdd.Parent = this;
                cloudGroupBoxToAdd.Size = new Size(this.Width - (locationX * 2), cloudGroupBoxToAdd.Height);
                this.Controls.Add(cloudGroupBoxToAdd);
               this.ResumeLayout(false);
                groupBoxes.Add(cloudGroupBoxToAdd);
                SortItems();
            }
            catch { }
        }
        

        /// <summary>
        /// sort before all
        /// </summary>
        public void SortItems()
        {
            // With locationY 5, padding 5 and heights 150 and 27, the groups land at y 5 and 160,
            // and nextLocation ends at 192.
            // The running position is local: a move below raises the group's Move event, whose
            // handler calls SortItems again before this loop has finished.
            Int32 position = locationY;
            // Each group's y is the sum of the heights and padding of the groups above it, so a
            // change in height pushes every later group down.
            for (Int32 i = 0; i < groupBoxes.Count; i++)
            {
                groupBoxes[i].Location = new Point(locationX, position);
                position += groupBoxes[i].Height + groupBoxPadding;
            }
            nextLocation = position;
        }

        /// <summary>
        /// Manualy adding 
        /// </summary>
        /// <param name="sender">this</param>
        /// <param name="e">ControlEVentArgs</param>
        private void CloudGroupBoxContainer_ControlAdded(Object sender, ControlEventArgs e)
        {
            // Skipped in the designer, so controls dropped at design time keep the location the
            // designer gives them.
            if (!this.DesignMode)
            {
                if (e.Control.GetType().ToString().Contains("CloudGroup"))
                {
                    e.Control.Parent = this;
                    e.Control.Location = new Point(locationX , nextLocation);
                    e.Control.Size = new Size(this.Width - locationX * 2, e.Control.Height);
                    groupBoxes.Add(e.Control as CloudGroup);
                    SortItems();
                }
            }
        }

        /// <summary>
        /// removing
        /// </summary>
        /// <param name="sender">this</param>
        /// <param name="e">ControlEVentArgs</param>
        private void CloudGroupBoxContainer_ControlRemoved(Object sender, ControlEventArgs e)
        {
            if (e.Control.GetType().ToString().Contains("CloudGroup"))
            {
                // Remove leaves the list unchanged if the group is absent. SortItems then closes
                // the gap.
                groupBoxes.Remove(e.Control as CloudGroup);
                SortItems();
            }
        }

        /// <summary>
        /// is raised when a new CloudGroup is added
        /// </summary>
        /// <param name="e">empty</param>
        protected virtual void OnGroupAdded(EventArgs e)
        { 
            // The names array is rebuilt only when GroupAdded has a subscriber. With no
            // subscriber, GroupBoxName keeps older contents or stays null.
            if(GroupAdded != null)
            {
                groupBoxNames = new String[groupBoxes.Count];
                for(Int32 i =0;i<groupBoxNames.Length;i++)
                {
                    groupBoxNames[i] = groupBoxes[i].Name;
                }
                GroupAdded(this, e);
            }
        }
        #endregion

        #region - Properties -
        /// <summary>
        /// Applies to groups already in the list. Groups added later keep their own setting.
        /// </summary>
        public Boolean AnimationEnabled
        {
            get
            { return animationsEnabled; }
            set
            {
                animationsEnabled = value;
                changeAnimationProperties();

            }
        }

        private string[] groupBoxNames;
        public CloudGroup groupToAdd;

        public string[] GroupBoxName
        {
            get { 
                try{
                return groupBoxNames;
                }
                catch{
                return null;
                }
            }

        }

        #endregion

        #region - Helper functions -

        private void changeAnimationProperties()
        {
            for (Int32 i = 0; i < groupBoxes.Count; i++)
            {
                groupBoxes[i].AnimationEnabled = animationsEnabled;
            }
        }
        #endregion

    }
    #endregion
}
