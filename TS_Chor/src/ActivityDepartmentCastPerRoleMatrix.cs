/*
 * Keeps cast entries in a matrix with persons as rows and roles as columns, where each cell holds
 * an entry or null. Lookups by person or by role skip null cells, so clearing a cell removes it
 * from every list.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Matrix;

namespace Jalbeno.Chor {
    public class ActivityDepartmentCastPerRoleMatrix {
        private readonly Matrixplan<ts_DataPersonal, ts_DataBesetzungStd, ts_DataBesetzungData> m_data;

        public ActivityDepartmentCastPerRoleMatrix(ts_DataBesetzungStd[] rols, ts_DataPersonal[] personen) {
            #region Params
            Requires.NotNull(personen, "personen");
            Requires.NotNull(rols, "rols");
            #endregion

            #region inits
            // The argument order fixes persons as rows and roles as columns, so NumPersonen is the
            // row count.
            m_data = new Matrixplan<ts_DataPersonal, ts_DataBesetzungStd, ts_DataBesetzungData>(personen, rols);
            #endregion


        }

        public int NumPersonen {
            get { return m_data.NumRows; }
        }

        public void AddCast(ts_DataBesetzungStd role, ts_DataPersonal person, ts_DataBesetzungData cast) {
            Requires.NotNull(person, "person");
            Requires.NotNull(role, "role");
            Requires.NotNull(cast, "cast");
            m_data.SetData(person, role, cast);
        }

        public ts_DataBesetzungData GetCast(ts_DataBesetzungStd role, ts_DataPersonal person) {
            Requires.NotNull(person, "person");
            Requires.NotNull(role, "role");
            return m_data.GetData(person, role);
        }

        public IEnumerable<ts_DataBesetzungData> GetPersonCastList(ts_DataPersonal person) {
            Requires.NotNull(person, "person");
            return m_data.GetRowData(person).Where(n => n != null);
        }

        public IEnumerable<ts_DataBesetzungData> GetRolesCastList(IList<ts_DataBesetzungStd> roles) {
            Requires.NotNull(roles, "roles");
            
            // Concatenates the non-null cells of each role in list order. A person cast in two
            // listed roles appears twice.
            return roles.SelectMany(role => m_data.GetColumnData(role).Where(cast => cast != null));
        }

        public void Clear(ts_DataBesetzungStd role, ts_DataPersonal person) {
            Requires.NotNull(person, "person");
            Requires.NotNull(role, "role");
            // Sets the cell to null, which the list methods then skip.
            m_data.SetData(person, role, null);
        }

        
    }
}
