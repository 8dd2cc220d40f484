namespace Jalbeno.Core.Forms
{
    /// <summary>What an editor button made by EditorButtonTools does.</summary>
    public enum ButtonKind
    {
        Add,
        New = Add,
        AddItem = Add,
        Edit,
        Properties = Edit,
        EditItem = Edit,
        Delete,
        Remove = Delete,
        DeleteItem = Delete,
        NewEmpty
    }
}
