using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.Core.Controls.Filter
{
    /// <summary>The owner groups to filter by; a node's name is the group name.</summary>
    public class OwnerGroupTreeView : FilterTreeView
    {
        public List<ts_DataUserGruppe.ts_Berechtigungsbereich> PermissionAreas { get; set; }

        public bool CheckPermissionAreasOnCurrentUserOnly { get; set; }

        public bool DisableCompactTreeBuilt { get; set; }

        /// <summary>The checked groups; setting checks exactly the given groups.</summary>
        public IEnumerable<ts_DataGroup> Groups
        {
            get { return CheckedNodes().Select(n => (ts_DataGroup)n.Tag).ToList(); }
            set { ActiveNodeNames = value == null ? null : value.Select(g => g.Name).ToList(); }
        }

        /// <summary>Fills the tree with the groups (only the active ones unless withInactive).</summary>
        public void LoadTreeView(bool withInactive, bool withEmpty)
        {
            m_withInactive = withInactive;
            Refill();
        }

        private bool m_withInactive;

        protected override void Fill()
        {
            foreach (ts_DataGroup group in new ts_DataGroup_C(ts_evt.aktConnection, !m_withInactive))
                AddNode(group.Name, group.Name, group);
        }
    }
}
