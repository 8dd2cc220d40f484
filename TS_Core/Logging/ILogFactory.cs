using System;

namespace Jalbeno.Core.Logging
{
    /// <summary>Makes the log of a type.</summary>
    public interface ILogFactory<out TLog>
    {
        /// <summary>The log for the type (null: the log of the application).</summary>
        TLog Create(Type type);
    }
}
