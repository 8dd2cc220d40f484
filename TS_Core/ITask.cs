namespace Jalbeno.Core
{
    /// <summary>A unit of work run in the background or by a job.</summary>
    public interface ITask
    {
        void Run();
    }
}
