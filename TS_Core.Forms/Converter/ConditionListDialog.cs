/*
 * A dialog that keeps a list of condition objects of one type. Conditions loads and returns them,
 * + creates a new instance of the type, - removes the selected one, and a property grid edits the
 * selected one in place. Because the grid changes the objects themselves and there is only an OK
 * button, edits to conditions passed in stay in them however the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Jalbeno.Core.Forms
{
    /// <summary>
    /// Edits the conditional formats of a field: a list of conditions of the field's condition type, added, removed and
    /// edited in a property grid (whose colour editor offers the colours).
    /// </summary>
    public class ConditionListDialog : Form
    {
        private readonly Type m_conditionType;
        private readonly ListBox m_list = new ListBox { Dock = DockStyle.Left, Width = 200 };
        private readonly PropertyGrid m_grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false };

        public ConditionListDialog(IColorService colorService, Type conditionType)
        {
            m_conditionType = conditionType;
            Text = conditionType.Name;
            Width = 560;
            Height = 360;
            StartPosition = FormStartPosition.CenterParent;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var add = new Button { Text = "+" };
            var remove = new Button { Text = "-" };
            // Activator.CreateInstance needs a public parameterless constructor on the condition
            // type. Items.Add returns the new index, and selecting it puts the new condition in
            // the grid.
            add.Click += (s, e) => m_list.SelectedIndex = m_list.Items.Add(Activator.CreateInstance(m_conditionType));
            remove.Click += (s, e) =>
            {
                if (m_list.SelectedIndex >= 0)
                    m_list.Items.RemoveAt(m_list.SelectedIndex);
            };
            buttons.Controls.AddRange(new Control[] { ok, remove, add });
            m_list.SelectedIndexChanged += (s, e) => m_grid.SelectedObject = m_list.SelectedItem;
            // Reassigning the item to its own slot makes the list redraw its text, so a change
            // that shows in ToString appears at once.
            m_grid.PropertyValueChanged += (s, e) => m_list.Items[m_list.SelectedIndex] = m_list.SelectedItem;
            // The Fill grid is added first and so docked last: the buttons take the bottom, the
            // list the left, and the grid the rest.
            Controls.Add(m_grid);
            Controls.Add(m_list);
            Controls.Add(buttons);
            AcceptButton = ok;
        }

        /// <summary>The conditions, in their order.</summary>
        public IList<object> Conditions
        {
            // Returns a new list on each call; changing that list does not change the dialog.
            get { return m_list.Items.Cast<object>().ToList(); }
            set
            {
                m_list.Items.Clear();
                if (value != null)
                    m_list.Items.AddRange(value.ToArray());
            }
        }
    }
}
