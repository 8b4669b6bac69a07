using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace com.talnelin.MotorBuddy.LibHID
{
    /// <summary>
    /// The setupapi and user32 declarations for finding devices and hearing of their arrival and removal
    /// </summary>
    public class DeviceManagementApiDeclarations
    {
        public const int WM_DEVICECHANGE = 0x0219;
        public const int DBT_DEVTYP_DEVICEINTERFACE = 5;
        public const int DEVICE_NOTIFY_WINDOW_HANDLE = 0;
        public const int DIGCF_PRESENT = 0x02;
        public const int DIGCF_DEVICEINTERFACE = 0x10;

        /// <summary>
        /// The device interface class of USB devices
        /// </summary>
        public static readonly Guid GUID_USB_RAW_DEVICE = new Guid("a5dcbf10-6530-11d2-901f-00c04fb951ed");

        [StructLayout(LayoutKind.Sequential)]
        public struct SP_DEVICE_INTERFACE_DATA
        {
            public int cbSize;
            public Guid InterfaceClassGuid;
            public int Flags;
            public IntPtr Reserved;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct DEV_BROADCAST_DEVICEINTERFACE
        {
            public int dbcc_size;
            public int dbcc_devicetype;
            public int dbcc_reserved;
            public Guid dbcc_classguid;
            public short dbcc_name;
        }

        [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr SetupDiGetClassDevs(ref Guid ClassGuid, IntPtr Enumerator, IntPtr hwndParent, int Flags);

        [DllImport("setupapi.dll", SetLastError = true)]
        public static extern bool SetupDiEnumDeviceInterfaces(IntPtr DeviceInfoSet, IntPtr DeviceInfoData, ref Guid InterfaceClassGuid, int MemberIndex, ref SP_DEVICE_INTERFACE_DATA DeviceInterfaceData);

        [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool SetupDiGetDeviceInterfaceDetail(IntPtr DeviceInfoSet, ref SP_DEVICE_INTERFACE_DATA DeviceInterfaceData, IntPtr DeviceInterfaceDetailData, int DeviceInterfaceDetailDataSize, ref int RequiredSize, IntPtr DeviceInfoData);

        [DllImport("setupapi.dll", SetLastError = true)]
        public static extern bool SetupDiDestroyDeviceInfoList(IntPtr DeviceInfoSet);

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr RegisterDeviceNotification(IntPtr hRecipient, IntPtr NotificationFilter, int Flags);
    }

    /// <summary>
    /// Finds devices and registers a window for device change messages
    /// </summary>
    public class DeviceManagement
    {
        /// <summary>
        /// Asks Windows to send WM_DEVICECHANGE to the window when a device of the class comes or goes
        /// </summary>
        /// <param name="devicePathName">Unused: the notification is for the whole class</param>
        /// <param name="formHandle">The window that receives the messages</param>
        /// <param name="classGuid">The device interface class</param>
        /// <param name="deviceNotificationHandle">Unused</param>
        /// <returns>False where the registration fails or user32 cannot do it</returns>
        public bool RegisterForDeviceNotifications(string devicePathName, IntPtr formHandle, Guid classGuid, IntPtr deviceNotificationHandle)
        {
            DeviceManagementApiDeclarations.DEV_BROADCAST_DEVICEINTERFACE filter = new DeviceManagementApiDeclarations.DEV_BROADCAST_DEVICEINTERFACE();
            filter.dbcc_size = Marshal.SizeOf(filter);
            filter.dbcc_devicetype = DeviceManagementApiDeclarations.DBT_DEVTYP_DEVICEINTERFACE;
            filter.dbcc_classguid = classGuid;
            IntPtr buffer = Marshal.AllocHGlobal(filter.dbcc_size);
            try
            {
                Marshal.StructureToPtr(filter, buffer, false);
                return DeviceManagementApiDeclarations.RegisterDeviceNotification(formHandle, buffer, DeviceManagementApiDeclarations.DEVICE_NOTIFY_WINDOW_HANDLE) != IntPtr.Zero;
            }
            catch (TypeLoadException)
            {
                // user32.dll or its RegisterDeviceNotification missing, as under Mono off Windows
                return false;
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        /// <summary>
        /// The paths of the present devices of a device interface class
        /// </summary>
        /// <param name="classGuid">The device interface class</param>
        /// <returns>The device paths</returns>
        public List<string> FindDevicePaths(Guid classGuid)
        {
            List<string> paths = new List<string>();
            IntPtr deviceInfoSet = DeviceManagementApiDeclarations.SetupDiGetClassDevs(ref classGuid, IntPtr.Zero, IntPtr.Zero,
                DeviceManagementApiDeclarations.DIGCF_PRESENT | DeviceManagementApiDeclarations.DIGCF_DEVICEINTERFACE);
            DeviceManagementApiDeclarations.SP_DEVICE_INTERFACE_DATA interfaceData = new DeviceManagementApiDeclarations.SP_DEVICE_INTERFACE_DATA();
            interfaceData.cbSize = Marshal.SizeOf(interfaceData);
            for (int index = 0; DeviceManagementApiDeclarations.SetupDiEnumDeviceInterfaces(deviceInfoSet, IntPtr.Zero, ref classGuid, index, ref interfaceData); index++)
            {
                int size = 0;
                DeviceManagementApiDeclarations.SetupDiGetDeviceInterfaceDetail(deviceInfoSet, ref interfaceData, IntPtr.Zero, 0, ref size, IntPtr.Zero);
                IntPtr detail = Marshal.AllocHGlobal(size);
                // cbSize of SP_DEVICE_INTERFACE_DETAIL_DATA: its packed size, 8 on 64-bit Windows
                Marshal.WriteInt32(detail, IntPtr.Size == 4 ? 4 + Marshal.SystemDefaultCharSize : 8);
                if (DeviceManagementApiDeclarations.SetupDiGetDeviceInterfaceDetail(deviceInfoSet, ref interfaceData, detail, size, ref size, IntPtr.Zero))
                {
                    paths.Add(Marshal.PtrToStringAuto(new IntPtr(detail.ToInt64() + 4)));
                }
                Marshal.FreeHGlobal(detail);
            }
            DeviceManagementApiDeclarations.SetupDiDestroyDeviceInfoList(deviceInfoSet);
            return paths;
        }
    }

    /// <summary>
    /// Window message numbers
    /// </summary>
    public class Win32API
    {
        public const int WM_DEVICECHANGE = DeviceManagementApiDeclarations.WM_DEVICECHANGE;
    }
}
