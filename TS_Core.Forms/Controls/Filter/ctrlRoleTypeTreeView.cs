using System.Collections.Generic;
using System.Windows.Forms;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Core.Controls.Filter
{
    /// <summary>The role categories (leading team, actors, ...) to filter by; a node's name is the category's number.</summary>
    public class ctrlRoleTypeTreeView : ctrlTreeView
    {
        public ctrlRoleTypeTreeView()
        {
            if (DesignUtilities.InDesignMode)
                return;
            foreach (ts_DataRolleLeitung category in new ts_DataRolleLeitung_C(ts_evt.aktConnection))
                treeView.Nodes.Add(new TreeNode(category.Name) { Name = category.RollenLtgID.ToString(), Tag = category });
        }

        /// <summary>The checked categories; null when none is checked.</summary>
        public IEnumerable<ts_DataRolleLeitung> LeadingRoles
        {
            get { return CheckedItems<ts_DataRolleLeitung>(); }
        }
    }
}
