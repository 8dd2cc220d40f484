using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Framework;

namespace Jalbeno.Core.Forms
{
    /// <summary>Lists objects to confirm (with their messages) under a caption and description; the user checks each one.</summary>
    public class ctrlCheckObjects : UserControl
    {
        private readonly Label m_caption = new Label { Dock = DockStyle.Top, Height = 24, Font = new System.Drawing.Font(DefaultFont, System.Drawing.FontStyle.Bold) };
        private readonly Label m_description = new Label { Dock = DockStyle.Top, Height = 36 };
        private readonly TreeView m_tree = new TreeView { Dock = DockStyle.Fill, CheckBoxes = true };

        public ctrlCheckObjects(IList<ICheckObjects> checkObjects)
        {
            Controls.Add(m_tree);
            Controls.Add(m_description);
            Controls.Add(m_caption);
            Size = new System.Drawing.Size(420, 260);
            foreach (ICheckObjects checkObject in checkObjects)
            {
                m_tree.Nodes.Add(CreateNode(checkObject));
            }
            m_tree.ExpandAll();
            m_tree.AfterCheck += (sender, e) =>
            {
                ((ICheckObjects)e.Node.Tag).Checked = e.Node.Checked;
                if (e.Action != TreeViewAction.Unknown)
                {
                    foreach (TreeNode child in e.Node.Nodes)
                    {
                        child.Checked = e.Node.Checked;
                    }
                }
            };
        }

        public string Caption
        {
            get { return m_caption.Text; }
            set { m_caption.Text = value; }
        }

        public string Description
        {
            get { return m_description.Text; }
            set { m_description.Text = value; }
        }

        private static TreeNode CreateNode(ICheckObjects checkObject)
        {
            string messages = string.Join(" ", checkObject.Messages.Select(m => m.Text));
            TreeNode node = new TreeNode((checkObject.Description + " " + (checkObject.Object is string ? string.Empty : checkObject.Object) + " " + messages).Trim())
            {
                Tag = checkObject,
                Checked = checkObject.Checked
            };
            foreach (ICheckObjects child in checkObject.CheckObjects)
            {
                node.Nodes.Add(CreateNode(child));
            }
            return node;
        }
    }
}
