// Stand-in for Outlook's NameSpace (the MAPI session) of the managed Outlook access.
using System;

namespace Jalbeno.Framework.ManagedOffice
{
    public interface NameSpace : IDisposable
    {
        MAPIFolder GetDefaultFolder(OlDefaultFolders folder);

        /// <summary>The folder the user picks; null when cancelled.</summary>
        MAPIFolder PickFolder();
    }
}
