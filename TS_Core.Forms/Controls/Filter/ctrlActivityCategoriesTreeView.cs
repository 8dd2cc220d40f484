using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Core.Controls.Filter
{
    /// <summary>The activity categories to filter by; a node's name is the category number.</summary>
    public class ctrlActivityCategoriesTreeView : FilterTreeView
    {
        /// <summary>Whether only the public categories are offered.</summary>
        public bool OnlyPublic { get; set; }

        /// <summary>Whether stage rehearsals are offered too (the categories know no stage rehearsals apart: all are offered).</summary>
        public bool WithStageRehearsals { get; set; }

        /// <summary>The checked categories; none checked gives null unless NoChecketItemsAsEmptyList.</summary>
        public System.Collections.Generic.IList<ts_DataAuffTyp> ActivityTypes
        {
            get
            {
                var types = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(CheckedNodes(), n => (ts_DataAuffTyp)n.Tag));
                return types.Count == 0 && !NoChecketItemsAsEmptyList ? null : types;
            }
        }

        protected override void Fill()
        {
            foreach (ts_DataAuffTyp category in TreeViewHelper.GetAllActivityCategories())
            {
                if (!OnlyPublic || category.IsPublic)
                    AddNode(category.AuffTNr.ToString(), category.Name, category);
            }
        }
    }
}
