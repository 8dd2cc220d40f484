using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Security
{
    /// <summary>A login of the database, as named in the UserModified column of a row.</summary>
    public partial class ts_DataUser
    {
        public ts_DataUser(string userName)
        {
            UserName = userName;
        }

        public string UserName { get; private set; }

        /// <summary>The name the user is shown with: the login, as the database keeps no other name of its users.</summary>
        public string FullUserName
        {
            get { return UserName; }
        }

        /// <summary>The memberships of the user in groups.</summary>
        public List<ts_DataUserGruppe> UserGroups
        {
            get
            {
                TsDBA connection = ts_evt.aktConnection;
                return connection.Load(ts_DataUserGruppe.SelectSql + " WHERE t.UserName = @p0", record => new ts_DataUserGruppe(connection, record), UserName);
            }
        }

        /// <summary>The person record of the user (whose LoginName is the login); null when there is none.</summary>
        public ts_DataPersonal PersObject
        {
            get
            {
                TsDBA connection = ts_evt.aktConnection;
                return connection.Load(ts_DataPersonal.SelectSql + " WHERE t.LoginName = @p0", record => new ts_DataPersonal(connection, record), UserName).FirstOrDefault();
            }
        }

        public override string ToString()
        {
            return FullUserName;
        }
    }
}
