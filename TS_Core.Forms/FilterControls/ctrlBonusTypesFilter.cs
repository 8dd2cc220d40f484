/*
 * Shows bonus types as a checked list and reads their check states back by position.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.Core.Forms.FilterControls
{
    /// <summary>The bonus types with a check box each: which are shown.</summary>
    public class ctrlBonusTypesFilter : UserControl
    {
        private readonly CheckedListBox m_list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
        /// <summary>
        /// Kept in the same order as the list's items, so index i of both refers to the same bonus
        /// type.
        /// </summary>
        private List<ts_DataZulagen> m_bonusTypes = new List<ts_DataZulagen>();

        public ctrlBonusTypesFilter()
        {
            Controls.Add(m_list);
        }

        /// <summary>The bonus types and whether each is shown (checked).</summary>
        public Dictionary<ts_DataZulagen, bool> ValueList
        {
            // Builds a new dictionary on every read, from the current check boxes.
            get { return m_bonusTypes.Select((b, i) => new { b, i }).ToDictionary(x => x.b, x => m_list.GetItemChecked(x.i)); }
            set
            {
                m_list.Items.Clear();
                // Null shows an empty list. Each item's text is the bonus type's Name, and its
                // check state comes from the dictionary value.
                m_bonusTypes = value == null ? new List<ts_DataZulagen>() : value.Keys.ToList();
                foreach (ts_DataZulagen bonusType in m_bonusTypes)
                    m_list.Items.Add(bonusType.Name, value[bonusType]);
            }
        }
    }
}
