using System;
using System.IO;
using System.Xml.Serialization;
using com.talnelin.MotorBuddy.Utility;

namespace com.talnelin.MotorBuddy.Model
{
    /// <summary>
    /// Loads and saves the user's copy of configure.xml
    /// </summary>
    public static class ConfigurationLoader
    {
        public const string CONFIG_FILE = "configure.xml";

        private static readonly XmlSerializer s_serializer = new XmlSerializer(typeof(BuddySettings));
        private static BuddySettings s_settings;

        private static string ConfigurationPath
        {
            get { return ResourceUtility.GetBuddyProfileStorePath() + "\\" + CONFIG_FILE; }
        }

        /// <summary>
        /// The user's settings, loaded on the first call; every call answers the same object
        /// </summary>
        public static BuddySettings GetBuddySettings()
        {
            if (s_settings == null)
            {
                using (FileStream stream = File.OpenRead(ConfigurationPath))
                {
                    s_settings = (BuddySettings)s_serializer.Deserialize(stream);
                }
                foreach (BuddyModelDef modelDef in s_settings.BuddyModelDefinitions)
                {
                    modelDef.LinkAttributes();
                }
                foreach (BuddyProfile profile in s_settings.BuddyProfiles)
                {
                    profile.BuddyModelDef = s_settings.GetBuddyModelDef(profile.VendorId, profile.ProductId);
                }
            }
            return s_settings;
        }

        /// <summary>
        /// Writes the settings back to the user's configure.xml; a sequence added with
        /// id 0 gets the next free id of its profile
        /// </summary>
        public static void SaveBuddyProfiles(BuddySettings settings)
        {
            foreach (BuddyProfile profile in settings.BuddyProfiles)
            {
                foreach (MotionSequence sequence in profile.MotionSequenceList)
                {
                    if (sequence.Id <= 0)
                    {
                        int maxId = 0;
                        profile.MotionSequenceList.ForEach(other => maxId = Math.Max(maxId, other.Id));
                        sequence.Id = maxId + 1;
                    }
                }
            }
            using (FileStream stream = File.Create(ConfigurationPath))
            {
                s_serializer.Serialize(stream, settings);
            }
        }
    }
}
