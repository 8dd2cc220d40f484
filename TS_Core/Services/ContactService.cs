using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.Services
{
    /// <summary>
    /// The IContactService registered by the program start. GetContactByMatchCode is taken over unchanged
    /// from part 023's ContactService (Jalbeno.Contact.Services), which holds the service's other members
    /// and replaces this one when that part is in the build; only part 023 calls them.
    /// </summary>
    public class ContactService : IContactService
    {
        public IEnumerable<ts_DataPersonal> GetContactByMatchCode(string matchCode)
        {
            var filterMatchCodeMask = new PersonFilter{MatchCode = matchCode};
            var personFilter = new ts_DataPersonal_C(ts_evt.aktConnection, filterMatchCodeMask); 

            var filterSearchNameMask = new PersonFilter { Searchname = matchCode, SearchnameBy = PersonFilter.RelationalOperator.RelOp_Exact };
            var personFilterSearchName = new ts_DataPersonal_C(ts_evt.aktConnection, filterSearchNameMask);
            
            var filterLastnameMask = new PersonFilter { Lastname = matchCode, LastnameBy = PersonFilter.RelationalOperator.RelOp_Exact };
            var personFilterLastName = new ts_DataPersonal_C(ts_evt.aktConnection,  filterLastnameMask);

            // Union removes persons found by more than one filter, so a contact matching code,
            // search name and surname appears once. The filters run against the current
            // connection.
            return personFilter.Union(personFilterSearchName).Union(personFilterLastName);   
        }

        public void WriteVCardToStream(ts_DataPersonal person, Stream stream, bool withDetails = false) { throw NotInPart(); }

        public bool IsKomDataWriteprotected(ts_DataPersonal person) { throw NotInPart(); }

        public bool IsKomDataEntryWriteprotected(ts_DataKom com) { throw NotInPart(); }

        public bool IsPersonWriteProtected(ts_DataPersonal person, bool useComProtectionSetting = false, bool useAddressProtectionSetting = false) { throw NotInPart(); }

        public IList<ts_Module> NotCreatableByUserModulList { get { throw NotInPart(); } }

        public string CreateSearchName(ts_DataContactCategory.CompanyPerson contactType, string name, string firstName) { throw NotInPart(); }

        private static Exception NotInPart()
        {
            return new NotSupportedException("Part 023 (contacts) is not in the build.");
        }
    }
}
