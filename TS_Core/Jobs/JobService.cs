/*
 * Runs the command-line jobs registered in the Unity container. Each job declares its own
 * arguments, and the whole command line is parsed against them. A job runs only when its required
 * arguments were all found. A failure is logged per job, and the remaining jobs still run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Logging;
using Jalbeno.Core.License;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.CommandLineParser.Arguments;
using Unity;

namespace Jalbeno.Core.Jobs
{
    public class JobService : IJobService
    {
        private readonly IUnityContainer m_container;
        private readonly ILicenseManager m_licenseManager;
        private readonly ILog m_log;

        public JobService(IUnityContainer container, ILicenseManager licenseManager, ILog log)
        {
            m_container = container;
            m_licenseManager = licenseManager;
            m_log = log;
        }

        /// <summary>
        /// The jobs are registered by the modules, so the modules of the user's licensed products are
        /// initialized first (console mode does not show the main window, which would do it).
        /// </summary>
        public void RunJobs(string[] args)
        {
            ts_evt.InitializeModules(m_licenseManager.GetUserLicensedProducts());

            foreach (IJob job in m_container.ResolveAll<IJob>())
            {
                List<Argument> arguments = job.GetArguments().ToList();
                // A fresh parser is used per job because it is filled with that job's arguments.
                // Unknown arguments are ignored because the same command line also carries the
                // other jobs' arguments.
                Framework.CommandLineParser.CommandLineParser parser = new Framework.CommandLineParser.CommandLineParser
                {
                    AcceptEqualSignSyntaxForValueArguments = true,
                    AcceptHyphen = true,
                    AcceptSlash = true,
                    IgnoreCase = true,
                    IgnoreUnknownArguments = true
                };
                parser.Arguments.AddRange(arguments);

                try
                {
                    parser.ParseCommandLine(args);
                    // A job needs at least one required argument, and every required argument must
                    // have been parsed. A job whose arguments are all optional therefore never
                    // runs.
                    if (arguments.Any(a => !a.Optional) && arguments.Where(a => !a.Optional).All(a => a.Parsed))
                    {
                        m_log.Info(m => m("Job {0} wird ausgeführt.", job.Name));
                        job.Run(arguments);
                    }
                }
                catch (Exception exception)
                {
                    // Parse and run errors are logged and swallowed here, so the loop moves on to
                    // the next job.
                    m_log.Error(m => m("Job {0} fehlgeschlagen.", job.Name), exception);
                }
            }
        }
    }
}
