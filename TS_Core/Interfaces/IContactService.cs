using System.Collections.Generic;
using System.IO;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>Finds contacts (persons).</summary>
    public interface IContactService
    {
        /// <summary>The persons whose match code starts with the code or whose search or last name is the code.</summary>
        IEnumerable<ts_DataPersonal> GetContactByMatchCode(string matchCode);

        /// <summary>Writes the person as a vCard, with the details (birthday, notes, ...) when asked.</summary>
        void WriteVCardToStream(ts_DataPersonal person, Stream stream, bool withDetails = false);

        bool IsKomDataWriteprotected(ts_DataPersonal person);

        bool IsKomDataEntryWriteprotected(ts_DataKom com);

        bool IsPersonWriteProtected(ts_DataPersonal person, bool useComProtectionSetting = false, bool useAddressProtectionSetting = false);

        /// <summary>The modules whose contacts a user does not create.</summary>
        IList<ts_Module> NotCreatableByUserModulList { get; }

        string CreateSearchName(ts_DataContactCategory.CompanyPerson contactType, string name, string firstName);
    }
}
