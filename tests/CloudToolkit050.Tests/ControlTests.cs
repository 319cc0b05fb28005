/*
 * Checks the smaller toolkit controls: the text colour of CloudLabel and CloudRadioButton,
 * CloudButtonListControl stacking, and CloudCheckBox toggling and self-sizing. It also covers
 * CloudProgressBar clamping and fill, and CloudTrackBar dragging, range rules, value text and
 * repaints. The track bar's designer smart tag runs under a fake design-mode site, so the designer
 * and its action list can be created without a designer host.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CloudToolkit050.Tests
{
    public class ControlTests
    {
        [Fact]
        public void StyledLabelAndRadioButtonDrawInTheToolkitColour()
        {
            // The same colour CloudButton sets; a tolerance of 12 allows for anti-aliased edges.
            Color ink = Color.FromArgb(50, 79, 118);
            Control[] controls = { new CloudLabel(), new CloudRadioButton() };
            foreach (Control control in controls)
            {
                control.Text = "MMMM";
                control.Font = new Font(FontFamily.GenericSansSerif, 16);
                control.Size = new Size(150, 40);
                Assert.True(Util.Count(Util.Draw(control), c => Util.SameColor(c, ink, 12)) > 20);
            }
        }

        [Fact]
        public void ButtonListStacksButtonsAtFullWidthAndStandardHeight()
        {
            CloudButtonListControl list = new CloudButtonListControl();
            CloudButton[] buttons = { new CloudButton(), new CloudButton(), new CloudButton() };
            foreach (CloudButton b in buttons)
                list.AddButton(b);
            // Each button sits one pixel into the one above, at the previous top plus height minus
            // one: 0, 19 and 38 for the default 170 by 20.
            Assert.Equal(new[] { 0, 19, 38 }, buttons.Select(b => b.Top));
            Assert.All(buttons, b => Assert.Equal(new Size(170, 20), b.Size));

            // Width and StandardHeight changes relayout at once: 30 px buttons sit at 0, 29 and
            // 58.
            list.Width = 200;
            Assert.All(buttons, b => Assert.Equal(200, b.Width));
            list.StandardHeight = 30;
            Assert.Equal(new[] { 0, 29, 58 }, buttons.Select(b => b.Top));
            Assert.All(buttons, b => Assert.Equal(30, b.Height));

            // With UseStandardHeight off, button 0 keeps its 40 px through the relayout the width
            // change triggers, giving 0, 39 (40 - 1) and 68 (39 + 30 - 1).
            list.UseStandardHeight = false;
            buttons[0].Height = 40;
            list.Width = 210;
            Assert.Equal(new[] { 0, 39, 68 }, buttons.Select(b => b.Top));
            Assert.Equal(40, buttons[0].Height);
        }

        [Fact]
        public void CheckBoxTogglesOnClickAndFollowsItsText()
        {
            CloudCheckBox box = new CloudCheckBox();
            Bitmap unchecked_ = Util.Draw(box);
            int width = box.Width;
            Func<Color, bool> dark = c => c.A == 255 && c.R < 40 && c.G < 40 && c.B < 40;
            int clicks = 0;
            box.Click += delegate { clicks++; };
            // OnClick toggles Checked and still raises Click, so two calls end unchecked with two
            // events.
            Util.Raise(box, "OnClick", EventArgs.Empty);
            Assert.True(box.Checked);
            Util.Raise(box, "OnClick", EventArgs.Empty);
            Assert.False(box.Checked);
            Assert.Equal(2, clicks);
            box.Checked = true;
            // A checked box draws more near-black pixels, from the check mark.
            Assert.True(Util.Count(Util.Draw(box), dark) > Util.Count(unchecked_, dark));

            using (Graphics g = Graphics.FromImage(unchecked_))
                Assert.Equal((int)g.MeasureString("CloudCheckBox", box.TextFont).Width + 26, width);
            box.Label = "A much longer check box label";
            Util.Draw(box);
            Assert.True(box.Width > width);
            int longWidth = box.Width;
            box.TextFont = new Font(box.TextFont.FontFamily, 24, GraphicsUnit.Pixel);
            Util.Draw(box);
            Assert.True(box.Width > longWidth);
        }

        [Fact]
        public void ProgressBarClampsMinimumMaximumAndValue()
        {
            CloudProgressBar bar = new CloudProgressBar();
            // Minimum cannot be set below 0, and Value is clamped to the range. Raising Minimum
            // past Value or Maximum drags them up; lowering Maximum drags Minimum and Value down,
            // even below 0. From 60, minimum 70 gives 70; minimum 120 gives maximum and value 120;
            // maximum 50 gives minimum and value 50; maximum -10 gives -10 for both.
            bar.Minimum = -5;
            Assert.Equal(0, bar.Minimum);
            bar.Value = 150;
            Assert.Equal(100, bar.Value);
            bar.Value = -1;
            Assert.Equal(0, bar.Value);
            bar.Value = 60;
            bar.Minimum = 70;
            Assert.Equal(70, bar.Value);
            bar.Minimum = 120;
            Assert.Equal(120, bar.Maximum);
            Assert.Equal(120, bar.Value);
            bar.Maximum = 50;
            Assert.Equal(50, bar.Minimum);
            Assert.Equal(50, bar.Value);
            bar.Maximum = -10;
            Assert.Equal(-10, bar.Minimum);
            Assert.Equal(-10, bar.Value);
        }

        [Fact]
        public void ProgressBarFillIsInProportion()
        {
            CloudProgressBar bar = new CloudProgressBar();
            bar.Size = new Size(200, 30);
            bar.BarColor1 = bar.BarColor2 = Color.Red;
            // 25 of 100 on a 200 px bar fills about 50 px, so 45 is red and 55 is not.
            bar.Value = 25;
            Bitmap b = Util.Draw(bar);
            Func<Color, bool> red = c => c.R > 200 && c.G < 140 && c.B < 140;
            Assert.True(red(b.GetPixel(45, 25)));
            Assert.False(red(b.GetPixel(55, 25)));
        }

        [Fact]
        public void FreshTrackBarDragsItsBarAndRaisesValueChanged()
        {
            CloudTrackBar track = new CloudTrackBar();
            int raised = 0;
            track.ValueChanged += delegate { raised++; };
            // The press at 47 hits the bar; one ValueChanged covers the whole drag, and moves
            // after release change nothing.
            Util.Raise(track, "OnMouseDown", Util.Mouse(47, 43));
            Util.Raise(track, "OnMouseMove", Util.Mouse(189, 43));
            Util.Raise(track, "OnMouseUp", Util.Mouse(189, 43));
            // The bar starts at X 42; the value is the pixel ratio times the bar's travel.
            int dragged = (int)(1000f / (track.Width - 84f) * (189 - 47f));
            Assert.Equal(dragged, track.Value);
            Assert.Equal(1, raised);
            Util.Raise(track, "OnMouseMove", Util.Mouse(100, 43));
            Assert.Equal(dragged, track.Value);

            // The bar now sits at 42 + 142 = 184, so a press at 100 misses it and the drag is
            // ignored.
            Util.Raise(track, "OnMouseDown", Util.Mouse(100, 43));
            Util.Raise(track, "OnMouseMove", Util.Mouse(150, 43));
            Assert.Equal(dragged, track.Value);

            // After a resize the ratio follows the new track, 453 - 84 = 369 px.
            track.Value = 0;
            track.Width = 453;
            Util.Raise(track, "OnMouseDown", Util.Mouse(43, 43));
            Util.Raise(track, "OnMouseMove", Util.Mouse(227, 43));
            Util.Raise(track, "OnMouseUp", Util.Mouse(227, 43));
            // 1000 / 369 * 184 is about 498.6, truncated to 498.
            Assert.Equal((int)(1000f / 369 * 184), track.Value);

            // Grabbed at its right edge (X 78.9 to 88.9 at 100) and dragged to the left, the bar
            // stops at MinimumValue.
            track.MinimumValue = 100;
            track.Value = 100;
            // Moving the bar 8 px left would take the value below MinimumValue 100, so it stays at
            // 100.
            Util.Raise(track, "OnMouseDown", Util.Mouse(88, 43));
            Util.Raise(track, "OnMouseMove", Util.Mouse(80, 43));
            Assert.Equal(100, track.Value);
        }

        [Fact]
        public void TrackBarRangeRulesAndPercentageText()
        {
            CloudTrackBar track = new CloudTrackBar();
            int raised = 0;
            track.ValueChanged += delegate { raised++; };
            // The text is the value as a percentage of MaximumValue: 250 of 1000 is 25%, and later
            // 200 of 200 is 100%. 1001 and -1 are ignored without an event, and values moved by
            // narrowing the range raise none either.
            track.Value = 250;
            Assert.Equal("25%", Util.Field<string>(track, "valueText"));
            track.Value = 1001;
            track.Value = -1;
            Assert.Equal(250, track.Value);
            Assert.Equal(1, raised);
            // The handle is created so the invalidation caused by MaximumValue can be observed.
            IntPtr handle = track.Handle;
            bool invalidated = false;
            track.Invalidated += delegate { invalidated = true; };
            track.MaximumValue = 200;
            Assert.Equal(200, track.Value);
            Assert.Equal("100%", Util.Field<string>(track, "valueText"));
            // At the maximum the bar sits at the end of its travel, 42 px from the right edge.
            Assert.Equal(track.Width - 42f, Util.Field<RectangleF>(track, "adjusterBarRectangle").X, 2);
            Assert.True(invalidated);
            track.MinimumValue = 210;
            Assert.Equal(210, track.Value);
            Assert.Equal(1, raised);
        }

        [Fact]
        public void TrackBarDrawsValueTextOnlyWhileShowText()
        {
            CloudTrackBar track = new CloudTrackBar();
            track.TextColor = Color.Red;
            track.Value = 250;
            Func<Color, bool> red = c => c.A > 0 && c.R > 150 && c.G < 100;
            // ShowText is off by default, so no red text appears; turning it on must request a
            // repaint and then draw the text.
            Assert.Equal(0, Util.Count(Util.Draw(track), red));
            IntPtr handle = track.Handle;
            bool invalidated = false;
            track.Invalidated += delegate { invalidated = true; };
            track.ShowText = true;
            Assert.True(invalidated);
            Assert.True(Util.Count(Util.Draw(track), red) > 10);
        }

        /// <summary>
        /// Design-mode site that returns itself for IServiceContainer and passes other service
        /// requests to an inner ServiceContainer.
        /// </summary>
        class Site : ISite, IServiceContainer
        {
            readonly ServiceContainer services = new ServiceContainer();
            public Site(IComponent component) { Component = component; }
            public IComponent Component { get; private set; }
            public IContainer Container { get { return null; } }
            public bool DesignMode { get { return true; } }
            public string Name { get; set; }
            public object GetService(Type t) { return t == typeof(IServiceContainer) ? this : services.GetService(t); }
            public void AddService(Type t, object o) { services.AddService(t, o); }
            public void AddService(Type t, object o, bool p) { services.AddService(t, o, p); }
            public void AddService(Type t, ServiceCreatorCallback c) { services.AddService(t, c); }
            public void AddService(Type t, ServiceCreatorCallback c, bool p) { services.AddService(t, c, p); }
            public void RemoveService(Type t) { services.RemoveService(t); }
            public void RemoveService(Type t, bool p) { services.RemoveService(t, p); }
        }

        [Fact]
        public void TrackBarSmartTagGroupsItemsAndSetsThroughDescriptors()
        {
            CloudTrackBar track = new CloudTrackBar();
            track.Site = new Site(track);
            // The designer is created from the type named in the control's DesignerAttribute.
            IDesigner designer = (IDesigner)Activator.CreateInstance(TypeDescriptor.GetAttributes(track).OfType<DesignerAttribute>()
                .Select(a => Type.GetType(a.DesignerTypeName)).First());
            designer.Initialize(track);
            DesignerActionListCollection lists = ((TrackBarDesigner)designer).ActionLists;
            // ActionLists must return the same collection on every read.
            Assert.Same(lists, ((TrackBarDesigner)designer).ActionLists);
            TrackBarActionList actions = (TrackBarActionList)lists[0];

            // Four headers are expected in order; each property item's category must be one of
            // them and must name a real property of the action list, and a text item shows the
            // current size.
            DesignerActionItemCollection items = actions.GetSortedActionItems();
            string[] headers = items.OfType<DesignerActionHeaderItem>().Select(h => h.DisplayName).ToArray();
            Assert.Equal(new[] { "Colors", "Measures", "Text", "Information" }, headers);
            foreach (DesignerActionPropertyItem item in items.OfType<DesignerActionPropertyItem>())
            {
                Assert.Contains(item.Category, headers);
                Assert.NotNull(typeof(TrackBarActionList).GetProperty(item.MemberName));
            }
            Assert.Contains("Size: " + track.Size, items.OfType<DesignerActionTextItem>().Select(t => t.DisplayName));

            string changed = null;
            // Setting through the action list goes through the property descriptor, so its change
            // notification fires.
            TypeDescriptor.GetProperties(track)["AdjusterBarWidth"].AddValueChanged(track, delegate { changed = "AdjusterBarWidth"; });
            actions.AdjusterBarWidth = 14;
            Assert.Equal(14, track.AdjusterBarWidth);
            Assert.Equal("AdjusterBarWidth", changed);

            track.BackColor = Color.White;
            track.ForeColor = Color.FromArgb(10, 20, 30);
            // InvertColors sets each gradient to 255 minus each channel: the white back colour
            // gives a black Gradient1, and 10, 20, 30 gives 245, 235, 225.
            actions.InvertColors();
            Assert.Equal(Color.FromArgb(0, 0, 0).ToArgb(), track.Gradient1.ToArgb());
            Assert.Equal(Color.FromArgb(245, 235, 225).ToArgb(), actions.Gradient2.ToArgb());
        }
    }
}
