/*
 * Holds the registered actions by Id and hands out the children of a parent, for the menus and
 * toolbars built from them.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.Actions;

namespace Jalbeno.Core
{
    public class ActionService : IActionService
    {
        private readonly Dictionary<string, ActionConfiguration> m_actions = new Dictionary<string, ActionConfiguration>();

        public void RegisterAction(ActionConfiguration action)
        {
            m_actions[action.Id] = action;
        }

        public IEnumerable<ActionConfiguration> GetChildActions(string parentId)
        {
            // A null parentId selects the actions whose ParentId is null; ties in OrderIndex have
            // no defined order.
            return m_actions.Values.Where(a => a.ParentId == parentId).OrderBy(a => a.OrderIndex).ToList();
        }
    }
}
