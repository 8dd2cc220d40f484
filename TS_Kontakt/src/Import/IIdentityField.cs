using System.Linq;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Annotations;

namespace Jalbeno.Kontakt.Import
{
    /// <summary>
    /// A matching identity field from a text source.
    /// </summary>
    public interface IIdentityField<T>
    {
        /// <summary>
        /// Identifies the source field this identity is read from.
        /// </summary>
        string FieldId { get; }

        /// <summary>
        /// True when the value from the source identifies the given record.
        /// </summary>
        bool Matches(T data, string value);
    }
}
