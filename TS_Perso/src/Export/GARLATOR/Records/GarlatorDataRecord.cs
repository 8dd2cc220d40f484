/*
 * Turns one loaded wage row into the ordered fields of a data line marked "V": person, info type,
 * wage type, the month's first and last day, then amount and hours, with the remaining columns
 * left empty.
 */
using System.Collections.Generic;
using Jalbeno.Framework.Extensions;
using Jalbeno.Perso.Export;
using Jalbeno.Perso.Export.GARLATOR.Fields;
using System.Globalization;


namespace Jalbeno.Perso.Export.GARLATOR.Records
{
	/// <summary>
	/// One wage item line; field order here is the column order in the file.
	/// </summary>
	public class GarlatorDataRecord : ExportRecordBase
	{
		/// <summary>
		/// Built once in the constructor and never replaced, so Fields always yields the same
		/// columns.
		/// </summary>
		List<IExportField> m_fields = null;
		
		
		public GarlatorDataRecord(GarlatorLohnartDaten data)
		{
			// Amount and hours use invariant culture with the sign after the number, so 12.5 gives
			// "12.5+", -3.456 gives "3.46-" and zero gives an empty field; LoadData sets at most
			// one of the two.
			m_fields = new List<IExportField>()
			{
				new ConstantField("ZZART", "V"),
				new ConstantField("ZZORG", Constants.OrganisationNumber),
				new MaxLengthField("PERNR", data.PersonalNumber.ToString(), 9),//"Personalnummer"
				new MaxLengthField("INFTY" , data.Infotype, 4),
				new ConstantField("SUBTY", string.Empty),
				new MaxLengthField("LGART", data.WageType, 4),
				new MaxLengthField("BEGDA", data.ValidityPeriod.FirstDay.ToString("yyyyMMdd"), 8),//"Buchungsdatum
				new MaxLengthField("ENDDA", data.ValidityPeriod.LastDay.ToString("yyyyMMdd"), 8),//"Buchungsdatum
				//Currency and hours are represented on to decimal digits, use ‘.’ as decimal point
				new MaxLengthField("BETRG", string.Format(CultureInfo.InvariantCulture, "{0:#.##+;#.##-;#}", data.Amount), 15),
				new MaxLengthField("ANZHL", string.Format(CultureInfo.InvariantCulture, "{0:#.##+;#.##-;#}", data.NumHours), 9),
				new MaxLengthField("ZZKAP", "", 4),
				new MaxLengthField("ZZTIL", "", 5),
				new MaxLengthField("ZZPFZ", "", 1),
				new MaxLengthField("ZZAOS", "", 7),
				new MaxLengthField("ZZAOZ", "", 7),
				new MaxLengthField("ZZAPL", "", 1),
				new MaxLengthField("ZZUBS", "", 6),
				new MaxLengthField("ZZBGN", "", 10),
				new MaxLengthField("ZZDMK", "", 1),
				new MaxLengthField("ZZPKN", "", 12),
				new MaxLengthField("BUKRS", "", 4),
				new MaxLengthField("KOSTL", "", 10),
				new MaxLengthField("AUFNR", "", 12),
				new MaxLengthField("TRFGR", "", 8),
			};
		}

		public override IList<IExportField> Fields
		{
			// A read-only view keeps callers from reordering or adding columns.
			get { return m_fields.AsReadOnly(); }
		}
	}
}
