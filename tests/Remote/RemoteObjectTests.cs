using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using Jalbeno.Remote;
using Xunit;

namespace Jalbeno.Tests.Remote
{
    public class RemoteObjectTests
    {
        // The service the program attaches to Cache; it answers from the arguments it gets.
        private class EchoService : IRemoteDailyScheduleService
        {
            public string GetNameByMatchCode(string matchCode, int activityId, string cellContent, int planId) { return matchCode + "/" + activityId + "/" + cellContent + "/" + planId; }
            public string CastActivity(int activityId, string cellContent, int planId) { return "cast " + activityId + " " + cellContent + " " + planId; }
            public string[] DeleteCast(int activityId) { return new[] { "deleted " + activityId }; }
            public string EditActivity(int activityId, int planId) { return "edit " + activityId; }
            public bool DeleteActivity(int activityId) { return activityId > 0; }
            public string AddActivity(DateTime startDate, DateTime endDate, int planId) { return "add " + planId; }
            public bool DeleteOneCast(string selectedName, int activityId) { return selectedName == "Meier"; }
        }

        [Fact]
        public void CallOverIpcReachesTheServiceAttachedToCache()
        {
            string portName = "jalbeno-test-" + Guid.NewGuid().ToString("N");
            var channel = new IpcChannel(new Hashtable { { "portName", portName } },
                new BinaryClientFormatterSinkProvider(), new BinaryServerFormatterSinkProvider());
            ChannelServices.RegisterChannel(channel, false);
            try
            {
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(RemoteObject), "Remotingserver", WellKnownObjectMode.Singleton);
                Cache.Attach(new EchoService());

                var remote = (RemoteObject)Activator.GetObject(typeof(RemoteObject), "ipc://" + portName + "/Remotingserver");

                Assert.True(RemotingServices.IsTransparentProxy(remote));
                Assert.Equal("cast 42 Meier 7", remote.CastActivity(42, "Meier", 7));
                Assert.True(remote.DeleteOneCast("Meier", 42));
            }
            finally
            {
                ChannelServices.UnregisterChannel(channel);
            }
        }
    }
}
