using System;
using System.Collections.Generic;
using System.Linq;
using Common.Logging;
using Jalbeno.Core.Jobs;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.CommandLineParser.Arguments;
using Jalbeno.Kontakt.Import;
using Jalbeno.Kontakt.Properties;

namespace Jalbeno.Kontakt
{
    /// <summary>
    /// A job object representing the automatic import of address data events.
    /// </summary>
    [UsedImplicitly]
    public class ImportAddressDataJob : IJob
    {
        /// <summary>
        /// Constructs a new <see cref="ImportAddressDataJob"/>
        /// </summary>
        /// <param name="log">A logging object used to log operational details.</param>
        public ImportAddressDataJob(ILog log)
        {
            m_log = log;
        }

        private readonly ILog m_log;

        /// <summary>
        /// Gets the name of the job.
        /// </summary>
        public string Name
        {
            get { return Resources.ImportAddressDataJob_Name; }
        }

        /// <summary>
        /// Gets the description of the job.
        /// </summary>
        public string Description
        {
            get { return Resources.ImportAddressDataJob_Description; }
        }

        /// <summary>
        /// Gets a sequence of <see cref="Argument"/> objects that describe the command line arguments that can be passed with the <see cref="Run"/>
        /// method.
        /// </summary>
        /// <returns>A sequence of <see cref="Argument"/> objects.</returns>
        public IEnumerable<Argument> GetArguments()
        {
            // The import switch is required and defaults to off. The settings path is optional.
            var importArg = new SwitchArgument('i', "import", false)
            {
                Optional = false
            };

            var settingsArg = new ValueArgument<string>(' ', "settings")
            {
                Optional = true
            };

            return new Argument[] { importArg, settingsArg };
        }

        /// <summary>
        /// Runs this job.
        /// </summary>
        /// <param name="parsedArguments">The arguments that have been passed to the job.</param>
        public void Run(IEnumerable<Argument> parsedArguments)
        {
            // The import switch is found by its short name 'i'. If it is absent or was not given
            // on the command line, the job does nothing, so running it without the switch is a
            // no-op.
            var importArg = parsedArguments.FirstOrDefault(a => a.ShortName == 'i') as SwitchArgument;
            if (importArg == null || !importArg.Parsed)
            {
                return;
            }

            try
            {
                // Stays null when no settings file was passed, and null is what is handed to the
                // import in that case.
                string settingsFile = null;
                // Looked up by long name because its short name is only a blank placeholder. A
                // missing or unparsed argument leaves the value null.
                var settingsArg = parsedArguments.FirstOrDefault(a => a.LongName == "settings") as ValueArgument<string>;
                if (settingsArg != null && settingsArg.Parsed)
                {
                    settingsFile = settingsArg.Value;
                }

                ImportUtility.RunAutomaticImport(settingsFile, m_log);
            }
            catch (Exception ex)
            {
                m_log.Error(m => m("Import fehlgeschlagen."), ex);
            }
        }
    }
}
