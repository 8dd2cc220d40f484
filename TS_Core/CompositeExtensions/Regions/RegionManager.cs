/*
 * Maps region names to host controls and shows a view docked to fill its region's host, in front
 * of any views shown there before.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Jalbeno.CompositeExtensions.Regions
{
    public class RegionManager : IRegionManager
    {
        /// <summary>The region of the main window's working area.</summary>
        public const string MainRegion = "MainRegion";

        private readonly Dictionary<string, Control> m_regions = new Dictionary<string, Control>();

        public void RegisterRegion(string regionName, Control host)
        {
            m_regions[regionName] = host;
        }

        public void ShowInRegion(string regionName, Control view)
        {
            Control host;
            if (!m_regions.TryGetValue(regionName, out host))
            {
                throw new InvalidOperationException("Unknown region " + regionName);
            }

            Form form = view as Form;
            if (form != null && form.TopLevel)
            {
                // A top-level form cannot be added as a child control, so it is first turned into
                // an embedded, borderless one.
                form.TopLevel = false;
                form.FormBorderStyle = FormBorderStyle.None;
            }
            view.Dock = DockStyle.Fill;
            // Showing the same view again only brings it forward, and earlier views stay in the
            // host behind it.
            if (!host.Controls.Contains(view))
            {
                host.Controls.Add(view);
            }
            view.Show();
            view.BringToFront();
        }
    }
}
