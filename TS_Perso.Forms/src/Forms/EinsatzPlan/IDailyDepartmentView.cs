/*
 * Contract for a per-day department view: the host sets its manager, day, shown cell columns, cost
 * units and salary levels, reads its caption and sort value, and calls Save.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Perso.EinsatzPlan;
using Jalbeno.Perso.Rapport;

namespace Jalbeno.Perso.Forms.EinsatzPlan
{
    public interface IDailyDepartmentView
    {
        /// <summary>
        /// Nullable, so implementations must cope with no manager being set.
        /// </summary>
        [CanBeNull]
        DienstplanManager DepartmentManager { get; set; }

        DateTime Day { get; set; }

        ts_DataDienstplanArten.ts_CellPerShift ShowCols { get; set; }

        [CanBeNull]
        IList<ts_DataCostUnit> CostUnits { get; set; }

        [CanBeNull]
        IList<DataClasses.Personal.ts_DataSalaryLevel> SalaryLevels { get; set; }

        [NotNull]
        string Caption { get; }

        int Sort { get; }

        void Save();
    }

}
