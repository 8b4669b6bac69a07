using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using com.talnelin.MotorBuddy.BuddyManager;
using com.talnelin.MotorBuddy.Model;
using com.talnelin.MotorBuddy.Utility;

namespace com.talnelin.MotorBuddy.Tests
{
    public class ComposerTests
    {
        /// <summary>
        /// A new buddy's profile dialog, as the manager opens it; edited is the profile that it edits
        /// </summary>
        private static FormBuddyProfile OpenProfile(BuddySettings settings, out BuddyProfile edited)
        {
            BuddyProfile profile = settings.LoadDefaultProfile("1130", "0002");
            settings.BuddyProfiles.Add(profile);
            FormBuddyProfile form = new FormBuddyProfile(profile, null, null);
            edited = TestEnvironment.Field<BuddyProfile>(form, "m_currentProfile");
            return form;
        }

        private static void AddEvent(FormComposer composer, int group, int attribute, int start, int end)
        {
            TestEnvironment.Field<ComboBox>(composer, "comboBoxAttributeGroup").SelectedIndex = group;
            ListBox options = TestEnvironment.Field<ListBox>(composer, "listBoxConfigOption");
            options.ClearSelected();
            options.SetSelected(attribute, true);
            TestEnvironment.Field<ListBox>(composer, "listBoxStartTime").SelectedItem = start;
            TestEnvironment.Field<ListBox>(composer, "listBoxEndTime").SelectedItem = end;
            TestEnvironment.Field<Button>(composer, "buttonAddEvent").PerformClick();
        }

        private static void ClickBlock(ComposerGroupBox timeLine, MotionEvent me)
        {
            RectangleF block = (RectangleF)TestEnvironment.Call(timeLine, "GetEventBounds", me);
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, (int)(block.X + block.Width / 2), (int)(block.Y + block.Height / 2), 0);
            TestEnvironment.Call(timeLine, "OnMouseClick", click);
        }

        [Fact]
        public void ComposerSelectsAClickedEventAndSavesTheNewSequence()
        {
            BuddySettings settings = TestEnvironment.Reset();
            FormBuddyProfile formProfile = OpenProfile(settings, out BuddyProfile edited);
            FormComposer composer = new FormComposer(edited, formProfile, new MotionSequence { Type = MotionSequenceType.EFFECT });
            composer.Show();
            AddEvent(composer, 0, 0, 0, 3000);    // Head: Red
            AddEvent(composer, 2, 0, 1000, 2000); // Wings: Up, at the same time in another row
            Assert.False(composer.frmComposer_buttonRemove.Enabled);

            ComposerGroupBox timeLine = TestEnvironment.Field<ComposerGroupBox>(composer, "m_cgb");
            MotionSequence sequence = TestEnvironment.Field<MotionSequence>(composer, "m_sequence");
            ClickBlock(timeLine, sequence.TrackList[0].EventList[0]);
            Assert.True(composer.frmComposer_buttonRemove.Enabled);
            Assert.Equal(0, TestEnvironment.Field<ComboBox>(composer, "comboBoxAttributeGroup").SelectedIndex);
            Assert.Equal("Red", ((MotionAttribute)TestEnvironment.Field<ListBox>(composer, "listBoxConfigOption").SelectedItem).Name);
            Assert.Equal(0, TestEnvironment.Field<ListBox>(composer, "listBoxStartTime").SelectedItem);
            ClickBlock(timeLine, sequence.TrackList[1].EventList[0]);
            Assert.Equal(2, TestEnvironment.Field<ComboBox>(composer, "comboBoxAttributeGroup").SelectedIndex);
            Assert.Equal(2000, TestEnvironment.Field<ListBox>(composer, "listBoxEndTime").SelectedItem);

            TestEnvironment.Field<TextBox>(composer, "textBoxSeqName").Text = "my_effect";
            TestEnvironment.Field<Button>(composer, "buttonOK").PerformClick();
            MotionSequence saved = edited.MotionSequenceList.Find(s => s.Name == "my_effect");
            Assert.True(saved.Id > 0);
            Assert.Single(edited.MotionSequenceList, s => s.Id == saved.Id);
            Assert.True(((IList)TestEnvironment.Field<ListBox>(formProfile, "tbIncomingMessage_listBox").DataSource).Contains("my_effect"));

            MotionSequence reloaded = TestEnvironment.ReloadSettings().BuddyProfiles[0].GetMotionSequence(saved.Id);
            Assert.Equal("my_effect", reloaded.Name);
            Assert.Equal(2, reloaded.TrackList.Count);

            // a composer with no profile dialog, and one of a dialog with no buddy: Test does nothing, OK saves and closes
            FormComposer alone = new FormComposer(edited);
            alone.Show();
            AddEvent(alone, 0, 0, 0, 1000);
            TestEnvironment.Field<Button>(alone, "buttonTest").PerformClick();
            TestEnvironment.Field<TextBox>(alone, "textBoxSeqName").Text = "alone";
            TestEnvironment.Field<Button>(alone, "buttonOK").PerformClick();
            Assert.True(alone.IsDisposed);
            Assert.NotNull(TestEnvironment.ReloadSettings().BuddyProfiles[0].MotionSequenceList.Find(s => s.Name == "alone"));
            FormComposer noBuddy = new FormComposer(edited, formProfile, saved);
            noBuddy.Show();
            TestEnvironment.Field<Button>(noBuddy, "buttonTest").PerformClick();
            noBuddy.Close();
        }

