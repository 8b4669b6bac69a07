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
        private const string BUDDY = @"\\?\hid#vid_1130&pid_0002&mi_01#7&2b1f3e&0&0000#{4d1e55b2-f16f-11cf-88cb-001111000030}";
        private const string MOUSE = @"\\?\hid#vid_046d&pid_c077#7&1a2b3c&0&0000#{4d1e55b2-f16f-11cf-88cb-001111000030}";
        private const string OFF = BUDDY + " head=off heart=off wings=- body=-";

        private string m_devices = Path.GetTempFileName();
        private string m_reports = Path.GetTempFileName();

        /// <summary>
        /// Plugs the buddy and the mouse into the stand-in and gives a controller of the buddy with its default profile
        /// </summary>
        private DeviceController PlugBuddy()
        {
            BuddySettings settings = TestEnvironment.Reset();
            File.WriteAllLines(m_devices, new[] { BUDDY, MOUSE });
            Environment.SetEnvironmentVariable("IBUDDY_DEVICES", m_devices);
            Environment.SetEnvironmentVariable("IBUDDY_REPORTS", m_reports);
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

        /// <summary>
        /// The reports the buddy received, once the last one switches it off (at most 5 s)
        /// </summary>
        private List<string> ReportsUntilOff()
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (clock.ElapsedMilliseconds < 5000 && File.ReadAllLines(m_reports).LastOrDefault() != OFF)
            {
                Thread.Sleep(20);
            }
            return File.ReadAllLines(m_reports).ToList();
        }

        [Fact]
        public void DetectDeviceListsThePluggedPaths()
        {
            PlugBuddy();
            Assert.Equal(new[] { BUDDY, MOUSE }, DeviceController.DetectDevice());
            File.Delete(m_devices);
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
            List<string> reports = ReportsUntilOff();
            Assert.InRange(clock.ElapsedMilliseconds, 380, 3000);
            Assert.Equal(new[]
            {
                BUDDY + " head=green heart=off wings=up body=-",
                BUDDY + " head=green heart=off wings=up body=left",
                BUDDY + " head=red heart=on wings=- body=left",
                BUDDY + " head=red heart=on wings=- body=-",
                OFF
            }, reports);
        }

        [Fact]
        public void PausedPlaysOnlyTestSequences()
        {
            DeviceController controller = PlugBuddy();
            controller.PauseDevice();
            controller.ExecSequence(Sequence());
            Thread.Sleep(600);
            Assert.Equal(new[] { OFF }, File.ReadAllLines(m_reports));

            File.WriteAllText(m_reports, "");
            controller.ExecTestSequence(Sequence());
            Assert.Equal(5, ReportsUntilOff().Count);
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
            Thread.Sleep(1000);
            Assert.Equal(new[] { BUDDY + " head=green heart=off wings=up body=-", OFF }, File.ReadAllLines(m_reports));

            File.WriteAllText(m_reports, "");
            controller.EnableDevice();
            controller.ExecSequence(Sequence());
            Assert.Equal(5, ReportsUntilOff().Count);
        }
    }
}
