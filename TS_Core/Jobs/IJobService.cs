namespace Jalbeno.Core.Jobs
{
    /// <summary>Runs the registered jobs.</summary>
    public interface IJobService
    {
        /// <summary>Runs every registered job whose required arguments are all on the command line.</summary>
        void RunJobs(string[] args);
    }
}
