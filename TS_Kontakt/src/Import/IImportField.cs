using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using System.Collections;
using System.Collections.Generic;

namespace Jalbeno.Kontakt.Import
{
    /// <summary>
    /// To be able to import data from different sources, import field
    /// classes must implement this interface. Each value that gets
    /// imported is added to the Data property of an ImportedObject.
    /// </summary>
    public interface IImportField<T>
    {
        /// <summary>
        /// given id to THIS field. must be unique!
        /// </summary>
        string ImportFieldId { get; }

        /// <summary>
        /// Some explaining name bzw. what to see in gui. use localized resouce.
        /// </summary>
        string DisplayName { get; }
        /// <summary>
        /// Here we set our value, if any.
        /// </summary>
        void SetValue(T data, string value, IDictionary<string, object> dataCache);
	}
}
