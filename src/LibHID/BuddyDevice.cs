using System;

namespace com.talnelin.MotorBuddy.LibHID
{
    // SKELETON
    public class BuddyDevice
    {
        public static BuddyDevice GetBuddy(string devicePath) { return new BuddyDevice(); }
    }
}
