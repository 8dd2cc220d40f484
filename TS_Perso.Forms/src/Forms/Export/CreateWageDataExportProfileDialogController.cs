/*
 * Hands the wage data export manager to the shared create-export-profile dialog base and supplies
 * its two caption texts from resources. All other dialog behaviour is inherited from that base.
 */
namespace Jalbeno.Perso.Forms.Export
{
    using Jalbeno.Core.Export;
    using Jalbeno.Perso.Export;

    public class CreateWageDataExportProfileDialogController : ManagedCreateExportProfileDialogControllerBase<IWageDataExportManager, IWageDataExportProvider>
    {
        /// <summary>
        /// The manager is passed unchanged to the base, which is generic over the manager and
        /// provider interfaces.
        /// </summary>
        public CreateWageDataExportProfileDialogController(IWageDataExportManager wageDataExportManager)
            : base(wageDataExportManager)
        {
        }

        public override string DialogCaption
        {
            get { return Properties.Resources.CreateWageDataExportProfileDialogController_DialogCaption; }
        }

        public override string CaptionText
        {
            get { return Properties.Resources.CreateWageDataExportProfileDialogController_CaptionText; }
        }
    }
}
