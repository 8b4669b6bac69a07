using System.Linq;
using System.Windows.Forms;
using Xunit;
using com.talnelin.MotorBuddy.BuddyManager;
using com.talnelin.MotorBuddy.Model;
using com.talnelin.MotorBuddy.Utility;

namespace com.talnelin.MotorBuddy.Tests
{
    public class MainWindowTests
    {
        private static Control Find(Control parent, string name)
        {
            return parent.Controls.Find(name, true).Single();
        }

        [Fact]
        public void StartsWithNoBuddy()
        {
            TestEnvironment.Reset();
            FormBuddyManager manager = TestEnvironment.StartManager();
            Assert.Equal("No i-Buddy is connected", Find(manager, "lblConnBuddy").Text);
            Assert.Empty(TestEnvironment.Icons(manager));
            TestEnvironment.Call(manager, "notifyIcon_MouseDoubleClick", null, null);
            TestEnvironment.Call(manager, "notifyIcon_MouseDoubleClick", null, null);
            Assert.Single(manager.Controls.OfType<OutlookBar>());
            TestEnvironment.StopManager(manager);
        }

        [Fact]
        public void ShowsOpensAndDeletesASavedProfile()
        {
            TestEnvironment.SaveProfile(TestEnvironment.Reset(), "alice@example.com");
            FormBuddyManager manager = TestEnvironment.StartManager();
            PanelIcon icon = TestEnvironment.Icons(manager).Single();
            Assert.Equal("alice@example.com", icon.Profile.Account);
            Assert.Contains(icon.Controls.Cast<Control>(), c => c.Text == "Not connected");

            FormBuddyProfile opened = null;
            using (TestEnvironment.WhenShown<FormBuddyProfile>(dialog => { opened = dialog; ((Button)Find(dialog, "btnGeneral_Cancel")).PerformClick(); }))
            {
                PictureBox picture = icon.Controls.OfType<PictureBox>().Single();
                manager.PanelEvent(picture, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            }
            Assert.NotNull(opened);

            using (TestEnvironment.AnswerMessageBoxes("No"))
            {
                manager.IconDeleteEvent(icon.Controls.OfType<Button>().Single(), System.EventArgs.Empty);
            }
            Assert.Single(TestEnvironment.Icons(manager));
            using (MessageBoxAnswerer boxes = TestEnvironment.AnswerMessageBoxes("Yes"))
            {
                manager.IconDeleteEvent(TestEnvironment.Icons(manager).Single().Controls.OfType<Button>().Single(), System.EventArgs.Empty);
                Assert.Equal("Do you want to delete this i-Buddy profile?", boxes.Messages.Single());
            }
            Assert.Empty(TestEnvironment.Icons(manager));
            Assert.Empty(TestEnvironment.ReloadSettings().BuddyProfiles);
            TestEnvironment.StopManager(manager);
        }

        [Fact]
        public void LanguageSwitchesEveryTextAndHolds()
        {
            TestEnvironment.Reset();
            FormBuddyManager manager = TestEnvironment.StartManager();
            try
            {
                TestEnvironment.Call(manager, "toolmenuportugueseToolStripMenuItem_Click", null, System.EventArgs.Empty);
                Assert.Equal("Configurações", manager.MainMenuStrip.Items[1].Text);
                Assert.Equal("Nenhum i-Buddy conectado", Find(manager, "lblConnBuddy").Text);
                Assert.Equal("Meus i-Buddies", manager.Controls.OfType<OutlookBar>().Single().Controls.OfType<Button>().Single().Text);

                FormBuddyManager restarted = TestEnvironment.StartManager();
                Assert.Equal("Configurações", restarted.MainMenuStrip.Items[1].Text);
                TestEnvironment.StopManager(restarted);
            }
            finally
            {
                TestEnvironment.Call(manager, "toolmenuenglishToolStripMenuItem_Click", null, System.EventArgs.Empty);
            }
            Assert.Equal("Settings", manager.MainMenuStrip.Items[1].Text);
            Assert.Equal("en-US", RegistryAccess.GetStringRegistryValue("Language", ""));
            TestEnvironment.StopManager(manager);
        }

        [Fact]
        public void AboutOpensAndExitAsksFirst()
        {
            TestEnvironment.Reset();
            FormBuddyManager manager = TestEnvironment.StartManager();
            FormAbout about = null;
            using (TestEnvironment.WhenShown<FormAbout>(dialog => { about = dialog; dialog.Close(); }))
            {
                TestEnvironment.Call(manager, "toolmenuaboutToolStripMenuItem_Click", null, System.EventArgs.Empty);
            }
            Assert.NotNull(about);

            using (MessageBoxAnswerer boxes = TestEnvironment.AnswerMessageBoxes("No"))
            {
                TestEnvironment.Call(manager, "toolStripMenuExit_Click", null, System.EventArgs.Empty);
                Assert.Equal("Do you want to quit the i-Buddy Manager?", boxes.Messages.Single());
            }
            Assert.True(manager.Visible);
            TestEnvironment.StopManager(manager);
        }
    }
}
