using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace com.talnelin.MotorBuddy.Model
{
    /// <summary>
    /// What a motion sequence is played for
    /// </summary>
    public enum MotionSequenceType
    {
        GENERAL,
        WARM_UP,
        Settings_Passive,
        EFFECT,
        STATUS
    }

    /// <summary>
    /// A named motion of a buddy: tracks of timed events
    /// </summary>
    public class MotionSequence : ICloneable
    {
        [XmlAttribute]
        public int Id { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public MotionSequenceType Type { get; set; }

        public List<MotionTrack> TrackList { get; set; } = new List<MotionTrack>();

        /// <summary>
        /// Deep copy of the sequence
        /// </summary>
        public object Clone()
        {
            MotionSequence copy = (MotionSequence)MemberwiseClone();
            copy.TrackList = TrackList.ConvertAll(track => track.Clone());
            return copy;
        }
    }

    /// <summary>
    /// The events of one attribute group in a sequence
    /// </summary>
    public class MotionTrack
    {
        public List<MotionEvent> EventList { get; set; } = new List<MotionEvent>();

        internal MotionTrack Clone()
        {
            MotionTrack copy = new MotionTrack();
            copy.EventList = EventList.ConvertAll(motionEvent => motionEvent.Clone());
            return copy;
        }
    }

    /// <summary>
    /// Attributes switched on from StartTime to EndTime (milliseconds)
    /// </summary>
    public class MotionEvent
    {
        [XmlAttribute]
        public int StartTime { get; set; }

        [XmlAttribute]
        public int EndTime { get; set; }

        [XmlElement("AttributeId")]
        public List<int> AttributeIdList { get; set; } = new List<int>();

        internal MotionEvent Clone()
        {
            MotionEvent copy = (MotionEvent)MemberwiseClone();
            copy.AttributeIdList = new List<int>(AttributeIdList);
            return copy;
        }
    }
}
