/*
 * Runs a minimal FTP server on a loopback port that the system picks, so upload tests can connect
 * to Port and afterwards read the received bytes from Files. The constructor starts the control
 * listener and a background thread. That thread accepts one client at a time and hands its stream
 * to Session, which answers each command line with a reply code. A STOR succeeds only after PASV
 * has opened a one-shot data listener. Dispose stops the control listener, which makes the pending
 * accept throw and ends the thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Jalbeno.Tests.Export
{
    /// <summary>
    /// An FTP server on 127.0.0.1 for the upload tests: one login (user/password), passive mode, STOR;
    /// the received files are kept in Files by path. One connection after another.
    /// </summary>
    public sealed class LocalFtpServer : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system choose a free port; Port reads the chosen one back once Start has
        /// bound the listener.
        /// </summary>
        private readonly TcpListener m_listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly Thread m_thread;
        private readonly string m_user;
        private readonly string m_password;

        /// <summary>
        /// Written on the server thread inside lock (Files); a second upload to the same path
        /// replaces the earlier bytes.
        /// </summary>
        public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();

        public LocalFtpServer(string user, string password)
        {
            m_user = user;
            m_password = password;
            m_listener.Start();
            // A background thread, so the process can exit while the loop is still blocked in
            // AcceptTcpClient.
            m_thread = new Thread(Serve) { IsBackground = true };
            m_thread.Start();
        }

        public int Port
        {
            get { return ((IPEndPoint)m_listener.LocalEndpoint).Port; }
        }

        /// <summary>
        /// Serves clients strictly one after another, and a second client waits until the current
        /// session returns. The two caught exceptions are what a stopped listener raises in the
        /// blocked accept, so catching them is the normal way the loop ends.
        /// </summary>
        private void Serve()
        {
            try
            {
                while (true)
                {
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

        /// <summary>
        /// Keeps the per-connection state: the user name, the login flag and the open passive
        /// listener. Until PASS succeeds, every command except USER and PASS gets the reply 530.
        /// </summary>
        private void Session(NetworkStream stream)
        {
            var reader = new StreamReader(stream, Encoding.ASCII);
            // AutoFlush sends each reply at once, and NewLine gives the CRLF line ends of the
            // protocol.
            var writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
            writer.WriteLine("220 ready");
            string user = null;
            bool loggedIn = false;
            TcpListener passive = null;
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                // For "stor a.csv" the command is STOR and the argument is "a.csv". A bare verb
                // such as PWD gets an empty argument, and spaces inside the argument are kept.
                string command = line.Split(' ')[0].ToUpperInvariant();
                string argument = line.Length > command.Length ? line.Substring(command.Length + 1) : string.Empty;
                // USER only records the name; the name and the password are checked together on
                // PASS.
                if (command == "USER") { user = argument; writer.WriteLine("331 password"); }
                else if (command == "PASS") { loggedIn = user == m_user && argument == m_password; writer.WriteLine(loggedIn ? "230 logged in" : "530 login incorrect"); }
                else if (!loggedIn) writer.WriteLine("530 not logged in");
                else if (command == "PWD") writer.WriteLine("257 \"/\"");
                else if (command == "TYPE" || command == "OPTS" || command == "CWD") writer.WriteLine("200 ok");
                else if (command == "PASV")
                {
                    passive = new TcpListener(IPAddress.Loopback, 0);
                    passive.Start();
                    int port = ((IPEndPoint)passive.LocalEndpoint).Port;
                    // Splits the port into its high and low bytes: port 50123 gives 195,203,
                    // because 195*256+203 = 50123.
                    writer.WriteLine("227 Entering Passive Mode (127,0,0,1,{0},{1})", port / 256, port % 256);
                }
                else if (command == "STOR" && passive != null)
                {
                    writer.WriteLine("150 opening data connection");
                    using (TcpClient data = passive.AcceptTcpClient())
                    using (var content = new MemoryStream())
                    {
                        // Reads until the client closes the data connection, which is the end of
                        // the file.
                        data.GetStream().CopyTo(content);
                        lock (Files) Files[argument] = content.ToArray();
                    }
                    // The passive listener serves a single transfer, so every STOR needs a fresh
                    // PASV; a STOR without one falls through to 502.
                    passive.Stop();
                    passive = null;
                    writer.WriteLine("226 transfer complete");
                }
                else if (command == "QUIT") { writer.WriteLine("221 bye"); return; }
                else writer.WriteLine("502 not implemented");
            }
        }

        public void Dispose()
        {
            m_listener.Stop();
        }
    }
}
