namespace Jalbeno.Core.Controls.Filter
{
    /// <summary>How the nodes of a filter tree are chosen.</summary>
    public enum TreeViewSelectionType
    {
        /// <summary>Any number of nodes by check boxes.</summary>
        Multiple,
        /// <summary>Check boxes; at least one node stays checked.</summary>
        RestrictedCheckboxes,
        /// <summary>Any number of nodes by check boxes, without sub-levels.</summary>
        MultiNoSublevel,
        Multi = Multiple,
        MultiSelect = Multiple,
        CheckBoxes = Multiple,
        Extended = Multiple,
        Check = Multiple,
        CheckBox = Multiple
    }
}
