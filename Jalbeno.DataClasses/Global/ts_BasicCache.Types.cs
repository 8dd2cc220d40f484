using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.DataClasses.Global
{
    public partial class ts_BasicCache
    {
        private readonly Dictionary<Type, object> m_byType = new Dictionary<Type, object>();

        /// <summary>The collection of the type, loaded once per session with its (TsDBA) constructor.</summary>
        public T GetData_C<T>()
        {
            lock (m_byType)
            {
                object collection;
                if (!m_byType.TryGetValue(typeof(T), out collection))
                {
                    collection = Activator.CreateInstance(typeof(T), ts_evt.aktConnection);
                    m_byType[typeof(T)] = collection;
                }
                return (T)collection;
            }
        }

        /// <summary>The departments the logged-in user is a member of a group of, by name.</summary>
        public List<ts_DataDienstplanArten> DepartmentOfCurrentUser
        {
            get
            {
                List<int> groups = ts_evt.Security == null ? new List<int>() : ts_evt.Security.User.UserGroups.Select(g => g.GruppeID).ToList();
                return GetData_C<ts_DataDienstplanArten_C>(ts_BasicData.tblDiDepartment).Where(d => d.Gruppe != null && groups.Contains(d.Gruppe.GruppeID)).OrderBy(d => d.Name).ToList();
            }
        }
    }
}
