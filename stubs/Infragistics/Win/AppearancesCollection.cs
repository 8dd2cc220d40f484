// Stand-in for Infragistics.Win.AppearancesCollection (Infragistics): named appearances that a
// control's parts can share.
using System;
using System.Collections.Generic;

namespace Infragistics.Win
{
    public class AppearancesCollection
    {
        private readonly Dictionary<string, Appearance> m_appearances = new Dictionary<string, Appearance>();

        internal event EventHandler Changed;

        public Appearance this[string key]
        {
            get { return m_appearances[key]; }
        }

        /// <summary>Adds a new appearance under the key and returns it.</summary>
        public Appearance Add(string key)
        {
            var appearance = new Appearance();
            m_appearances.Add(key, appearance);
            appearance.Changed += (sender, e) =>
            {
                if (Changed != null)
                    Changed(this, EventArgs.Empty);
            };
            return appearance;
        }
    }
}
