using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace com.talnelin.MotorBuddy.Model
{
    /// <summary>
    /// The settings of one buddy: whom it follows, which alerts are off and its motions
    /// </summary>
    public class BuddyProfile : ICloneable
    {
        public const string DEFAULT_MESSAGE = "[Default]";

        public string BuddyId { get; set; }

        /// <summary>
        /// The device path of the buddy
        /// </summary>
        public string SerialNo { get; set; }

        public string VendorId { get; set; }

        public string ProductId { get; set; }

        public string ModelId { get; set; }

        [XmlIgnore]
        public BuddyModelDef BuddyModelDef { get; set; }

        public string Account { get; set; }

        public IMProtocol IMType { get; set; }

        public bool IsAllMessageAlertEnabled { get; set; }

        /// <summary>
        /// True when the user switched message alerts off
        /// </summary>
        public bool IsMessageAlertEnabled { get; set; }

        /// <summary>
        /// True when the user switched sound effects off
        /// </summary>
        public bool IsSoundEffectEnabled { get; set; }

        /// <summary>
        /// True when the user switched status alerts off
        /// </summary>
        public bool IsStatusAlertEnabled { get; set; }

        public MessageMappings MessageMappings { get; set; } = new MessageMappings();

        public StatusMappings StatusMappings { get; set; } = new StatusMappings();

        public List<MotionSequence> MotionSequenceList { get; set; } = new List<MotionSequence>();

        public List<MotionSequence> GetMotionSequenceList(MotionSequenceType type)
        {
            return MotionSequenceList.FindAll(sequence => sequence.Type == type);
        }

        /// <summary>
        /// The sequences mapped to the texts that the message contains
        /// </summary>
        public List<MotionSequence> GetMotionSequenceList(IMTextMessageEvent e)
        {
            List<MotionSequence> list = new List<MotionSequence>();
            foreach (KeyValuePair<string, int> mapping in MessageMappings.MappingTable)
            {
                MotionSequence sequence = GetMotionSequence(mapping.Value);
                if (!DEFAULT_MESSAGE.Equals(mapping.Key) && sequence != null && e.Message.Contains(mapping.Key))
                {
                    list.Add(sequence);
                }
            }
            return list;
        }

        /// <summary>
        /// The sequence mapped to the new status
        /// </summary>
        public List<MotionSequence> GetMotionSequenceList(IMStatusChangeEvent e)
        {
            List<MotionSequence> list = new List<MotionSequence>();
            int id;
            if (StatusMappings.MappingTable.TryGetValue(e.Status, out id) && GetMotionSequence(id) != null)
            {
                list.Add(GetMotionSequence(id));
            }
            return list;
        }

        public MotionSequence GetMotionSequence(int id)
        {
            return MotionSequenceList.Find(sequence => sequence.Id == id);
        }

        /// <summary>
        /// The sequence played for a message that no text mapping matches
        /// </summary>
        public MotionSequence GetDefaultSequence()
        {
            int id;
            return MessageMappings.MappingTable.TryGetValue(DEFAULT_MESSAGE, out id) ? GetMotionSequence(id) : null;
        }

        /// <summary>
        /// Copies the profile and its two mapping tables; the motion sequence list stays shared
        /// </summary>
        public object Clone()
        {
            BuddyProfile copy = (BuddyProfile)MemberwiseClone();
            copy.MessageMappings = new MessageMappings();
            copy.MessageMappings.MappingTable = new Dictionary<string, int>(MessageMappings.MappingTable);
            copy.StatusMappings = new StatusMappings();
            copy.StatusMappings.MappingTable = new Dictionary<IMStatus, int>(StatusMappings.MappingTable);
            return copy;
        }
    }

    /// <summary>
    /// A key mapped to a motion sequence id, as stored in configure.xml
    /// </summary>
    public class Mapping<TKey>
    {
        [XmlAttribute]
        public TKey Key { get; set; }

        [XmlAttribute]
        public int SequenceId { get; set; }
    }

    /// <summary>
    /// Keys mapped to motion sequence ids
    /// </summary>
    public class Mappings<TKey>
    {
        [XmlIgnore]
        public Dictionary<TKey, int> MappingTable { get; set; } = new Dictionary<TKey, int>();

        [XmlElement("Map")]
        public Mapping<TKey>[] Maps
        {
            get
            {
                List<Mapping<TKey>> maps = new List<Mapping<TKey>>();
                foreach (KeyValuePair<TKey, int> pair in MappingTable)
                {
                    maps.Add(new Mapping<TKey> { Key = pair.Key, SequenceId = pair.Value });
                }
                return maps.ToArray();
            }
            set
            {
                MappingTable.Clear();
                foreach (Mapping<TKey> map in value)
                {
                    MappingTable[map.Key] = map.SequenceId;
                }
            }
        }
    }

    /// <summary>
    /// Message texts ("[Default]" for any other message) mapped to sequence ids
    /// </summary>
    public class MessageMappings : Mappings<string>
    {
    }

    /// <summary>
    /// Contact statuses mapped to sequence ids
    /// </summary>
    public class StatusMappings : Mappings<IMStatus>
    {
    }
}
