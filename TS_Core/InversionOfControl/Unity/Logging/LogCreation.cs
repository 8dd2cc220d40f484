using Jalbeno.Core.Logging;
using Unity.Builder;
using Unity.Extension;
using Unity.Strategies;

namespace Jalbeno.Core.InversionOfControl.Unity.Logging
{
    /// <summary>
    /// Lets the container inject a TLog into any type it builds: the log made by TFactory for the type
    /// that asks for it (as BuildTracking tells). Add BuildTracking to the container first.
    /// </summary>
    public class LogCreation<TLog, TFactory> : UnityContainerExtension
        where TFactory : ILogFactory<TLog>, new()
    {
        protected override void Initialize()
        {
            Context.Strategies.Add(new LogStrategy(new TFactory()), UnityBuildStage.Setup);
        }

        private class LogStrategy : BuilderStrategy
        {
            private readonly TFactory m_factory;

            public LogStrategy(TFactory factory)
            {
                m_factory = factory;
            }

            public override void PreBuildUp(ref BuilderContext context)
            {
                if (context.Type == typeof(TLog))
                {
                    context.Existing = m_factory.Create(BuildTracking.CurrentBuildType);
                    context.BuildComplete = true;
                }
            }
        }
    }
}
