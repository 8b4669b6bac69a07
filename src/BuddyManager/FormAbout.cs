using System;
using System.Drawing;
using System.Windows.Forms;
using com.talnelin.MotorBuddy.Utility;

namespace com.talnelin.MotorBuddy.BuddyManager
{
    /// <summary>
    /// The About dialog: the program's name, its version and the buddy icon
    /// </summary>
    public class FormAbout : Form
    {
        /// <summary>
        /// Builds the dialog
        /// </summary>
        public FormAbout()
        {
            Icon icon = (Icon)ResourceUtility.RM.GetObject("buddy_icon");

            Text = ResourceUtility.RM.GetString("formabout_title");
            Icon = icon;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(280, 110);

            PictureBox picture = new PictureBox();
            picture.Image = icon.ToBitmap();
            picture.SizeMode = PictureBoxSizeMode.Zoom;
            picture.Bounds = new Rectangle(16, 16, 48, 48);

            Label name = new Label();
            name.Text = "i-Buddy Manager";
            name.Font = new Font(Font, FontStyle.Bold);
            name.Bounds = new Rectangle(80, 20, 190, 18);

            Label version = new Label();
            version.Text = typeof(FormAbout).Assembly.GetName().Version.ToString(3);
            version.Bounds = new Rectangle(80, 42, 190, 18);

            Button ok = new Button();
            ok.Text = ResourceUtility.RM.GetString("button_ok");
            ok.DialogResult = DialogResult.OK;
            ok.Bounds = new Rectangle(190, 76, 75, 24);

            Controls.AddRange(new Control[] { picture, name, version, ok });
            AcceptButton = ok;
            CancelButton = ok;
        }
    }
}
