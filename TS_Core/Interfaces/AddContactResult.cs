using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>The contact the dialog that adds a contact gave.</summary>
    public class AddContactResult
    {
        public ts_DataPersonal Person { get; set; }
    }
}
