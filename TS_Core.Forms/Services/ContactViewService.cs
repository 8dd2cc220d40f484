using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.Forms.Services
{
    /// <summary>
    /// The IContactViewService registered by the program start: the person picker. Part 023's
    /// ContactViewService (Jalbeno.Kontakt.Services) holds the service's other dialogs and replaces this one
    /// when that part is in the build.
    /// </summary>
    public class ContactViewService : IContactViewService
    {
        public ts_DataPersonal ShowContactSelector(IEnumerable<ts_DataPersonal> contacts)
        {
            IList<ts_DataPersonal> chosen = SelectionDialog.Select("Persons", contacts, p => p.ToString("R"), false);
            return chosen == null ? null : chosen.First();
        }
    }
}
