using System.Drawing;
using System.Windows.Forms;

namespace com.talnelin.MotorBuddy.Gui.Wizard
{
    /// <summary>
    /// A page that shows an image on the left and a title and a text on the right
    /// </summary>
    public class InfoPage : Panel
    {
        private Image m_image;
        private string m_pageTitle;
        private string m_pageText;

        /// <summary>
        /// Constructor
        /// </summary>
        public InfoPage()
        {
            ResizeRedraw = true;
        }

        /// <summary>
        /// The image on the left
        /// </summary>
        public Image Image
        {
            get { return m_image; }
            set { m_image = value; Invalidate(); }
        }

        /// <summary>
        /// The title, in bold
        /// </summary>
        public string PageTitle
        {
            get { return m_pageTitle; }
            set { m_pageTitle = value; Invalidate(); }
        }

        /// <summary>
        /// The text below the title
        /// </summary>
        public string PageText
        {
            get { return m_pageText; }
            set { m_pageText = value; Invalidate(); }
        }

        /// <summary>
        /// Draws the image, the title and the text
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int left = 16;
            if (m_image != null)
            {
                e.Graphics.DrawImage(m_image, 0, 0, m_image.Width, m_image.Height);
                left += m_image.Width;
            }
            int width = Width - left - 16;
            using (Font font = new Font(Font.FontFamily, Font.Size * 1.5f, FontStyle.Bold))
            {
                float top = 16 + e.Graphics.MeasureString(m_pageTitle, font, width).Height + 16;
                e.Graphics.DrawString(m_pageTitle, font, Brushes.Black, new RectangleF(left, 16, width, top));
                e.Graphics.DrawString(m_pageText, Font, Brushes.Black, new RectangleF(left, top, width, Height - top));
            }
        }
    }
}
