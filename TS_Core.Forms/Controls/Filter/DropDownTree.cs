using System;
using System.Drawing;
using System.Windows.Forms;

namespace Jalbeno.Core.Controls.Filter
{
    /// <summary>A box showing the checked nodes of a filter tree, which drops down below it; DropDownClosed follows the drop-down.</summary>
    public class DropDownTree : UserControl
    {
        private readonly TextBox m_text = new TextBox { Dock = DockStyle.Fill, ReadOnly = true, BackColor = SystemColors.Window };
        private readonly Button m_button = new Button { Dock = DockStyle.Right, Width = 20, Text = "v", FlatStyle = FlatStyle.Flat };
        private ToolStripDropDown m_dropDown;
        private UserControl m_tree;

        public DropDownTree()
        {
            Height = 21;
            Controls.Add(m_text);
            Controls.Add(m_button);
            m_button.Click += (s, e) => ShowDropDown();
            m_text.Click += (s, e) => ShowDropDown();
        }

        public event EventHandler DropDownClosed;

        /// <summary>The text shown when no node is checked.</summary>
        public string NullText { get; set; }

        /// <summary>The size of the dropped down tree (at least the box's width).</summary>
        public int PopupControlWidth { get; set; } = 200;

        public int PopupControlHeight { get; set; } = 260;

        /// <summary>The tree dropped down: a FilterTreeView or a ctrlTreeView.</summary>
        public UserControl Tree
        {
            get { return m_tree; }
            set
            {
                m_tree = value;
                ShowText();
            }
        }

        /// <summary>Shows the checked nodes (or NullText).</summary>
        public void ShowText()
        {
            var filterTree = m_tree as FilterTreeView;
            var checkTree = m_tree as ctrlTreeView;
            string text = filterTree != null ? filterTree.CheckedNodesText : checkTree != null ? checkTree.ActiveNoteCaptions : string.Empty;
            m_text.Text = string.IsNullOrEmpty(text) ? NullText : text;
        }

        public void ShowDropDown()
        {
            if (m_tree == null)
                return;
            m_tree.Size = new Size(Math.Max(Width, PopupControlWidth), PopupControlHeight);
            m_dropDown = new ToolStripDropDown { Padding = Padding.Empty };
            m_dropDown.Items.Add(new ToolStripControlHost(m_tree) { Padding = Padding.Empty, Margin = Padding.Empty, AutoSize = false, Size = m_tree.Size });
            m_dropDown.Closed += (s, e) =>
            {
                ShowText();
                if (DropDownClosed != null)
                    DropDownClosed(this, EventArgs.Empty);
            };
            m_dropDown.Show(this, new Point(0, Height));
        }
    }
}
