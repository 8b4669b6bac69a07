using System.Linq;
using System.Windows.Forms;
using Xunit;
using com.talnelin.MotorBuddy.BuddyManager;
using com.talnelin.MotorBuddy.Model;

namespace com.talnelin.MotorBuddy.Tests
{
    /// <summary>
    /// The profile dialog, opened from the main window on a saved profile
    /// </summary>
    public class ProfileDialogTests
    {
        private static void OpenProfile(FormBuddyManager manager, System.Action<FormBuddyProfile> steps)
        {
            PictureBox picture = TestEnvironment.Icons(manager).Single().Controls.OfType<PictureBox>().Single();
            bool shown = false;
            using (TestEnvironment.WhenShown<FormBuddyProfile>(dialog => { shown = true; steps(dialog); }))
            {
                manager.PanelEvent(picture, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            }
            Assert.True(shown);
        }

        private static T Control<T>(FormBuddyProfile dialog, string name)
        {
            return TestEnvironment.Field<T>(dialog, name);
        }

        private static BuddyProfile Saved()
        {
            return TestEnvironment.ReloadSettings().BuddyProfiles.Single();
        }

        [Fact]
        public void StatusMotionIsAppliedRestoredAndPlayed()
        {
            TestEnvironment.SaveProfile(TestEnvironment.Reset(), "alice@example.com");
            TestEnvironment.Plug(TestEnvironment.BUDDY);
            FormBuddyManager manager = TestEnvironment.StartManager();
            try
            {
                OpenProfile(manager, dialog =>
                {
                    Control<TabControl>(dialog, "tabControl1").SelectedIndex = 1;
                    Control<TabControl>(dialog, "tabControl2").SelectedIndex = 1;
                    ComboBox status = Control<ComboBox>(dialog, "tbIncomingStatus_cmbStatus");
                    ListBox motions = Control<ListBox>(dialog, "tbIncomingStatus_listBox");
                    Button apply = Control<Button>(dialog, "btnGeneral_Apply");
                    status.SelectedItem = "Busy";
                    Assert.Equal("Busy", motions.SelectedItem);
                    motions.SelectedItem = "Online";
                    Assert.True(apply.Enabled);
                    apply.PerformClick();
                    Assert.False(apply.Enabled);
                    Assert.Equal(7, Saved().StatusMappings.MappingTable[IMStatus.BUSY]);

                    motions.SelectedItem = "Offline";
                    using (TestEnvironment.AnswerMessageBoxes("Yes"))
                    {
                        TestEnvironment.Call(dialog, "tbIncomingStatus_remove_Click", null, System.EventArgs.Empty);
                        Assert.DoesNotContain("Offline", motions.Items.Cast<string>());
                        Control<Button>(dialog, "tbIncomingStatus_btnRestore").PerformClick();
                    }
                    status.SelectedItem = "Online";
                    status.SelectedItem = "Busy";
                    Assert.Equal("Busy", motions.SelectedItem);
                    motions.Focus();
                    motions.SelectedItem = "Online";
                    status.Focus();
                    status.SelectedItem = "Away";
                    Control<Button>(dialog, "btnGeneral_OK").PerformClick();
                });
                BuddyProfile saved = Saved();
                Assert.Equal(7, saved.StatusMappings.MappingTable[IMStatus.BUSY]);
                Assert.Equal(10, saved.StatusMappings.MappingTable[IMStatus.OFFLINE]);
                Assert.NotNull(saved.GetMotionSequence(10));
                TestEnvironment.Reports();
                TestEnvironment.RunMsnServer("NLN", "BSY", "alice@example.com", "Alice");
                Assert.Equal("head=green heart=on wings=- body=-", TestEnvironment.Reports().First());
            }
            finally
            {
                TestEnvironment.StopManager(manager);
            }
        }

        [Fact]
        public void MessageMotionsAreMappedDeletedAndRestored()
        {
            TestEnvironment.SaveProfile(TestEnvironment.Reset(), "alice@example.com");
            FormBuddyManager manager = TestEnvironment.StartManager();
            OpenProfile(manager, dialog =>
            {
                Control<TabControl>(dialog, "tabControl1").SelectedIndex = 1;
                ComboBox messages = Control<ComboBox>(dialog, "tbIncomingMessage_cmbmsg");
                ListBox motions = Control<ListBox>(dialog, "tbIncomingMessage_listBox");
                messages.SelectedItem = ":)";
                motions.Focus();
                motions.SelectedItem = "Flash";
                messages.Focus();
                messages.SelectedItem = "Default";
                Assert.Equal("Flash", motions.SelectedItem);
                motions.SelectedItem = "Love";
                Control<Button>(dialog, "btnGeneral_Apply").PerformClick();
                Assert.Equal(6, Saved().MessageMappings.MappingTable["[Default]"]);
                Assert.Equal(4, Saved().MessageMappings.MappingTable[":)"]);
                Assert.Equal(3, Saved().MessageMappings.MappingTable.Count);

                messages.SelectedItem = ":)";
                using (TestEnvironment.AnswerMessageBoxes("Yes"))
                {
                    Control<Button>(dialog, "tbIncomingMessage_btnDeleteMsg").PerformClick();
                }
                Assert.DoesNotContain(":)", messages.Items.Cast<string>());
                Control<Button>(dialog, "btnGeneral_Apply").PerformClick();
                Assert.False(Saved().MessageMappings.MappingTable.ContainsKey(":)"));

                using (TestEnvironment.AnswerMessageBoxes("Yes"))
                {
                    Control<Button>(dialog, "tbIncomingMessage_btnRestore").PerformClick();
                }
                Assert.Contains(":)", messages.Items.Cast<string>());
                Control<Button>(dialog, "btnGeneral_Cancel").PerformClick();
            });
            Assert.False(Saved().MessageMappings.MappingTable.ContainsKey(":)"));
            TestEnvironment.StopManager(manager);
        }

        [Fact]
        public void GeneralAndFunctionSaveOnOkAndCancelKeepsTheLastSaved()
        {
            TestEnvironment.SaveProfile(TestEnvironment.Reset(), "alice@example.com");
            FormBuddyManager manager = TestEnvironment.StartManager();
            OpenProfile(manager, dialog =>
            {
                TextBox account = Control<TextBox>(dialog, "tbGeneral_Account");
                account.Text = " ";
                using (MessageBoxAnswerer boxes = TestEnvironment.AnswerMessageBoxes("OK"))
                {
                    Control<Button>(dialog, "btnGeneral_OK").PerformClick();
                    Assert.Equal("Please enter an account ID or check Any Account ID.", boxes.Messages.Single());
                }
                Assert.True(dialog.Visible);
                account.Text = "carol@example.com";
                Control<CheckedListBox>(dialog, "tbAlert_checkboxList").SetItemChecked(1, true);
                Control<CheckedListBox>(dialog, "tbAlert_checkboxList").SetItemChecked(2, true);
                Control<Button>(dialog, "btnGeneral_OK").PerformClick();
            });
            BuddyProfile saved = Saved();
            Assert.Equal(new object[] { "carol@example.com", IMProtocol.MSN, false, true, true },
                new object[] { saved.Account, saved.IMType, saved.IsMessageAlertEnabled, saved.IsStatusAlertEnabled, saved.IsSoundEffectEnabled });

            OpenProfile(manager, dialog =>
            {
                Control<CheckBox>(dialog, "tbGeneral_AllMessageAlert").Checked = true;
                Assert.Equal("", Control<TextBox>(dialog, "tbGeneral_Account").Text);
                Control<Button>(dialog, "btnGeneral_Cancel").PerformClick();
            });
            Assert.Equal("carol@example.com", Saved().Account);
            Assert.Equal("carol@example.com", ConfigurationLoader.GetBuddySettings().BuddyProfiles.Single().Account);
            TestEnvironment.StopManager(manager);
        }

        [Fact]
        public void HelpAsksForThePageOfTheTab()
        {
            TestEnvironment.SaveProfile(TestEnvironment.Reset(), "alice@example.com");
            FormBuddyManager manager = TestEnvironment.StartManager();
            OpenProfile(manager, dialog =>
            {
                Assert.Equal("http://www.i-buddy.com/help/general.html", TestEnvironment.Field<string>(dialog, "m_helphomepage"));
                Control<TabControl>(dialog, "tabControl1").SelectedIndex = 2;
                Assert.Equal("http://www.i-buddy.com/help/function.html", TestEnvironment.Field<string>(dialog, "m_helphomepage"));
                Control<TabControl>(dialog, "tabControl1").SelectedIndex = 1;
                Control<TabControl>(dialog, "tabControl2").SelectedIndex = 1;
                Assert.Equal("http://www.i-buddy.com/help/status.html", TestEnvironment.Field<string>(dialog, "m_helphomepage"));
                Control<Button>(dialog, "btnGeneral_Cancel").PerformClick();
            });
            TestEnvironment.StopManager(manager);
        }
    }
}
