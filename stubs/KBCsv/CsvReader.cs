// Stand-in for Kent.Boogaart.KBCsv.CsvReader: reads records separated by ValueSeparator (a comma unless
// set); values may be enclosed in double quotes (then holding separators, line breaks and doubled quotes).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Kent.Boogaart.KBCsv
{
    public class CsvReader : IDisposable
    {
        /// <summary>
        /// A fixed double quote in this stub, whereas KBCsv exposes ValueDelimiter as a settable
        /// property next to ValueSeparator.
        /// </summary>
        private const char ValueDelimiter = '"';

        private readonly TextReader m_reader;

        public CsvReader(string path)
            : this(new StreamReader(path, Encoding.UTF8, true))
        {
        }

        public CsvReader(Stream stream)
            : this(new StreamReader(stream, Encoding.UTF8, true))
        {
        }

        /// <summary>
        /// Private in this stub, so callers can only pass a path or a stream; KBCsv also has a
        /// public constructor that takes a TextReader.
        /// </summary>
        private CsvReader(TextReader reader)
        {
            m_reader = reader;
            ValueSeparator = ',';
        }

        /// <summary>The character between the values of a record (',' unless set).</summary>
        public char ValueSeparator { get; set; }

        /// <summary>The header read last (null before ReadHeaderRecord); data records read afterwards know their values by its names.</summary>
        public HeaderRecord HeaderRecord { get; private set; }

        public bool HasMoreRecords
        {
            get { return m_reader.Peek() != -1; }
        }

        public HeaderRecord ReadHeaderRecord()
        {
            var values = ReadRecord();
            HeaderRecord = values == null ? null : new HeaderRecord(values);
            return HeaderRecord;
        }

        public DataRecord ReadDataRecord()
        {
            var values = ReadRecord();
            return values == null ? null : new DataRecord(HeaderRecord, values);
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
