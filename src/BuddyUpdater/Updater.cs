using System;
using com.talnelin.MotorBuddy.Model;

namespace com.talnelin.MotorBuddy.BuddyUpdater
{
    // SKELETON
    public class Updater
    {
        public BuddyModelDef GetModelDefinition(string vid, string pid, bool online) { return ConfigurationLoader.GetBuddySettings().GetBuddyModelDef(vid, pid); }
        public int CheckForProgramUpdates(bool download) { return -1; }
    }
}
