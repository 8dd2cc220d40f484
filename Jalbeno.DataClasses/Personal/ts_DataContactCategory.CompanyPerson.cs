namespace Jalbeno.DataClasses.Personal
{
    public partial class ts_DataContactCategory
    {
        /// <summary>Whether a contact is a person, a company, or either.</summary>
        public enum CompanyPerson
        {
            Both = 0,
            Person = 1,
            Company = 2,
            cpCompany = Company
        }
    }
}
