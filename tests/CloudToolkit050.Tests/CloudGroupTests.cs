/*
 * Checks how a CloudGroup opens and closes, with and without animation. It also covers how its
 * Header paints, where the icon goes, how group properties forward to the header, and how
 * CloudGroupBoxContainer names, stacks and restacks its groups. Header clicks are simulated
 * through header1's mouse-up. Animated changes are awaited by pumping messages until a condition
 * holds.
 */
using System.Drawing;
using System.Linq;
using Xunit;

namespace CloudToolkit050.Tests
{
    public class CloudGroupTests
    {
        static void ClickHeader(CloudGroup group)
        {
            Util.Raise(group.header1, "OnMouseUp", Util.Mouse(10, 10));
        }

        /// <summary>
        /// Without animation a click closes the group to the 27 px header height and reopens it to
        /// 191. Setting IsOpen acts at once even with animation on, and opening stops at a lowered
        /// MaximumHeight of 120.
        /// </summary>
        [Fact]
        public void HeaderClickWithoutAnimationAndIsOpenActAtOnce()
        {
            CloudGroup group = new CloudGroup();
            group.AnimationEnabled = false;
            ClickHeader(group);
            Assert.False(group.IsOpen);
            Assert.Equal(27, group.Height);
            ClickHeader(group);
            Assert.True(group.IsOpen);
            Assert.Equal(191, group.Height);

            group.AnimationEnabled = true;
            group.IsOpen = false;
            Assert.Equal(27, group.Height);
            group.MaximumHeight = 120;
            group.IsOpen = true;
            Assert.Equal(120, group.Height);
        }

        /// <summary>
        /// During an animated close, IsOpen stays true until the group reaches 27 px; Open likewise
        /// flips it only on reaching 191.
        /// </summary>
        [Fact]
        public void AnimatedCloseReachesHeaderHeightAndReopensToMaximumHeight()
        {
            CloudGroup group = new CloudGroup();
            group.AnimationSpeed = 10;
            ClickHeader(group);
            Assert.True(group.IsOpen);
            Assert.True(Util.Pump(() => !group.IsOpen));
            Assert.Equal(27, group.Height);
            group.Open();
            Assert.True(Util.Pump(() => group.IsOpen));
            Assert.Equal(191, group.Height);

            // Closed at once while the close animates: the animation ends closed.
            group.Close();
            group.IsOpen = false;
            Util.Pump(() => false, 200);
            Assert.False(group.IsOpen);
            Assert.Equal(27, group.Height);

            // Open above a lowered MaximumHeight, a close still reaches the header height.
            group.IsOpen = true;
            group.MaximumHeight = 100;
            group.Close();
            Assert.True(Util.Pump(() => !group.IsOpen));
            Assert.Equal(27, group.Height);
        }

        /// <summary>
        /// The header's top half uses FillColor1 and FillColor2 and its bottom half FillColor2_1
        /// and FillColor2_2; hovering replaces every normal text pixel with the hover colour. With
        /// ImageHeader set, nothing is drawn until all three images exist. Then the left image sits
        /// at the left edge, the centre image fills the middle and the right image ends at the
        /// right edge.
        /// </summary>
        [Fact]
        public void HeaderPaintsGradientHalvesTextInBothColoursAndImages()
        {
            Header header = new Header();
            header.BorderWidth = 3;
            header.FillColor1 = header.FillColor2 = Color.Red;
            Assert.Equal(3f, header.BorderWidth);
            header.FillColor2_1 = header.FillColor2_2 = Color.Blue;
            header.FontColorNormal = Color.Lime;
            header.FontColorMouseOn = Color.Yellow;
            header.HeaderText = "MMMMMM";
            Bitmap normal = Util.Draw(header);
            Assert.Equal(Color.Red.ToArgb(), normal.GetPixel(200, 4).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), normal.GetPixel(200, 22).ToArgb());
            Assert.True(Util.Count(normal, c => c.ToArgb() == Color.Lime.ToArgb()) > 10);
            Util.Raise(header, "OnMouseEnter", System.EventArgs.Empty);
            Bitmap hover = Util.Draw(header);
            Assert.True(Util.Count(hover, c => c.ToArgb() == Color.Yellow.ToArgb()) > 10);
            Assert.Equal(0, Util.Count(hover, c => c.ToArgb() == Color.Lime.ToArgb()));

            header.HeaderLeftSide = Util.Solid(40, 27, Color.Orange);
            header.HeaderCenter = Util.Solid(40, 27, Color.Green);
            header.ImageHeader = true;
            Assert.Equal(0, Util.Draw(header).GetPixel(200, 4).ToArgb());
            header.HeaderRightSide = Util.Solid(40, 27, Color.Purple);
            Bitmap images = Util.Draw(header);
            Assert.Equal(Color.Orange.ToArgb(), images.GetPixel(20, 24).ToArgb());
            Assert.Equal(Color.Green.ToArgb(), images.GetPixel(126, 24).ToArgb());
            Assert.Equal(Color.Purple.ToArgb(), images.GetPixel(header.Width - 20, 24).ToArgb());
        }

