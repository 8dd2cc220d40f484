// Stand-in for Kent.Boogaart.KBCsv.CsvWriter: writes comma separated records; a value is
// enclosed in double quotes when AlwaysDelimit is set or when it holds a comma, a quote or a
// line break.
using System;
using System.IO;
using System.Text;

namespace Kent.Boogaart.KBCsv
{
    public class CsvWriter : IDisposable
    {
        private const char ValueSeparator = ',';
        private const char ValueDelimiter = '"';

        private readonly TextWriter m_writer;

        public CsvWriter(string path)
            : this(path, Encoding.UTF8)
        {
        }

        public CsvWriter(string path, Encoding encoding)
        {
            m_writer = new StreamWriter(path, false, encoding);
        }

        public bool AlwaysDelimit { get; set; }

        public void WriteHeaderRecord(params string[] values)
        {
            WriteRecord(values);
        }

        public void WriteDataRecord(params object[] values)
        {
            WriteRecord(values);
        }

        private void WriteRecord(object[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                if (i > 0)
                    m_writer.Write(ValueSeparator);

                string value = values[i] == null ? string.Empty : values[i].ToString();
                if (AlwaysDelimit || value.IndexOfAny(new[] { ValueSeparator, ValueDelimiter, '\r', '\n' }) >= 0)
                {
                    m_writer.Write(ValueDelimiter);
                    m_writer.Write(value.Replace("\"", "\"\""));
                    m_writer.Write(ValueDelimiter);
                }
                else
                {
                    m_writer.Write(value);
                }
            }

            m_writer.WriteLine();
        }

        public void Dispose()
        {
            m_writer.Dispose();
        }
    }
}
