using System.Collections.Generic;

namespace Jalbeno.Core.Commands
{
    /// <summary>A command the actions execute by its Id; each kind of configuration knows how it runs.</summary>
    public abstract class CommandConfiguration
    {
        public string Id { get; set; }

        protected internal abstract void Execute(IDictionary<string, string> parameters);
    }
}
