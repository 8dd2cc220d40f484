/*
 * Gives an absence the search name of its person, or an empty string when there is no person.
 */
namespace Jalbeno.DataClasses.Personal
{
    public partial class ts_DataPersStatus
    {
        /// <summary>The person's search name.</summary>
        public string Suchname
        {
            get { return Person == null ? string.Empty : Person.Suchname; }
        }
    }
}
