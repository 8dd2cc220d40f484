using System.Collections.Generic;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Matrix;

namespace Jalbeno.Chor
{
    /// <summary>
    /// The basic cast entries of a collective's persons (rows) per production (columns).
    /// </summary>
    public class ProductionsBasicCastPersonMatrix
    {
        private readonly Matrixplan<ts_DataPersContract, ProductionWithActivityDemands, IList<ts_DataBesetzungStdSoli>> m_data;

        public ProductionsBasicCastPersonMatrix(IList<ts_DataPersContract> persons, IEnumerable<ProductionWithActivityDemands> productions)
        {
            Requires.NotNull(persons, "persons");
            Requires.NotNull(productions, "productions");

            m_data = new Matrixplan<ts_DataPersContract, ProductionWithActivityDemands, IList<ts_DataBesetzungStdSoli>>(persons, productions);
        }

        public ICollection<ProductionWithActivityDemands> Productions
        {
            get { return m_data.ColumnKeys; }
        }

        /// <summary>
        /// Adds the basic cast entry to the person's cell of the production; an entry of a person outside the
        /// matrix (no contract loaded) is left out.
        /// </summary>
        public void AddCast(ProductionWithActivityDemands production, ts_DataPersContract person, ts_DataBesetzungStdSoli cast)
        {
            if (person == null || !m_data.ContainsRow(person))
                return;
            IList<ts_DataBesetzungStdSoli> list = m_data.GetData(person, production) ?? new List<ts_DataBesetzungStdSoli>();
            list.Add(cast);
            m_data.SetData(person, production, list);
        }

        /// <summary>The person's basic cast entries of the production (empty when none).</summary>
        public IList<ts_DataBesetzungStdSoli> GetCastList(ProductionWithActivityDemands production, ts_DataPersContract person)
        {
            if (!m_data.ContainsRow(person))
                return new List<ts_DataBesetzungStdSoli>();
            return m_data.GetData(person, production) ?? new List<ts_DataBesetzungStdSoli>();
        }
    }
}
