using System;
using System.Collections.Generic;
using com.talnelin.MotorBuddy.LibHID;

namespace com.talnelin.MotorBuddy.Model
{
    // SKELETON
    public class DeviceController
    {
        public DeviceController(BuddyDevice device, BuddyProfile profile) { BUDDY_PROFILE = profile; }
        public static List<string> DetectDevice() { return new List<string>(); }
        public BuddyProfile BUDDY_PROFILE { get; set; }
        public string GetDeviceId() { throw new NotImplementedException(); }
        public void ExecSequence(MotionSequence sequence) { }
        public void ExecTestSequence(MotionSequence sequence) { }
        public void PauseDevice() { }
        public void UnPauseDevice() { }
        public void ResetDevice() { }
        public void CloseDevice() { }
        public void DisableDevice() { }
        public void EnableDevice() { }
    }
}
