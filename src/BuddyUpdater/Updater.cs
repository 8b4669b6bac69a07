using System;
using System.IO;
using System.Net;
using com.talnelin.MotorBuddy.Model;
using com.talnelin.MotorBuddy.Utility;

namespace com.talnelin.MotorBuddy.BuddyUpdater
{
    /// <summary>
    /// Finds model definitions and fetches newer versions of the program from the update site
    /// </summary>
    public class Updater
    {
        private const string DEFAULT_SITE = "https://www.i-buddy.com/update/";
        private const string VERSION_FILE = "version.txt";

        /// <summary>
        /// The definition of a device's model, from the local model definitions
        /// </summary>
        /// <param name="vid">Vendor id of the device</param>
        /// <param name="pid">Product id of the device</param>
        /// <param name="online">Not used: the definitions are always the local ones</param>
        /// <returns>The model definition, null for an unknown device</returns>
        public BuddyModelDef GetModelDefinition(string vid, string pid, bool online)
        {
            return ConfigurationLoader.GetBuddySettings().GetBuddyModelDef(vid, pid);
        }

        /// <summary>
        /// Asks the update site (the registry value UpdateSite) for the newest version, whose
        /// version.txt holds the version on its first line and the file's name on the second,
        /// and fetches that file into the user's folder when it is newer than this program
        /// </summary>
        /// <param name="download">Not used: a newer version is always fetched</param>
        /// <returns>Below 0 on failure, 0 when nothing is newer, above 0 when an update was fetched</returns>
        public int CheckForProgramUpdates(bool download)
        {
            try
            {
                Uri site = new Uri(RegistryAccess.GetStringRegistryValue("UpdateSite", DEFAULT_SITE));
                using (WebClient client = new WebClient())
                {
                    string[] lines = client.DownloadString(new Uri(site, VERSION_FILE)).Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                    Version newest = new Version(lines[0].Trim());
                    if (newest <= typeof(Updater).Assembly.GetName().Version)
                    {
                        return 0;
                    }
                    string fileName = lines[1].Trim();
                    client.DownloadFile(new Uri(site, fileName), Path.Combine(ResourceUtility.GetBuddyProfileStorePath(), fileName));
                    return 1;
                }
            }
            catch (Exception)
            {
                return -1;
            }
        }
    }
}
