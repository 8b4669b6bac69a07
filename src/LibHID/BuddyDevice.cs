using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace com.talnelin.MotorBuddy.LibHID
{
    /// <summary>
    /// An i-Buddy on a HID device path, driven by its output report
    /// </summary>
    public class BuddyDevice
    {
        /// <summary>
        /// The command byte that switches everything off (the bits are active low)
        /// </summary>
        public const byte ALL_OFF = 0xFF;

        private const uint GENERIC_WRITE = 0x40000000;
        private const uint FILE_SHARE_READ = 0x01;
        private const uint FILE_SHARE_WRITE = 0x02;
        private const uint OPEN_EXISTING = 3;
        private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);

        private static readonly byte[] REPORT_HEADER = { 0x00, 0x55, 0x53, 0x42, 0x43, 0x00, 0x40, 0x02 };

        private static Guid s_hidGuid;

        private string m_devicePath;

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern IntPtr CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode, IntPtr lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr hObject);

        [DllImport("hid.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U1)]
        private static extern bool HidD_SetOutputReport(IntPtr HidDeviceObject, byte[] lpReportBuffer, int ReportBufferLength);

        [DllImport("hid.dll")]
        private static extern void HidD_GetHidGuid(out Guid HidGuid);

        /// <summary>
        /// Reads the HID device interface class once. This loads hid.dll before any kernel32 call: under Mono
        /// off Windows, kernel32.dll resolves to the symbols already loaded, where the stand-in for hid.dll has CreateFile.
        /// </summary>
        static BuddyDevice()
        {
            HidD_GetHidGuid(out s_hidGuid);
        }

        private BuddyDevice(string devicePath)
        {
            m_devicePath = devicePath;
        }

        /// <summary>
        /// The buddy on a device path
        /// </summary>
        /// <param name="devicePath">The HID device path</param>
        /// <returns>The buddy</returns>
        public static BuddyDevice GetBuddy(string devicePath)
        {
            return new BuddyDevice(devicePath);
        }

        /// <summary>
        /// The paths of the HID devices plugged in
        /// </summary>
        public static List<string> FindHidDevicePaths()
        {
            return new DeviceManagement().FindDevicePaths(s_hidGuid);
        }

        /// <summary>
        /// The HID device path of the buddy
        /// </summary>
        public string DevicePath
        {
            get { return m_devicePath; }
        }

        /// <summary>
        /// Opens the device and sends it a command; nothing happens where the device is gone
        /// </summary>
        /// <param name="command">The command byte: heart 0x80, blue 0x40, green 0x20, red 0x10, wings down 0x08,
        /// wings up 0x04, twist left 0x02, twist right 0x01, each active low</param>
        public void SendCommand(byte command)
        {
            IntPtr handle = CreateFile(m_devicePath, GENERIC_WRITE, FILE_SHARE_READ | FILE_SHARE_WRITE, IntPtr.Zero, OPEN_EXISTING, 0, IntPtr.Zero);
            if (handle == INVALID_HANDLE_VALUE)
            {
                return;
            }
            byte[] report = new byte[REPORT_HEADER.Length + 1];
            REPORT_HEADER.CopyTo(report, 0);
            report[REPORT_HEADER.Length] = command;
            HidD_SetOutputReport(handle, report, report.Length);
            CloseHandle(handle);
        }
    }
}
