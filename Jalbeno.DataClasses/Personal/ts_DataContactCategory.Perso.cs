using System.Linq;

namespace Jalbeno.DataClasses.Personal
{
    public partial class ts_DataContactCategory
    {
        /// <summary>The kind of contacts of a category the duty roster tells apart.</summary>
        public enum ts_Adressart
        {
            None = 0,
            Subunternehmen = 1,
            TeamLeader = 2
        }

        private ts_Adressart? m_adressart;

        /// <summary>The kind of the category (read once).</summary>
        public ts_Adressart Adressart
        {
            get
            {
                return (m_adressart ?? (m_adressart = Connection.Load("SELECT t.Adressart FROM ContactCategory t WHERE t.ContactCategoryID = @p0",
                    record => Field<ts_Adressart>(record, 0), ContactCategoryID).FirstOrDefault())).Value;
            }
        }
    }
}
