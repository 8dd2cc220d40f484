using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>The contact the user chose.</summary>
    public class AddContactResult
    {
        public AddContactResult(ts_DataPersonal person)
        {
            Person = person;
        }

        public ts_DataPersonal Person { get; private set; }
    }
}
