/*
 * Declares the settings type for cash fund position validation, marked for XML serialization and
 * tagged CashFundPosition/Validation; it adds nothing to its base.
 */
using Jalbeno.Core.Interfaces;
using System.Xml.Serialization;
using Jalbeno.DataClasses.AttributeClasses;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.Order
{
    [XmlRoot]
    [SettingsInfo("CashFundPosition", "Validation")]
    public class CashFundPositionValidationSettings : ValidationSettingsBase
    {
        public CashFundPositionValidationSettings()
            : base()
        {
        }
    }
}
