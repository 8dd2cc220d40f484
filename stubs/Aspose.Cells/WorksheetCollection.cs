// Stand-in for Aspose.Cells (not to be had): the sheets of a workbook and its defined names.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ClosedXML.Excel;

namespace Aspose.Cells
{
    /// <summary>
    /// Wraps the sheets of a ClosedXML workbook and keeps one Worksheet object per sheet. The name
    /// indexer ignores case and gives null when no sheet matches. RemoveAt adds one to the index
    /// because ClosedXML counts positions from 1. Names builds new Name objects on each read, first
    /// for the workbook's names and then for each sheet's.
    /// </summary>
    public class WorksheetCollection : IEnumerable
    {
        private readonly Workbook m_workbook;
        private readonly Dictionary<IXLWorksheet, Worksheet> m_sheets = new Dictionary<IXLWorksheet, Worksheet>();

        internal WorksheetCollection(Workbook workbook)
        {
            m_workbook = workbook;
        }

        private List<Worksheet> Items
        {
            get
            {
                return m_workbook.Xl.Worksheets.Select(ws =>
                {
                    Worksheet sheet;
                    if (!m_sheets.TryGetValue(ws, out sheet))
                        m_sheets[ws] = sheet = new Worksheet(m_workbook, ws);
                    return sheet;
                }).ToList();
            }
        }

        public int Count
        {
            get { return m_workbook.Xl.Worksheets.Count; }
        }

        public Worksheet this[int index]
        {
            get { return Items[index]; }
        }

        /// <summary>The sheet of that name, or null.</summary>
        public Worksheet this[string name]
        {
            get { return Items.FirstOrDefault(s => string.Equals(s.Name, name, System.StringComparison.OrdinalIgnoreCase)); }
        }

        public Worksheet Add(string sheetName)
        {
            m_workbook.Xl.AddWorksheet(sheetName);
            return this[sheetName];
        }

        public void RemoveAt(int index)
        {
            m_workbook.Xl.Worksheets.Delete(index + 1);
        }

        public void Clear()
        {
            while (m_workbook.Xl.Worksheets.Count > 0)
                m_workbook.Xl.Worksheets.Delete(1);
        }

        /// <summary>The defined names of the workbook and of its sheets.</summary>
        public IEnumerable<Name> Names
        {
            get
            {
                var names = m_workbook.Xl.DefinedNames.Select(n => new Name(m_workbook, n)).ToList();
                foreach (IXLWorksheet ws in m_workbook.Xl.Worksheets)
                    names.AddRange(ws.DefinedNames.Select(n => new Name(m_workbook, n)));
                return names;
            }
        }

        public IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }
    }
}
