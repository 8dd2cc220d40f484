using System.Linq;

namespace Jalbeno.DataClasses.Personal
{
    public partial class ts_DataPersonal
    {
        /// <summary>The contact category of the person; null when none.</summary>
        public ts_DataContactCategory ContactCategory
        {
            get
            {
                return ContactCategoryId == null ? null : Connection.Load(ts_DataContactCategory.SelectSql + " WHERE t.ContactCategoryID = @p0",
                    record => new ts_DataContactCategory(Connection, record), ContactCategoryId.Value).FirstOrDefault();
            }
        }

        /// <summary>The salutation of the person (empty when none).</summary>
        public string Anrede
        {
            get { return DataAnrede == null ? string.Empty : DataAnrede.Name; }
        }
    }
}
