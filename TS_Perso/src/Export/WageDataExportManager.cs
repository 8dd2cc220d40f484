/*
 * Manages the wage data export providers passed to its constructor. All of its behaviour is
 * inherited from ConfigurableExportManagerBase, as it adds nothing of its own.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Jalbeno.Core.Export;

namespace Jalbeno.Perso.Export
{
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class WageDataExportManager : ConfigurableExportManagerBase<IWageDataExportProvider>, IWageDataExportManager
    {
        public WageDataExportManager(IEnumerable<IWageDataExportProvider> providers)
            : base(providers)
        {
        }
    }
}
