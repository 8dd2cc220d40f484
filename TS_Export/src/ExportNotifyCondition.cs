/*
 * Lists the two export outcomes, done or failed, that can be named as a notification condition,
 * serialized to XML under the same names.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Jalbeno.Export
{
	[XmlRoot("ExportNotifyCondition")]
	[TypeConverter(typeof(LocalizedEnumConverter))]
	public enum ExportNotifyCondition
	{
		[XmlEnum("ExportDone")]
		ExportDone,
		[XmlEnum("ExportFailed")]
		ExportFailed
	}
}
