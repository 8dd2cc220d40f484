using System.ComponentModel;
using System.Windows.Forms;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Kontakt.Vertraege;

namespace Jalbeno.Kontakt.Contracts.Pages
{
    /// <summary>
    /// The base of the pages of the contract editor (ContractDetailsView): a page gets the contract
    /// when its tab is selected, empties itself before another contract comes and fills itself from
    /// the new one, writes its edits back before the contract is saved, and may refuse closing.
    /// </summary>
    public class ContractDetailsPage : UserControl, IContractDetailsPage
    {
        private ts_DataPersContract m_contract;

        public virtual string Caption
        {
            get { return Text; }
        }

        public virtual UserControl PageControl
        {
            get { return this; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ts_DataPersContract Contract
        {
            get { return m_contract; }
            set
            {
                if (m_contract == value)
                    return;
                if (m_contract != null)
                    OnBeforeContractChanging();
                m_contract = value;
                if (m_contract != null)
                    OnContractChanged();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsContractEditable { get; set; }

        public virtual void OnBeforeClosing(CancelEventArgs args)
        {
        }

        public void BeforeSaving()
        {
            if (m_contract != null)
                OnBeforeSaving();
        }

        /// <summary>Shows the contract anew: the page empties itself and fills itself again.</summary>
        public void RequestRefresh()
        {
            if (m_contract == null)
                return;
            OnBeforeContractChanging();
            OnContractChanged();
        }

        /// <summary>Called before the page gets another contract, while it still shows the old one.</summary>
        protected virtual void OnBeforeContractChanging()
        {
        }

        /// <summary>Called when the page got a contract to show.</summary>
        protected virtual void OnContractChanged()
        {
        }

        /// <summary>Called before the contract is saved: the page writes its edits into it.</summary>
        protected virtual void OnBeforeSaving()
        {
        }
    }
}
