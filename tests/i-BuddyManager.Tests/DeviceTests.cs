using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;
using com.talnelin.MotorBuddy.LibHID;
using com.talnelin.MotorBuddy.Model;

namespace com.talnelin.MotorBuddy.Tests
{
    public class DeviceTests
    {
        private const string BUDDY = TestEnvironment.BUDDY;

        /// <summary>
        /// Plugs the buddy and the mouse into the stand-in and gives a controller of the buddy with its default profile
        /// </summary>
        private static DeviceController PlugBuddy()
        {
            BuddySettings settings = TestEnvironment.Reset();
            TestEnvironment.Plug(BUDDY, TestEnvironment.MOUSE);
            return new DeviceController(BuddyDevice.GetBuddy(BUDDY), settings.LoadDefaultProfile("1130", "0002"));
        }

        /// <summary>
        /// Head green and wings up 0-200 ms, body left 100-300, head red and heart 200-400
        /// </summary>
        private static MotionSequence Sequence()
        {
            MotionSequence sequence = new MotionSequence();
            sequence.TrackList.Add(Track(new MotionEvent { StartTime = 0, EndTime = 200, AttributeIdList = { 2, 9 } },
                                         new MotionEvent { StartTime = 200, EndTime = 400, AttributeIdList = { 1, 8 } }));
            sequence.TrackList.Add(Track(new MotionEvent { StartTime = 100, EndTime = 300, AttributeIdList = { 11 } }));
            return sequence;
        }

        private static MotionTrack Track(params MotionEvent[] events)
        {
            MotionTrack track = new MotionTrack();
            track.EventList.AddRange(events);
            return track;
        }

        [Fact]
        public void DetectDeviceListsThePluggedPaths()
        {
            PlugBuddy();
            Assert.Equal(new[] { BUDDY, TestEnvironment.MOUSE }, DeviceController.DetectDevice());
            TestEnvironment.Plug();
            Assert.Empty(DeviceController.DetectDevice());
            Environment.SetEnvironmentVariable("IBUDDY_DEVICES", null);
            Assert.Empty(DeviceController.DetectDevice());
        }

        [Fact]
        public void SequencePlaysInTimeThenSwitchesOff()
        {
            DeviceController controller = PlugBuddy();
            Stopwatch clock = Stopwatch.StartNew();
            controller.ExecSequence(Sequence());
            List<string> reports = TestEnvironment.Reports();
            Assert.InRange(clock.ElapsedMilliseconds, 380, 3000);
            Assert.Equal(new[]
            {
                "head=green heart=off wings=up body=-",
                "head=green heart=off wings=up body=left",
                "head=red heart=on wings=- body=left",
                "head=red heart=on wings=- body=-",
                "head=off heart=off wings=- body=-"
            }, reports);
        }

        [Fact]
        public void PausedPlaysOnlyTestSequences()
        {
            DeviceController controller = PlugBuddy();
            controller.PauseDevice();
            controller.ExecSequence(Sequence());
            Assert.Equal(new[] { "head=off heart=off wings=- body=-" }, TestEnvironment.Reports());

            controller.ExecTestSequence(Sequence());
            Assert.Equal(5, TestEnvironment.Reports().Count);
        }

        [Fact]
        public void DisabledStopsAndPlaysNothingUntilEnabled()
        {
            DeviceController controller = PlugBuddy();
            controller.ExecSequence(Sequence());
            controller.ExecSequence(Sequence());
            Thread.Sleep(50);
            controller.DisableDevice();
            controller.ExecSequence(Sequence());
            controller.ExecTestSequence(Sequence());
            Assert.Equal(new[] { "head=green heart=off wings=up body=-", "head=off heart=off wings=- body=-" }, TestEnvironment.Reports());

            controller.EnableDevice();
            controller.ExecSequence(Sequence());
            Assert.Equal(5, TestEnvironment.Reports().Count);
        }
    }
}
