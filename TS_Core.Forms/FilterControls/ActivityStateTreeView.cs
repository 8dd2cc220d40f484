using Jalbeno.Core.Controls.Filter;

namespace Jalbeno.Core.Forms.FilterControls
{
    /// <summary>The activity states to filter by, as a tree; a node's name is the state's name.</summary>
    public class ActivityStateTreeView : ctrlActivityStateFilter
    {
        /// <summary>Fills the tree anew with the states.</summary>
        public void FillTree(bool checkAll, bool expand)
        {
            Refill();
            if (checkAll)
                foreach (var node in Nodes())
                    node.Checked = true;
        }
    }
}
