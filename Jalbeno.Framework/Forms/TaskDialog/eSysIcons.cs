namespace Jalbeno.Framework.Forms.TaskDialog
{
    /// <summary>The icons of a task dialog.</summary>
    public enum eSysIcons
    {
        None = 0,
        Information,
        Question,
        Warning,
        Error
    }
}
