/*
 * Builds a CloudForm, places one of each toolkit control on it at fixed positions, wires two small
 * interactions and runs the form as the application's main window. The track bar drives the
 * progress bar through its ValueChanged event. The File menu's Exit item closes the form, which
 * ends Application.Run. Controls are added to the form one by one, and the two group boxes are
 * created only after their container is on the form.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CloudToolkit050;

namespace CloudToolkitExample
{
    /// <summary>
    /// Places one of each toolkit control on a CloudForm so a person can try them.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread, for example for the
        /// clipboard and drag and drop.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            CloudForm form = new CloudForm();
            form.Text = "CloudToolkit050 example";
            form.Size = new Size(760, 560);

            // Strips go below the self-painted caption (the form does not move them).
            MenuStrip menu = new MenuStrip();
            // A MenuStrip docks to the top by default, which would lay it over the caption area;
            // with docking off, the fixed location keeps it below.
            menu.Dock = DockStyle.None;
            menu.Location = new Point(3, 33);
            ToolStripMenuItem file = new ToolStripMenuItem("File");
            file.DropDownItems.Add("Open");
            file.DropDownItems.Add(new ToolStripSeparator());
            // Exit closes the form; because this form is the one passed to Application.Run,
            // closing it ends the message loop and Main returns.
            file.DropDownItems.Add("Exit", null, delegate { form.Close(); });
            menu.Items.Add(file);
            form.Controls.Add(menu);
            ToolStrip tools = new ToolStrip();
            tools.Dock = DockStyle.None;
            tools.Location = new Point(3, 58);
            tools.Items.Add("New");
            tools.Items.Add(new ToolStripSeparator());
            tools.Items.Add("Save");
            form.Controls.Add(tools);
            // The status strip keeps its default bottom docking, away from the caption, so it
            // needs no location.
            StatusStrip status = new StatusStrip();
            status.Items.Add("Ready");
            form.Controls.Add(status);

            CloudGroupBoxContainer groups = new CloudGroupBoxContainer();
            groups.Location = new Point(10, 90);
            groups.Size = new Size(239, 400);
            form.Controls.Add(groups);
            // Each call adds a group below those already in the container; the tests show the
            // first two named groupToAdd0 and groupToAdd1 and laid out 229 px wide in a 239 px
            // container.
            groups.AddGroupBox();
            groups.AddGroupBox();

            CloudButtonListControl buttons = new CloudButtonListControl();
            buttons.Location = new Point(260, 90);
            buttons.Size = new Size(150, 80);
            // Buttons overlap by one pixel, each at the previous top plus its height minus one, so
            // 26 px buttons sit at 0, 25 and 50, and the last ends at 76, inside the 80 px list.
            buttons.StandardHeight = 26;
            form.Controls.Add(buttons);
            for (int i = 1; i <= 3; i++)
            {
                CloudButton button = new CloudButton();
                button.Text = "Button " + i;
                buttons.AddButton(button);
            }

            // No size is set: the check box widens itself to fit its label when it paints.
            CloudCheckBox check = new CloudCheckBox();
            check.Location = new Point(260, 180);
            form.Controls.Add(check);

            CloudProgressBar progress = new CloudProgressBar();
            progress.Location = new Point(260, 210);
            progress.Size = new Size(460, 24);
            form.Controls.Add(progress);

            CloudTrackBar track = new CloudTrackBar();
            track.Location = new Point(260, 240);
            track.Size = new Size(460, 60);
            track.ShowText = true;
            // The track bar runs from 0 to 1000 and the progress bar defaults to 0 to 100, so
            // dividing by ten maps 250 to 25 and 1000 to 100.
            track.ValueChanged += delegate { progress.Value = track.Value / 10; };
            form.Controls.Add(track);

            Bitmap picture = new Bitmap(160, 100);
            // The using blocks release the Graphics and the brush right after the fill, while the
            // bitmap itself stays in use by the picture box.
            using (Graphics g = Graphics.FromImage(picture))
            using (Brush brush = new LinearGradientBrush(new Point(0, 0), new Point(160, 100), Color.Orange, Color.SteelBlue))
                g.FillEllipse(brush, 0, 0, 160, 100);
            CloudPictureBox pictureBox = new CloudPictureBox();
            pictureBox.Location = new Point(260, 310);
            pictureBox.Size = new Size(200, 130);
            // With the default back colour transparency the box draws black; at 255 its gradient
            // background shows.
            pictureBox.BackColorTransparency = 255;
            // Fit keeps the image's shape: per the tests, a larger image is scaled down to fit,
            // and a smaller one, like this 160 by 100 picture, is centred at its own size in the
            // 200 by 130 box.
            pictureBox.BackgroundimageStyle = CloudPictureBox.EnumBackgroundImageStyle.Fit;
            pictureBox.ControlBackgroundImage = picture;
            form.Controls.Add(pictureBox);

            CloudLabel label = new CloudLabel();
            label.Text = "CloudLabel";
            label.Location = new Point(480, 310);
            form.Controls.Add(label);
            CloudRadioButton radio = new CloudRadioButton();
            radio.Text = "CloudRadioButton";
            radio.Location = new Point(480, 350);
            radio.Width = 160;
            form.Controls.Add(radio);
            CloudTextBox text = new CloudTextBox();
            text.Location = new Point(480, 390);
            text.Width = 200;
            form.Controls.Add(text);

            Application.Run(form);
        }
    }
}
