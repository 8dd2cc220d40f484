using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.Core.Services
{
    /// <summary>The validation of the cash fund positions of a kind on a cost centre: the cash fund statuses in their order.</summary>
    public class CashFundValidationType : ValidationType
    {
        public CashFundValidationType(ts_DataCostCenter costCenter, CashFundPositionType positionType) : base(costCenter)
        {
            PositionType = positionType;
        }

        public CashFundPositionType PositionType { get; private set; }

        public override ts_DataUserGruppe.ts_Berechtigungsbereich PermissionArea
        {
            get { return ts_DataUserGruppe.ts_Berechtigungsbereich.Taschengeld; }
        }

        public override IEnumerable<ValidationStatus> Status
        {
            get { return Enum.GetValues(typeof(CashFundStatus)).Cast<CashFundStatus>().Select(s => new ValidationStatus(s, (int)s)); }
        }
    }
}
