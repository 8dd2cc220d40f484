// Stand-in for Aspose.Words (not to be had): control characters in document text.
namespace Aspose.Words
{
    public static class ControlChar
    {
        public const string Tab = "\t";
        public const string LineBreak = "\v";
        public const string PageBreak = "\f";
        public const string ColumnBreak = "\x000e";
        public const string Cr = "\r";
        public const char CellChar = '\x0007';
        public const char FieldStartChar = '\x0013';
        public const char FieldSeparatorChar = '\x0014';
        public const char FieldEndChar = '\x0015';
    }
}
