using System.Collections.Generic;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>Finds contacts (persons).</summary>
    public interface IContactService
    {
        /// <summary>The persons whose match code starts with the code or whose search or last name is the code.</summary>
        IEnumerable<ts_DataPersonal> GetContactByMatchCode(string matchCode);
    }
}
