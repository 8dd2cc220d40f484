using System.Windows.Forms;
using Jalbeno.Kontakt.Properties;

namespace Jalbeno.Kontakt.Contracts.Pages
{
    /// <summary>
    /// The further terms of a contract of a collective (chorus, orchestra, ballet): the leave
    /// entitlements and the time account balances brought forward.
    /// </summary>
    internal class CollectiveMiscInfoPage : ContractDetailsPage
    {
        private readonly ctrlTimeAccountForwads ctrlTimeAccountForwads1;

        public CollectiveMiscInfoPage()
        {
            ctrlTimeAccountForwads1 = new ctrlTimeAccountForwads { Name = "ctrlTimeAccountForwads1", Dock = DockStyle.Fill };
            Controls.Add(ctrlTimeAccountForwads1);

            ContractControls.Add(ctrlTimeAccountForwads1);
        }

        public override string Caption
        {
            get { return Resources.CollectiveMiscInfoPage_Caption; }
        }
    }
}
