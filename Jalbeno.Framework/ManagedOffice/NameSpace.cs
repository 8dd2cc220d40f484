using System;

namespace Jalbeno.Framework.ManagedOffice
{
    /// <summary>Outlook's NameSpace (the MAPI session).</summary>
    public interface NameSpace : IDisposable
    {
        MAPIFolder GetDefaultFolder(OlDefaultFolders folder);

        /// <summary>The folder the user picks; null when cancelled.</summary>
        MAPIFolder PickFolder();
    }
}
