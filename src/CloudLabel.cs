/*
 * Draws label text with antialiasing and grid-fitted ClearType, and starts with a dark blue text
 * colour.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Drawing.Text;
namespace CloudToolkit050
{
    #region - Label -

    public class CloudLabel : Label
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The rendering hints are set on the supplied Graphics, which is passed to the base Label
        /// wrapped with the same clip, so the base draws the text under those hints.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            PaintEventArgs arg = new PaintEventArgs(graphics, e.ClipRectangle);
            base.OnPaint(arg);     
         
        }

        public CloudLabel()
        {
            InitializeComponent();
            this.ForeColor = Color.FromArgb(50, 79, 118);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CloudLabel
            // 
            this.Name = "CloudLabel";
            this.Size = new System.Drawing.Size(149, 34);
            this.ResumeLayout(false);

        }


    
    }
    #endregion

}
