using System;
using com.talnelin.MotorBuddy.Model;

namespace com.talnelin.MotorBuddy.RawSocketSniff
{
    /// <summary>
    /// Reads the events of one instant messaging protocol from the data that its servers send
    /// </summary>
    public abstract class ProtocolReader
    {
        /// <summary>
        /// Receives an event that a protocol reader found
        /// </summary>
        /// <param name="e">The event</param>
        public delegate void ReceiveUserEventDelegate(IMEvent e);

        /// <summary>
        /// Where the events go
        /// </summary>
        protected ReceiveUserEventDelegate m_receiver;

        /// <summary>
        /// Creates a reader that hands its events to the receiver
        /// </summary>
        /// <param name="receiver">Where the events go</param>
        protected ProtocolReader(ReceiveUserEventDelegate receiver)
        {
            m_receiver = receiver;
        }

        /// <summary>
        /// Reads the next data that a server sent on a connection
        /// </summary>
        /// <param name="connection">The connection (addresses and ports)</param>
        /// <param name="data">The data, in the order it was sent</param>
        public abstract void Read(string connection, byte[] data);
    }
}
