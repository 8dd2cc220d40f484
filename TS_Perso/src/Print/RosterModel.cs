/*
 * Holds the data for printing a roster (period, calendar week, year and departments) and exposes
 * it to the converter framework as named text fields. The converter uses one static table that
 * maps each field name to a lambda or list converter reading the wrapped model.
 */
using Jalbeno.DataClasses.Perso;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.FieldConverter;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.Print
{
  public class RosterModel
  {

    /// <summary>
    /// Returns the first entry of Departments, or null when the sequence is empty.
    /// </summary>
    public ts_DataDienstplanArten Department
    {
      get
      {
        return Departments.FirstOrDefault();
      }
    }

    public Zeitraum Period { get; set; }

    public int CalendarWeek { get; set; }

    public int Year { get; set; }

    public IEnumerable<ts_DataDienstplanArten> Departments { get; set; } 

  }

  public class RosterModelConverter : ConverterBase<RosterModel>
  {
    /// <summary>
    /// Built once and shared by every converter instance; ToDictionary throws at type
    /// initialisation if two fields share a name.
    /// </summary>
    private static readonly Dictionary<string, IConverterField> m_converterFields = new IConverterField[]
    {
      new DynamicConverterField<RosterModel>("department", (m, s) => { return m.Department.Name; }),
      new DynamicConverterField<RosterModel>("departmentShort", (m, s) => {  return m.Department.ShortName;}),
      new DynamicConverterField<RosterModel>("week", (m, s) => {  return m.CalendarWeek.ToString();}),
      new DynamicConverterField<RosterModel>("year", (m, s) => {  return m.Year.ToString();}),
      new DynamicConverterField<RosterModel>("period", (m, s) => {  return m.Period.ToString();}),
      new DynamicListConverterField<RosterModel, ts_DataDienstplanArten, DepartmentConverter>("departments", 
        rm =>          rm.Departments,
        (rm, list) => new DepartmentConverter(list),
        (a, b) =>      false)
    }.ToDictionary(f => f.Name, f => f);

    public RosterModelConverter(RosterModel data) : base(data)
    {
    }

    public override string FieldNamePrefix
    {
      get { return string.Empty; }
    }

    public override Dictionary<string, IConverterField> Fields
    {
      get { return m_converterFields; }
    }
  }
}
