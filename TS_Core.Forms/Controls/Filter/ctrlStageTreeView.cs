using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Core.Controls.Filter
{
    /// <summary>The stages to filter by; a node's name is the stage number.</summary>
    public class ctrlStageTreeView : FilterTreeView
    {
        public bool IncludeJokerStage { get; set; }

        public bool OnlyPerformanceStages { get; set; }

        public List<TreeNode> StagesGroupNodes { get; set; }

        public List<TreeNode> StagesNodes { get; set; }

        /// <summary>The checked stages; setting checks exactly the given stages.</summary>
        public List<ts_DataBuehne> Stages
        {
            get { return CheckedNodes().Select(n => (ts_DataBuehne)n.Tag).ToList(); }
            set { ActiveNodeNames = value == null ? null : value.Select(s => s.Nr.ToString()).ToList(); }
        }

        protected override void Fill()
        {
            foreach (ts_DataBuehne stage in TreeViewHelper.GetAllStages())
                AddNode(stage.Nr.ToString(), stage.Name, stage);
        }
    }
}
