namespace Jalbeno.DataClasses.Personal
{
    public partial class PersonFilter
    {
        /// <summary>Only persons with a contract owned by a group of the module.</summary>
        public ts_Module? Modul { get; set; }

        /// <summary>Whether inactive persons are kept too.</summary>
        public FilterActiveInactivePersons ActiveInactiveFilter { get; set; } = FilterActiveInactivePersons.Both;
    }
}
