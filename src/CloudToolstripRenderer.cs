/*
 * Paints tool strips, menu strips, status strips and drop-down menus with a two-band vertical
 * gradient in fixed colors, and highlights selected or pressed items with a warm two-band gradient
 * and outline. Every band split comes from Height / 3 + Height / 4 in integer math, stored in the
 * shared firstGradientHeight field, which each method overwrites before use. The strip background
 * keeps its two brushes in fields until the next background paint, while the other methods create
 * and dispose theirs within the call. Only drop-down menus get a border, shaped around the area
 * joining the owner item.
 */
#region Cloud
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
#endregion


namespace CloudToolkit050
{
    internal class CloudToolstripRenderer : ToolStripRenderer
    {
        /// <summary>
        /// Brushes from the last OnRenderToolStripBackground call, kept until the next call
        /// disposes them; the button and menu item methods declare locals with the same names that
        /// shadow these fields.
        /// </summary>
        private Brush gradientBrush1;
            private Brush gradientBrush2;
        /// <summary>
        /// Row where the upper band ends and the lower begins; for example, height 22 gives 22 / 3
        /// + 22 / 4 = 7 + 5 = 12.
        /// </summary>
        private int firstGradientHeight;
        private Color firstGradientColor_1;
        private Color firstGradientColor_2;
        private Color secondGradientColor_1;
        private Color secondGradientColor_2;
        private Brush menuItemBrush;

        /// <summary>
        /// The first color pair fills the upper band of strip backgrounds and the second pair fills
        /// the lower band.
        /// </summary>
        public CloudToolstripRenderer()
        {
            firstGradientColor_1 = Color.FromArgb(246, 249, 253);
            firstGradientColor_2 = Color.FromArgb(229, 238, 249);
            secondGradientColor_1 = Color.FromArgb(218, 231, 247);
            secondGradientColor_2 = Color.FromArgb(233, 242, 253);
            menuItemBrush = new SolidBrush(Color.FromArgb(223, 237, 254));
        }

        /// <summary>
        /// Fills a small right-pointing triangle 6 to 10 px from the item's right edge. For height
        /// 22, the left side runs from y 7.33 to y 14, because (22 / 3) is integer-divided to 7
        /// before doubling, and the tip sits at y 11.
        /// </summary>
        protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e){
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            Brush brush = new SolidBrush(Color.FromArgb(173, 173, 173));
            GraphicsPath p = new GraphicsPath();
            p.AddLine(new PointF(e.Item.Width - 10, e.Item.Height / 3f), new PointF(e.Item.Width - 10, (e.Item.Height / 3)*2f));
            p.AddLine(new PointF(e.Item.Width - 10, (e.Item.Height / 3)*2f), new PointF(e.Item.Width - 6, e.Item.Height / 2f));
            p.AddLine(new PointF(e.Item.Width - 6, e.Item.Height / 2f), new PointF(e.Item.Width - 10, e.Item.Height / 3f));
            e.Graphics.FillPath(brush, p);
            brush.Dispose();
            p.Dispose();
        }

