using System.Collections.Generic;
using Jalbeno.Framework.CommandLineParser.Arguments;

namespace Jalbeno.Core.Jobs
{
    /// <summary>A batch job the program runs in console mode when its required arguments are given.</summary>
    public interface IJob
    {
        string Name { get; }

        string Description { get; }

        /// <summary>The command-line arguments of the job; those not Optional must all be present.</summary>
        IEnumerable<Argument> GetArguments();

        void Run(IEnumerable<Argument> parsedArguments);
    }
}
