using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using com.talnelin.MotorBuddy.BuddyManager;
using com.talnelin.MotorBuddy.Model;

namespace com.talnelin.MotorBuddy.Tests
{
    /// <summary>
    /// MSN messages and statuses, sniffed from the MSN stand-in, as the main window plays them on the buddy
    /// </summary>
    public class ManagerMessageTests
    {
        private const string HAPPY = "head=yellow heart=off wings=up body=-";
        private const string FLASH = "head=white heart=on wings=- body=-";
        private const string BUSY = "head=red heart=off wings=- body=-";

        private static FormBuddyManager StartWithPluggedBuddy(out BuddyProfile profile, bool isFirstStart = true)
        {
            BuddySettings settings = TestEnvironment.Reset();
            TestEnvironment.SaveProfile(settings, "alice@example.com");
            TestEnvironment.Plug(TestEnvironment.BUDDY);
            FormBuddyManager manager = TestEnvironment.StartManager(isFirstStart);
            profile = settings.BuddyProfiles.Single();
            TestEnvironment.Reports();
            return manager;
        }

        [Fact]
        public void MessagesPlayTheirMotionForTheProfilesAccount()
        {
            BuddyProfile profile;
            FormBuddyManager manager = StartWithPluggedBuddy(out profile);
            try
            {
                TestEnvironment.RunMsnServer("MSG", "alice@example.com", "Hello :) there");
                Assert.Equal(HAPPY, TestEnvironment.Reports().First());
                TestEnvironment.RunMsnServer("MSG", "alice@example.com", "Hello there");
                Assert.Equal(FLASH, TestEnvironment.Reports().First());

                TestEnvironment.RunMsnServer("MSG", "bob@example.com", "Hello :)");
                Assert.Empty(TestEnvironment.Reports());
                profile.IsAllMessageAlertEnabled = true;
                TestEnvironment.RunMsnServer("MSG", "bob@example.com", "Hello :)");
                Assert.Equal(HAPPY, TestEnvironment.Reports().First());

                profile.IsMessageAlertEnabled = true;
                TestEnvironment.RunMsnServer("MSG", "alice@example.com", "Hello :)");
                Assert.Empty(TestEnvironment.Reports());
            }
            finally
            {
                TestEnvironment.StopManager(manager);
            }
        }

        [Fact]
        public void StatusChangesPlayTheirMotionAndTheLastIsResumed()
        {
            BuddyProfile profile;
            FormBuddyManager manager = StartWithPluggedBuddy(out profile);
            try
            {
                TestEnvironment.RunMsnServer("NLN", "BSY", "alice@example.com", "Alice");
                Assert.Equal(new[] { BUSY, "head=off heart=off wings=- body=-" }, TestEnvironment.Reports());

                object disable = TestEnvironment.Field<object>(manager, "disableToolStripMenuItem");
                TestEnvironment.Call(manager, "toolmenudisableToolStripMenuItem_Click", disable, System.EventArgs.Empty);
                TestEnvironment.Call(manager, "toolmenudisableToolStripMenuItem_Click", disable, System.EventArgs.Empty);
                Assert.Equal(BUSY, TestEnvironment.Reports()[1]);

                profile.IsStatusAlertEnabled = true;
                TestEnvironment.RunMsnServer("NLN", "AWY", "alice@example.com", "Alice");
                Assert.Empty(TestEnvironment.Reports());
            }
            finally
            {
                TestEnvironment.StopManager(manager);
            }
        }

        [Fact]
        public void OpeningAHiddenStartFromTheTrayPlaysEachMessageOnce()
        {
            BuddyProfile profile;
            FormBuddyManager manager = StartWithPluggedBuddy(out profile, false);
            try
            {
                TestEnvironment.RunMsnServer("MSG", "alice@example.com", "Hello :)");
                List<string> once = TestEnvironment.Reports();
                Assert.Equal(HAPPY, once.First());
                TestEnvironment.Call(manager, "toolStripMenuOpen_Click", null, System.EventArgs.Empty);
                Application.DoEvents();
                TestEnvironment.RunMsnServer("MSG", "alice@example.com", "Hello :)");
                Assert.Equal(once, TestEnvironment.Reports());
            }
            finally
            {
                TestEnvironment.StopManager(manager);
            }
        }

        [Fact]
        public void ClosingTheWindowStopsTheMonitor()
        {
            BuddyProfile profile;
            FormBuddyManager manager = StartWithPluggedBuddy(out profile);
            TestEnvironment.Call(manager, "FormBuddyManager_FormClosing", null, null);
            TestEnvironment.RunMsnServer("MSG", "alice@example.com", "Hello :)");
            Assert.Empty(TestEnvironment.Reports());
            TestEnvironment.StopManager(manager);
        }
    }
}
