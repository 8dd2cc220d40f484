/*
 * Runs a minimal SMTP listener on the loopback interface at a port the OS picks, and records the
 * DATA section of every message it receives. The constructor starts listening and then the serving
 * thread, so Port is valid as soon as construction returns. The serving thread handles connections
 * one after another. Dispose stops the listener, which makes the blocked accept throw and ends the
 * thread. Mails is shared between the serving thread and the test, and the server locks it when
 * adding, so a test reading it while mail may still arrive needs the same lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Jalbeno.Tests.Contract
{
    /// <summary>An SMTP server on 127.0.0.1 for the mail tests: accepts every mail and keeps its data (headers and body) in Mails.</summary>
    public sealed class LocalSmtpServer : IDisposable
    {
        /// <summary>
        /// Port 0 lets the OS choose a free port; the real port is read from LocalEndpoint after
        /// Start.
        /// </summary>
        private readonly TcpListener m_listener = new TcpListener(IPAddress.Loopback, 0);

        public readonly List<string> Mails = new List<string>();

        public LocalSmtpServer()
        {
            m_listener.Start();
            // IsBackground keeps this thread from holding the test process open if Dispose is
            // never called.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public int Port
        {
            get { return ((IPEndPoint)m_listener.LocalEndpoint).Port; }
        }

        private void Serve()
        {
            // Stopping the listener makes AcceptTcpClient throw one of the two caught exceptions,
            // which ends the loop without an error.
            try
            {
                while (true)
                {
                    // Clients are served one at a time; a second connection waits in the backlog
                    // until the current session ends.
                    using (TcpClient client = m_listener.AcceptTcpClient())
                        Session(client.GetStream());
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Session(NetworkStream stream)
        {
            var reader = new StreamReader(stream, Encoding.ASCII);
            var writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
            writer.WriteLine("220 localhost");
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                // Commands are matched on their first four characters, case-insensitively, so
                // "data" and "QUIT now" both match, and lines shorter than four characters are
                // compared whole; every other command, such as MAIL FROM or RCPT TO, is answered
                // with 250.
                string command = line.Length < 4 ? line.ToUpperInvariant() : line.Substring(0, 4).ToUpperInvariant();
                if (command == "DATA")
                {
                    writer.WriteLine("354 end with .");
                    var data = new StringBuilder();
                    // Reads until the lone "." terminator or the end of the stream, undoing
                    // dot-stuffing: "..x" is stored as ".x". AppendLine uses Environment.NewLine,
                    // so the stored line ends depend on the platform.
                    while ((line = reader.ReadLine()) != null && line != ".")
                        data.AppendLine(line.StartsWith("..") ? line.Substring(1) : line);
                    lock (Mails)
                        Mails.Add(data.ToString());
                    writer.WriteLine("250 queued");
                }
                else if (command == "QUIT")
                {
                    writer.WriteLine("221 bye");
                    return;
                }
                else
                {
                    writer.WriteLine("250 OK");
                }
            }
        }

        public void Dispose()
        {
            m_listener.Stop();
        }
    }
}
