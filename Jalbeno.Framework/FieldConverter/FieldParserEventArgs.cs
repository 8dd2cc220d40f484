using System;

namespace Jalbeno.Framework.FieldConverter
{
    /// <summary>Asks for the text that replaces one field of a format text.</summary>
    public class FieldParserEventArgs : EventArgs
    {
        public FieldParserEventArgs(Field field)
        {
            Field = field;
        }

        public Field Field { get; private set; }

        public string Replacement { get; set; }
    }
}
