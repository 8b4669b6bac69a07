using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using com.talnelin.MotorBuddy.Utility;

namespace com.talnelin.MotorBuddy.Model
{
    /// <summary>
    /// The definition of a buddy model: its USB ids, picture, motions and default profile
    /// </summary>
    public class BuddyModelDef
    {
        [XmlAttribute]
        public string VendorId { get; set; }

        [XmlAttribute]
        public string ProductId { get; set; }

        /// <summary>
        /// Resource name of the model's picture
        /// </summary>
        [XmlAttribute]
        public string PictureName { get; set; }

        [XmlIgnore]
        public Bitmap Picture
        {
            get { return (Bitmap)ResourceUtility.RM.GetObject(PictureName); }
        }

        public List<MotionTypeDef> MotionTypeDefList { get; set; } = new List<MotionTypeDef>();

        public BuddyProfile DefaultProfile { get; set; }

        /// <summary>
        /// Whether this is the model of the given vendor and product id
        /// </summary>
        public bool IsModel(string vid, string pid)
        {
            return String.Equals(VendorId, vid, StringComparison.OrdinalIgnoreCase)
                && String.Equals(ProductId, pid, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Finds a motion attribute of the model by its id
        /// </summary>
        /// <param name="id">The attribute id</param>
        /// <returns>The attribute, null if the model has none with that id</returns>
        public MotionAttribute GetMotionAttribute(int id)
        {
            foreach (MotionTypeDef typeDef in MotionTypeDefList)
            {
                foreach (MotionAttributeGroup group in typeDef.AttributeGroupList)
                {
                    foreach (MotionAttribute attribute in group.AttributeList)
                    {
                        if (attribute.Id == id)
                        {
                            return attribute;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Points each attribute at its group, after loading
        /// </summary>
        internal void LinkAttributes()
        {
            foreach (MotionTypeDef typeDef in MotionTypeDefList)
            {
                foreach (MotionAttributeGroup group in typeDef.AttributeGroupList)
                {
                    foreach (MotionAttribute attribute in group.AttributeList)
                    {
                        attribute.ParentAttributeGroup = group;
                    }
                }
            }
        }
    }

    /// <summary>
    /// A kind of motion of a model, made of attribute groups
    /// </summary>
    public class MotionTypeDef
    {
        public List<MotionAttributeGroup> AttributeGroupList { get; set; } = new List<MotionAttributeGroup>();
    }

    /// <summary>
    /// A part of the buddy (head, heart, wings, body) and the attributes it can take
    /// </summary>
    public class MotionAttributeGroup
    {
        [XmlAttribute]
        public int Id { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        public List<MotionAttribute> AttributeList { get; set; } = new List<MotionAttribute>();
    }

    /// <summary>
    /// One state of a part, and the device bits it switches on
    /// </summary>
    public class MotionAttribute
    {
        [XmlAttribute]
        public int Id { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// The bits of the i-Buddy command byte that this attribute switches on
        /// </summary>
        [XmlAttribute]
        public byte Bits { get; set; }

        [XmlIgnore]
        public MotionAttributeGroup ParentAttributeGroup { get; set; }
    }
}
