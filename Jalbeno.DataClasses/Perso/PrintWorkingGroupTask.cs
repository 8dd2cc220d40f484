namespace Jalbeno.DataClasses.Perso
{
    /// <summary>What a roster printout shows of the tasks of a duty: the work group, the task, the stage, or the time and stage.</summary>
    public enum PrintWorkingGroupTask
    {
        Workgroup,
        Task,
        Stage,
        TimeStage
    }
}
