namespace Jalbeno.Core.Forms.Taskbar
{
    /// <summary>The entries of the program's taskbar button. Its members come with the parts that call them.</summary>
    public interface ITaskbarService
    {
    }
}
