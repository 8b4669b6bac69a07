using System;

namespace com.talnelin.MotorBuddy.LibHID
{
    // SKELETON
    public class DeviceManagementApiDeclarations
    {
        public const int WM_DEVICECHANGE = 0x0219;
        public static readonly Guid GUID_USB_RAW_DEVICE = new Guid("a5dcbf10-6530-11d2-901f-00c04fb951ed");
    }

    public class DeviceManagement
    {
        public bool RegisterForDeviceNotifications(string devicePathName, IntPtr formHandle, Guid classGuid, IntPtr deviceNotificationHandle) { return false; }
    }

    public class Win32API
    {
        public const int WM_DEVICECHANGE = 0x0219;
    }
}
