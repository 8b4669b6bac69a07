using System.Drawing;
using System.Windows.Forms;

namespace com.talnelin.MotorBuddy.Gui.Wizard
{
    /// <summary>
    /// The band at the top of a page: a title in bold, a description below it and an image on the right
    /// </summary>
    public class Header : Panel
    {
        private Image m_image;
        private string m_title;
        private string m_description;

        /// <summary>
        /// Constructor
        /// </summary>
        public Header()
        {
            ResizeRedraw = true;
        }

        /// <summary>
        /// The image on the right
        /// </summary>
        public Image Image
        {
            get { return m_image; }
            set { m_image = value; Invalidate(); }
        }

        /// <summary>
        /// The title, in bold
        /// </summary>
        public string Title
        {
            get { return m_title; }
            set { m_title = value; Invalidate(); }
        }

        /// <summary>
        /// The description below the title
        /// </summary>
        public string Description
        {
            get { return m_description; }
            set { m_description = value; Invalidate(); }
        }

        /// <summary>
        /// Draws the title, the description, the image and a line along the bottom
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_image != null)
            {
                e.Graphics.DrawImage(m_image, Width - m_image.Width, 0, m_image.Width, m_image.Height);
            }
            using (Font font = new Font(Font, FontStyle.Bold))
            {
                e.Graphics.DrawString(m_title, font, Brushes.Black, 8, 8);
            }
            e.Graphics.DrawString(m_description, Font, Brushes.Black, 16, 26);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height - 1, Width, Height - 1);
        }
    }
}
