using Jalbeno.DataClasses.Perso;

namespace Jalbeno.DataClasses.Interfaces
{
    /// <summary>A demand of staff for an activity: how many of a work group, with a note.</summary>
    public interface ITaskInformation
    {
        ts_DataABGruppe WorkAreaGroup { get; }

        int EmployeeCount { get; }

        string Note { get; }
    }
}
