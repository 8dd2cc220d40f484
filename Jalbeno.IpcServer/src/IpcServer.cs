/*
 * Hosts a .NET Remoting server over an IPC channel for this process. CreateIpcServer resolves one
 * instance through the dependency container and keeps it in a static field. The constructor
 * registers the channel, publishes RemoteObject as a singleton under the Remotingserver URI and
 * attaches a resolved RemoteDailyScheduleService to the cache. StopIpcServer unregisters the
 * stored channel and clears the field, so a later CreateIpcServer builds a fresh instance.
 */
using System;
using System.Collections;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Security.Principal;
using Common.Logging;
using Jalbeno.Core;
using Jalbeno.Core.Configuration;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Logging;
using Jalbeno.Framework;
using Jalbeno.Remote;

namespace Jalbeno.IpcServer
{
    public class IpcServer
    {
        /// <summary>
        /// Holds the one process-wide instance; it is null before CreateIpcServer and after
        /// StopIpcServer.
        /// </summary>
        private static IpcServer m_server;
        private readonly ILog m_log;
        /// <summary>
        /// Set only when this instance registered the channel itself; it stays null on both early
        /// returns, so StopIpcServer then unregisters nothing.
        /// </summary>
        private IpcChannel m_channel;

        #region Constructors

        public IpcServer(ILog log)
        {
            m_log = log;
            var channelName = IpcPort.Name;

            m_log.Info(mh => mh(String.Format("IpcServer channel name => {0}", channelName)));

            // If a channel with this name is already registered in the process, construction ends
            // here and skips the service registration and the cache attach.
            var channel = ChannelServices.GetChannel(channelName) as IpcChannel;
            if (channel != null)
            {
                m_log.Debug(mh => mh("Channel bereits vorhanden."));
                return;
            }

            try
            {
                var clientSinkProvider = new BinaryClientFormatterSinkProvider();
                var serverSinkProvider = new BinaryServerFormatterSinkProvider();

                // The port name comes from IpcPort.Name, and authorizedGroup restricts which
                // account may connect to that port.
                var properties = new Hashtable
                {
                    {"portName", channelName },
                    { "authorizedGroup", IpcPort.Account }
                };

                channel = new IpcChannel(properties, clientSinkProvider, serverSinkProvider);
            }
            catch (Exception ex)
            {
                m_log.Debug(mh => mh("Fehler beim Erstellen des Channels."), ex);
                return;
            }

            ChannelServices.RegisterChannel(channel, false);
            m_channel = channel;

            // Mono refuses a second registration of the URI in one process, which .NET replaces: a
            // server started again there after StopIpcServer keeps the first registration.
            if (RemotingConfiguration.GetRegisteredWellKnownServiceTypes().All(t => t.ObjectUri != "Remotingserver"))
            RemotingConfiguration.RegisterWellKnownServiceType(
                typeof(RemoteObject), "Remotingserver",
                WellKnownObjectMode.Singleton
            );

            Cache.Attach(Dependency.Resolve<RemoteDailyScheduleService>());
        }

        #endregion

        #region Methods

        public static void CreateIpcServer()
        {
            // Only the first call constructs a server; later calls keep the existing instance
            // until StopIpcServer clears it.
            if (m_server == null)
            {
                m_server = Dependency.Resolve<IpcServer>();
            }
        }

        /// <summary>Closes the server's channel (when the program exits); a later CreateIpcServer opens a new one.</summary>
        public static void StopIpcServer()
        {
            if (m_server != null && m_server.m_channel != null)
            {
                ChannelServices.UnregisterChannel(m_server.m_channel);
            }
            m_server = null;
        }

        public static IpcServer GetIpcServer()
        {
            return m_server;
        }

        #endregion
    }
}
