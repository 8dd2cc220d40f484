using System;
using System.Collections.Generic;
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
    /// The contract controls a page registers in ContractControls get the contract (after the
    /// editable flag) with the page and finish their edits before it is saved.
    /// </summary>
    public class ContractDetailsPage : UserControl, IContractDetailsPage
    {
        protected ts_DataPersContract m_contract;
        private readonly List<IContractControl> m_contractControls = new List<IContractControl>();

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
                OnBeforeContractChanging();
                m_contract = value;
                SetControlsContract();
                if (m_contract != null)
                    OnContractChanged();
            }
        }

        /// <summary>The contract controls on the page, which show and edit the page's contract.</summary>
        internal IList<IContractControl> ContractControls
        {
            get { return m_contractControls; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsContractEditable { get; set; }

        public virtual void OnBeforeClosing(CancelEventArgs args)
        {
        }

        public void BeforeSaving()
        {
            if (m_contract == null)
                return;
            foreach (IContractControl control in m_contractControls)
                control.FinishEditing();
            OnBeforeSaving();
        }

        /// <summary>Shows the contract anew: the page empties itself and fills itself again.</summary>
        public void RequestRefresh()
        {
            if (m_contract == null)
                return;
            OnBeforeContractChanging();
            SetControlsContract();
            OnContractChanged();
        }

        private void SetControlsContract()
        {
            foreach (IContractControl control in m_contractControls)
            {
                control.IsContractEditable = IsContractEditable;
                control.Contract = m_contract;
            }
        }

        /// <summary>Raised when the page changed lists of the contract that other pages show too.</summary>
        public event EventHandler ListChanged;

        protected void OnListChanged()
        {
            if (ListChanged != null)
                ListChanged(this, EventArgs.Empty);
        }

        /// <summary>Called before the page gets another contract (the first one too), while it still shows the old one.</summary>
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
