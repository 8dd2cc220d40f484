/*
 * Holds the department picked for the report; null means none.
 */
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.Orchester.Forms.CalculateForecastReport
{
   public class CalculateForecastReportSettings
   {
      public ts_DataDienstplanArten Department { get; set; }      
   }
}
