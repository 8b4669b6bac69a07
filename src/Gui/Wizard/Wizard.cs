using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.talnelin.MotorBuddy.Utility;

namespace com.talnelin.MotorBuddy.Gui.Wizard
{
    /// <summary>
    /// Shows its pages one at a time above a bar of Back, Next and Cancel buttons, and closes its dialog
    /// with OK after the last page or with Cancel
    /// </summary>
    public class Wizard : UserControl
    {
        private Button m_buttonBack = new Button();
        private Button m_buttonNext = new Button();
        private Button m_buttonCancel = new Button();
        private WizardPage m_page;

        /// <summary>
        /// The pages in the order Next goes through them; the first one is shown at start
        /// </summary>
        public List<WizardPage> Pages { get; } = new List<WizardPage>();

        /// <summary>
        /// Raised by the Cancel button; a handler that sets Cancel keeps the dialog open
        /// </summary>
        public event CancelEventHandler CloseFromCancel;

        /// <summary>
        /// Constructor, puts the buttons along the bottom, below the pages
        /// </summary>
        public Wizard()
        {
            Size = new Size(416, 342);
            Padding = new Padding(0, 0, 0, 48);
            AddButton(m_buttonBack, 171, m_buttonBack_Click);
            AddButton(m_buttonNext, 246, m_buttonNext_Click);
            AddButton(m_buttonCancel, 329, m_buttonCancel_Click);
            m_buttonBack.Text = ResourceUtility.RM.GetString("button_back");
            m_buttonCancel.Text = ResourceUtility.RM.GetString("button_cancel");
        }

        private void AddButton(Button button, int left, EventHandler click)
        {
            button.SetBounds(left, 306, 75, 23);
            button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button.Click += click;
            Controls.Add(button);
        }

        private bool IsLastPage
        {
            get { return m_page.IsFinishPage || m_page == Pages[Pages.Count - 1]; }
        }

        private void ShowPage(WizardPage page)
        {
            m_page = page;
            foreach (WizardPage other in Pages)
            {
                other.Visible = other == page;
            }
            m_buttonBack.Enabled = Pages.IndexOf(page) > 0;
            m_buttonNext.Text = ResourceUtility.RM.GetString(IsLastPage ? "button_finish" : "button_next");
        }

        /// <summary>
        /// Shows the first page
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ShowPage(Pages[0]);
        }

        /// <summary>
        /// Draws the line above the buttons
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height - 48, Width, Height - 48);
        }

        private void m_buttonBack_Click(object sender, EventArgs e)
        {
            PageEventArgs args = new PageEventArgs();
            m_page.RaiseCloseFromBack(args);
            ShowPage(args.Page ?? Pages[Pages.IndexOf(m_page) - 1]);
        }

        private void m_buttonNext_Click(object sender, EventArgs e)
        {
            bool last = IsLastPage;
            PageEventArgs args = new PageEventArgs();
            m_page.RaiseCloseFromNext(args);
            if (args.Page == null && last)
            {
                // Set after the handlers: a handler's own Close() has made the result Cancel
                FindForm().DialogResult = DialogResult.OK;
            }
            else
            {
                ShowPage(args.Page ?? Pages[Pages.IndexOf(m_page) + 1]);
            }
        }

        private void m_buttonCancel_Click(object sender, EventArgs e)
        {
            CancelEventArgs args = new CancelEventArgs();
            CloseFromCancel?.Invoke(this, args);
            if (!args.Cancel)
            {
                FindForm().DialogResult = DialogResult.Cancel;
            }
        }
    }
}
