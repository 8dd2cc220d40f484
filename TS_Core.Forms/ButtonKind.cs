namespace Jalbeno.Core.Forms
{
    /// <summary>What an editor button made by EditorButtonTools does.</summary>
    public enum ButtonKind
    {
        Add,
        New = Add,
        Edit,
        Properties = Edit,
        Delete,
        Remove = Delete,
        NewEmpty
    }
}
