// Stand-in for DevExpress.XtraEditors.Controls.EditorButtonCollection (DevExpress): the buttons of a
// ButtonEdit; the editor rebuilds its buttons when this changes.
using System;
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraEditors.Controls
{
    public class EditorButtonCollection : IEnumerable
    {
        private readonly List<EditorButton> m_items = new List<EditorButton>();

        internal event EventHandler Changed;

        public EditorButton this[int index]
        {
            get { return m_items[index]; }
        }

        public int Add(EditorButton button)
        {
            button.Collection = this;
            m_items.Add(button);
            OnChanged();
            return m_items.Count - 1;
        }

        public void Clear()
        {
            m_items.Clear();
            OnChanged();
        }

        public void AddRange(EditorButton[] buttons)
        {
            foreach (var button in buttons) Add(button);
        }

        internal int IndexOf(EditorButton button)
        {
            return m_items.IndexOf(button);
        }

        public IEnumerator GetEnumerator()
        {
            return m_items.GetEnumerator();
        }

        internal void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }
}
