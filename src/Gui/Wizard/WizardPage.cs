using System.Windows.Forms;

namespace com.talnelin.MotorBuddy.Gui.Wizard
{
    /// <summary>
    /// A page of a Wizard
    /// </summary>
    public class WizardPage : Panel
    {
        /// <summary>
        /// True if Next on this page reads Finish and closes the dialog, as on the last page
        /// </summary>
        public bool IsFinishPage { get; set; }

        /// <summary>
        /// Raised by Next while this page is shown
        /// </summary>
        public event PageEventHandler CloseFromNext;

        /// <summary>
        /// Raised by Back while this page is shown
        /// </summary>
        public event PageEventHandler CloseFromBack;

        internal void RaiseCloseFromNext(PageEventArgs e)
        {
            CloseFromNext?.Invoke(this, e);
        }

        internal void RaiseCloseFromBack(PageEventArgs e)
        {
            CloseFromBack?.Invoke(this, e);
        }
    }
}
