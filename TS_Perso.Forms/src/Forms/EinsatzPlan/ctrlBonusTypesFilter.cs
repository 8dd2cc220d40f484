using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.Perso.Forms.EinsatzPlan
{
    /// <summary>The bonus types to show as columns, each checked when shown.</summary>
    public class ctrlBonusTypesFilter : UserControl
    {
        private readonly CheckedListBox m_lstBonuses = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };

        public ctrlBonusTypesFilter()
        {
            Controls.Add(m_lstBonuses);
        }

        /// <summary>
        /// The bonus types with whether they are checked; the getter builds a new dictionary from the current ticks,
        /// so set it again to apply changes.
        /// </summary>
        public Dictionary<ts_DataZulagen, bool> ValueList
        {
            get { return m_lstBonuses.Items.OfType<ts_DataZulagen>().ToDictionary(b => b, b => m_lstBonuses.CheckedItems.Contains(b)); }
            set
            {
                m_lstBonuses.Items.Clear();
                foreach (KeyValuePair<ts_DataZulagen, bool> item in value)
                    m_lstBonuses.Items.Add(item.Key, item.Value);
            }
        }
    }
}
