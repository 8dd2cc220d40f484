namespace Jalbeno.Core.Forms.Taskbar
{
    /// <summary>The ITaskbarService registered by the program start.</summary>
    public class TaskbarService : ITaskbarService
    {
    }
}
