namespace Jalbeno.Framework.Forms.TaskDialog
{
    /// <summary>The icons of a task dialog.</summary>
    public enum eSysIcons
    {
        None,
        Information,
        Question,
        Warning,
        Error
    }
}
