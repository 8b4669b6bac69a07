using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using com.talnelin.MotorBuddy.Model;

namespace com.talnelin.MotorBuddy.BuddyManager
{
    // SKELETON
    public class ComposerGroupBox : Panel
    {
        public ComposerGroupBox(List<MotionAttributeGroup> groups, int height, int width, FormComposer composer, BuddyModelDef modelDef) { }
        public void DrawSequence(MotionSequence sequence) { }
    }
}
