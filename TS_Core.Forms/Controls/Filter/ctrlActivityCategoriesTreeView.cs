using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Core.Controls.Filter
{
    /// <summary>The activity categories to filter by; a node's name is the category number.</summary>
    public class ctrlActivityCategoriesTreeView : FilterTreeView
    {
        protected override void Fill()
        {
            foreach (ts_DataAuffTyp category in TreeViewHelper.GetAllActivityCategories())
                AddNode(category.AuffTNr.ToString(), category.Name, category);
        }
    }
}
