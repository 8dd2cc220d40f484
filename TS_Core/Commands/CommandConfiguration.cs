using System.Collections.Generic;

namespace Jalbeno.Core.Commands
{
    /// <summary>A command the actions execute by its Id; each kind of configuration knows how it runs.</summary>
    public abstract class CommandConfiguration
    {
        public string Id { get; set; }

        protected internal abstract void Execute(IDictionary<string, string> parameters);

        /// <summary>Executes the command with objects as parameters; a command that takes only texts gets their texts.</summary>
        protected internal virtual void Execute(IDictionary<string, object> parameters)
        {
            var texts = new Dictionary<string, string>();
            foreach (KeyValuePair<string, object> parameter in parameters)
                texts[parameter.Key] = System.Convert.ToString(parameter.Value, System.Globalization.CultureInfo.InvariantCulture);
            Execute(texts);
        }
    }
}
