/*
 * Adds a smart-tag panel to CloudTrackBar in the Windows Forms designer. The designer hands out
 * one cached action list. That list exposes the control's colors, measures and text settings as
 * properties, plus an InvertColors command and two information lines. Getters read the control
 * directly, while setters go through the matching PropertyDescriptor, so the designer records each
 * change like an edit in the Properties window.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Security.Permissions;
using System.Windows.Forms.Design;


namespace CloudToolkit050
{ 
    /// <summary>
    /// Requires callers to hold full trust before this designer is used.
    /// </summary>
    [PermissionSetAttribute(SecurityAction.Demand, Name = "FullTrust")]
    public class TrackBarDesigner : System.Windows.Forms.Design.ControlDesigner
    {
        public override DesignerActionListCollection ActionLists
        {
            get
            {
                // The list collection is built on first request and reused on later requests.
                if (null == actionLists)
                {
                    actionLists = new DesignerActionListCollection();
                    actionLists.Add(new TrackBarActionList(this.Component));
                }
                return actionLists;
            }
        }

        DesignerActionListCollection actionLists;
    }

    public class TrackBarActionList : DesignerActionList
    {

        CloudTrackBar trackBar;
        DesignerActionUIService designerActionUISvc = null;

        public TrackBarActionList(IComponent component)
            : base(component)
        {
            // The as cast leaves trackBar null when the component is not a CloudTrackBar.
            this.trackBar = component as CloudTrackBar;
            designerActionUISvc = GetService(typeof(DesignerActionUIService)) as DesignerActionUIService;
        }
        PropertyDescriptor GetPropertyByName(String propName)
        {
            PropertyDescriptor prop;
            // Looks the property up by name through TypeDescriptor. A name missing from
            // CloudTrackBar throws ArgumentException, so renaming a control property breaks the
            // matching setter in this list.
            prop = TypeDescriptor.GetProperties(trackBar)[propName];
            if (null == prop)
                throw new ArgumentException(
                    "Matching CloudTrackBar property not found!",
                    propName);
            else
                return prop;
        }

        #region Colors...
        public Color Gradient1
        {
            // Reads the public field, which is the same field the control's Gradient1 property
            // returns.
            get
            { return trackBar.gradient1; }

            // PropertyDescriptor.SetValue raises the designer's component-change notifications, so
            // the edit is serialized into the form and can be undone.
            set
            { GetPropertyByName("Gradient1").SetValue(trackBar, value); }
        }

        public Color Gradient2
        {
            get
            { return trackBar.gradient2; }

            set
            { GetPropertyByName("Gradient2").SetValue(trackBar, value); }
        }

        public Color AdjusterGradient1
        {
            get
            { return trackBar.AdjusterGradient1; }

            set
            { GetPropertyByName("AdjusterGradient1").SetValue(trackBar, value); }
        }

        public Color AdjusterGradient2
        {
            get
            { return trackBar.AdjusterGradient2; }

            set
            { GetPropertyByName("AdjusterGradient2").SetValue(trackBar, value); }
        }

        public Color BorderColor
        {
            get
            { return trackBar.BorderColor; }

            set
            { GetPropertyByName("BorderColor").SetValue(trackBar, value); }
        }
        #endregion

        #region Measures..
        public float FigureSize
        {
            get
            { return trackBar.FigureSize; }

            set
            { GetPropertyByName("FigureSize").SetValue(trackBar, value); }
        }

        public float AdjusterBarHeight
        {
            get
            { return trackBar.AdjusterBarHeight; }

            set
            { GetPropertyByName("AdjusterBarHeight").SetValue(trackBar, value); }
        }

        public float AdjusterBarWidth
        {
            get
            { return trackBar.AdjusterBarWidth; }

            set
            { GetPropertyByName("AdjusterBarWidth").SetValue(trackBar, value); }
        }

        public float AdjusterHeight
        {
            get
            { return trackBar.AdjusterHeight; }

            set
            { GetPropertyByName("AdjusterHeight").SetValue(trackBar, value); }
        }
        #endregion

        #region Text...
        public Font TextFont
        {
            get
            { return trackBar.TextFont; }

            set
            { GetPropertyByName("TextFont").SetValue(trackBar, value); }
        }

        public Color TextColor
        {
            get
            { return trackBar.TextColor; }

            set
            { GetPropertyByName("TextColor").SetValue(trackBar, value); }
        }

        #endregion
        #region Methods
        public void InvertColors()
        {
            // Each RGB channel is inverted, and the result is always opaque. The control sets a
            // transparent BackColor in its constructor, whose RGB is 255, 255, 255, so by default
            // Gradient1 becomes black (0, 0, 0).
            Color c = trackBar.BackColor;
            this.Gradient1 = Color.FromArgb(255 - c.R, 255 - c.G, 255 - c.B);
            c = trackBar.ForeColor;
            // Both colors are assigned through this list's own properties, so they take the
            // PropertyDescriptor path too.
            this.Gradient2 = Color.FromArgb(255 - c.R, 255 - c.G, 255 - c.B);
        }
        #endregion

        public override DesignerActionItemCollection GetSortedActionItems()
        {
            DesignerActionItemCollection items = new DesignerActionItemCollection();

            // Headers are added first. Each item below joins the group whose header text equals
            // its category string.
            items.Add(new DesignerActionHeaderItem("Colors"));
            items.Add(new DesignerActionHeaderItem("Measures"));
            items.Add(new DesignerActionHeaderItem("Text"));
            items.Add(new DesignerActionHeaderItem("Information"));

            // The first argument names a public property of this action list, which the panel
            // reads and writes. The second is the label shown.
            items.Add(new DesignerActionPropertyItem(
                "Gradient1",
                "Gradient1",
                "Colors",
                "Set the first color of gradient"));

            items.Add(new DesignerActionPropertyItem(
                "Gradient2",
                "Gradient2",
                "Colors",
                "Set the second color of gradient"));

            items.Add(new DesignerActionPropertyItem(
                "AdjusterGradient1",
                "Adjuster gradient1",
                "Colors",
                "Set the first color of adjuster's gradient"));

            items.Add(new DesignerActionPropertyItem(
                "AdjusterGradient2",
                "Adjuster gradient2",
                "Colors",
                "Set the second color of adjuster's gradient"));

            items.Add(new DesignerActionPropertyItem(
                "BorderColor",
                "Border color",
                "Colors",
                "Set the border color of control"));

            // The panel invokes InvertColors on this list by name when the item is clicked.
            items.Add(new DesignerActionMethodItem(this,
                "InvertColors",
                "Invert colors",
                "Colors",
                "Set the gradient to the inverse of the back and fore colors"));
            
            items.Add(new DesignerActionPropertyItem(
               "FigureSize",
               "FigureSize",
               "Measures",
               "Set the size of figures"));

            items.Add(new DesignerActionPropertyItem(
               "AdjusterBarWidth",
               "AdjusterBarWidth",
               "Measures",
               "Set the width of adjusterbar"));

            items.Add(new DesignerActionPropertyItem(
               "AdjusterBarHeight",
               "AdjusterBarHeight",
               "Measures",
               "Set the height of adjusterbar"));
            items.Add(new DesignerActionPropertyItem(
               "AdjusterHeight",
               "AdjusterHeight",
               "Measures",
               "Set the height of adjuster"));
            items.Add(new DesignerActionPropertyItem(
               "TextFont",
               "Text font",
               "Text",
               "Set the font of text"));
            items.Add(new DesignerActionPropertyItem(
              "TextColor",
              "Text color",
              "Text",
              "Set the color of text"));
           
            // Location and size are formatted when the items are built, so the panel shows their
            // values at that moment.
            StringBuilder str = new StringBuilder("Location: ");
            str.Append(trackBar.Location);
            StringBuilder str2 = new StringBuilder("Size: ");
            str2.Append(trackBar.Size);

            items.Add(new DesignerActionTextItem(str.ToString(), "Information"));
            items.Add(new DesignerActionTextItem(str2.ToString(), "Information"));

            return items;
        }

    }
   

}
