/*
 * A Prism module that, when initialised, uses the injected registrar to register the demos action
 * configuration and two views. The first view gets a show command and is exposed both as a child
 * entry under the demos menu and as a main toolbar button. The second view gets only a show
 * command and has no menu or toolbar entry.
 */
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Actions;
using Jalbeno.Core.ActionConfigurations;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms;
using Jalbeno.DataClasses.Security;
using Microsoft.Practices.Prism.Modularity;

namespace Jalbeno.Perso.Forms
{
	[JalbenoProduct(JalbenoProduct.Perso, JalbenoProduct.CapacityOrdering)]
    public class WorksModule : IModule
	{
        private readonly IRegistrar m_registrar;

        public WorksModule(IRegistrar registrar)
        {
            m_registrar = registrar;
        }

	    public void Initialize()
		{
            m_registrar.RegisterAction(new DemosActionConfiguration());

	        // ImplementingType and ViewSecurityPolicyType are plain strings in "type name,
	        // assembly" form, so renaming or moving those classes must be mirrored here by hand.
	        // The two OrderIndex values, 315 and 155, position the same view separately in the
	        // menu and toolbar orderings.
	        m_registrar.RegisterView(new ViewConfiguration
	        {
	            Id = "jalbeno.perso.dradanixview",
                ImplementingType = "Jalbeno.Perso.Forms.BedarfsPlan.DradaNix.frmDradaNix, TS_Perso.Forms",
                ViewSecurityPolicyType = "Jalbeno.Perso.Forms.BedarfsPlan.DradaNix.DradaNixSecurityPolicy, TS_Perso.Forms"
	        }).WithCommand(new ShowViewCommandConfiguration
                {
                    Id = "jalbeno.perso.showdradanixview"
                })
                .AsAction(new DispoChildActionConfiguration
                {
                    IconId = "GanttWithClock",
                    Id = "mainmenu.demos.showdradanixview",
                    LabelId = "dradaNix",
                    OrderIndex = 315
                })
                
				.AsAction(new MainToolbarActionConfiguration
				{
					IconId = "GanttWithClock",
					Id = "maintoolbar.showdradanixview",
					LabelId = "dradaNix",
					OrderIndex = 155
				});

            // No security policy type and no action are given, so this view is reachable here only
            // through its show command id.
            m_registrar.RegisterView(new ViewConfiguration
            {
                Id = "jalbeno.perso.intervaltaskview",
                ImplementingType = "Jalbeno.Perso.Forms.BedarfsPlan.DradaNix.IntervalTaskView, TS_Perso.Forms",
            }).WithCommand(new ShowViewCommandConfiguration
                {
                    Id = "jalbeno.perso.showintervaltaskview"
                });

		}
	}
}
