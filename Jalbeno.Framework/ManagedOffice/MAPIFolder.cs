/*
 * Exposes a folder's default item type and items, and a Display call.
 */
using System;

namespace Jalbeno.Framework.ManagedOffice
{
    /// <summary>An Outlook folder.</summary>
    public interface MAPIFolder : IDisposable
    {
        OlItemType DefaultItemType { get; }

        Items Items { get; }

        void Display();
    }
}
