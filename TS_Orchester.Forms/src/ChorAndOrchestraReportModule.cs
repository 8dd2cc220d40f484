/*
 * Prism module for the choir and orchestra products that, on initialization, registers the
 * performance list report in the dependency container as an artistic document report under a fixed
 * name.
 */
using Microsoft.Practices.Prism.Modularity;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses.Security;
using Jalbeno.Orchester.Forms.CalculateForecastReport;

namespace Jalbeno.Orchester.Forms
{
    [JalbenoProduct(JalbenoProduct.TS_Chor)]
    [JalbenoProduct(JalbenoProduct.TS_Orchester)]
    public class ChorAndOrchestraReportModule : IModule
    {
        public void Initialize()
        {
            Dependency.Register<ITSDocumentArtisticReport, PerformanceListReport>(false, "PerformanceListReport");

        }
    }
}
