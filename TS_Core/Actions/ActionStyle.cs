namespace Jalbeno.Core.Actions
{
    /// <summary>How an action appears in a menu or toolbar.</summary>
    public enum ActionStyle
    {
        /// <summary>An entry that executes its command.</summary>
        Default,
        /// <summary>An entry that opens the actions whose ParentId is its Id.</summary>
        Dropdown,
        DropDown = Dropdown,
        Separator,
        /// <summary>A toolbar button that executes its command and opens the actions whose ParentId is its Id from its arrow.</summary>
        SplitButton,
        /// <summary>A menu entry that opens a menu of its own (its child actions).</summary>
        MenuSecondLevel
    }
}
