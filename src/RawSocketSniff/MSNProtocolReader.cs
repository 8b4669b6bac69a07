using System;
using System.Collections.Generic;
using System.Text;
using com.talnelin.MotorBuddy.Model;

namespace com.talnelin.MotorBuddy.RawSocketSniff
{
    /// <summary>
    /// Reads the text messages and status changes in the MSNP lines that MSN servers send
    /// </summary>
    public class MSNProtocolReader : ProtocolReader
    {
        /// <summary>
        /// The port of the MSN servers
        /// </summary>
        public const int MSN_PORT = 1863;

        private static readonly Dictionary<string, IMStatus> STATUS_CODES = new Dictionary<string, IMStatus>
        {
            { "NLN", IMStatus.ONLINE },
            { "BSY", IMStatus.BUSY },
            { "IDL", IMStatus.IDLE },
            { "BRB", IMStatus.BE_RIGHT_BACK },
            { "AWY", IMStatus.AWAY },
            { "PHN", IMStatus.ON_THE_PHONE },
            { "LUN", IMStatus.OUT_TO_LUNCH },
            { "FLN", IMStatus.OFFLINE }
        };

        private Dictionary<string, List<byte>> m_buffers = new Dictionary<string, List<byte>>();

        /// <summary>
        /// Creates an MSN reader
        /// </summary>
        /// <param name="receiver">Where the events go</param>
        public MSNProtocolReader(ReceiveUserEventDelegate receiver) : base(receiver)
        {
        }

        /// <summary>
        /// Joins the data to what the connection sent before and reads every complete command
        /// </summary>
        /// <param name="connection">The connection (addresses and ports)</param>
        /// <param name="data">The data, in the order it was sent</param>
        public override void Read(string connection, byte[] data)
        {
            List<byte> buffer;
            if (!m_buffers.TryGetValue(connection, out buffer))
            {
                buffer = new List<byte>();
                m_buffers[connection] = buffer;
            }
            buffer.AddRange(data);
            while (true)
            {
                int end = 0;
                while (end + 1 < buffer.Count && (buffer[end] != '\r' || buffer[end + 1] != '\n'))
                {
                    end++;
                }
                if (end + 1 >= buffer.Count)
                {
                    return;
                }
                string[] words = Encoding.UTF8.GetString(buffer.GetRange(0, end).ToArray()).Split(' ');
                int length;
                if (words[0] == "MSG" && words.Length >= 4 && int.TryParse(words[3], out length))
                {
                    if (buffer.Count < end + 2 + length)
                    {
                        return;
                    }
                    string payload = Encoding.UTF8.GetString(buffer.GetRange(end + 2, length).ToArray());
                    buffer.RemoveRange(0, end + 2 + length);
                    ReadMessage(words[1], payload);
                }
                else
                {
                    buffer.RemoveRange(0, end + 2);
                    ReadLine(words);
                }
            }
        }

        /// <summary>
        /// Raises a text message event for a MIME payload of type text/plain
        /// </summary>
        private void ReadMessage(string account, string payload)
        {
            int bodyStart = payload.IndexOf("\r\n\r\n");
            if (bodyStart < 0)
            {
                return;
            }
            foreach (string header in payload.Substring(0, bodyStart).Split(new string[] { "\r\n" }, StringSplitOptions.None))
            {
                if (header.StartsWith("Content-Type:", StringComparison.OrdinalIgnoreCase)
                    && header.Substring(13).Trim().StartsWith("text/plain", StringComparison.OrdinalIgnoreCase))
                {
                    m_receiver(new IMTextMessageEvent(new IMAccount(account, IMProtocol.MSN), payload.Substring(bodyStart + 4)));
                    return;
                }
            }
        }

        /// <summary>
        /// Raises a status change event for an NLN, ILN or FLN line
        /// </summary>
        private void ReadLine(string[] words)
        {
            if (words[0] == "NLN" && words.Length >= 3)
            {
                ChangeStatus(words[2], words[1]);
            }
            else if (words[0] == "ILN" && words.Length >= 4)
            {
                ChangeStatus(words[3], words[2]);
            }
            else if (words[0] == "FLN" && words.Length >= 2)
            {
                ChangeStatus(words[1], "FLN");
            }
        }

        private void ChangeStatus(string account, string code)
        {
            IMStatus status;
            if (STATUS_CODES.TryGetValue(code, out status))
            {
                m_receiver(new IMStatusChangeEvent(new IMAccount(account, IMProtocol.MSN), status));
            }
        }
    }
}
