using System.Collections.Generic;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>The dialogs of contacts.</summary>
    public interface IContactViewService
    {
        /// <summary>The person the user picks, null when the dialog is cancelled.</summary>
        ts_DataPersonal ShowContactSelector(IEnumerable<ts_DataPersonal> contacts);
    }
}
