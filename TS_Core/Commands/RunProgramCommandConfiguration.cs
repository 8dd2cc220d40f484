using System.Collections.Generic;
using System.Diagnostics;

namespace Jalbeno.Core.Commands
{
    /// <summary>Starts a program: FileName, found by the system as Process.Start finds it.</summary>
    public class RunProgramCommandConfiguration : CommandConfiguration
    {
        public string FileName { get; set; }

        protected internal override void Execute(object parameter)
        {
            Process.Start(FileName);
        }
    }
}
