/*
 * Holds the time account numbers that DebitReportFormulaInformation matches entries against. They
 * are serialized as an XML element and edited through a time-account UI editor under the Filter
 * category.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;
using Jalbeno.Contact.Forms.Properties;
using Jalbeno.Framework.Forms;

namespace Jalbeno.Contact.Forms.FormulaSettings
{
    public class DebitReportFormulaSettings
    {
        public DebitReportFormulaSettings()
        {
            // A new instance gets an empty list, so it can be counted and matched against right
            // away.
            TimeAccountIds = new List<int>();
        }

        [XmlElement(nameof(TimeAccountIds))]
        [Editor("Jalbeno.Core.Forms.UiEditors.TimeAccountUiEditor, TS_Core.Forms", typeof(UITypeEditor))]
        [LocalizedCategory("Filter")]
        [TypeConverter(typeof (ExpandableObjectConverterCount))]
        [LocalizedDisplayName(nameof(Resources.DebitReportFormulaSettings_TimeAccountIds_DisplayName))]
        public List<int> TimeAccountIds { get; set; }

        public override string ToString()
        {
            // Shows only how many accounts are selected, formatted through a resource string.
            return string.Format(Resources.DebitReportFormulaSettings_ToStringFormat, TimeAccountIds.Count);
        }
    }
}
