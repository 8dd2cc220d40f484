using System;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;

namespace Jalbeno.Framework.Mail
{
    /// <summary>
    /// A connection to an SMTP server (optionally "host:port", port 25 by default) that sends mails one by one.
    /// Both delivery methods hand the mails to that server.
    /// </summary>
    public class Smtp
    {
        /// <summary>How the mails are delivered.</summary>
        public enum sSmtpDeliveryMethodPlus
        {
            DirectSend,
            NetworkDelivery
        }

        private readonly string m_host;
        private readonly int m_port = 25;
        private SmtpClient m_client;

        public Smtp(string server)
        {
            string[] parts = (server ?? string.Empty).Trim().Split(':');
            m_host = parts[0];
            if (parts.Length == 2)
                int.TryParse(parts[1], out m_port);
        }

        public ICredentialsByHost Credentials { get; set; }

        public sSmtpDeliveryMethodPlus DeliveryMethodPlus { get; set; }

        /// <summary>True when the server answers with its greeting; the mails are then sent through it.</summary>
        public bool Connect()
        {
            try
            {
                using (var tcp = new TcpClient(m_host, m_port))
                using (var reader = new StreamReader(tcp.GetStream()))
                {
                    tcp.ReceiveTimeout = 10000;
                    string greeting = reader.ReadLine();
                    if (greeting == null || !greeting.StartsWith("220"))
                        return false;
                }
            }
            catch (Exception ex) when (ex is SocketException || ex is IOException)
            {
                return false;
            }
            m_client = new SmtpClient(m_host, m_port) { DeliveryMethod = SmtpDeliveryMethod.Network, Credentials = Credentials };
            return true;
        }

        /// <summary>Sends the mail; false when the server refuses it or the connection is not open.</summary>
        public bool Send(MailMessage message)
        {
            if (m_client == null)
                return false;
            try
            {
                m_client.Send(message);
                return true;
            }
            catch (SmtpException)
            {
                return false;
            }
        }

        public void Quit()
        {
            if (m_client != null)
                m_client.Dispose();
            m_client = null;
        }
    }
}
