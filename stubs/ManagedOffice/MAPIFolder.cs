// Stand-in for Outlook's MAPIFolder of the managed Outlook access.
using System;

namespace Jalbeno.Framework.ManagedOffice
{
    public interface MAPIFolder : IDisposable
    {
        OlItemType DefaultItemType { get; }

        Items Items { get; }

        void Display();
    }
}
