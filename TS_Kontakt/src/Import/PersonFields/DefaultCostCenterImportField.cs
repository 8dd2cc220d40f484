/*
 * Resolves an imported PERSON_DEFAULTCOSTCENTER number to a cost center and assigns it as the
 * person's default. When no existing cost center matches, it creates and saves a new one. The
 * cost-center collection is fetched from the basic-data cache once per field instance and then
 * reused by later SetValue and CreateNewCostCenter calls.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Kontakt.Import.PersonFields
{
    class DefaultCostCenterImportField : ContactDataImportFieldBase
    {
        /// <summary>
        /// Filled lazily by GetCostCenters and null until the first lookup.
        /// </summary>
        private ts_DataCostCenter_C m_costCenters;

        public override string ImportFieldId
        {
            get { return "PERSON_DEFAULTCOSTCENTER"; }
        }

        public override void SetValue(ts_DataPersonal person, string value, IDictionary<string, object> dataCache)
        {
            var costCenter = GetCostCenters()
                                .Where(c => c.Number.EqualsIC(value))
                                .FirstOrDefault();

            // With no match, the value serves as both number and description, e.g. importing
            // "4711" saves a cost center numbered and described "4711" before it is assigned.
            if (costCenter == null)
            {
                costCenter = this.CreateNewCostCenter();
                costCenter.Number = value;
                costCenter.Description = value;
                costCenter.Save();
            }

            person.PersEmployee.DefaultCostCenter = costCenter;
        }

        private ts_DataCostCenter CreateNewCostCenter()
        {
            return this.GetCostCenters().GetNew();
        }

        private ts_DataCostCenter_C GetCostCenters()
        {
            if (this.m_costCenters == null)
            {
                this.m_costCenters = ts_evt.BasicCache.GetData_C<ts_DataCostCenter_C>(ts_BasicData.Kostenstellen);
            }

            return this.m_costCenters;
        }
    }
}
