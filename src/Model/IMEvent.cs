namespace com.talnelin.MotorBuddy.Model
{
    /// <summary>
    /// An account of an instant messaging protocol
    /// </summary>
    public class IMAccount
    {
        private string m_accountId;
        private IMProtocol m_protocol;

        public IMAccount(string accountId, IMProtocol protocol)
        {
            m_accountId = accountId;
            m_protocol = protocol;
        }

        public string AccountId
        {
            get { return m_accountId; }
        }

        public IMProtocol Protocol
        {
            get { return m_protocol; }
        }
    }

    /// <summary>
    /// An event that an instant messaging account raised
    /// </summary>
    public abstract class IMEvent
    {
        private IMAccount m_account;

        protected IMEvent(IMAccount account)
        {
            m_account = account;
        }

        public IMAccount Account
        {
            get { return m_account; }
        }
    }

    /// <summary>
    /// A text message that arrived from an account
    /// </summary>
    public class IMTextMessageEvent : IMEvent
    {
        private string m_message;

        public IMTextMessageEvent(IMAccount account, string message) : base(account)
        {
            m_message = message;
        }

        public string Message
        {
            get { return m_message; }
        }
    }

    /// <summary>
    /// The new status of an account
    /// </summary>
    public class IMStatusChangeEvent : IMEvent
    {
        private IMStatus m_status;

        public IMStatusChangeEvent(IMAccount account, IMStatus status) : base(account)
        {
            m_status = status;
        }

        public IMStatus Status
        {
            get { return m_status; }
        }
    }
}
