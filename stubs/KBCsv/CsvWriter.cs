// Stand-in for Kent.Boogaart.KBCsv.CsvWriter: writes records separated by ValueSeparator (a comma
// by default) and ended by NewLine; a value is enclosed in ValueDelimiter (a double quote) when
// AlwaysDelimit is set or when it holds a separator, a delimiter or a line break.
using System;
using System.IO;
using System.Text;

namespace Kent.Boogaart.KBCsv
{
    public class CsvWriter : IDisposable
    {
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

        public char ValueSeparator { get; set; } = ',';

        public char ValueDelimiter { get; set; } = '"';

        public string NewLine
        {
            get { return m_writer.NewLine; }
            set { m_writer.NewLine = value; }
        }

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
                    m_writer.Write(value.Replace(ValueDelimiter.ToString(), new string(ValueDelimiter, 2)));
                    m_writer.Write(ValueDelimiter);
                }
                else
                {
                    m_writer.Write(value);
                }
            }

            m_writer.WriteLine();
        }

        public void Close()
        {
            m_writer.Close();
        }

        public void Dispose()
        {
            m_writer.Dispose();
        }
    }
}
