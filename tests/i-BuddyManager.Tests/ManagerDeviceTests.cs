using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using com.talnelin.MotorBuddy.BuddyManager;
using com.talnelin.MotorBuddy.Model;
using com.talnelin.MotorBuddy.Utility;

namespace com.talnelin.MotorBuddy.Tests
{
    /// <summary>
    /// The buddy as the main window drives it, through the HID stand-in
    /// </summary>
    public class ManagerDeviceTests
    {
        private static readonly string[] WARM_UP_THEN_OFFLINE =
        {
            "head=red heart=off wings=up body=left",
            "head=green heart=off wings=down body=left",
            "head=green heart=off wings=down body=right",
            "head=blue heart=off wings=up body=right",
            "head=blue heart=off wings=up body=-",
            "head=white heart=off wings=down body=-",
            "head=off heart=off wings=- body=-",
            "head=blue heart=off wings=down body=-",
            "head=off heart=off wings=- body=-"
        };

        private static FormBuddyManager StartWithPluggedBuddy()
        {
            TestEnvironment.SaveProfile(TestEnvironment.Reset(), "alice@example.com");
            TestEnvironment.Plug(TestEnvironment.BUDDY, TestEnvironment.MOUSE);
            return TestEnvironment.StartManager();
        }

        private static string IconStatus(FormBuddyManager manager)
        {
            return TestEnvironment.Icons(manager).Single().Controls.Cast<Control>().Single(c => c.Text.Contains("onnected")).Text;
        }

        [Fact]
        public void PluggedBuddyWarmsUpAndUnpluggedShowsNotConnected()
        {
            FormBuddyManager manager = StartWithPluggedBuddy();
            try
            {
                Assert.Equal(WARM_UP_THEN_OFFLINE, TestEnvironment.Reports());
                Assert.Equal("1 i-Buddy is connected", TestEnvironment.Field<Label>(manager, "lblConnBuddy").Text);
                Assert.Equal("Connected", IconStatus(manager));

                using (MessageBoxAnswerer boxes = TestEnvironment.AnswerMessageBoxes("OK"))
                {
                    TestEnvironment.Call(manager, "toolmenudetectdeviceToolStripMenuItem_Click", null, System.EventArgs.Empty);
                    Assert.Equal("No new i-Buddy was found.", boxes.Messages.Single());
                    Assert.All(TestEnvironment.Reports(), line => Assert.Equal("head=off heart=off wings=- body=-", line));

                    TestEnvironment.Plug(TestEnvironment.MOUSE);
                    TestEnvironment.Call(manager, "toolmenudetectdeviceToolStripMenuItem_Click", null, System.EventArgs.Empty);
                }
                Assert.Equal("Not connected", IconStatus(manager));
                Assert.Equal("No i-Buddy is connected", TestEnvironment.Field<Label>(manager, "lblConnBuddy").Text);

                // a device change whose detection fails (the same path listed twice) leaves later ones heard
                Message change = Message.Create(manager.Handle, LibHID.DeviceManagementApiDeclarations.WM_DEVICECHANGE, (System.IntPtr)0x8000, System.IntPtr.Zero);
                TestEnvironment.Plug(TestEnvironment.BUDDY, TestEnvironment.BUDDY);
                TestEnvironment.Call(manager, "WndProc", change);
                TestEnvironment.Plug(TestEnvironment.BUDDY);
                TestEnvironment.Call(manager, "WndProc", change);
                Assert.Equal("1 i-Buddy is connected", TestEnvironment.Field<Label>(manager, "lblConnBuddy").Text);
            }
            finally
            {
                TestEnvironment.StopManager(manager);
            }
        }

        [Fact]
        public void DisableStopsTheMotionAndSwapsTheTrayIcon()
        {
            FormBuddyManager manager = StartWithPluggedBuddy();
            try
            {
                TestEnvironment.Reports();
                ToolStripMenuItem trayItem = TestEnvironment.Field<ToolStripMenuItem>(manager, "disableToolStripMenuItem");
                NotifyIcon tray = TestEnvironment.Field<NotifyIcon>(manager, "notifyIcon");
                TestEnvironment.RunMsnServer("MSG", "alice@example.com", "Hello :)");
                TestEnvironment.Call(manager, "toolmenudisableToolStripMenuItem_Click", trayItem, System.EventArgs.Empty);
                Assert.Equal("head=off heart=off wings=- body=-", TestEnvironment.Reports().Last());
                Assert.True(TestEnvironment.Field<ToolStripMenuItem>(manager, "toolmenudisableToolStripMenuItem").Checked);
                Assert.Equal(Center("disable"), tray.Icon.ToBitmap().GetPixel(16, 16));

                TestEnvironment.RunMsnServer("MSG", "alice@example.com", "Hello :)");
                Assert.Empty(TestEnvironment.Reports());

                TestEnvironment.Call(manager, "toolmenudisableToolStripMenuItem_Click", trayItem, System.EventArgs.Empty);
                Assert.Equal(Center("online_icon"), tray.Icon.ToBitmap().GetPixel(16, 16));
                Assert.Equal(WARM_UP_THEN_OFFLINE.Skip(7), TestEnvironment.Reports());
            }
            finally
            {
                TestEnvironment.StopManager(manager);
            }
        }

        private static Color Center(string icon)
        {
            return ((Icon)ResourceUtility.RM.GetObject(icon)).ToBitmap().GetPixel(16, 16);
        }

        [Fact]
        public void OpenProfilePausesTheBuddyButTestsPlay()
        {
            FormBuddyManager manager = StartWithPluggedBuddy();
            try
            {
                TestEnvironment.Reports();
                PictureBox picture = TestEnvironment.Icons(manager).Single().Controls.OfType<PictureBox>().Single();
                using (TestEnvironment.WhenShown<FormBuddyProfile>(dialog =>
                {
                    TestEnvironment.RunMsnServer("MSG", "alice@example.com", "Hello :)");
                    Assert.Equal(new[] { "head=off heart=off wings=- body=-" }, TestEnvironment.Reports());
                    TestEnvironment.Field<Button>(dialog, "btn_general_test").PerformClick();
                    Assert.Equal(new[] { "head=green heart=off wings=up body=-", "head=green heart=off wings=down body=-", "head=off heart=off wings=- body=-" },
                        TestEnvironment.Reports());
                    TestEnvironment.Field<Button>(dialog, "btnGeneral_Cancel").PerformClick();
                }))
                {
                    manager.PanelEvent(picture, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                }
                Assert.Equal(WARM_UP_THEN_OFFLINE.Skip(7), TestEnvironment.Reports().Skip(1));
            }
            finally
            {
                TestEnvironment.StopManager(manager);
            }
        }

        [Fact]
        public void DeletingTheProfileClosesItsBuddy()
        {
            FormBuddyManager manager = StartWithPluggedBuddy();
            try
            {
                TestEnvironment.Reports();
                Button delete = TestEnvironment.Icons(manager).Single().Controls.OfType<Button>().Single();
                using (TestEnvironment.AnswerMessageBoxes("Yes"))
                {
                    manager.IconDeleteEvent(delete, System.EventArgs.Empty);
                }
                Assert.Equal(new[] { "head=off heart=off wings=- body=-" }, TestEnvironment.Reports());
                Assert.Equal("No i-Buddy is connected", TestEnvironment.Field<Label>(manager, "lblConnBuddy").Text);
                TestEnvironment.RunMsnServer("MSG", "alice@example.com", "Hello :)");
                Assert.Empty(TestEnvironment.Reports());
            }
            finally
            {
                TestEnvironment.StopManager(manager);
            }
        }
    }
}
