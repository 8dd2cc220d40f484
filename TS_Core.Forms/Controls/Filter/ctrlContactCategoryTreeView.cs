using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.Controls.Filter
{
    /// <summary>The contact categories (of persons, companies or both) to filter by; a node's name is the category's key.</summary>
    public class ctrlContactCategoryTreeView : FilterTreeView
    {
        private PersonFilter.CompanyPerson m_kind;

        /// <summary>The checked categories; null for none checked (unless NoChecketItemsAsEmptyList).</summary>
        public IList<ts_DataContactCategory> ContactCategorys
        {
            get
            {
                List<ts_DataContactCategory> categories = CheckedNodes().Select(n => (ts_DataContactCategory)n.Tag).ToList();
                return categories.Count == 0 && !NoChecketItemsAsEmptyList ? null : categories;
            }
        }

        /// <summary>Fills the tree with the categories of persons, of companies or (All) of both.</summary>
        public void Fill(PersonFilter.CompanyPerson kind)
        {
            m_kind = kind;
            Refill();
        }

        protected override void Fill()
        {
            foreach (ts_DataContactCategory category in ts_evt.BasicCache.GetData_C<ts_DataContactCategory_C>(ts_BasicData.ContactCategory)
                .Where(c => c.ContactCategoryID != 0 && (m_kind == PersonFilter.CompanyPerson.All || (int)c.CompanyOrPerson == (int)m_kind || c.CompanyOrPerson == ts_DataContactCategory.CompanyPerson.Both))
                .OrderBy(c => c.Sort).ThenBy(c => c.Name))
                AddNode(category.ContactCategoryID.ToString(), category.Name, category);
        }
    }
}
