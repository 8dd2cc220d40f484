using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses
{
    /// <summary>A control (or form) showing a person; setting the person shows it.</summary>
    public interface IPersonControl
    {
        ts_DataPersonal Person { get; set; }
    }
}
