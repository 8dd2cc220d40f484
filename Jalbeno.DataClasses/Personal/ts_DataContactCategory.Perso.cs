using System.Linq;

namespace Jalbeno.DataClasses.Personal
{
    public partial class ts_DataContactCategory
    {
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
