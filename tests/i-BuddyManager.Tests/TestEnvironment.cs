using System;
using System.IO;
using System.Reflection;
using Xunit;
using com.talnelin.MotorBuddy.Model;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace com.talnelin.MotorBuddy.Tests
{
    /// <summary>
    /// Gives each test a new user folder with a fresh copy of configure.xml, as the program's first start makes it
    /// </summary>
    public static class TestEnvironment
    {
        public static BuddySettings Reset()
        {
            string home = Path.Combine(Path.GetTempPath(), "ibuddy-tests", Guid.NewGuid().ToString());
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            string appdata = Utility.ResourceUtility.GetBuddyProfileStorePath();
            File.Copy(ConfigurationLoader.CONFILE_FILE, appdata + "\\" + ConfigurationLoader.CONFILE_FILE);
            typeof(ConfigurationLoader).GetField("s_settings", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            return ConfigurationLoader.GetBuddySettings();
        }
    }
}
