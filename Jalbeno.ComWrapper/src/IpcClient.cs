using System;
using System.Collections;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Security.Principal;
using System.Windows.Forms;
using Jalbeno.Remote;
using Jalbeno.ComWrapper.Properties;

namespace Jalbeno.ComWrapper
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("529A262A-449C-4963-AABD-441B1725F3D9")]
    [ProgId("EvteFen.IpcClient")]
    public class IpcClient : IRemoteDailyScheduleService
    {
        private RemoteObject m_remote;
        /// <summary>
        /// This field is static, so every IpcClient in the process shares one channel. Disconnect
        /// on any instance unregisters it for all of them until the next Connect registers it
        /// again.
        /// </summary>
        private static IpcChannel m_channel = null;
        private string m_channelName;

        public IpcClient()
        {
        }
        public void Connect()
        {
            // The server port name carries the user's SID, so a client reaches only the server
            // started under the same Windows account.
            m_channelName = IpcPort.Name;

            // (Re)Register the channel
            try
            {
                // The channel is built only once. Later Connect calls reuse it and only register
                // it again if Disconnect removed it.
                if (m_channel == null)
                {
                    // We need to create an "explicit" channel to set a proper port name. This is because we are connecting with a
                    // "well known interface" and the system doesn't select the [client]channel to be used implicitly.
                    // See https://msdn.microsoft.com/en-us/library/ff137796(v=vs.95).aspx for details.

                    // Specify the portName element that contains the name of the unique port that the IPC channel creates.
                    // The client communicates across the named channel using the name of this port.
                    // If no value is specified, the channel generates a Universal Unique Identifier (UUID) that it uses as the port name.
                    // This is the best practice for two-way communication over a remote channel. It prevents a server object from attempting 
                    // to locate the corresponding client object over the same channel.
                    // It is explicitly required by this client or else we will have the exception mentioned in:
                    // http://stackoverflow.com/questions/139697/how-to-determine-the-port-number-that-a-local-tcp-port-is-using-in-c

                    // Binary formatting data channel
                    BinaryClientFormatterSinkProvider clientProvider = new BinaryClientFormatterSinkProvider();
                    BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
                    Hashtable properties = new Hashtable
                    {
                        {"portName", "client:" + Guid.NewGuid()},
                        {"authorizedGroup", IpcPort.Account}
                    };
                    m_channel = new IpcChannel(properties, clientProvider, serverProvider);
                }
                // Configure and register ipcChannel.
                if (!ChannelServices.RegisteredChannels.Contains(m_channel))
                {
                    // A secure channel where the channel can be one, asked at run time: Mono's IPC
                    // channel on Unix is no ISecurableChannel (registering it secure is refused there).
                    ChannelServices.RegisterChannel(m_channel, (object)m_channel is ISecurableChannel);
                }
                // initialize the remoting object
                m_remote = (RemoteObject)Activator.GetObject(typeof(Jalbeno.Remote.RemoteObject), "ipc://" + m_channelName + "/Remotingserver");

            }
            catch (Exception ex)
            {
                const MessageBoxButtons buttons = MessageBoxButtons.OK;
                const MessageBoxIcon icon = MessageBoxIcon.Error;
                // If Connect fails, m_remote keeps its last value and may be null. Later calls
                // then fail outside the retry prompt, which only catches RemotingException.
                string message = Resources.IpcClient_ConnectionToJalbenoFailed_Message + "\r\n" + m_channelName + " \r\n\r\n" + ex.Message;
                string caption = Resources.IpcClient_DailySchedule_MessageBox_Caption + "(Connect)";
                MessageBox.Show(message, caption, buttons, icon);
            }
        }
    
        public void Disconnect()
        {
            try
            {
                // The channel is left in place, so a later Connect can register it again without
                // rebuilding it.
                if (m_channel != null && ChannelServices.RegisteredChannels.Contains(m_channel))
                {
                    ChannelServices.UnregisterChannel(m_channel);
                }
            }
            catch (Exception ex)
            {
                const MessageBoxButtons buttons = MessageBoxButtons.OK;
                const MessageBoxIcon icon = MessageBoxIcon.Error;
                string message = "Error on disconnecting from Jalbeno v4." + "\r\n\r\n" + ex.Message;
                string caption = Resources.IpcClient_DailySchedule_MessageBox_Caption + "(Disconnect)";
                MessageBox.Show(message, caption, buttons, icon);
            }
        }

        public string GetNameByMatchCode(string matchCode, int activityId, string cellContent, int planId)
        {
            // This call has no retry wrapper, so any failure goes straight to the caller.
            return m_remote.GetNameByMatchCode(matchCode, activityId, cellContent, planId);
        }

        public string CastActivity(int activityId, string cellContent, int planId)
        {
            return ExecuteRetryableFunction(() => m_remote.CastActivity(activityId, cellContent, planId), string.Empty, "CastActivity");
        }

        public string[] DeleteCast(int activityId)
        {
            // The fallback is an array holding one empty string, not an empty array.
            return ExecuteRetryableFunction(() => m_remote.DeleteCast(activityId), new []{string.Empty}, "DeleteCast");
        }

        public string EditActivity(int activityId, int planId)
        {
            return ExecuteRetryableFunction(() => m_remote.EditActivity(activityId, planId), string.Empty, "EditActivity");
        }

        public bool DeleteActivity(int activityId)
        {
            return ExecuteRetryableFunction(() => m_remote.DeleteActivity(activityId), false, "DeleteActivity");
        }

        public string AddActivity(DateTime startDate, DateTime endDate, int planId)
        {
            return ExecuteRetryableFunction(() => m_remote.AddActivity(startDate, endDate, planId), string.Empty, "AddActivity");
        }

        public bool DeleteOneCast(string selectedName, int activityId)
        {
            return ExecuteRetryableFunction(() => m_remote.DeleteOneCast(selectedName, activityId), false, "DeleteOneCast");
        }

        /// <summary>
        /// Runs one remote call and turns a link failure into a Retry/Cancel prompt. On Cancel the
        /// caller gets defValue, so callers cannot tell a dropped link from a real result equal to
        /// that value.
        /// </summary>
        private T ExecuteRetryableFunction<T>(Func<T> func, T defValue, string operationName)
        {
            try
            {
                return func.Invoke();
            }
            catch (System.Runtime.Remoting.RemotingException ex)
            {
                string message = Resources.IpcClient_ConnectionToJalbenoFailed_Message + "\r\n" + m_channelName + "\r\n\r\n" + ex.Message;
                string caption = Resources.IpcClient_DailySchedule_MessageBox_Caption + "(" + operationName + ")";
                var dialogResult = MessageBox.Show(message, caption, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);
                if (dialogResult != DialogResult.Retry)
                {
                    return defValue;
                }
                // Each Retry runs the call again through a new recursive frame, so the dialog
                // keeps coming back until the call succeeds or the user picks Cancel. Only
                // RemotingException is caught here; any other exception from the remote call
                // reaches the caller.
                return ExecuteRetryableFunction<T>(func, defValue, operationName);
            }
        }
    }
}
