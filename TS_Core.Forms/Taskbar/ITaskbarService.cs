namespace Jalbeno.Core.Forms.Taskbar
{
    /// <summary>The entries of the program's taskbar button. Its members come with the parts that call them.</summary>
    public interface ITaskbarService
    {
        /// <summary>Adds an entry to the jump list; an entry with the same Id is replaced.</summary>
        void RegisterJumpListItem(JumpListItemConfiguration item);
    }
}