        [Fact]
        public void ComposerRefusesBadEventsAndPlaysRemovesAndCancels()
        {
            BuddySettings settings = TestEnvironment.Reset();
            TestEnvironment.Plug(TestEnvironment.BUDDY);
            BuddyProfile profile = settings.LoadDefaultProfile("1130", "0002");
            settings.BuddyProfiles.Add(profile);
            FormBuddyProfile formProfile = new FormBuddyProfile(profile, new DeviceController(LibHID.BuddyDevice.GetBuddy(TestEnvironment.BUDDY), profile), null);
            BuddyProfile edited = TestEnvironment.Field<BuddyProfile>(formProfile, "m_currentProfile");
            int count = edited.MotionSequenceList.Count;
            FormComposer composer = new FormComposer(edited, formProfile, new MotionSequence { Type = MotionSequenceType.STATUS });
            composer.Show();
            using (MessageBoxAnswerer boxes = TestEnvironment.AnswerMessageBoxes("OK"))
            {
                AddEvent(composer, 0, 0, 0, 2000);
                AddEvent(composer, 0, 1, 1000, 3000);
                AddEvent(composer, 0, 1, 4000, 4000);
                TestEnvironment.Field<ListBox>(composer, "listBoxConfigOption").ClearSelected();
                TestEnvironment.Field<ListBox>(composer, "listBoxEndTime").SelectedItem = 5000;
                TestEnvironment.Field<Button>(composer, "buttonAddEvent").PerformClick();
                TestEnvironment.Field<Button>(composer, "buttonOK").PerformClick();
                Assert.Equal(new[] { "The given event cannot be overlapped!", "End time cannot be less than Start time", "Select at least one attribute!", "Sequence Name cannot be empty!" },
                    boxes.Messages);
            }
            TestEnvironment.Field<Button>(composer, "buttonTest").PerformClick();
            Assert.Contains("head=red heart=off wings=- body=-", TestEnvironment.Reports());

            MotionSequence sequence = TestEnvironment.Field<MotionSequence>(composer, "m_sequence");
            ClickBlock(TestEnvironment.Field<ComposerGroupBox>(composer, "m_cgb"), sequence.TrackList[0].EventList[0]);
            using (TestEnvironment.AnswerMessageBoxes("Yes"))
            {
                composer.frmComposer_buttonRemove.PerformClick();
            }
            Assert.Empty(sequence.TrackList);
            Assert.False(composer.frmComposer_buttonRemove.Enabled);
            TestEnvironment.Field<Button>(composer, "buttonCancel").PerformClick();
            Assert.Equal(count, edited.MotionSequenceList.Count);
        }

        [Fact]
        public void EditingASequenceReplacesItInTheEditedProfileOnly()
        {
            BuddySettings settings = TestEnvironment.Reset();
            settings.BuddyProfiles.Add(settings.LoadDefaultProfile("1130", "0002"));
            FormBuddyProfile formProfile = OpenProfile(settings, out BuddyProfile edited);
            FormComposer composer = new FormComposer(edited, formProfile, edited.GetMotionSequence(4));
            composer.Show();
            AddEvent(composer, 3, 0, 5000, 6000); // Body: Left
            TestEnvironment.Field<Button>(composer, "buttonOK").PerformClick();

            Assert.Equal(3, edited.GetMotionSequence(4).TrackList.Count);
            Assert.Equal(2, settings.BuddyProfiles[0].GetMotionSequence(4).TrackList.Count);
        }

        [Fact]
        public void IncomingMessageAddsAMappingAndRefusesAnEmptyText()
        {
            BuddySettings settings = TestEnvironment.Reset();
            FormBuddyProfile formProfile = OpenProfile(settings, out BuddyProfile edited);
            FormIncomingMessage dialog = new FormIncomingMessage(edited, formProfile);
            dialog.Show();
            int count = edited.MessageMappings.MappingTable.Count;
            using (MessageBoxAnswerer answerer = TestEnvironment.AnswerMessageBoxes("OK"))
            {
                TestEnvironment.Field<Button>(dialog, "m_buttonOK").PerformClick();
                Assert.Equal(new[] { ResourceUtility.RM.GetString("validate_message") }, answerer.Messages);
            }
            Assert.False(dialog.IsDisposed);
            Assert.Equal(count, edited.MessageMappings.MappingTable.Count);

            TestEnvironment.Field<TextBox>(dialog, "m_textBoxMessage").Text = "hello";
            TestEnvironment.Field<ComboBox>(dialog, "m_comboBoxEffect").SelectedIndex = 1;
            TestEnvironment.Field<Button>(dialog, "m_buttonOK").PerformClick();
            Assert.Equal(edited.GetMotionSequenceList(MotionSequenceType.EFFECT)[1].Id, edited.MessageMappings.MappingTable["hello"]);
            Assert.True(((IList)TestEnvironment.Field<ComboBox>(formProfile, "tbIncomingMessage_cmbmsg").DataSource).Contains("hello"));
            Assert.True(TestEnvironment.Field<Button>(formProfile, "btnGeneral_Apply").Enabled);
            Assert.True(dialog.IsDisposed);
        }
    }
}
