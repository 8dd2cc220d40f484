/*
 * Stores one total item per contract and kind of total in a Matrixplan whose rows are the
 * contracts and whose columns are the chosen kinds. The contract list is also kept so a contract
 * can be looked up by its number. SetSum writes a cell. GetSumOrNew reads a cell and returns a
 * fresh SumItem for an empty one without storing it, so changes to that item stay out of the
 * matrix unless they are passed back through SetSum.
 */
using System;
using System.Collections.Generic;
using Jalbeno.Framework.Matrix;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses;

namespace Jalbeno.Perso.Einsatzplan.Summen
{
    public class SummenMatrix
    {
        private readonly Matrixplan<ts_DataPersContract, eSum, SumItem> m_data;
        private readonly ts_DataList<ts_DataPersContract> m_contracts;

        public SummenMatrix(ts_DataList<ts_DataPersContract> contracts, ICollection<eSum> summanarten)
        {
            if (contracts == null)
                throw new ArgumentNullException("contracts");

            if (summanarten == null)
                throw new ArgumentNullException("summanarten");

            m_contracts = contracts;
            // Rows come from the contract array as it is at construction, and columns from
            // summanarten.
            m_data = new Matrixplan<ts_DataPersContract, eSum, SumItem>(contracts.Array, summanarten);
        }

        /// <summary>A matrix of the kinds of totals set in the flags (each single kind once).</summary>
        public SummenMatrix(ts_DataList<ts_DataPersContract> contracts, eSum summanarten)
            : this(contracts, new List<eSum>(summanarten.GetSelectedEnumValues<eSum>()))
        {
        }

        public int NumContracts
        {
            get { return m_data.NumRows; }
        }

        public ts_DataPersContract[] Contracts
        {
            get { return m_contracts.Array; }
        }

        public ts_DataPersContract GetContractByPk(int vertragsNr)
        {
            // The number is looked up in the list's Dictonary, not in the matrix rows.
            return m_contracts.Dictonary[vertragsNr];
        }

        public void SetSum(ts_DataPersContract contract, eSum summenArt, SumItem item)
        {
            if (contract == null)
                throw new ArgumentNullException("contract");

            m_data.SetData(contract, summenArt, item);
        }

        /// <summary>
        /// Returns the stored item, or a new one (not stored) for an unset cell.
        /// </summary>
        public SumItem GetSumOrNew(ts_DataPersContract contract, eSum summenArt)
        {
            if (contract == null)
                throw new ArgumentNullException("contract");

            SumItem item = m_data.GetData(contract, summenArt);
            return item ?? new SumItem();
        }
    }
}
