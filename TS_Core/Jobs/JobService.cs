using System;
using System.Collections.Generic;
using System.Linq;
using Common.Logging;
using Jalbeno.Framework.CommandLineParser.Arguments;
using Unity;

namespace Jalbeno.Core.Jobs
{
    public class JobService : IJobService
    {
        private readonly IUnityContainer m_container;
        private readonly ILog m_log;

        public JobService(IUnityContainer container, ILog log)
        {
            m_container = container;
            m_log = log;
        }

        public void RunJobs(string[] args)
        {
            foreach (IJob job in m_container.ResolveAll<IJob>())
            {
                List<Argument> arguments = job.GetArguments().ToList();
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
                    if (arguments.Any(a => !a.Optional) && arguments.Where(a => !a.Optional).All(a => a.Parsed))
                    {
                        m_log.Info(m => m("Job {0} wird ausgeführt.", job.Name));
                        job.Run(arguments);
                    }
                }
                catch (Exception exception)
                {
                    m_log.Error(m => m("Job {0} fehlgeschlagen.", job.Name), exception);
                }
            }
        }
    }
}
