using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.Controls.Filter
{
    /// <summary>The contract types of a module to filter by, with a node for persons without contract.</summary>
    public class DispoContractTypeTree : ctrlPersContractTypeTreeView
    {
        /// <summary>Fills the tree with the module's contract types (the ensemble's under a node of their own when given); withoutContract adds the node of persons without contract.</summary>
        public void FillTree(ts_Module module, IEnumerable<ts_DataPersContractType> checkedTypes, bool withoutContract)
        {
            NodeEnsembleVisible = true;
            NodeNoContractVisible = withoutContract;
            FillContractTypes(module);
            SelectedContractTypes = checkedTypes;
        }

        /// <summary>The checked types; null when none is checked. Setting checks exactly the given types.</summary>
        public IEnumerable<ts_DataPersContractType> SelectedContractTypes
        {
            get { return ContractTypes; }
            set
            {
                List<string> names = value == null ? new List<string>() : value.Select(t => t.VorlagenId.ToString()).ToList();
                if (WithGuestWithoutContract)
                    names.Add("0");
                ActiveNodeNames = names;
            }
        }

        /// <summary>Whether the node of persons without contract is checked.</summary>
        public bool WithGuestWithoutContract
        {
            get { return ActiveNodeNames != null && ActiveNodeNames.Contains("0"); }
        }
    }
}
