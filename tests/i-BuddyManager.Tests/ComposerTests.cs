using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using com.talnelin.MotorBuddy.BuddyManager;
using com.talnelin.MotorBuddy.Model;
using com.talnelin.MotorBuddy.Utility;

namespace com.talnelin.MotorBuddy.Tests
{
    public class ComposerTests
    {
        private const BindingFlags PRIVATE = BindingFlags.NonPublic | BindingFlags.Instance;

        private static T Get<T>(object form, string field)
        {
            return (T)form.GetType().GetField(field, PRIVATE).GetValue(form);
        }

        /// <summary>
        /// A new buddy's profile dialog, as the manager opens it; edited is the profile that it edits
        /// </summary>
        private static FormBuddyProfile OpenProfile(BuddySettings settings, out BuddyProfile edited)
        {
            BuddyProfile profile = settings.LoadDefaultProfile("1130", "0002");
            settings.BuddyProfiles.Add(profile);
            FormBuddyProfile form = new FormBuddyProfile(profile, null, null);
            edited = Get<BuddyProfile>(form, "m_currentProfile");
            return form;
        }

        private static void AddEvent(FormComposer composer, int group, int attribute, int start, int end)
        {
            Get<ComboBox>(composer, "comboBoxAttributeGroup").SelectedIndex = group;
            ListBox options = Get<ListBox>(composer, "listBoxConfigOption");
            options.ClearSelected();
            options.SetSelected(attribute, true);
            Get<ListBox>(composer, "listBoxStartTime").SelectedItem = start;
            Get<ListBox>(composer, "listBoxEndTime").SelectedItem = end;
            Get<Button>(composer, "buttonAddEvent").PerformClick();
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

            ComposerGroupBox timeLine = Get<ComposerGroupBox>(composer, "m_cgb");
            MotionSequence sequence = Get<MotionSequence>(composer, "m_sequence");
            ClickBlock(timeLine, sequence.TrackList[0].EventList[0]);
            Assert.True(composer.frmComposer_buttonRemove.Enabled);
            Assert.Equal(0, Get<ComboBox>(composer, "comboBoxAttributeGroup").SelectedIndex);
            Assert.Equal("Red", ((MotionAttribute)Get<ListBox>(composer, "listBoxConfigOption").SelectedItem).Name);
            Assert.Equal(0, Get<ListBox>(composer, "listBoxStartTime").SelectedItem);
            ClickBlock(timeLine, sequence.TrackList[1].EventList[0]);
            Assert.Equal(2, Get<ComboBox>(composer, "comboBoxAttributeGroup").SelectedIndex);
            Assert.Equal(2000, Get<ListBox>(composer, "listBoxEndTime").SelectedItem);

            Get<TextBox>(composer, "textBoxSeqName").Text = "my_effect";
            Get<Button>(composer, "buttonOK").PerformClick();
            MotionSequence saved = edited.MotionSequenceList.Find(s => s.Name == "my_effect");
            Assert.True(saved.Id > 0);
            Assert.Single(edited.MotionSequenceList, s => s.Id == saved.Id);
            Assert.True(((IList)Get<ListBox>(formProfile, "tbIncomingMessage_listBox").DataSource).Contains("my_effect"));

            typeof(ConfigurationLoader).GetField("s_settings", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            MotionSequence reloaded = ConfigurationLoader.GetBuddySettings().BuddyProfiles[0].GetMotionSequence(saved.Id);
            Assert.Equal("my_effect", reloaded.Name);
            Assert.Equal(2, reloaded.TrackList.Count);
        }

        [Fact]
        public void ComposerRefusesBadEventsAndPlaysRemovesAndCancels()
        {
            BuddySettings settings = TestEnvironment.Reset();
            TestEnvironment.Plug(TestEnvironment.BUDDY);
            BuddyProfile profile = settings.LoadDefaultProfile("1130", "0002");
            settings.BuddyProfiles.Add(profile);
            FormBuddyProfile formProfile = new FormBuddyProfile(profile, new DeviceController(LibHID.BuddyDevice.GetBuddy(TestEnvironment.BUDDY), profile), null);
            BuddyProfile edited = Get<BuddyProfile>(formProfile, "m_currentProfile");
            int count = edited.MotionSequenceList.Count;
            FormComposer composer = new FormComposer(edited, formProfile, new MotionSequence { Type = MotionSequenceType.STATUS });
            composer.Show();
            using (MessageBoxAnswerer boxes = TestEnvironment.AnswerMessageBoxes("OK"))
            {
                AddEvent(composer, 0, 0, 0, 2000);
                AddEvent(composer, 0, 1, 1000, 3000);
                AddEvent(composer, 0, 1, 4000, 4000);
                Get<ListBox>(composer, "listBoxConfigOption").ClearSelected();
                Get<ListBox>(composer, "listBoxEndTime").SelectedItem = 5000;
                Get<Button>(composer, "buttonAddEvent").PerformClick();
                Get<Button>(composer, "buttonOK").PerformClick();
                Assert.Equal(new[] { "The given event cannot be overlapped!", "End time cannot be less than Start time", "Select at least one attribute!", "Sequence Name cannot be empty!" },
                    boxes.Messages);
            }
            Get<Button>(composer, "buttonTest").PerformClick();
            Assert.Contains("head=red heart=off wings=- body=-", TestEnvironment.Reports());

            MotionSequence sequence = Get<MotionSequence>(composer, "m_sequence");
            ClickBlock(Get<ComposerGroupBox>(composer, "m_cgb"), sequence.TrackList[0].EventList[0]);
            using (TestEnvironment.AnswerMessageBoxes("Yes"))
            {
                composer.frmComposer_buttonRemove.PerformClick();
            }
            Assert.Empty(sequence.TrackList);
            Assert.False(composer.frmComposer_buttonRemove.Enabled);
            Get<Button>(composer, "buttonCancel").PerformClick();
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
            Get<Button>(composer, "buttonOK").PerformClick();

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
                Get<Button>(dialog, "m_buttonOK").PerformClick();
                Assert.Equal(new[] { ResourceUtility.RM.GetString("validate_message") }, answerer.Messages);
            }
            Assert.False(dialog.IsDisposed);
            Assert.Equal(count, edited.MessageMappings.MappingTable.Count);

            Get<TextBox>(dialog, "m_textBoxMessage").Text = "hello";
            Get<ComboBox>(dialog, "m_comboBoxEffect").SelectedIndex = 1;
            Get<Button>(dialog, "m_buttonOK").PerformClick();
            Assert.Equal(edited.GetMotionSequenceList(MotionSequenceType.EFFECT)[1].Id, edited.MessageMappings.MappingTable["hello"]);
            Assert.True(((IList)Get<ComboBox>(formProfile, "tbIncomingMessage_cmbmsg").DataSource).Contains("hello"));
            Assert.True(Get<Button>(formProfile, "btnGeneral_Apply").Enabled);
            Assert.True(dialog.IsDisposed);
        }
    }
}
