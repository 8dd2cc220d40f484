using System;
using System.Data;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table ContactCategory: a category of contacts; IsMain marks the main categories.</summary>
    [DataClass("Contact categories")]
    public partial class ts_DataContactCategory : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.ContactCategoryID, t.ContactCategoryName, t.IsMain, t.LastModified, t.UserModified FROM ContactCategory t";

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

        /// <summary>The kind of contacts a category holds (column Adressart).</summary>
        public enum ts_Adressart
        {
            None = 0,
            Komponist = 1,
            Verlag = 2,
            Subunternehmen = 3,
            TeamLeader = 4,
            /// <summary>Guests of a shift (hospitality), shown with a note in the duty roster.</summary>
            t_ShiftHospitality = 5,
            /// <summary>Participants: persons planned in the duty roster without a contract category of their own.</summary>
            Teilnehmer = 6
        }
    }
}
