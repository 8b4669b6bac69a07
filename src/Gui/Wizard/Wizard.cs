using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace com.talnelin.MotorBuddy.Gui.Wizard
{
    // SKELETON
    public class Wizard : UserControl
    {
        public List<WizardPage> Pages { get; } = new List<WizardPage>();
        public event CancelEventHandler CloseFromCancel;
    }

    public delegate void PageEventHandler(object sender, PageEventArgs e);

    public class PageEventArgs : EventArgs
    {
        public WizardPage Page { get; set; }
    }

    public class WizardPage : Panel
    {
        public bool IsFinishPage { get; set; }
        public event PageEventHandler CloseFromNext;
        public event PageEventHandler CloseFromBack;
    }

    public class InfoPage : Panel
    {
        public Image Image { get; set; }
        public string PageTitle { get; set; }
        public string PageText { get; set; }
    }

    public class Header : Panel
    {
        public Image Image { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
    }
}
