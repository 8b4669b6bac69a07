using System;
using System.Drawing;
using System.Windows.Forms;

namespace com.talnelin.MotorBuddy.BuddyManager
{
    /// <summary>
    /// The main window's bar: a band is a caption header above its content
    /// </summary>
    public class OutlookBar : Panel
    {
        private Button m_caption;
        private Control m_content;

        /// <summary>
        /// Makes the bar empty, ready for its band
        /// </summary>
        public void Initialize()
        {
            Controls.Clear();
            m_caption = new Button();
            m_caption.Dock = DockStyle.Top;
            m_caption.Height = 24;
            m_caption.FlatStyle = FlatStyle.Flat;
            m_caption.TextAlign = ContentAlignment.MiddleLeft;
            m_caption.TabStop = false;
        }

        /// <summary>
        /// Adds the band: its caption header above its content
        /// </summary>
        /// <param name="caption">The text of the header</param>
        /// <param name="content">The control shown under the header</param>
        public void AddBand(string caption, Control content)
        {
            Controls.Add(m_caption);
            ReplaceBand(caption, content);
        }

        /// <summary>
        /// Replaces the caption and the content of the shown band
        /// </summary>
        /// <param name="caption">The new text of the header</param>
        /// <param name="content">The new control shown under the header</param>
        public void ReplaceBand(string caption, Control content)
        {
            m_caption.Text = caption;
            if (m_content != null)
            {
                Controls.Remove(m_content);
                m_content.Dispose();
            }
            m_content = content;
            m_content.Dock = DockStyle.Fill;
            Controls.Add(m_content);
            m_content.BringToFront();
        }
    }
}
