/*
 * Offers a lookup of contacts in the supplier address category, displayed by their search name.
 * The edit value is the chosen supplier, exposed as Supplier. Every change of that value, whether
 * typed or set in code, raises SupplierChanged.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraEditors;
using Jalbeno.Core;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Forms.Extensions;
using Jalbeno.Order.Forms.Properties;

namespace Jalbeno.Order.Forms.Editors
{
    /// <summary>Chooses a supplier among the contacts of the supplier category (by search name).</summary>
    public class SupplierLookupEdit : LookUpEdit
    {
        public SupplierLookupEdit()
        {
            // In the designer the lookup gets no data and no change event.
            if (DesignUtilities.InDesignMode)
            {
                return;
            }
            InitializeSupplierLookup();
            // This fires for values set in code through Supplier as well as for the user's choice.
            EditValueChanged += (sender, e) => OnSupplierChanged();
        }

        /// <summary>Raised when the supplier changes (for bindings of Supplier).</summary>
        public event EventHandler SupplierChanged;

        [Bindable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ts_DataPersonal Supplier
        {
            // An edit value that is not a ts_DataPersonal reads as null.
            get { return EditValue as ts_DataPersonal; }
            set { EditValue = value; }
        }

        private void InitializeSupplierLookup()
        {
            // SetData receives a factory for the supplier collection rather than a ready list.
            this.SetData("Suchname", () => new ts_DataPersonal_C(ts_evt.aktConnection, new PersonFilter { Adressart = ts_DataContactCategory.ts_Adressart.B_Lieferanten }));
            Properties.NullText = Resources.SupplierLookupEdit_InitializeSupplierLookup_NullValue;
        }

        private void OnSupplierChanged()
        {
            // The check skips the call when no one has subscribed.
            if (SupplierChanged != null)
            {
                SupplierChanged(this, EventArgs.Empty);
            }
        }
    }
}
