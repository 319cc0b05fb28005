/*
 * Checks how CloudPictureBox draws its three image styles and its back colour styles and
 * transparencies, that the paint brushes are released, where the gradient ends, and that
 * out-of-range transparencies are rejected. A rejection brings up a message box, which a timer
 * closes. Expected pixels are worked out from the image and control sizes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CloudToolkit050.Tests
{
    public class CloudPictureBoxTests
    {
        /// <summary>
        /// Strict red test with room for blending at scaled image edges.
        /// </summary>
        static bool IsRed(Color c)
        {
            return c.A == 255 && c.R > 200 && c.G < 60 && c.B < 60;
        }

        static CloudPictureBox Box(int width, int height, Bitmap image, CloudPictureBox.EnumBackgroundImageStyle style)
        {
            CloudPictureBox box = new CloudPictureBox();
            box.Size = new Size(width, height);
            // Image transparency 100 is expected to show the image at full red in these draws.
            box.BackgroundImageTransparency = 100;
            box.ControlBackgroundImage = image;
            box.BackgroundimageStyle = style;
            return box;
        }

        static Bitmap Fitted(int width, int height, int imageWidth, int imageHeight)
        {
            return Util.Draw(Box(width, height, Util.Solid(imageWidth, imageHeight, Color.Red), CloudPictureBox.EnumBackgroundImageStyle.Fit));
        }

        /// <summary>
        /// Stretch covers the control, so 90,50 is red from a 10 by 10 image; None draws at native
        /// size from the top left, so 38,38 is red and 45,45 is not.
        /// </summary>
        [Fact]
        public void DrawsImageStretchedNoneOrFitted()
        {
            Bitmap stretch = Util.Draw(Box(100, 60, Util.Solid(10, 10, Color.Red), CloudPictureBox.EnumBackgroundImageStyle.Stretch));
            Assert.True(IsRed(stretch.GetPixel(90, 50)));
            Bitmap none = Util.Draw(Box(100, 60, Util.Solid(40, 40, Color.Red), CloudPictureBox.EnumBackgroundImageStyle.None));
            Assert.True(IsRed(none.GetPixel(38, 38)));
            Assert.False(IsRed(none.GetPixel(45, 45)));

            // Fit scales by the smaller ratio and centres. A 400 by 200 image in a 300 by 300 box
            // scales by 0.75 to 300 by 150 at y 75 to 225, and 200 by 400 likewise sits at X 75 to
            // 225. A 400 by 400 image in a 300 by 200 box scales by 0.5 to 200 by 200 at X 50 to
            // 250.
            Bitmap wide = Fitted(300, 300, 400, 200);
            Assert.False(IsRed(wide.GetPixel(150, 70)));
            Assert.True(IsRed(wide.GetPixel(150, 80)));
            Assert.True(IsRed(wide.GetPixel(150, 220)));
            Assert.False(IsRed(wide.GetPixel(150, 230)));
            Bitmap tall = Fitted(300, 300, 200, 400);
            Assert.False(IsRed(tall.GetPixel(70, 150)));
            Assert.True(IsRed(tall.GetPixel(80, 150)));
            Bitmap square = Fitted(300, 200, 400, 400);
            Assert.False(IsRed(square.GetPixel(45, 100)));
            Assert.True(IsRed(square.GetPixel(55, 100)));
            Assert.True(IsRed(square.GetPixel(245, 100)));
            Assert.False(IsRed(square.GetPixel(255, 100)));
            // Wider (or narrower) in shape than the image, the control still holds it whole.
            Bitmap wider = Fitted(600, 150, 400, 200);
            // In a 600 by 150 box the image scales by 0.75 to 300 by 150 at X 150; in 150 by 600
            // it becomes 150 by 300 at y 150. A 100 by 100 image is not enlarged and sits centred
            // at X 100.
            Assert.False(IsRed(wider.GetPixel(140, 75)));
            Assert.True(IsRed(wider.GetPixel(160, 75)));
            Bitmap narrower = Fitted(150, 600, 200, 400);
            Assert.False(IsRed(narrower.GetPixel(75, 140)));
            Assert.True(IsRed(narrower.GetPixel(75, 160)));
            Bitmap small = Fitted(300, 300, 100, 100);
            Assert.False(IsRed(small.GetPixel(95, 150)));
            Assert.True(IsRed(small.GetPixel(105, 150)));
        }

        [Fact]
        public void BackColourStylesAndImageTransparency()
        {
            CloudPictureBox box = new CloudPictureBox();
            box.Size = new Size(100, 60);
            // By default the back colour draws black; at 255 the gradient shows its first colour
            // at the top.
            Assert.Equal(Color.Black.ToArgb(), Util.Draw(box).GetPixel(50, 30).ToArgb());
            box.BackColorTransparency = 255;
            Assert.True(Util.SameColor(Util.Draw(box).GetPixel(50, 1), box.FirstGradientColor, 6));
            box.BackColorStyle = CloudPictureBox.EnumBackColorStyle.Solid;
            box.BackColor = Color.Green;
            Assert.Equal(Color.Green.ToArgb(), Util.Draw(box).GetPixel(50, 30).ToArgb());
            // The brushes of one paint are released by the next.
            Brush gradient = Util.Field<Brush>(box, "gradientBackgroundBrush");
            Brush solid = Util.Field<Brush>(box, "backgroundBrush");
            Util.Draw(box);
            // Cloning a disposed GDI+ brush throws ArgumentException, which shows that the next
            // paint disposed the earlier brushes.
            Assert.Throws<ArgumentException>(() => gradient.Clone());
            Assert.Throws<ArgumentException>(() => solid.Clone());

            box.BackColorStyle = CloudPictureBox.EnumBackColorStyle.LinearGradient;
            box.BackColorTransparency = 0;
            box.ControlBackgroundImage = Util.Solid(10, 10, Color.Red);
            box.BackColor = Color.Black;
            // At the default image transparency the red image covers the black completely.
            Assert.Equal(255, Util.Draw(box).GetPixel(50, 30).R);
            // A quarter of the red is left over the black back colour.
            box.BackgroundImageTransparency = 75;
            // A quarter of 255 is about 64; the range allows for rounding.
            Assert.InRange(Util.Draw(box).GetPixel(50, 30).R, 54, 74);

            box.Size = new Size(120, 80);
            // The gradient's end point follows the control's height.
            Assert.Equal(new Point(0, 80), box.SecondGradientPoint);
        }

        /// <summary>Closes the message box that the action opens, from a timer on this thread.</summary>
        static void ClosingMessageBox(Action action)
        {
            // A Windows Forms timer ticks on this thread, so it still runs while the message box's
            // modal loop blocks the action. It is stopped in finally even if the action throws,
            // and exactly one box must have been closed.
            int closed = 0;
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f.GetType().Name.Contains("MessageBox"))
                    {
                        f.Close();
                        closed++;
                    }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
            }
            Assert.Equal(1, closed);
        }

        /// <summary>
        /// A value above 100 for the image and one below 0 for the back colour each bring up one
        /// message and keep the earlier setting.
        /// </summary>
        [Fact]
        public void OutOfRangeTransparencyShowsAMessageAndKeepsTheOldValue()
        {
            CloudPictureBox box = new CloudPictureBox();
            box.BackgroundImageTransparency = 40;
            box.BackColorTransparency = 90;
            ClosingMessageBox(() => box.BackgroundImageTransparency = 101);
            ClosingMessageBox(() => box.BackColorTransparency = -1);
            Assert.Equal(40, box.BackgroundImageTransparency);
            Assert.Equal(90, box.BackColorTransparency);
        }
    }
}
