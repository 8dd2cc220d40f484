using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Jalbeno.Core.Commands
{
    /// <summary>Starts a program: FileName in the program's own folder (the one Jalbeno.exe lies in), whatever the current folder is.</summary>
    public class RunProgramCommandConfiguration : CommandConfiguration
    {
        public string FileName { get; set; }

        protected internal override void Execute(object parameter)
        {
            Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileName));
        }
    }
}
