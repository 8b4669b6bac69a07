using System;
using System.Drawing;
using System.Windows.Forms;
using com.talnelin.MotorBuddy.Model;

namespace com.talnelin.MotorBuddy.BuddyManager
{
    /// <summary>
    /// A scrolling list of the buddies, one PanelIcon each
    /// </summary>
    public class IconDisplayPanel : Panel
    {
        /// <summary>
        /// Makes an empty list that scrolls when the icons outgrow it
        /// </summary>
        public IconDisplayPanel()
        {
            AutoScroll = true;
            BackColor = Color.White;
        }

        /// <summary>
        /// Adds a buddy's icon under the others
        /// </summary>
        /// <param name="profile">The buddy profile</param>
        /// <param name="image">The buddy's picture</param>
        /// <param name="open">Called with the MouseEventArgs when the picture is clicked</param>
        /// <param name="status">The connection text</param>
        /// <param name="delete">Called when the delete button is clicked</param>
        /// <param name="deleteText">The text of the delete button</param>
        public void AddIcon(BuddyProfile profile, Bitmap image, EventHandler open, string status, EventHandler delete, string deleteText)
        {
            PanelIcon icon = new PanelIcon(profile, image, open, status, delete, deleteText);
            icon.Location = new Point(0, AutoScrollPosition.Y + Controls.Count * icon.Height);
            icon.Width = ClientSize.Width;
            icon.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Controls.Add(icon);
        }
    }

    /// <summary>
    /// One buddy in the IconDisplayPanel: its picture, account, status and delete button
    /// </summary>
    public class PanelIcon : Panel
    {
        /// <summary>
        /// Makes the icon; its picture and delete button have it as their Tag
        /// </summary>
        /// <param name="profile">The buddy profile</param>
        /// <param name="image">The buddy's picture</param>
        /// <param name="open">Called with the MouseEventArgs when the picture is clicked</param>
        /// <param name="status">The connection text</param>
        /// <param name="delete">Called when the delete button is clicked</param>
        /// <param name="deleteText">The text of the delete button</param>
        public PanelIcon(BuddyProfile profile, Bitmap image, EventHandler open, string status, EventHandler delete, string deleteText)
        {
            Profile = profile;
            Height = 80;

            PictureBox picture = new PictureBox();
            picture.Image = image;
            picture.SizeMode = PictureBoxSizeMode.Zoom;
            picture.Bounds = new Rectangle(8, 8, 64, 64);
            picture.Cursor = Cursors.Hand;
            picture.Tag = this;
            picture.MouseClick += delegate(object sender, MouseEventArgs e) { open(sender, e); };

            Label account = new Label();
            account.Text = profile.Account;
            account.Font = new Font(Font, FontStyle.Bold);
            account.Bounds = new Rectangle(80, 8, 150, 16);

            Label connection = new Label();
            connection.Text = status;
            connection.Bounds = new Rectangle(80, 26, 150, 16);

            Button deleteButton = new Button();
            deleteButton.Text = deleteText;
            deleteButton.AutoSize = true;
            deleteButton.Location = new Point(80, 46);
            deleteButton.Tag = this;
            deleteButton.Click += delete;

            Controls.AddRange(new Control[] { picture, account, connection, deleteButton });
        }

        /// <summary>
        /// The buddy profile shown
        /// </summary>
        public BuddyProfile Profile { get; set; }
    }
}
