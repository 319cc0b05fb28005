/*
 * Checks CloudForm's self-drawn window and its behaviour. Controls are rendered to bitmaps and
 * sampled pixel by pixel, and event methods are called by name through Util.Raise. The tests cover
 * the rounded caption and border in active and inactive states, title and icon placement, caption
 * height, repaint on text change, dragging by the caption, and the three caption buttons. They
 * also check that the form hands its renderer to tool strips and tracks them in private lists.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CloudToolkit050.Tests
{
    public class CloudFormTests
    {
        /// <summary>
        /// Colour the title is searched for; a difference of 40 is allowed because anti-aliased
        /// ClearType text blends its edges.
        /// </summary>
        static readonly Color TextColor = Color.FromArgb(62, 106, 184);

        // Searched right of the icon, which the form draws at IconPointX, 21 wide.
        static int LeftmostTextPixel(Bitmap b, int fromX)
        {
            // Columns are scanned left to right over the top 30 rows, so the first column holding
            // any title-coloured pixel is returned; -1 means no title was found.
            for (int x = fromX; x < b.Width; x++)
                for (int y = 0; y < 30; y++)
                    if (Util.SameColor(b.GetPixel(x, y), TextColor, 40))
                        return x;
            return -1;
        }

        /// <summary>
        /// Expects magenta at the corner outside the rounded caption, a black left border at y 100
        /// and the active caption colour at the centre; searched from 32, the title must start
        /// between 34 and 40.
        /// </summary>
        [Fact]
        public void PaintsRoundedCaptionBorderAndTitle_ActiveAndInactive()
        {
            CloudForm form = new CloudForm();
            form.Size = new Size(300, 200);
            form.Text = "MMMM";
            Bitmap active = Util.Draw(form);
            Assert.Equal(Color.Magenta.ToArgb(), active.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), active.GetPixel(0, 100).ToArgb());
            Assert.True(Util.SameColor(active.GetPixel(150, 5), Color.FromArgb(224, 237, 253), 4));
            int textX = LeftmostTextPixel(active, 32);
            Assert.InRange(textX, 34, 40);

            // Deactivation turns the caption to the inactive colour; reactivating keeps the later
            // draws in the active look.
            Util.Raise(form, "OnDeactivate", System.EventArgs.Empty);
            Assert.True(Util.SameColor(Util.Draw(form).GetPixel(150, 5), Color.FromArgb(225, 230, 239), 4));
            Util.Raise(form, "OnActivated", System.EventArgs.Empty);

            // The title is placed relative to the icon: moving the text by 20 and the icon by 10
            // shifts the title 30 px, for example from 36 to 66. The scan start moves by the
            // icon's 10 so the moved icon is skipped.
            form.TextPosition += 20;
            form.IconPointX += 10;
            Assert.Equal(textX + 30, LeftmostTextPixel(Util.Draw(form), 42));

            // Y 40 lies below the default caption and shows the back colour; a 50 px caption
            // covers it.
            Assert.Equal(form.BackColor.ToArgb(), active.GetPixel(150, 40).ToArgb());
            form.CaptionHeight = 50;
            Assert.NotEqual(form.BackColor.ToArgb(), Util.Draw(form).GetPixel(150, 40).ToArgb());
        }

        [Fact]
        public void TextChangeRepaints()
        {
            // Reading Handle creates the window; without a handle, Invalidate raises no
            // Invalidated event and the repaint could not be seen.
            CloudForm form = new CloudForm();
            System.IntPtr handle = form.Handle;
            bool invalidated = false;
            form.Invalidated += delegate { invalidated = true; };
            form.Text = "changed";
            Assert.True(invalidated);
        }

        [Fact]
        public void DragsByCaptionOnly()
        {
            CloudForm form = new CloudForm();
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(100, 100);
            form.Show();
            try
            {
                Util.Pump(() => false, 200);
                // The real cursor moves with the event coordinates; the form must follow the
                // cursor's 30 by 20, from 100,100 to 130,120.
                Cursor.Position = form.PointToScreen(new Point(50, 10));
                Util.Raise(form, "OnMouseDown", Util.Mouse(50, 10));
                Cursor.Position = new Point(Cursor.Position.X + 30, Cursor.Position.Y + 20);
                Util.Raise(form, "OnMouseMove", Util.Mouse(80, 30));
                Util.Raise(form, "OnMouseUp", Util.Mouse(80, 30));
                Assert.Equal(new Point(130, 120), form.Location);

                // A move after release, and a drag started at y 100 in the client area below the
                // caption, must both leave the form where it is.
                Util.Raise(form, "OnMouseMove", Util.Mouse(90, 40));
                Cursor.Position = form.PointToScreen(new Point(50, 100));
                Util.Raise(form, "OnMouseDown", Util.Mouse(50, 100));
                Cursor.Position = new Point(Cursor.Position.X + 30, Cursor.Position.Y + 20);
                Util.Raise(form, "OnMouseMove", Util.Mouse(80, 120));
                Assert.Equal(new Point(130, 120), form.Location);
            }
            finally
            {
                form.Close();
            }
        }

        /// <summary>
        /// Single fails the test if the form holds no caption button of the type, or more than one.
        /// </summary>
        static CloudCaptionButton Button(CloudForm form, CloudCaptionButton.ButtonType type)
        {
            return form.Controls.OfType<CloudCaptionButton>().Single(b => b.CaptionButtonType == type);
        }

        [Fact]
        public void CaptionButtonsMinimizeToggleMaximizeAndClose()
        {
            CloudForm form = new CloudForm();
            CloudCaptionButton maximize = Button(form, CloudCaptionButton.ButtonType.Maximize);
            // A lone mouse-up at 5,5 below does toggle the state, so this no-op comes from the
            // point X 40; the right-button release after it must change nothing either.
            Util.Raise(maximize, "OnMouseUp", Util.Mouse(40, 5));
            Assert.Equal(FormWindowState.Normal, form.WindowState);
            Util.Raise(maximize, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            Assert.Equal(FormWindowState.Normal, form.WindowState);
            Util.Raise(maximize, "OnMouseDown", Util.Mouse(5, 5));
            Util.Raise(maximize, "OnMouseUp", Util.Mouse(5, 5));
            Assert.Equal(FormWindowState.Maximized, form.WindowState);
            Util.Raise(maximize, "OnMouseUp", Util.Mouse(5, 5));
            Assert.Equal(FormWindowState.Normal, form.WindowState);
            Util.Raise(Button(form, CloudCaptionButton.ButtonType.Minimize), "OnMouseUp", Util.Mouse(5, 5));
            Assert.Equal(FormWindowState.Minimized, form.WindowState);

            // Closing is checked on a shown form, and FormClosed is awaited by pumping messages
            // for up to two seconds.
            CloudForm shown = new CloudForm();
            bool closed = false;
            shown.FormClosed += delegate { closed = true; };
            shown.Show();
            Util.Raise(Button(shown, CloudCaptionButton.ButtonType.Close), "OnMouseUp", Util.Mouse(5, 5));
            Util.Pump(() => closed, 2000);
            Assert.True(closed);
        }

        [Fact]
        public void CaptionButtonOutsideCloudFormDoesNothing()
        {
            // Inside a plain Form the close button has no CloudForm to act on, so the host must
            // stay undisposed.
            Form plain = new Form();
            CloudCaptionButton close = new CloudCaptionButton();
            close.CaptionButtonType = CloudCaptionButton.ButtonType.Close;
            plain.Controls.Add(close);
            Util.Raise(close, "OnMouseUp", Util.Mouse(5, 5));
            Assert.False(plain.IsDisposed);
        }

        [Fact]
        public void CaptionButtonDrawsItsImageInEveryState()
        {
            // The centre pixel 12,12 must be white in the left, hovered and pressed states for all
            // three button types.
            CloudCaptionButton button = new CloudCaptionButton();
            foreach (CloudCaptionButton.ButtonType type in new[] { CloudCaptionButton.ButtonType.Minimize, CloudCaptionButton.ButtonType.Maximize, CloudCaptionButton.ButtonType.Close })
            {
                button.CaptionButtonType = type;
                Util.Raise(button, "OnMouseLeave", System.EventArgs.Empty);
                Assert.Equal(Color.White.ToArgb(), Util.Draw(button).GetPixel(12, 12).ToArgb());
                Util.Raise(button, "OnMouseEnter", System.EventArgs.Empty);
                Assert.Equal(Color.White.ToArgb(), Util.Draw(button).GetPixel(12, 12).ToArgb());
                Util.Raise(button, "OnMouseDown", Util.Mouse(5, 5));
                Assert.Equal(Color.White.ToArgb(), Util.Draw(button).GetPixel(12, 12).ToArgb());
            }
        }

        class OwnStrip : ToolStrip { }

        [Fact]
        public void StripsGetTheToolkitRendererAndAreTracked()
        {
            CloudForm form = new CloudForm();
            MenuStrip menu = new MenuStrip();
            ToolStrip tools = new ToolStrip();
            StatusStrip status = new StatusStrip();
            OwnStrip own = new OwnStrip();
            ToolStripRenderer ownRenderer = own.Renderer;
            form.Controls.AddRange(new Control[] { menu, tools, status, own });
            foreach (ToolStrip strip in new ToolStrip[] { menu, tools, status })
                Assert.Equal("CloudToolstripRenderer", strip.Renderer.GetType().Name);
            Assert.Same(ownRenderer, own.Renderer);
            Assert.Contains(menu, Util.Field<List<MenuStrip>>(form, "menustrips"));
            Assert.Contains(tools, Util.Field<List<ToolStrip>>(form, "toolstrips"));

            form.Controls.Remove(menu);
            form.Controls.Remove(tools);
            Assert.Empty(Util.Field<List<MenuStrip>>(form, "menustrips"));
            Assert.Empty(Util.Field<List<ToolStrip>>(form, "toolstrips"));
        }
        [Fact]
        public void RendererPaintsBandsDropDownBorderAndSeparator()
        {
            CloudForm form = new CloudForm();
            MenuStrip menu = new MenuStrip();
            ToolStrip tools = new ToolStrip();
            form.Controls.Add(menu);
            form.Controls.Add(tools);
            menu.Size = tools.Size = new Size(200, 24);
            // The menu strip is flat at y 20, while the tool strip's top and bottom rows differ as
            // a vertical gradient.
            Assert.Equal(Color.FromArgb(229, 238, 249).ToArgb(), Util.Draw(menu).GetPixel(150, 20).ToArgb());
            Bitmap bands = Util.Draw(tools);
            Assert.True(Util.SameColor(bands.GetPixel(150, 0), Color.FromArgb(246, 249, 253), 4));
            Assert.True(Util.SameColor(bands.GetPixel(150, 22), Color.FromArgb(233, 242, 253), 4));

            ToolStripMenuItem file = new ToolStripMenuItem("File");
            ToolStripSeparator separator = new ToolStripSeparator();
            file.DropDownItems.Add("Open");
            file.DropDownItems.Add(separator);
            menu.Items.Add(file);
            // Border, separator and arrow are drawn on one 120 by 60 bitmap, the separator shifted
            // down 20 and the arrow a further 10, so each lands in its own rows.
            separator.Size = new Size(120, 6);
            Color frame = Color.FromArgb(112, 148, 191);
            Bitmap drop = new Bitmap(120, 60);
            using (Graphics g = Graphics.FromImage(drop))
            {
                menu.Renderer.DrawToolStripBorder(new ToolStripRenderEventArgs(g, file.DropDown, new Rectangle(0, 0, 120, 60), Color.Empty));
                g.TranslateTransform(0, 20);
                menu.Renderer.DrawSeparator(new ToolStripSeparatorRenderEventArgs(g, separator, false));
                g.TranslateTransform(0, 10);
                menu.Renderer.DrawArrow(new ToolStripArrowRenderEventArgs(g, separator, new Rectangle(0, 0, 120, 6), Color.Black, ArrowDirection.Right));
            }
            Assert.Equal(frame.ToArgb(), drop.GetPixel(1, 30).ToArgb());
            Assert.Equal(frame.ToArgb(), drop.GetPixel(60, 59).ToArgb());
            Assert.Equal(frame.ToArgb(), drop.GetPixel(119, 30).ToArgb());
            // The separator line at y 23, the middle of its 6 px band, is light grey at X 40 but
            // leaves X 20 untouched, so it starts right of a left margin; the arrow shows grey
            // near 111,33.
            Assert.Equal(Color.LightGray.ToArgb(), drop.GetPixel(40, 23).ToArgb());
            Assert.Equal(0, drop.GetPixel(20, 23).A);
            Assert.True(Util.SameColor(drop.GetPixel(111, 33), Color.FromArgb(173, 173, 173), 10));
        }
    }
}
