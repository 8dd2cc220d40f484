using System;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Framework.Matrix
{
    /// <summary>An appointment of a calendar; ToString(format, null) gives its subject text.</summary>
    public interface IAppointment : IFormattable
    {
        DateTime Start { get; }
        DateTime End { get; }
        eAppStatus AppStatus { get; }
        /// <summary>The appointment is shown in bold where highlighting is asked for.</summary>
        bool Highlight { get; }
        BackAndForeColor Colors { get; }
    }
}
