/*
 * Plugs the Chor product into the Prism module system. Its Initialize method registers the
 * module's string resources and binds three interfaces to local implementations under fixed names.
 * It then adds the dispo, output and management action configurations plus a ballet separator, and
 * wires a persons report preview view to a show command and an output menu action. The registrar
 * from the constructor is the only state.
 */
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.FieldConverter;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses.Security;
using Microsoft.Practices.Prism.Modularity;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Chor.Forms;
using Jalbeno.Core.ActionConfigurations;
using Jalbeno.Core.Actions;
using DevExpress.XtraEditors;
using Jalbeno.Perso;
using Jalbeno.Perso.Forms;
using Jalbeno.Perso.Forms.EinsatzPlan;
using Jalbeno.Perso.Einsatzplan;
using C1.Win.C1FlexGrid;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Core.Services;
using Jalbeno.DataClasses;
using Jalbeno.Core.Forms.Views;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.Chor
{
    [JalbenoProduct(JalbenoProduct.Chor)]
    public class BallettModule : IModule
    {
        /// <summary>
        /// Supplied by the container when the module is created and used only inside Initialize.
        /// </summary>
        private readonly IRegistrar m_registrar;

        public BallettModule(IRegistrar registrar)
        {
            m_registrar = registrar;
        }

        #region IModule Members

        public void Initialize()
        {
            m_registrar.RegisterStringResources(Properties.Resources.ResourceManager);

            Dependency.Register<IRoleExtendingInformationPage, ctrlRoleQualification>(false, "RoleQualifications");

            Dependency.Register<IEnsembleCastViewSettings, BallettCastViewSettings>(false, "BallettCastSettings");

            // Uses the non-generic overload and takes the view type's full name as the
            // registration name instead of a literal.
            Dependency.Register(typeof(IDailyDepartmentView), typeof(DailyBonusView), false, typeof(DailyBonusView).FullName);
            m_registrar.RegisterAction(new DispoActionConfiguration());
            m_registrar.RegisterAction(new OutputActionConfiguration());
            m_registrar.RegisterAction(new ManagementActionConfiguration());

            // Its OrderIndex 509 is one below the 510 of the persons report action registered
            // below.
            m_registrar.RegisterAction(new DispoChildActionConfiguration()
            {
                Id = "mainmenu.chor.ballett",
                OrderIndex = 509,
                Style = ActionStyle.Separator
            });

            // The chain builds the view, a command that shows it and a menu entry that runs the
            // command. ReportType is an assembly-qualified type name in "Type, Assembly" form.
            m_registrar.RegisterView(new TsDocumentPreviewViewConfiguration()
            {
                Id = "jalbeno.output.personsreportsview",
                ReportType = "Jalbeno.Core.Forms.Plan.PersonsReport, TS_Core.Forms"
            }).WithCommand(new ShowViewCommandConfiguration()
            {
                Id = "jalbeno.output.showpersonsreportsview"
            }).AsAction(new OutputChildActionConfiguration()
            {
                Id = "mainmenu.output.showpersonsreportsview",
                LabelId = "jalbeno_output_showpersonsreportsview",
                OrderIndex = 510
            });
        }
        #endregion

    }
    
}
