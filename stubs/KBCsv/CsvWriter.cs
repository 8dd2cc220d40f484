// Stand-in for Kent.Boogaart.KBCsv.CsvWriter: writes records separated by ValueSeparator (a comma
// unless set); a value is enclosed in the ValueDelimiter (a double quote unless set) when
// AlwaysDelimit is set or when it holds the separator, the delimiter or a line break.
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
            : this(path, false, encoding)
        {
        }

        public CsvWriter(string path, bool append, Encoding encoding)
        {
            m_writer = new StreamWriter(path, append, encoding);
        }

        public bool AlwaysDelimit { get; set; }

        public char ValueSeparator { get; set; } = ',';

        public char ValueDelimiter { get; set; } = '"';

        /// <summary>The text that ends a record.</summary>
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
