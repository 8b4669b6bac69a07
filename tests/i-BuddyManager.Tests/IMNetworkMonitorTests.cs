using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;
using com.talnelin.MotorBuddy.Model;
using com.talnelin.MotorBuddy.RawSocketSniff;

namespace com.talnelin.MotorBuddy.Tests
{
    /// <summary>
    /// Sniffs the packets that stubs/msn_server.py sends on loopback (raw sockets: run as root)
    /// </summary>
    public class IMNetworkMonitorTests
    {
        private List<IMEvent> m_events = new List<IMEvent>();

        private IMNetworkMonitor StartMonitor(List<IMEvent> events)
        {
            IMNetworkMonitor monitor = new IMNetworkMonitor(new ProtocolReader.ReceiveUserEventDelegate(e => { lock (events) events.Add(e); }));
            monitor.ActivateProtocol(IMProtocol.MSN);
            return monitor;
        }

        /// <summary>
        /// Waits (at most 5 s) for the count of events and answers the last one
        /// </summary>
        private static IMEvent WaitFor(List<IMEvent> events, int count)
        {
            for (int i = 0; i < 50; i++)
            {
                lock (events)
                {
                    if (events.Count >= count)
                    {
                        return events[count - 1];
                    }
                }
                Thread.Sleep(100);
            }
            throw new TimeoutException("no event " + count);
        }

        [Fact]
        public void TextMessageArrives()
        {
            IMNetworkMonitor monitor = StartMonitor(m_events);
            TestEnvironment.RunMsnServer("MSG", "alice@example.com", "typing", "text/x-msmsgscontrol");
            TestEnvironment.RunMsnServer("MSG", "alice@example.com", "Olá :) BRB\r\nbye");
            IMTextMessageEvent message = (IMTextMessageEvent)WaitFor(m_events, 1);
            monitor.DeactivateProtocol(IMProtocol.MSN);
            Assert.Single(m_events);
            Assert.Equal("alice@example.com", message.Account.AccountId);
            Assert.Equal(IMProtocol.MSN, message.Account.Protocol);
            Assert.Equal("Olá :) BRB\r\nbye", message.Message);
        }

        [Fact]
        public void StatusLinesChangeTheStatus()
        {
            IMNetworkMonitor monitor = StartMonitor(m_events);
            IMAccount alice = new IMAccount("alice@example.com", IMProtocol.MSN);
            Assert.Equal(IMStatus.OFFLINE, monitor.GetStatus(alice));
            TestEnvironment.RunMsnServer("NLN", "BSY", "alice@example.com", "Alice", "0");
            IMStatusChangeEvent status = (IMStatusChangeEvent)WaitFor(m_events, 1);
            Assert.Equal("alice@example.com", status.Account.AccountId);
            Assert.Equal(IMStatus.BUSY, status.Status);
            Assert.Equal(IMStatus.BUSY, monitor.GetStatus(alice));
            TestEnvironment.RunMsnServer("ILN", "7", "PHN", "bob@example.com", "Bob");
            status = (IMStatusChangeEvent)WaitFor(m_events, 2);
            Assert.Equal("bob@example.com", status.Account.AccountId);
            Assert.Equal(IMStatus.ON_THE_PHONE, status.Status);
            TestEnvironment.RunMsnServer("FLN", "alice@example.com");
            Assert.Equal(IMStatus.OFFLINE, ((IMStatusChangeEvent)WaitFor(m_events, 3)).Status);
            Assert.Equal(IMStatus.OFFLINE, monitor.GetStatus(alice));
            Assert.Equal(IMStatus.ON_THE_PHONE, monitor.GetStatus(new IMAccount("bob@example.com", IMProtocol.MSN)));
            monitor.DeactivateProtocol(IMProtocol.MSN);
        }

        [Fact]
        public void DeactivateStopsTheEvents()
        {
            IMNetworkMonitor stopped = StartMonitor(m_events);
            List<IMEvent> others = new List<IMEvent>();
            IMNetworkMonitor running = StartMonitor(others);
            stopped.DeactivateProtocol(IMProtocol.MSNYahoo);
            TestEnvironment.RunMsnServer("NLN", "AWY", "alice@example.com");
            WaitFor(others, 1);
            running.DeactivateProtocol(IMProtocol.MSN);
            Assert.Empty(m_events);
        }
    }
}
