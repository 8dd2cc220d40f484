using System;

namespace Jalbeno.Framework
{
    /// <summary>The progress of a long job: what it does and how far it is (percent).</summary>
    public class StatusChangedEventArgs : EventArgs
    {
        public StatusChangedEventArgs(string statusInfo, int progressPercentage, object userState = null)
        {
            StatusInfo = statusInfo;
            ProgressPercentage = progressPercentage;
            UserState = userState;
        }

        public string StatusInfo { get; private set; }

        public int ProgressPercentage { get; private set; }

        public object UserState { get; private set; }
    }
}
