using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using com.talnelin.MotorBuddy.LibHID;

namespace com.talnelin.MotorBuddy.Model
{
    /// <summary>
    /// Plays motion sequences on one buddy, one after another, on a background thread
    /// </summary>
    public class DeviceController
    {
        private BuddyDevice m_device;
        private object m_lock = new object();
        private Queue<MotionSequence> m_queue = new Queue<MotionSequence>();
        private Thread m_worker;
        private int m_generation;
        private int m_lastCommand = -1;
        private bool m_paused;
        private bool m_disabled;
        private bool m_closed;

        /// <summary>
        /// A controller of a buddy with its profile
        /// </summary>
        /// <param name="device">The buddy</param>
        /// <param name="profile">The profile whose model defines the motions</param>
        public DeviceController(BuddyDevice device, BuddyProfile profile)
        {
            m_device = device;
            BUDDY_PROFILE = profile;
        }

        /// <summary>
        /// The paths of the HID devices plugged in
        /// </summary>
        public static List<string> DetectDevice()
        {
            return BuddyDevice.FindHidDevicePaths();
        }

        /// <summary>
        /// The profile of the buddy
        /// </summary>
        public BuddyProfile BUDDY_PROFILE { get; set; }

        /// <summary>
        /// The device path of the buddy
        /// </summary>
        public string GetDeviceId()
        {
            return m_device.DevicePath;
        }

        /// <summary>
        /// Queues a sequence; ignored while the device is paused or disabled
        /// </summary>
        public void ExecSequence(MotionSequence sequence)
        {
            lock (m_lock)
            {
                if (!m_paused)
                {
                    Enqueue(sequence);
                }
            }
        }

        /// <summary>
        /// Queues a sequence even while the device is paused
        /// </summary>
        public void ExecTestSequence(MotionSequence sequence)
        {
            lock (m_lock)
            {
                Enqueue(sequence);
            }
        }

        /// <summary>
        /// Stops the motion and ignores sequences until UnPauseDevice; test sequences still play
        /// </summary>
        public void PauseDevice()
        {
            lock (m_lock)
            {
                m_paused = true;
                ResetDevice();
            }
        }

        /// <summary>
        /// Takes sequences again
        /// </summary>
        public void UnPauseDevice()
        {
            lock (m_lock)
            {
                m_paused = false;
            }
        }

        /// <summary>
        /// Stops what plays, drops what waits and switches the buddy off
        /// </summary>
        public void ResetDevice()
        {
            lock (m_lock)
            {
                m_queue.Clear();
                m_generation++;
                Send(BuddyDevice.ALL_OFF);
                Monitor.PulseAll(m_lock);
            }
        }

        /// <summary>
        /// Switches the buddy off for good
        /// </summary>
        public void CloseDevice()
        {
            lock (m_lock)
            {
                m_closed = true;
                ResetDevice();
            }
        }

        /// <summary>
        /// Stops all motion, switches the buddy off and ignores sequences until EnableDevice
        /// </summary>
        public void DisableDevice()
        {
            lock (m_lock)
            {
                m_disabled = true;
                ResetDevice();
            }
        }

        /// <summary>
        /// Takes sequences again after DisableDevice
        /// </summary>
        public void EnableDevice()
        {
            lock (m_lock)
            {
                m_disabled = false;
            }
        }

        private void Enqueue(MotionSequence sequence)
        {
            if (m_disabled || m_closed)
            {
                return;
            }
            m_queue.Enqueue(sequence);
            if (m_worker == null)
            {
                m_worker = new Thread(Run);
                m_worker.IsBackground = true;
                m_worker.Start();
            }
        }

        private void Run()
        {
            lock (m_lock)
            {
                while (m_queue.Count > 0)
                {
                    Play(m_queue.Dequeue(), m_generation);
                }
                m_worker = null;
            }
        }

        /// <summary>
        /// Sends the command of each moment where an event starts or ends, at that moment; the last one is all off.
        /// Runs holding m_lock, which it gives up while it waits.
        /// </summary>
        private void Play(MotionSequence sequence, int generation)
        {
            List<int> times = new List<int>();
            times.Add(0);
            foreach (MotionTrack track in sequence.TrackList)
            {
                foreach (MotionEvent motionEvent in track.EventList)
                {
                    times.Add(motionEvent.StartTime);
                    times.Add(motionEvent.EndTime);
                }
            }
            times.Sort();

            Stopwatch clock = Stopwatch.StartNew();
            foreach (int time in times)
            {
                while (m_generation == generation && clock.ElapsedMilliseconds < time)
                {
                    Monitor.Wait(m_lock, (int)(time - clock.ElapsedMilliseconds));
                }
                if (m_generation != generation)
                {
                    return;
                }
                byte command = CommandAt(sequence, time);
                if (command != m_lastCommand)
                {
                    Send(command);
                }
            }
        }

        /// <summary>
        /// The command byte at a moment: the bits of the events running then, active low
        /// </summary>
        private byte CommandAt(MotionSequence sequence, int time)
        {
            int bits = 0;
            foreach (MotionTrack track in sequence.TrackList)
            {
                foreach (MotionEvent motionEvent in track.EventList)
                {
                    if (motionEvent.StartTime <= time && time < motionEvent.EndTime)
                    {
                        foreach (int attributeId in motionEvent.AttributeIdList)
                        {
                            bits |= BUDDY_PROFILE.BuddyModelDef.GetMotionAttribute(attributeId).Bits;
                        }
                    }
                }
            }
            return (byte)~bits;
        }

        private void Send(byte command)
        {
            m_device.SendCommand(command);
            m_lastCommand = command;
        }
    }
}
