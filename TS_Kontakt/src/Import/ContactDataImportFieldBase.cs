/*
 * Base for import fields that write one string into a ts_DataPersonal. Each subclass supplies a
 * fixed ImportFieldId and a SetValue.
 */
using System.Collections.Generic;

using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Import
{
    public abstract class ContactDataImportFieldBase : IImportField<ts_DataPersonal>
    {
        public virtual string DisplayName
        {
            get
            {
                // Uses invariant-culture upper case, so an id such as ADDRESS_ZIP is shown as it
                // is. ToString returns this text for display.
                return ImportFieldId.ToUpperInvariant();
            }
        }

        public abstract string ImportFieldId { get; }
        
        public override string ToString()
        {
            return DisplayName;
        }

        public abstract void SetValue(ts_DataPersonal person, string value, IDictionary<string, object> dataCache);
    }
}
