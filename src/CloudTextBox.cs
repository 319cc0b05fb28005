/*
 * Shows a text box that overrides both painting steps to draw a border and fill with one pale
 * blue-grey colour fixed in the constructor.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;
namespace CloudToolkit050
{
    #region - TextBox -

    public class CloudTextBox : TextBox
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        /// <summary>
        /// Creates the container that Dispose later releases.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        private System.ComponentModel.IContainer components = null;
    
        #region - "Variables" -
        /// <summary>
        /// Used by the pen and the brush in both paint overrides. It is assigned only in the
        /// constructor, so it cannot be changed after creation.
        /// </summary>
        Color borderLineColor;
        #endregion

        #region - Constructors -
        public CloudTextBox()
        {
            InitializeComponent();
            borderLineColor = Color.FromArgb(161, 189, 207);
        }
        #endregion

        #region - "OnPaint" -
        /// <summary>
        /// Both paint overrides draw the border and then fill Bounds with the same colour, making and
        /// releasing a pen and brush on every call.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The base painting runs first, so the border and fill drawn here cover whatever it
            // produced.
            base.OnPaint(e);
            Pen borderPen = new Pen(borderLineColor);
            e.Graphics.DrawRectangle(borderPen, 1, 1, this.Width - 1, this.Height - 1);
            Brush baseBrush = new SolidBrush(borderLineColor);
            e.Graphics.FillRectangle(baseBrush, this.Bounds);
            borderPen.Dispose();
            baseBrush.Dispose();
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Pen borderPen = new Pen(borderLineColor);
            e.Graphics.DrawRectangle(borderPen, 1, 1, this.Width - 1, this.Height - 1);
            Brush baseBrush = new SolidBrush(borderLineColor);
            e.Graphics.FillRectangle(baseBrush, this.Bounds);
            borderPen.Dispose();
            baseBrush.Dispose();
        }
        #endregion

    }
    #endregion
}
