// Stand-in for the Outlook application of the managed Outlook access: Outlook is not to be had, so
// Create fails.
using System;

namespace Jalbeno.Framework.ManagedOffice
{
    public abstract class OutlookApplication : IDisposable
    {
        /// <summary>The running (or a started) Outlook; throws because Outlook is not available here.</summary>
        public static OutlookApplication Create()
        {
            throw new InvalidOperationException("Outlook is not available on this computer.");
        }

        public abstract NameSpace Session { get; }

        public abstract void Dispose();
    }
}
