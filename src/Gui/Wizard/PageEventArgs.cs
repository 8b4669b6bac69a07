using System;

namespace com.talnelin.MotorBuddy.Gui.Wizard
{
    /// <summary>
    /// Handles a page's CloseFromNext or CloseFromBack
    /// </summary>
    public delegate void PageEventHandler(object sender, PageEventArgs e);

    /// <summary>
    /// Data of a page's CloseFromNext or CloseFromBack
    /// </summary>
    public class PageEventArgs : EventArgs
    {
        /// <summary>
        /// The page to show next; null goes to the next or previous page in order
        /// </summary>
        public WizardPage Page { get; set; }
    }
}
