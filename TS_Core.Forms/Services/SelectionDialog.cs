/*
 * Shows texts in a list and maps the picked indices back to the items; the dialog runs through
 * UiThread.Invoke and stays above other windows. Multi select uses a CheckedListBox and reads its
 * ticks, while single select uses a ListBox and reads its selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Jalbeno.Core.Forms.Services
{
    /// <summary>A dialog that lists items by their texts for the user to pick one or, ticked, several; above other programs' windows.</summary>
    public class SelectionDialog : Form
    {
        private readonly ListBox m_list;

        private SelectionDialog(string caption, IList<string> texts, bool multiSelect)
        {
            Text = caption;
            ClientSize = new Size(420, 300);
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            TopMost = true;
            m_list = multiSelect ? new CheckedListBox { CheckOnClick = true } : new ListBox();
            m_list.Name = "items";
            m_list.Dock = DockStyle.Fill;
            m_list.Items.AddRange(texts.Cast<object>().ToArray());
            // Single select starts on the first entry, so OK picks it without a click.
            if (!multiSelect && texts.Count > 0)
                m_list.SelectedIndex = 0;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            var cancel = new Button { Name = "cancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
            var ok = new Button { Name = "ok", Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            Controls.AddRange(new Control[] { m_list, buttons });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private IEnumerable<int> ChosenIndices
        {
            get
            {
                var checkedList = m_list as CheckedListBox;
                // The indices follow the order of the texts, which is the order of the items.
                return checkedList != null ? checkedList.CheckedIndices.Cast<int>() : m_list.SelectedIndices.Cast<int>();
            }
        }

        /// <summary>The items the user picks (none picked counts as cancelled), null when cancelled.</summary>
        public static IList<T> Select<T>(string caption, IEnumerable<T> items, Func<T, string> text, bool multiSelect)
        {
            // The items are materialised once so that the indices of the texts map back to the
            // same items.
            List<T> list = items.ToList();
            return UiThread.Invoke(() =>
            {
                using (var dialog = new SelectionDialog(caption, list.Select(text).ToList(), multiSelect))
                {
                    if (dialog.ShowDialog() != DialogResult.OK)
                        return null;
                    List<T> chosen = dialog.ChosenIndices.Select(i => list[i]).ToList();
                    // OK with nothing ticked gives null, the same as Cancel.
                    return chosen.Count == 0 ? null : chosen;
                }
            });
        }
    }
}
