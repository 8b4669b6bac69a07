using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using com.talnelin.MotorBuddy.Model;

namespace com.talnelin.MotorBuddy.BuddyManager
{
    /// <summary>
    /// The composer's time line: one row per attribute group, the events of the
    /// sequence drawn as blocks from 0 to 10,000 ms; a click on a block selects its event
    /// </summary>
    public class ComposerGroupBox : Panel
    {
        private const int MAX_TIME = 10000;
        private const int TICK_TIME = 1000;
        private const int LABEL_WIDTH = 90;
        private const int HEADER_HEIGHT = 24;
        private const int MARGIN = 24;

        private List<MotionAttributeGroup> m_groups;
        private FormComposer m_composer;
        private BuddyModelDef m_modelDef;
        private MotionSequence m_sequence = new MotionSequence();

        /// <summary>
        /// Creates the time line with the given size, filling its parent
        /// </summary>
        /// <param name="groups">The attribute groups, one row each</param>
        /// <param name="height">The height of its place in the composer</param>
        /// <param name="width">The width of its place in the composer</param>
        /// <param name="composer">The composer told about a clicked event</param>
        /// <param name="modelDef">The model whose attributes the events name</param>
        public ComposerGroupBox(List<MotionAttributeGroup> groups, int height, int width, FormComposer composer, BuddyModelDef modelDef)
        {
            m_groups = groups;
            m_composer = composer;
            m_modelDef = modelDef;
            Size = new Size(width, height);
            Dock = DockStyle.Fill;
            BackColor = Color.White;
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        /// <summary>
        /// Remembers the sequence and draws it
        /// </summary>
        /// <param name="sequence">The sequence being composed</param>
        public void DrawSequence(MotionSequence sequence)
        {
            m_sequence = sequence;
            Invalidate();
        }

        private float TimeToX(int time)
        {
            return LABEL_WIDTH + (float)time * (Width - LABEL_WIDTH - MARGIN) / MAX_TIME;
        }

        private float RowHeight
        {
            get { return (float)(Height - HEADER_HEIGHT - MARGIN) / m_groups.Count; }
        }

        private MotionAttributeGroup GetGroup(MotionEvent me)
        {
            return m_modelDef.GetMotionAttribute(me.AttributeIdList[0]).ParentAttributeGroup;
        }

        private RectangleF GetEventBounds(MotionEvent me)
        {
            float x = TimeToX(me.StartTime);
            float y = HEADER_HEIGHT + m_groups.IndexOf(GetGroup(me)) * RowHeight;
            return new RectangleF(x, y + 4, TimeToX(me.EndTime) - x, RowHeight - 8);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            float bottom = HEADER_HEIGHT + m_groups.Count * RowHeight;

            for (int time = 0; time <= MAX_TIME; time += TICK_TIME)
            {
                float x = TimeToX(time);
                g.DrawLine(Pens.LightGray, x, HEADER_HEIGHT, x, bottom);
                string tick = time.ToString();
                SizeF size = g.MeasureString(tick, Font);
                g.DrawString(tick, Font, Brushes.Black, x - size.Width / 2, 4);
            }

            for (int i = 0; i <= m_groups.Count; i++)
            {
                float y = HEADER_HEIGHT + i * RowHeight;
                g.DrawLine(Pens.Gray, 0, y, TimeToX(MAX_TIME), y);
                if (i < m_groups.Count)
                {
                    g.DrawString(m_groups[i].Name, Font, Brushes.Black, 4, y + (RowHeight - Font.Height) / 2);
                }
            }

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            foreach (MotionTrack mt in m_sequence.TrackList)
            {
                foreach (MotionEvent me in mt.EventList)
                {
                    RectangleF bounds = GetEventBounds(me);
                    List<string> names = me.AttributeIdList.ConvertAll(id => m_modelDef.GetMotionAttribute(id).Name);
                    g.FillRectangle(Brushes.LightSteelBlue, bounds);
                    g.DrawRectangle(Pens.SteelBlue, bounds.X, bounds.Y, bounds.Width, bounds.Height);
                    g.DrawString(String.Join(", ", names), Font, Brushes.Black, bounds, format);
                }
            }
            format.Dispose();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            foreach (MotionTrack mt in m_sequence.TrackList)
            {
                foreach (MotionEvent me in mt.EventList)
                {
                    if (GetEventBounds(me).Contains(e.Location))
                    {
                        m_composer.UpdateEventGroupBox(GetGroup(me).Id, me.AttributeIdList.ToArray(), me.StartTime, me.EndTime);
                        m_composer.frmComposer_buttonRemove.Enabled = true;
                        return;
                    }
                }
            }
        }
    }
}