        static Rectangle IconBounds(Header header)
        {
            Bitmap b = Util.Draw(header);
            // The box starts inverted so any magenta pixel shrinks it; adding 1 makes right and
            // bottom exclusive, so the width equals the pixel count, 16 for a 16 px icon.
            int left = b.Width, top = b.Height, right = -1, bottom = -1;
            for (int x = 0; x < b.Width; x++)
                for (int y = 0; y < b.Height; y++)
                    if (b.GetPixel(x, y).ToArgb() == Color.Magenta.ToArgb())
                    {
                        left = System.Math.Min(left, x); top = System.Math.Min(top, y);
                        right = System.Math.Max(right, x); bottom = System.Math.Max(bottom, y);
                    }
            return Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
        }

        /// <summary>
        /// These positions fit a 254 by 27 header. Right-aligned with the default padding of 5, a
        /// 16 px icon sits at 254 - 16 - 5 = 233, and padding 10 gives 228. Left alignment uses the
        /// padding, 10. Centring gives (254 - 16) / 2 = 119 and y (27 - 16) / 2 = 5, or 123 and 9
        /// for an 8 px icon.
        /// </summary>
        [Fact]
        public void GroupIconIsPlacedByItsSizeAtEachAlignmentWithPadding()
        {
            CloudGroup group = new CloudGroup();
            group.Icon = Util.Solid(16, 16, Color.Magenta);
            Assert.Equal(new Rectangle(233, 5, 16, 16), IconBounds(group.header1));
            group.IconPadding = 10;
            Assert.Equal(new Rectangle(228, 5, 16, 16), IconBounds(group.header1));
            group.IconAlign = Header.IconAlignement.Left;
            Assert.Equal(new Rectangle(10, 5, 16, 16), IconBounds(group.header1));
            group.IconAlign = Header.IconAlignement.Center;
            Assert.Equal(new Rectangle(119, 5, 16, 16), IconBounds(group.header1));
            group.Icon = Util.Solid(8, 8, Color.Magenta);
            Assert.Equal(new Rectangle(123, 9, 8, 8), IconBounds(group.header1));

            group.FillColor2_1 = Color.Blue;
            group.FontColorMouseOn = Color.Yellow;
            group.HeaderText = "title";
            Assert.Equal(Color.Blue, group.header1.FillColor2_1);
            Assert.Equal(Color.Yellow, group.header1.FontColorMouseOn);
            Assert.Equal("title", group.header1.HeaderText);
        }

        static int[] Tops(CloudGroupBoxContainer container)
        {
            return container.groupBoxes.Select(g => g.Top).ToArray();
        }

        /// <summary>
        /// Groups fill the 239 px container less 5 on each side, 229, and stack with 5 px gaps at
        /// 150 px each: 5, 160, 315. Closing the first to 27 gives 5, 37, 192, and reopening it to
        /// 191 gives 5, 201, 356. Removing a group restacks the rest, and the container's
        /// AnimationEnabled reaches its groups, so a click closes at once.
        /// </summary>
        [Fact]
        public void ContainerNamesStacksAndRestacksGroups()
        {
            CloudGroupBoxContainer container = new CloudGroupBoxContainer();
            container.Size = new Size(239, 600);
            string[] seen = null;
            // GroupAdded fires after the new name is in GroupBoxName, so the handler already sees
            // it.
            container.GroupAdded += delegate { seen = container.GroupBoxName; };
            container.AddGroupBox();
            Assert.Equal(new[] { "groupToAdd0" }, seen);
            container.AddGroupBox();
            Assert.Equal(new[] { "groupToAdd0", "groupToAdd1" }, seen);
            container.AddGroupBox(new CloudGroup());
            Assert.Equal(new[] { 5, 160, 315 }, Tops(container));
            Assert.All(container.groupBoxes, g => Assert.Equal(229, g.Width));
            Util.Pump(() => false, 100);

            container.groupBoxes[0].CloseWithoutAnimation();
            Assert.Equal(new[] { 5, 37, 192 }, Tops(container));
            Util.Pump(() => false, 100);

            container.groupBoxes[0].Open();
            Assert.True(Util.Pump(() => container.groupBoxes[0].IsOpen));
            Assert.Equal(new[] { 5, 201, 356 }, Tops(container));

            container.Controls.Remove(container.groupBoxes[1]);
            Assert.Equal(new[] { 5, 201 }, Tops(container));

            container.AnimationEnabled = false;
            ClickHeader(container.groupBoxes[0]);
            Assert.Equal(new[] { 5, 37 }, Tops(container));
        }
    }
}
