/*
 * Hosts a DropDownTree, created 180 pixels wide, as a tool strip item and passes its tree, null
 * text and DropDownClosed event straight through to it, so callers can use it without reaching
 * into the hosted control.
 */
using System;
using System.Windows.Forms;

namespace Jalbeno.Core.Controls.Filter
{
    /// <summary>A <see cref="DropDownTree"/> in a tool strip.</summary>
    public class DropDownTreeToolStripItem : ToolStripControlHost
    {
        public DropDownTreeToolStripItem() : base(new DropDownTree { Width = 180 })
        {
        }

        /// <summary>The hosted drop-down tree.</summary>
        public DropDownTree DropDownTreeNewControl
        {
            // The cast holds because the base constructor is given a DropDownTree.
            get { return (DropDownTree)Control; }
        }

        public UserControl Tree
        {
            get { return DropDownTreeNewControl.Tree; }
            set { DropDownTreeNewControl.Tree = value; }
        }

        public string NullText
        {
            get { return DropDownTreeNewControl.NullText; }
            set { DropDownTreeNewControl.NullText = value; }
        }

        public event EventHandler DropDownClosed
        {
            // Handlers are added to and removed from the hosted control's event directly; this
            // item keeps no list of its own.
            add { DropDownTreeNewControl.DropDownClosed += value; }
            remove { DropDownTreeNewControl.DropDownClosed -= value; }
        }
    }
}
