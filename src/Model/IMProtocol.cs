namespace com.talnelin.MotorBuddy.Model
{
    /// <summary>
    /// The instant messaging protocols that a buddy profile can follow
    /// </summary>
    public enum IMProtocol
    {
        MSN,
        MSNYahoo,
        IbuddyAlert
    }

    /// <summary>
    /// Display names of the instant messaging protocols
    /// </summary>
    public static class IMProtocolName
    {
        /// <summary>
        /// Gets the name shown for a protocol
        /// </summary>
        /// <param name="protocol">The protocol</param>
        /// <returns>The display name</returns>
        public static string GetName(IMProtocol protocol)
        {
            switch (protocol)
            {
                case IMProtocol.MSN:
                    return "MSN Messenger";
                case IMProtocol.MSNYahoo:
                    return "MSN / Yahoo Messenger";
                default:
                    return "i-Buddy Alert";
            }
        }
    }

    /// <summary>
    /// The status of an instant messaging contact; each name is the resource key of its title
    /// </summary>
    public enum IMStatus
    {
        ONLINE,
        BUSY,
        IDLE,
        BE_RIGHT_BACK,
        AWAY,
        ON_THE_PHONE,
        OUT_TO_LUNCH,
        OFFLINE
    }
}
