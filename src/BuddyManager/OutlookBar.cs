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
}
