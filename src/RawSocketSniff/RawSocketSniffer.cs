using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace com.talnelin.MotorBuddy.RawSocketSniff
{
    /// <summary>
    /// Receives the TCP packets that reach this machine on a raw socket and hands the data
    /// that a server port sends to a protocol reader, on a background thread
    /// </summary>
    public class RawSocketSniffer
    {
        private int m_port;
        private ProtocolReader m_reader;
        private Socket m_socket;

        /// <summary>
        /// Creates a sniffer for the data sent from a server port
        /// </summary>
        /// <param name="port">The server port</param>
        /// <param name="reader">The reader of that data</param>
        public RawSocketSniffer(int port, ProtocolReader reader)
        {
            m_port = port;
            m_reader = reader;
        }

        /// <summary>
        /// Opens the raw socket and starts receiving
        /// </summary>
        public void Start()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                m_socket = new Socket(AddressFamily.InterNetwork, SocketType.Raw, ProtocolType.IP);
                m_socket.Bind(new IPEndPoint(GetLocalAddress(), 0));
                m_socket.IOControl(IOControlCode.ReceiveAll, BitConverter.GetBytes(1), null);
            }
            else
            {
                // Linux hands every incoming TCP packet, IP header included, to a raw TCP socket
                m_socket = new Socket(AddressFamily.InterNetwork, SocketType.Raw, ProtocolType.Tcp);
            }
            Thread thread = new Thread(Receive);
            thread.IsBackground = true;
            thread.Start(m_socket);
        }

        /// <summary>
        /// Closes the raw socket, which ends the receiving thread
        /// </summary>
        public void Stop()
        {
            m_socket.Close();
        }

        private static IPAddress GetLocalAddress()
        {
            foreach (IPAddress address in Dns.GetHostAddresses(Dns.GetHostName()))
            {
                if (address.AddressFamily == AddressFamily.InterNetwork)
                {
                    return address;
                }
            }
            return IPAddress.Loopback;
        }

        private void Receive(object socket)
        {
            byte[] packet = new byte[65536];
            try
            {
                while (true)
                {
                    ReadPacket(packet, ((Socket)socket).Receive(packet));
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Hands the TCP data of a packet from the server port to the reader
        /// </summary>
        private void ReadPacket(byte[] packet, int count)
        {
            int ipHeaderLength = (packet[0] & 0x0F) * 4;
            if (packet[9] != (byte)ProtocolType.Tcp || ((packet[ipHeaderLength] << 8) | packet[ipHeaderLength + 1]) != m_port)
            {
                return;
            }
            int dataStart = ipHeaderLength + (packet[ipHeaderLength + 12] >> 4) * 4;
            if (count <= dataStart)
            {
                return;
            }
            // source and destination addresses, then source and destination ports
            string connection = BitConverter.ToUInt64(packet, 12) + ":" + BitConverter.ToUInt32(packet, ipHeaderLength);
            byte[] data = new byte[count - dataStart];
            Array.Copy(packet, dataStart, data, 0, data.Length);
            m_reader.Read(connection, data);
        }
    }
}
