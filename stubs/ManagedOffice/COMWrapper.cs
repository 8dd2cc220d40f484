// Stand-in for the wrapper of the managed Outlook access that lets COM objects of Outlook be used
// through the interfaces; without Outlook there is nothing to wrap.
using System;

namespace Jalbeno.Framework.ManagedOffice
{
    public static class COMWrapper
    {
        public static object Wrap(object comObject, Type type)
        {
            throw new InvalidOperationException("Outlook is not available on this computer.");
        }
    }
}
