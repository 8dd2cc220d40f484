using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;

namespace Jalbeno.Framework.Infragistics.Forms
{
    /// <summary>Helpers that give the Infragistics controls the look of the program.</summary>
    public static class InfragisticsTools
    {
        /// <summary>
        /// Gives an expandable group box the program's look: Office 2003 style, a bold header that
        /// lights up under the mouse and shows a hand where a click expands or collapses the box,
        /// and the content area in the control colour. What the header click does and where the
        /// header sits stay as the form set them.
        /// </summary>
        public static void SetGroupBoxJalbenoStyle(this UltraExpandableGroupBox groupBox)
        {
            Requires.NotNull(groupBox, "groupBox");
            groupBox.ViewStyle = GroupBoxViewStyle.Office2003;
            groupBox.UseHotTracking = DefaultableBoolean.True;
            groupBox.HeaderAppearance.FontData.Bold = DefaultableBoolean.True;
            if (groupBox.HeaderClickAction != GroupBoxHeaderClickAction.Default)
                groupBox.HeaderAppearance.Cursor = Cursors.Hand;
            groupBox.ContentAreaAppearance.BackColor = SystemColors.Control;
        }
    }
}
