/*
 * Supplies an owner-draw handler for tree view nodes that paints selected nodes itself and leaves
 * all other nodes to default drawing.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Jalbeno.Framework.Forms
{
    public static class TreeViewTools
    {
        #region Methods

        /// <summary>
        /// Custom Draw Functionality with Highlighting.
        /// </summary>
        /// <param name="sender">TreeView</param>
        /// <param name="e">DrawTreeNodeEventArgs</param>
        public static void DrawNodeHighlighted(object sender, DrawTreeNodeEventArgs e)
        {
            // Casting sender to TreeView means this works only as a handler raised by a TreeView.
            if ((e.State & TreeNodeStates.Selected) != 0)
            {
                // Alpha is 255 when the tree has focus and 200 otherwise, so an unfocused
                // selection shows partly transparent.
                e.Graphics.FillRectangle(
                    new SolidBrush(
                        Color.FromArgb(
                            ((TreeView)sender).Focused ? 255 : 200,
                            Color.FromKnownColor(KnownColor.Highlight)
                            )
                        ), e.Bounds
                    );

                // A node without its own font falls back to the tree's font.
                var font = (e.Node.NodeFont ?? ((TreeView)sender).Font);

                e.Graphics.DrawString(
                    e.Node.Text,
                    font,
                    new SolidBrush(
                        Color.FromKnownColor(KnownColor.HighlightText)
                        ),
                    e.Bounds.X,
                    e.Bounds.Y
                    );
            }
            else
            {
                // Unselected nodes are drawn by the system.
                e.DrawDefault = true;
            }
        }

        #endregion Methods
    }

}
