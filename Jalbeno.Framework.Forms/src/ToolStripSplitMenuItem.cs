/*
 * A menu item that, when it has sub-items, acts like a split button: clicks left of the rightmost
 * 22 pixels run the item's own action, while clicks in that strip run nothing here. OnPaint draws
 * a separator line at that boundary. OnParentChanged moves a PreviewKeyDown hook to the current
 * parent, so Enter or the item's mnemonic also runs the action. The action raises Activate, closes
 * the containing drop-down menu, then runs the normal click.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;

namespace Jalbeno.Framework.Forms
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    public class ToolStripSplitMenuItem : ToolStripMenuItem
    {
        private const int DropDownButtonWidth = 22;
        private const int DropDownButtonSeparatorInset = 3;
        private static readonly object ActivateEvent = new object();

        public event EventHandler Activate
        {
            // Handlers are kept in the inherited Events list under the shared static key, which
            // OnActivate reads back.
            add { Events.AddHandler(ActivateEvent, value); }
            remove { Events.RemoveHandler(ActivateEvent, value); }
        }

        [Browsable(false)]
        public bool IsMouseInDropDownButton
        {
            get
            {
                if (!DisplayDropDownButton)
                    return false;
                // The cursor's screen position is converted into parent coordinates, then compared
                // with the item's content edge minus the button width.
                return Parent.PointToClient(Control.MousePosition).X > ContentRectangle.Right - DropDownButtonWidth;
            }
        }

        private bool DisplayDropDownButton
        {
            get
            {
                return this.DropDownItems.Count > 0;
            }
        }

        public ToolStripSplitMenuItem()
        {
        }

        public ToolStripSplitMenuItem(string text)
            : base(text)
        {
        }

        public ToolStripSplitMenuItem(string text, System.Drawing.Image image)
            : base(text, image)
        {
        }

        public ToolStripSplitMenuItem(string text, System.Drawing.Image image, EventHandler onActivate)
            : base(text, image)
        {
            this.Activate += onActivate;
        }

        protected virtual void OnActivate(EventArgs e)
        {
            EventHandler handler = (EventHandler)Events[ActivateEvent];
            if (handler != null)
                handler(this, e);
        }

        protected override void OnParentChanged(ToolStrip oldParent, ToolStrip newParent)
        {
            base.OnParentChanged(oldParent, newParent);
            // Unhooking the old parent stops a moved item from still reacting to keys pressed in a
            // strip it has left.
            if (oldParent != null)
                oldParent.PreviewKeyDown -= new PreviewKeyDownEventHandler(Parent_PreviewKeyDown);
            if (newParent != null)
                newParent.PreviewKeyDown += new PreviewKeyDownEventHandler(Parent_PreviewKeyDown);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!DisplayDropDownButton)
                return;

            Rectangle rect = ContentRectangle;
            // With a content rectangle at 0,0 that is 200 by 22, the line is drawn at x=178 from
            // y=3 to y=19.
            rect.X = rect.Right - DropDownButtonWidth;
            rect.Inflate(0, -DropDownButtonSeparatorInset);
            e.Graphics.DrawLine(SystemPens.MenuText, rect.X, rect.Top, rect.X, rect.Bottom);
        }

        protected override void OnClick(EventArgs e)
        {
            // Returns without raising Activate or the base click.
            if (this.IsMouseInDropDownButton)
                return;
            OnActivate(EventArgs.Empty);
            CloseDropDown();
            base.OnClick(e);
        }

        private void Parent_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Goes on only if the item has sub-items and either Enter is pressed while it is
            // selected or the key is its mnemonic. PerformClick goes through OnClick, so a cursor
            // resting over the arrow area still blocks it.
            if (!this.DisplayDropDownButton || (e.KeyData != Keys.Return || !this.Selected) && !Control.IsMnemonic((char)e.KeyValue,  this.Text))
                return;
            PerformClick();
            CloseDropDown();
        }

        private void CloseDropDown()
        {
            ToolStripDropDown dropDown = this.Parent as ToolStripDropDown;
            // On a top-level strip there is no drop-down to close.
            if (dropDown == null) 
                return;
            dropDown.Close(ToolStripDropDownCloseReason.ItemClicked);
        }

    }
}
