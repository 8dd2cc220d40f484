using System;
using System.Data;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table ContactCategory: a category of contacts; IsMain marks the main categories.</summary>
    [DataClass("Contact categories")]
    public class ts_DataContactCategory : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.ContactCategoryID, t.ContactCategoryName, t.IsMain, t.LastModified, t.UserModified FROM ContactCategory t";

        /// <summary>The kinds of addresses: a kind is the contact category with its number; Alle stands for all.</summary>
        public enum ts_Adressart
        {
            Alle = 0,
            U_Mitarbeiter = 1,
            B_Lieferanten = 2
        }

        internal ts_DataContactCategory(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            ContactCategoryID = Field<int>(record, 0);
            ContactCategoryName = Field<string>(record, 1);
            IsMain = Field<bool>(record, 2);
        }

        public override int Value
        {
            get { return ContactCategoryID; }
        }

        [Berichtsausgabe("Contact category no.")]
        public int ContactCategoryID { get; private set; }

        [Berichtsausgabe("Contact category")]
        public string ContactCategoryName { get; private set; }

        internal bool IsMain { get; private set; }
    }
}
