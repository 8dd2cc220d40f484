using System;
using System.Drawing;
using System.Windows.Forms;

namespace Jalbeno.Core.Controls.Filter
{
    /// <summary>A button showing what a tree has checked (its ActiveNoteCaptions, NullText for none); a click drops the tree down.</summary>
    public class DropDownTreeNewControl : Button
    {
        private ctrlTreeView m_tree;
        private Framework.Forms.Popup.Popup m_popup;

        public DropDownTreeNewControl()
        {
            TextAlign = ContentAlignment.MiddleLeft;
            Width = 200;
            Click += (sender, e) => ShowTree();
        }

        public string NullText { get; set; }

        /// <summary>The height of the dropped down tree (0: 300).</summary>
        public int PopupControlHeight { get; set; }

        /// <summary>The least width of the dropped down tree.</summary>
        public int PopupControlWidth { get; set; }

        public ctrlTreeView Tree
        {
            get { return m_tree; }
            set
            {
                if (m_tree != null)
                    m_tree.TreeViewAfterCheck -= Tree_AfterCheck;
                m_tree = value;
                m_popup = null;
                if (m_tree != null)
                    m_tree.TreeViewAfterCheck += Tree_AfterCheck;
                ShowText();
            }
        }

        /// <summary>Shows what the tree has checked.</summary>
        public void ShowText()
        {
            string text = m_tree == null ? null : m_tree.ActiveNoteCaptions;
            Text = string.IsNullOrEmpty(text) ? NullText : text;
        }

        private void Tree_AfterCheck(object sender, EventArgs e)
        {
            ShowText();
        }

        private void ShowTree()
        {
            if (m_tree == null)
                return;
            if (m_tree.Size.Height < 100)
                m_tree.Size = new Size(Math.Max(Width, Math.Max(PopupControlWidth, 250)), PopupControlHeight > 0 ? PopupControlHeight : 300);
            if (m_popup == null)
                m_popup = new Framework.Forms.Popup.Popup(m_tree);
            m_popup.Show(this, 0, Height);
        }
    }
}
