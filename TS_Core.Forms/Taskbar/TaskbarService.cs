/*
 * Keeps the registered jump-list items in a dictionary keyed by their Id.
 */
using System.Collections.Generic;

namespace Jalbeno.Core.Forms.Taskbar
{
    /// <summary>The ITaskbarService registered by the program start.</summary>
    public class TaskbarService : ITaskbarService
    {
        private readonly Dictionary<string, JumpListItemConfiguration> m_jumpListItems = new Dictionary<string, JumpListItemConfiguration>();

        public void RegisterJumpListItem(JumpListItemConfiguration item)
        {
            // Keyed by Id, so registering an item whose Id is already present replaces the earlier
            // one.
            m_jumpListItems[item.Id] = item;
        }
    }
}
