using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using com.talnelin.MotorBuddy.Model;

namespace com.talnelin.MotorBuddy.BuddyManager
{
    // SKELETON
    public class OutlookBar : Panel
    {
        public void Initialize() { }
        public void AddBand(string caption, Control content) { }
        public void ReplaceBand(string caption, Control content) { }
    }

    public class IconDisplayPanel : Panel
    {
        public void AddIcon(BuddyProfile profile, Bitmap image, EventHandler open, string status, EventHandler delete, string deleteText) { }
    }

    public class PanelIcon : Panel
    {
        public BuddyProfile Profile { get; set; }
    }

    public class FormAbout : Form { }

    public class FormIncomingMessage : Form
    {
        public FormIncomingMessage(BuddyProfile profile, FormBuddyProfile formProfile) { }
    }

    public class ComposerGroupBox : Panel
    {
        public ComposerGroupBox(List<MotionAttributeGroup> groups, int height, int width, FormComposer composer, BuddyModelDef modelDef) { }
        public void DrawSequence(MotionSequence sequence) { }
    }
}
