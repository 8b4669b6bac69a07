using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using com.talnelin.MotorBuddy.Model;

namespace com.talnelin.MotorBuddy.BuddyManager
{
    // SKELETON
    public class IconDisplayPanel : Panel
    {
        public void AddIcon(BuddyProfile profile, Bitmap image, EventHandler open, string status, EventHandler delete, string deleteText) { }
    }

    public class PanelIcon : Panel
    {
        public BuddyProfile Profile { get; set; }
    }
}
