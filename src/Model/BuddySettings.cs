using System;
using System.Collections.Generic;

namespace com.talnelin.MotorBuddy.Model
{
    /// <summary>
    /// The content of configure.xml: the model definitions and the user's buddy profiles
    /// </summary>
    public class BuddySettings
    {
        public List<BuddyModelDef> BuddyModelDefinitions { get; set; } = new List<BuddyModelDef>();

        public List<BuddyProfile> BuddyProfiles { get; set; } = new List<BuddyProfile>();

        public BuddyModelDef GetBuddyModelDef(string vid, string pid)
        {
            return BuddyModelDefinitions.Find(modelDef => modelDef.IsModel(vid, pid));
        }

        /// <summary>
        /// A fresh copy of the model's default profile, with a new buddy id
        /// </summary>
        /// <param name="vid">Vendor id of the model</param>
        /// <param name="pid">Product id of the model</param>
        /// <returns>The new profile</returns>
        public BuddyProfile LoadDefaultProfile(string vid, string pid)
        {
            BuddyModelDef modelDef = GetBuddyModelDef(vid, pid);
            BuddyProfile profile = (BuddyProfile)modelDef.DefaultProfile.Clone();
            profile.MotionSequenceList = modelDef.DefaultProfile.MotionSequenceList.ConvertAll(sequence => (MotionSequence)sequence.Clone());
            profile.BuddyId = Guid.NewGuid().ToString();
            profile.VendorId = modelDef.VendorId;
            profile.ProductId = modelDef.ProductId;
            profile.BuddyModelDef = modelDef;
            return profile;
        }

        /// <summary>
        /// The profiles of the buddy plugged at the given device path
        /// </summary>
        public List<BuddyProfile> GetBuddyProfiles(string serialNo)
        {
            return BuddyProfiles.FindAll(profile => serialNo.Equals(profile.SerialNo));
        }
    }
}
