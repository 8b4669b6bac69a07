using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using com.talnelin.MotorBuddy.Model;

namespace com.talnelin.MotorBuddy.BuddyManager
{
    // SKELETON
    public class FormAbout : Form { }
}