        /// <summary>
        /// Only a selected, enabled button is painted, so others show the strip background. For a
        /// 22 px item, the top band covers rows 1–12 and the lower band starts at row 12 with
        /// height 22 - 12 - 1 = 9. A blue outer outline and a light inner outline 1 px inside it
        /// are drawn afterwards.
        /// </summary>
        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            if (e.Item.Selected && e.Item.Enabled)
            {
                firstGradientHeight = e.Item.Height / 3 + e.Item.Height / 4;
                Brush gradientBrush1 = new LinearGradientBrush(new Point(1, 1), new Point(1, firstGradientHeight), Color.FromArgb(255, 245, 206), Color.FromArgb(255, 226, 135));
                Brush gradientBrush2 = new LinearGradientBrush(new Point(1, (firstGradientHeight)-1), new Point(1, e.Item.Height-1), Color.FromArgb(255, 214, 80), Color.FromArgb(255, 232, 149));
                Rectangle backgroundRectangle1 = new Rectangle(1, 1, e.Item.Width-1, firstGradientHeight);
               Rectangle backgroundRectangle2 = new Rectangle(1, firstGradientHeight, e.Item.Width-1 , e.Item.Height - firstGradientHeight-1);
                e.Graphics.FillRectangle(gradientBrush1, backgroundRectangle1);
                e.Graphics.FillRectangle(gradientBrush2, backgroundRectangle2);
                Pen backgroundPen = new Pen(Color.FromArgb(163, 194, 231));
                Pen backgroundPen2 = new Pen(Color.FromArgb(255, 244, 208));
                e.Graphics.DrawRectangle(backgroundPen, 1, 1, e.Item.Width - 2, e.Item.Height - 2);
                e.Graphics.DrawRectangle(backgroundPen2, 2, 2, e.Item.Width - 4, e.Item.Height - 4);
                gradientBrush1.Dispose();
                gradientBrush2.Dispose();
                backgroundPen.Dispose();
                backgroundPen2.Dispose();
            }
        }

        /// <summary>
        /// Drop-down buttons reuse the plain button highlight unchanged.
        /// </summary>
        protected override void OnRenderDropDownButtonBackground(ToolStripItemRenderEventArgs e) {
            OnRenderButtonBackground(e);
        }
        /// <summary>
        /// Empty override: plain item backgrounds draw nothing and show the strip background
        /// beneath.
        /// </summary>
        protected override void OnRenderItemBackground(ToolStripItemRenderEventArgs e)
        {

        }


        /// <summary>
        /// Fills the icon column and draws a light gray line on its right edge, from
        /// AffectedBounds.Y down to a y equal to its height.
        /// </summary>
        protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
        {
                Brush backgroundBrush= new SolidBrush(Color.FromArgb(214, 230, 250));
                Pen backgroundPen = new Pen(Color.LightGray);
                Rectangle backgroundRectangle = e.AffectedBounds;
                e.Graphics.FillRectangle(backgroundBrush, backgroundRectangle);
                e.Graphics.DrawLine(backgroundPen, new Point(e.AffectedBounds.Width, e.AffectedBounds.Y), new Point(e.AffectedBounds.Width, e.AffectedBounds.Height));
                backgroundBrush.Dispose();
                backgroundPen.Dispose();
        }

        /// <summary>
        /// The selected highlight is inset 3 px on each side. Its outline is blue on a menu strip
        /// and brown, shifted one pixel right, in drop-downs.
        /// </summary>
        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e){
            if (e.Item.Selected && e.Item.Enabled)
            {
                firstGradientHeight = e.Item.Height / 3 + e.Item.Height / 4;
                Brush gradientBrush1 = new LinearGradientBrush(new Point(4, 1), new Point(4, firstGradientHeight), Color.FromArgb(255, 245, 206), Color.FromArgb(255, 226, 135));
                Brush gradientBrush2 = new LinearGradientBrush(new Point(4, (firstGradientHeight) - 1), new Point(4, e.Item.Height-1), Color.FromArgb(255, 214, 80), Color.FromArgb(255, 232, 149));
                Rectangle backgroundRectangle1 = new Rectangle(3, 1, e.Item.Width-6, firstGradientHeight);
                Rectangle backgroundRectangle2 = new Rectangle(3, firstGradientHeight, e.Item.Width-6, e.Item.Height - firstGradientHeight-1);
                e.Graphics.FillRectangle(gradientBrush1, backgroundRectangle1);
                e.Graphics.FillRectangle(gradientBrush2, backgroundRectangle2);
                gradientBrush1.Dispose();
                gradientBrush2.Dispose();
                if (e.ToolStrip is MenuStrip)
                {
                    Pen backgroundPen = new Pen(Color.FromArgb(163, 194, 231));
                    e.Graphics.DrawRectangle(backgroundPen, 3, 1, e.Item.Width-6, e.Item.Height-2);
                    backgroundPen.Dispose();
                }
                else
                {
                    Pen backgroundPen = new Pen(Color.FromArgb(194, 169, 119));
                    e.Graphics.DrawRectangle(backgroundPen, 4, 1, e.Item.Width-6, e.Item.Height-2);
                    backgroundPen.Dispose();
                }

            }

            // Pressed is tested after selected, so a pressed item's painting covers the selected
            // highlight. On a menu strip, a pressed top-level item is filled with the same pale
            // color that OnRenderToolStripBorder uses on the drop-down's connected top edge, and
            // it gets only top, left and right lines, leaving the lower edge open. Elsewhere, a
            // darker gold gradient with a brown outline is used.
            if (e.Item.Pressed && e.Item.Enabled)
            {
                if (e.ToolStrip is MenuStrip)
                {
                    Brush backgroundBrush = new SolidBrush(Color.FromArgb(246, 249, 253));
                    e.Graphics.FillRectangle(backgroundBrush, 1, 1, e.Item.Width, e.Item.Height);
                    backgroundBrush.Dispose();
                    if (e.ToolStrip is MenuStrip)
                    {
                        Pen backgroundPen = new Pen(Color.FromArgb(112, 148, 191));
                        e.Graphics.DrawLine(backgroundPen, 1, 1, e.Item.Width - 2, 1);
                        e.Graphics.DrawLine(backgroundPen, 1, 1, 1, e.Item.Height - 1);
                        e.Graphics.DrawLine(backgroundPen, e.Item.Width - 2, 1, e.Item.Width - 2, e.Item.Height - 1);
                        backgroundPen.Dispose();
                    }
                }
                else
                {
                    firstGradientHeight = e.Item.Height / 3 + e.Item.Height / 4;
                    Brush gradientBrush1 = new LinearGradientBrush(new Point(1, 1), new Point(1, firstGradientHeight), Color.FromArgb(245, 231, 176), Color.FromArgb(245, 210, 102));
                    Brush gradientBrush2 = new LinearGradientBrush(new Point(1, (firstGradientHeight) - 1), new Point(1, e.Item.Height-1), Color.FromArgb(245, 196, 35), Color.FromArgb(245, 214, 104));
                    Rectangle backgroundRectangle1 = new Rectangle(1, 1, e.Item.Width-1, firstGradientHeight);
                    Rectangle backgroundRectangle2 = new Rectangle(1, firstGradientHeight, e.Item.Width-1, e.Item.Height - firstGradientHeight-1);
                    e.Graphics.FillRectangle(gradientBrush1, backgroundRectangle1);
                    e.Graphics.FillRectangle(gradientBrush2, backgroundRectangle2);
                    Pen backgroundPen = new Pen(Color.FromArgb(194, 169, 119));
                    e.Graphics.DrawRectangle(backgroundPen, 1, 1, e.Item.Width - 2, e.Item.Height - 2);
                    gradientBrush1.Dispose();
                    gradientBrush2.Dispose();
                    backgroundPen.Dispose();
                }

            }
        }

        /// <summary>
        /// Branch order matters: drop-down menus and status strips are tested before the final
        /// ToolStrip case, since both derive from ToolStrip and would otherwise fall into it.
        /// </summary>
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
            {
                // The brushes of the previous paint are released before new ones are made.
                if (gradientBrush1 != null)
                    gradientBrush1.Dispose();
                if (gradientBrush2 != null)
                    gradientBrush2.Dispose();
                if (e.ToolStrip is MenuStrip)
                {
                    e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    firstGradientHeight = e.AffectedBounds.Height / 3 + e.AffectedBounds.Height / 4;
                    // Both brushes run from firstGradientColor_2 to itself, so a menu strip shows
                    // one flat color across both bands.
                    gradientBrush1 = new LinearGradientBrush(new Point(0, 0), new Point(0, firstGradientHeight), firstGradientColor_2, firstGradientColor_2);
                    gradientBrush2 = new LinearGradientBrush(new Point(0, firstGradientHeight - 1), new Point(0, e.AffectedBounds.Height), firstGradientColor_2, firstGradientColor_2);
                    Rectangle backgroundRectangle1 = new Rectangle(0, 0, e.AffectedBounds.Width, firstGradientHeight);
                    Rectangle backgroundRectangle2 = new Rectangle(0, firstGradientHeight, e.AffectedBounds.Width, e.AffectedBounds.Height - firstGradientHeight);
                    e.Graphics.FillRectangle(gradientBrush1, backgroundRectangle1);
                    e.Graphics.FillRectangle(gradientBrush2, backgroundRectangle2);
                    
                }
                else if (e.ToolStrip is ToolStripDropDownMenu)
                {
                    e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    firstGradientHeight = e.AffectedBounds.Height / 3 + e.AffectedBounds.Height / 4;
                    gradientBrush1 = new LinearGradientBrush(new Point(0, 0), new Point(0, firstGradientHeight), firstGradientColor_1, firstGradientColor_2);
                    gradientBrush2 = new LinearGradientBrush(new Point(0, firstGradientHeight - 1), new Point(0, e.AffectedBounds.Height), secondGradientColor_1, secondGradientColor_2);
                    Rectangle backgroundRectangle1 = new Rectangle(0, 0, e.AffectedBounds.Width, firstGradientHeight);
                    Rectangle backgroundRectangle2 = new Rectangle(0, firstGradientHeight, e.AffectedBounds.Width, e.AffectedBounds.Height - firstGradientHeight);
                    e.Graphics.FillRectangle(gradientBrush1, backgroundRectangle1);
                    e.Graphics.FillRectangle(gradientBrush2, backgroundRectangle2);


                }
                else if (e.ToolStrip is StatusStrip)
                {
                    // Same two bands as the other strips, but smoothing mode is left unchanged.
                    firstGradientHeight = e.AffectedBounds.Height / 3 + e.AffectedBounds.Height / 4;
                    gradientBrush1 = new LinearGradientBrush(new Point(0, 0), new Point(0, firstGradientHeight), firstGradientColor_1, firstGradientColor_2);
                    gradientBrush2 = new LinearGradientBrush(new Point(0, firstGradientHeight - 1), new Point(0, e.AffectedBounds.Height), secondGradientColor_1, secondGradientColor_2);
                    Rectangle backgroundRectangle1 = new Rectangle(0, 0, e.AffectedBounds.Width, firstGradientHeight);
                    Rectangle backgroundRectangle2 = new Rectangle(0, firstGradientHeight, e.AffectedBounds.Width, e.AffectedBounds.Height - firstGradientHeight);
                    e.Graphics.FillRectangle(gradientBrush1, backgroundRectangle1);
                    e.Graphics.FillRectangle(gradientBrush2, backgroundRectangle2);
                  
                }
                else if (e.ToolStrip != null)
                {
                    e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    firstGradientHeight = e.AffectedBounds.Height / 3 + e.AffectedBounds.Height / 4;
                    gradientBrush1 = new LinearGradientBrush(new Point(0, 0), new Point(0, firstGradientHeight), firstGradientColor_1, firstGradientColor_2);
                    gradientBrush2 = new LinearGradientBrush(new Point(0, firstGradientHeight - 1), new Point(0, e.AffectedBounds.Height), secondGradientColor_1, secondGradientColor_2);
                    Rectangle backgroundRectangle1 = new Rectangle(0, 0, e.AffectedBounds.Width, firstGradientHeight);
                    Rectangle backgroundRectangle2 = new Rectangle(0, firstGradientHeight, e.AffectedBounds.Width, e.AffectedBounds.Height - firstGradientHeight);
                    e.Graphics.FillRectangle(gradientBrush1, backgroundRectangle1);
                    e.Graphics.FillRectangle(gradientBrush2, backgroundRectangle2);
                }
            }
        

            protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
            {
                // Every item's text is redrawn in one fixed dark blue with middle-left alignment,
                // whatever the item's state or its own ForeColor; base does the actual drawing
                // with these replaced arguments.
                ToolStripItemTextRenderEventArgs newArgs = new ToolStripItemTextRenderEventArgs(e.Graphics, e.Item, e.Text, e.TextRectangle, Color.FromArgb(21, 66, 139), e.TextFont, ContentAlignment.MiddleLeft);
                base.OnRenderItemText(newArgs);
            }

            protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
            {
                Pen separatorPen = new Pen(Color.LightGray);
                if (e.Vertical == false)
                {
                    // Horizontal separators start at x 30, clear of the left column, and stop 2 px
                    // short of the right edge; vertical ones are centered with 2 px margins at top
                    // and bottom.
                    e.Graphics.DrawLine(separatorPen, new Point(30, e.Item.Height / 2), new Point(e.Item.Width - 2, e.Item.Height / 2));
                }
                else
                {
                    e.Graphics.DrawLine(separatorPen, new Point(e.Item.Width / 2 , 2), new Point(e.Item.Width / 2 , e.Item.Height - 2));
                }
                separatorPen.Dispose();
            }

            protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
            {
                // Only drop-down menus get a border; every other strip type draws none here.
                if (e.ToolStrip is ToolStripDropDownMenu)
                {
                    e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    Pen backgroundPen = new Pen(Color.FromArgb(112, 148, 191));
                    e.Graphics.DrawLine(backgroundPen, 1, 0, 1, e.AffectedBounds.Height - 1);
                    e.Graphics.DrawLine(backgroundPen, 1, e.AffectedBounds.Height - 1, e.AffectedBounds.Width - 1, e.AffectedBounds.Height - 1);
                    // The top edge is split at ConnectedArea.Width: pale from x 2 to that width,
                    // where the drop-down meets its owner item, then dark blue to the right. With
                    // ConnectedArea.Width 40 on a 200 px menu, pale covers 2–40 and blue covers
                    // 40–199. When the area is empty, the later blue line covers the whole top.
                    using (Pen palePen = new Pen(Color.FromArgb(246, 249, 253)))
                        e.Graphics.DrawLine(palePen, 2, 0, e.ConnectedArea.Width, 0);
                    e.Graphics.DrawLine(backgroundPen, e.AffectedBounds.Width - 1, 1, e.AffectedBounds.Width - 1, e.AffectedBounds.Height - 1);
                    e.Graphics.DrawLine(backgroundPen, e.ConnectedArea.Width, 0, e.AffectedBounds.Width - 1, 0);
                    backgroundPen.Dispose();
                }

            }
        
    }
}
