using System;
using System.Collections.Generic;
using com.talnelin.MotorBuddy.Model;

namespace com.talnelin.MotorBuddy.RawSocketSniff
{
    /// <summary>
    /// Watches the network for the instant messaging events of the activated protocols and
    /// remembers the last status seen for each account
    /// </summary>
    public class IMNetworkMonitor
    {
        private ProtocolReader.ReceiveUserEventDelegate m_receiver;
        private Dictionary<string, IMStatus> m_statuses = new Dictionary<string, IMStatus>();
        private RawSocketSniffer m_msnSniffer;

        /// <summary>
        /// Creates a monitor that hands the events to the receiver, on the sniffer's thread
        /// </summary>
        /// <param name="receiver">Where the events go</param>
        public IMNetworkMonitor(ProtocolReader.ReceiveUserEventDelegate receiver)
        {
            m_receiver = receiver;
        }

        /// <summary>
        /// Starts sniffing for a protocol (MSN and MSNYahoo read the MSN servers)
        /// </summary>
        /// <param name="protocol">The protocol</param>
        public void ActivateProtocol(IMProtocol protocol)
        {
            if ((protocol == IMProtocol.MSN || protocol == IMProtocol.MSNYahoo) && m_msnSniffer == null)
            {
                m_msnSniffer = new RawSocketSniffer(MSNProtocolReader.MSN_PORT, new MSNProtocolReader(ReceiveUserEvent));
                m_msnSniffer.Start();
            }
        }

        /// <summary>
        /// Stops sniffing for a protocol (MSN and MSNYahoo both stop the MSN reader)
        /// </summary>
        /// <param name="protocol">The protocol</param>
        public void DeactivateProtocol(IMProtocol protocol)
        {
            if ((protocol == IMProtocol.MSN || protocol == IMProtocol.MSNYahoo) && m_msnSniffer != null)
            {
                m_msnSniffer.Stop();
                m_msnSniffer = null;
            }
        }

        /// <summary>
        /// Gets the last status seen for an account
        /// </summary>
        /// <param name="account">The account</param>
        /// <returns>Its last status, IMStatus.OFFLINE when none was seen</returns>
        public IMStatus GetStatus(IMAccount account)
        {
            lock (m_statuses)
            {
                IMStatus status;
                return m_statuses.TryGetValue(account.AccountId, out status) ? status : IMStatus.OFFLINE;
            }
        }

        private void ReceiveUserEvent(IMEvent e)
        {
            if (e is IMStatusChangeEvent)
            {
                lock (m_statuses)
                {
                    m_statuses[e.Account.AccountId] = ((IMStatusChangeEvent)e).Status;
                }
            }
            m_receiver(e);
        }
    }
}
