// Stand-in for Aspose.Cells (not to be had): smart markers "&=$Name" in cell texts, replaced by
// the values given with SetDataSource when Process runs. A cell whose text starts with "&=" is one
// marker as a whole; elsewhere a marker ends at a blank.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ClosedXML.Excel;

namespace Aspose.Cells
{
    public class WorkbookDesigner
    {
        private static readonly Regex Marker = new Regex(@"&=\$?[^\s&]+");
        private readonly Dictionary<string, object> m_values = new Dictionary<string, object>();

        public WorkbookDesigner(Workbook workbook)
        {
            Workbook = workbook;
        }

        private Workbook Workbook { get; set; }

        private IEnumerable<IXLCell> MarkerCells()
        {
            return Workbook.Xl.Worksheets.SelectMany(ws => ws.CellsUsed()).Where(c => c.Value.IsText && c.GetString().Contains("&=")).ToList();
        }

        private static IEnumerable<string> MarkersOf(string text)
        {
            if (text.StartsWith("&="))
                return new[] { text };
            return Marker.Matches(text).Cast<Match>().Select(m => m.Value);
        }

        public string[] GetSmartMarkers()
        {
            return MarkerCells().SelectMany(c => MarkersOf(c.GetString())).Distinct().ToArray();
        }

        /// <summary>The value of the marker "&amp;=$" + name.</summary>
        public void SetDataSource(string dataSourceName, object dataSource)
        {
            m_values["&=$" + dataSourceName] = dataSource;
        }

        /// <summary>Replaces the markers; markers without a value become empty.</summary>
        public void Process(bool isPreserved)
        {
            foreach (IXLCell cell in MarkerCells())
            {
                string text = cell.GetString();
                foreach (string marker in MarkersOf(text).OrderByDescending(m => m.Length))
                {
                    object value;
                    m_values.TryGetValue(marker, out value);
                    text = text.Replace(marker, value == null ? string.Empty : value.ToString());
                }
                cell.Value = text;
            }
        }
    }
}
