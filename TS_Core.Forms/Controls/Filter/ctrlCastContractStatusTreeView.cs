using System.Collections.Generic;
using System.Windows.Forms;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.Controls.Filter
{
    /// <summary>The states of contract dates and of casts to filter by; node names "D" or "C" with the state's number.</summary>
    public class ctrlCastContractStatusTreeView : ctrlTreeView
    {
        public ctrlCastContractStatusTreeView()
        {
            if (DesignUtilities.InDesignMode)
                return;
            foreach (ts_DataPersContractDateStatus status in new ts_DataPersContractDateStatus_C(ts_evt.aktConnection))
                treeView.Nodes.Add(new TreeNode(status.Name) { Name = "D" + status.StatusId, Tag = status });
            foreach (ts_DataCastStatus status in new ts_DataCastStatus_C(ts_evt.aktConnection))
                treeView.Nodes.Add(new TreeNode(status.Name) { Name = "C" + status.CastStatusID, Tag = status });
        }

        /// <summary>The checked states of contract dates; null when none is checked.</summary>
        public IList<ts_DataPersContractDateStatus> CastContractStatus
        {
            get { return CheckedItems<ts_DataPersContractDateStatus>(); }
        }

        /// <summary>The checked states of casts; null when none is checked.</summary>
        public IList<ts_DataCastStatus> CastStatus
        {
            get { return CheckedItems<ts_DataCastStatus>(); }
        }
    }
}
