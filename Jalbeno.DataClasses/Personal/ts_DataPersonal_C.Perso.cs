/*
 * Adds to the person query the conditions on departments and qualifications, each as a subquery on
 * PersNr. The values go in as parameters of the same SqlWhere, so where.Values covers them.
 */
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Personal
{
    public partial class ts_DataPersonal_C
    {
        /// <summary>The conditions of departments (with the kind of contract) and qualifications.</summary>
        private static void AddPersoConditions(SqlWhere where, PersonFilter filter)
        {
            if (filter.Departments != null)
            {
                string condition = "t.PersNr IN (SELECT c.PersNr FROM PersContract c JOIN PersContractPerso cp ON cp.ContractID = c.ContractID JOIN AB ab ON ab.ABId = cp.ABId" +
                                   " WHERE ab.DienstplanArtenId IN " + where.In(filter.Departments.Select(d => d.DienstplanArtenID));
                if (filter.Period != null)
                {
                    // A contract counts when it overlaps the period. It must start before the
                    // value DayAfter gives for the period end and end on or after the start date;
                    // a missing start or end counts as open.
                    condition += " AND (c.VertragVon IS NULL OR c.VertragVon < " + Parameter(where, ts_DataClass.DayAfter(filter.Period.Value.End)) + ")" +
                                 " AND (c.VertragBis IS NULL OR c.VertragBis >= " + Parameter(where, filter.Period.Value.Start.Date) + ")";
                }
                if (filter.EmployeeOrExtern != EmployeeOrExtern.All)
                {
                    // Employee keeps contracts whose template is of the Ensemble kind; any other
                    // choice except All keeps the contracts whose template is not.
                    condition += " AND c.VorlagenId " + (filter.EmployeeOrExtern == EmployeeOrExtern.Employee ? "IN" : "NOT IN") +
                                 " (SELECT k.VorlagenId FROM PersContractType k WHERE k.VArt = " + Parameter(where, (int)ts_DataPersContractType.ts_VArt.Ensemble) + ")";
                }
                where.AddRaw(condition + ")");
            }
            // A person matches when they hold at least one of the listed qualifications.
            if (filter.Qualifications != null)
            {
                where.AddRaw("t.PersNr IN (SELECT q.PersNr FROM Qualification_Person q WHERE q.QualificationID IN " + where.In(filter.Qualifications.Select(q => q.QualificationID)) + ")");
            }
        }
    }
}
