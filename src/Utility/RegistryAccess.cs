using Microsoft.Win32;

namespace com.talnelin.MotorBuddy.Utility
{
    /// <summary>
    /// The program's values in the current user's registry
    /// </summary>
    public static class RegistryAccess
    {
        private const string KEY = "Software\\i-Buddy\\BuddyManager";

        public static string GetStringRegistryValue(string name, string defaultValue)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KEY))
            {
                return key == null ? defaultValue : (string)key.GetValue(name, defaultValue);
            }
        }

        public static void SetStringRegistryValue(string name, string value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KEY))
            {
                key.SetValue(name, value);
            }
        }
    }
}
