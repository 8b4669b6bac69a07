using System;
using com.talnelin.MotorBuddy.Model;

namespace com.talnelin.MotorBuddy.RawSocketSniff
{
    // SKELETON
    public class ProtocolReader
    {
        public delegate void ReceiveUserEventDeletage(IMEvent e);
    }

    public class IMNetworkMonitor
    {
        public IMNetworkMonitor(ProtocolReader.ReceiveUserEventDeletage receiver) { }
        public void ActivateProtocol(IMProtocol protocol) { }
        public void DeactivateProtocol(IMProtocol protocol) { }
        public IMStatus GetStatus(IMAccount account) { return IMStatus.OFFLINE; }
    }
}
