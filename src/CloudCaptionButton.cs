/*
 * Draws a caption button for a custom window frame and acts on its parent form when clicked. The
 * button has a kind (minimize, maximize or close) and a mouse state. Both are chosen from a set of
 * nine images, which are filled in by InitializeComponent. The mouse handlers set the shared state
 * field and call Invalidate, and OnPaint redraws from that field.
 */
using System;
using System.Drawing;

namespace CloudToolkit050
{
	public class CloudCaptionButton : System.Windows.Forms.UserControl
	{
		private enum ButtonState
		{
			MouseOn,
			MouseDown,
			Normal
		}
		public enum ButtonType
		{
			Minimize,
			Maximize,
			Close
		}
		private ButtonType buttonType;
		private System.Windows.Forms.ImageList imageList1;
		/// <summary>
		/// Starts at Normal. Only the mouse and focus handlers write it, and only OnPaint reads it.
		/// </summary>
		private ButtonState buttonState = ButtonState.Normal;
		private System.ComponentModel.IContainer components = null;

		public CloudCaptionButton()
		{
			InitializeComponent();

			// Double buffering, with all painting done in WM_PAINT, stops flicker when images swap
			// on hover. SupportsTransparentBackColor is needed so that setting BackColor to
			// Transparent below is accepted.
			System.Windows.Forms.ControlStyles s = System.Windows.Forms.ControlStyles.AllPaintingInWmPaint |
			                                       System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer |
			                                       System.Windows.Forms.ControlStyles.SupportsTransparentBackColor;
			SetStyle(s, true);

			BackColor = Color.Transparent;

			buttonType = ButtonType.Minimize;
		}

		public ButtonType CaptionButtonType
		{
			get
			{
				return buttonType;
			}
			set
			{
				buttonType = value;
				// Repaints at once so the new kind's image shows.
				Invalidate();
			}
		}

		/// <summary>
		/// The image index is the kind's offset plus the state's offset. The kind offsets are 0 for
		/// minimize, 3 for maximize and 6 for close. The state offsets are 0 for normal, 1 for
		/// hover and 2 for down. For example, Close while pressed gives 6 + 2 = 8. Each image is
		/// stretched to the control's Width and Height.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			switch (buttonState)
			{
				case ButtonState.Normal:
					switch (buttonType)
					{
						case ButtonType.Minimize:
							e.Graphics.DrawImage(imageList1.Images[0], 0, 0, Width, Height);
							break;
						case ButtonType.Maximize:
							e.Graphics.DrawImage(imageList1.Images[3], 0, 0, Width, Height);
							break;
						case ButtonType.Close:
							e.Graphics.DrawImage(imageList1.Images[6], 0, 0, Width, Height);
							break;
					}
					break;
				case ButtonState.MouseOn:
					switch (buttonType)
					{
						case ButtonType.Minimize:
							e.Graphics.DrawImage(imageList1.Images[1], 0, 0, Width, Height);
							break;
						case ButtonType.Maximize:
							e.Graphics.DrawImage(imageList1.Images[4], 0, 0, Width, Height);
							break;
						case ButtonType.Close:
							e.Graphics.DrawImage(imageList1.Images[7], 0, 0, Width, Height);
							break;
					}
					break;
				case ButtonState.MouseDown:
					switch (buttonType)
					{
						case ButtonType.Minimize:
							e.Graphics.DrawImage(imageList1.Images[2], 0, 0, Width, Height);
							break;
						case ButtonType.Maximize:
							e.Graphics.DrawImage(imageList1.Images[5], 0, 0, Width, Height);
							break;
						case ButtonType.Close:
							e.Graphics.DrawImage(imageList1.Images[8], 0, 0, Width, Height);
							break;
					}
					break;
			}
		}

		private void CloudCaptionButton_MouseEnter(object sender, System.EventArgs e)
		{
			buttonState = ButtonState.MouseOn;
			Invalidate();
		}

		private void CloudCaptionButton_MouseLeave(object sender, System.EventArgs e)
		{
			buttonState = ButtonState.Normal;
			Invalidate();
		}
		/// <summary>
		/// Losing focus also resets the look to Normal.
		/// </summary>
		private void CloudCaptionButton_Leave(object sender, System.EventArgs e)
		{
			buttonState = ButtonState.Normal;
			Invalidate();
		}

		private void CloudCaptionButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			buttonState = ButtonState.MouseDown;
			Invalidate();
		}

		private void CloudCaptionButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The state is reset before the release checks, so the button repaints as Normal even
			// when the release does nothing.
			buttonState = ButtonState.Normal;
			Invalidate();

			// Only a left-button release over the button acts; one dragged off it does nothing.
			if (e.Button != System.Windows.Forms.MouseButtons.Left || !ClientRectangle.Contains(e.Location))
				return;

			// The `as` cast gives null when Parent is not a CloudForm. The calls below then throw,
			// and the empty catch blocks absorb the exception.
			CloudForm c = Parent as CloudForm;
			if (buttonType == ButtonType.Close)
			{
				try
				{
					c.Close();
				}
				catch
				{
				}
			}
			else if (buttonType == ButtonType.Maximize)
			{
				try
				{
					// Maximize toggles between Maximized and Normal.
					if (c.WindowState == System.Windows.Forms.FormWindowState.Maximized)
						c.WindowState = System.Windows.Forms.FormWindowState.Normal;
					else
						c.WindowState = System.Windows.Forms.FormWindowState.Maximized;
				}
				catch
				{
				}
			}
			else if (buttonType == ButtonType.Minimize)
			{
				try
				{
					c.WindowState = System.Windows.Forms.FormWindowState.Minimized;
				}
				catch
				{
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			// components owns imageList1, so disposing it also releases the images.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// The SetKeyName indices here must stay in step with the indices that OnPaint uses.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CloudCaptionButton));
			imageList1 = new System.Windows.Forms.ImageList(components);
			SuspendLayout();
			imageList1.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageList1.ImageStream");
			imageList1.TransparentColor = System.Drawing.Color.Transparent;
			imageList1.Images.SetKeyName(0, "MinimizeNormal.png");
			imageList1.Images.SetKeyName(1, "MinimizeHover.png");
			imageList1.Images.SetKeyName(2, "MinimizeDown.png");
			imageList1.Images.SetKeyName(3, "MaximizeNormal.png");
			imageList1.Images.SetKeyName(4, "MaximizeHover.png");
			imageList1.Images.SetKeyName(5, "MaximizeDown.png");
			imageList1.Images.SetKeyName(6, "CloseNormal.png");
			imageList1.Images.SetKeyName(7, "CloseHover.png");
			imageList1.Images.SetKeyName(8, "CloseDown.png");
			Size = new System.Drawing.Size(25, 25);
			MouseLeave += new System.EventHandler(CloudCaptionButton_MouseLeave);
			Leave += new System.EventHandler(CloudCaptionButton_Leave);
			MouseDown += new System.Windows.Forms.MouseEventHandler(CloudCaptionButton_MouseDown);
			MouseUp += new System.Windows.Forms.MouseEventHandler(CloudCaptionButton_MouseUp);
			MouseEnter += new System.EventHandler(CloudCaptionButton_MouseEnter);
			ResumeLayout(false);
		}
		#endregion
	}
}
