using System;
using System.Resources;

namespace com.talnelin.MotorBuddy.Model
{
    /// <summary>
    /// Helpers for the texts that the profile dialog shows
    /// </summary>
    public static class ConfigHelper
    {
        /// <summary>
        /// The status that is shown with the given title
        /// </summary>
        /// <param name="rm">The resources that hold the status titles</param>
        /// <param name="title">The title shown</param>
        /// <returns>The status, IMStatus.OFFLINE if no status has that title</returns>
        public static IMStatus RevertStatus(ResourceManager rm, string title)
        {
            foreach (IMStatus status in Enum.GetValues(typeof(IMStatus)))
            {
                if (rm.GetString(status.ToString()) == title)
                {
                    return status;
                }
            }
            return IMStatus.OFFLINE;
        }
    }
}
