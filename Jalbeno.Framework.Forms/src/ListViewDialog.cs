/*
 * Builds a modal form at run time with a checkable list, a description and OK and Cancel buttons.
 * It fills one row per item from the column definitions and returns the items whose rows were
 * checked.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Jalbeno.Framework.Forms
{
    /// <summary>Lets the user pick items of a list shown in columns.</summary>
    public static class ListViewDialog
    {
        /// <summary>The items checked; null when the user cancelled.</summary>
        public static IEnumerable<T> ShowDialog<T>(IEnumerable<T> items, IList<ListViewColumnDefinition<T>> columns, string caption, string description)
        {
            using (var form = new Form { Text = caption, Size = new Size(420, 460), StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            {
                var list = new ListView { Dock = DockStyle.Fill, View = View.Details, CheckBoxes = true, FullRowSelect = true };
                foreach (ListViewColumnDefinition<T> column in columns)
                    list.Columns.Add(column.Caption, column.Width);
                foreach (T item in items)
                {
                    // Each column's DataFunction gives the cell text; a null result becomes empty
                    // text.
                    string[] texts = columns.Select(c => c.DataFunction(item) ?? string.Empty).ToArray();
                    // The Tag keeps the item so that checked rows map back to it.
                    list.Items.Add(new ListViewItem(texts) { Tag = item });
                }
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
                buttons.Controls.AddRange(new Control[] { cancel, ok });
                // The list is added first so that it is laid out last and fills the space the
                // docked label and buttons leave.
                form.Controls.Add(list);
                form.Controls.Add(new Label { Text = description, Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(4) });
                form.Controls.Add(buttons);
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog() != DialogResult.OK)
                    return null;
                // ToList reads the checked items before the form and its list are disposed.
                return list.CheckedItems.Cast<ListViewItem>().Select(i => (T)i.Tag).ToList();
            }
        }
    }
}
