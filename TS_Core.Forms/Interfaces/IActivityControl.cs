using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Core.Forms.Interfaces
{
    /// <summary>A control that shows one activity (its tasks, cast, ...).</summary>
    public interface IActivityControl
    {
        ts_DataAuff Activity { get; set; }
    }
}
