// Stand-in for Kent.Boogaart.KBCsv.CsvReader: reads comma separated records; values may be
// enclosed in double quotes (then holding commas, line breaks and doubled quotes).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Kent.Boogaart.KBCsv
{
    public class CsvReader : IDisposable
    {
        private const char ValueSeparator = ',';
        private const char ValueDelimiter = '"';

        private readonly TextReader m_reader;

        public CsvReader(string path)
        {
            m_reader = new StreamReader(path, Encoding.UTF8, true);
        }

        public bool HasMoreRecords
        {
            get { return m_reader.Peek() != -1; }
        }

        public HeaderRecord ReadHeaderRecord()
        {
            var values = ReadRecord();
            return values == null ? null : new HeaderRecord(values);
        }

        public DataRecord ReadDataRecord()
        {
            var values = ReadRecord();
            return values == null ? null : new DataRecord(values);
        }

        private IList<string> ReadRecord()
        {
            if (!HasMoreRecords)
                return null;

            var values = new List<string>();
            var value = new StringBuilder();
            bool delimited = false;

            while (true)
            {
                int c = m_reader.Read();

                if (delimited)
                {
                    if (c == -1)
                        break;
                    if (c == ValueDelimiter)
                    {
                        if (m_reader.Peek() == ValueDelimiter)
                            value.Append((char)m_reader.Read());
                        else
                            delimited = false;
                    }
                    else
                    {
                        value.Append((char)c);
                    }
                    continue;
                }

                if (c == -1 || c == '\n')
                    break;
                if (c == '\r')
                {
                    if (m_reader.Peek() == '\n')
                        m_reader.Read();
                    break;
                }
                if (c == ValueSeparator)
                {
                    values.Add(value.ToString());
                    value.Length = 0;
                }
                else if (c == ValueDelimiter)
                {
                    delimited = true;
                }
                else
                {
                    value.Append((char)c);
                }
            }

            values.Add(value.ToString());
            return values;
        }

        public void Dispose()
        {
            m_reader.Dispose();
        }
    }
}
