/*
 * Wraps a Matrixplan whose rows are work areas, whose columns are productions with activity
 * demands and whose cells hold int values, and exposes the two key sets.
 */
using System.Collections.Generic;
using Jalbeno.Framework;
using Jalbeno.Framework.Matrix;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.Chor
{
    /// <summary>
    /// Class that builds a matrix for productions/workareas.
    /// </summary>
    public class ProductionsWorkareaMatrix
    {
        private readonly Matrixplan<ts_DataArbeitsbereich, ProductionWithActivityDemands, int> m_data;


        /// <summary>
        /// Both sequences are checked for null before the matrix is built from them as row and
        /// column keys.
        /// </summary>
        public ProductionsWorkareaMatrix(IEnumerable<ts_DataArbeitsbereich> workAreas, IEnumerable<ProductionWithActivityDemands> productions)
        {
            Requires.NotNull(workAreas, "workAreas");
            Requires.NotNull(productions, "productions");

            m_data = new Matrixplan<ts_DataArbeitsbereich, ProductionWithActivityDemands, int>(workAreas, productions);
        }

        public ICollection<ts_DataArbeitsbereich> WorkAreas
        {
            get { return this.m_data.RowKeys; }
        }

        public ICollection<ProductionWithActivityDemands> Productions
        {
            get { return this.m_data.ColumnKeys; }
        }
    }
}
