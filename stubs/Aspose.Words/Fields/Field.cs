// Stand-in for Aspose.Words (not to be had): a field from its start to its end mark.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Aspose.Words.Fields
{
    public class Field
    {
        internal Field(FieldStart start)
        {
            Start = start;
            int depth = 0;
            for (Node n = start.NextPreOrder(start.Document); n != null; n = n.NextPreOrder(start.Document))
            {
                if (n is FieldStart) depth++;
                else if (n is FieldSeparator && depth == 0 && Separator == null) Separator = (FieldSeparator)n;
                else if (n is FieldEnd)
                {
                    if (depth == 0) { End = (FieldEnd)n; break; }
                    depth--;
                }
            }
        }

        public FieldStart Start { get; private set; }
        public FieldSeparator Separator { get; private set; }
        public FieldEnd End { get; private set; }

        /// <summary>The field code (the text between start and separator).</summary>
        public string GetFieldCode()
        {
            return Text(Start, (Node)Separator ?? End);
        }

        /// <summary>The field result (the text between separator and end).</summary>
        public string Result
        {
            get { return Separator == null ? string.Empty : Text(Separator, End); }
            set
            {
                if (Separator == null)
                {
                    Separator = new FieldSeparator(Start.Document, Start.FieldType);
                    End.ParentNode.InsertBefore(Separator, End);
                }
                var runs = Nodes(Separator, End).ToList();
                Font font = runs.OfType<Run>().Select(r => r.Font).FirstOrDefault() ?? Start.Font;
                foreach (Node n in runs)
                    n.Remove();
                var run = new Run(Start.Document, value ?? string.Empty);
                run.SetFont(font.Clone());
                End.ParentNode.InsertBefore(run, End);
            }
        }

        /// <summary>Takes the whole field out of the document.</summary>
        public void Remove()
        {
            var nodes = new List<Node> { Start };
            nodes.AddRange(Nodes(Start, End));
            if (End != null)
                nodes.Add(End);
            foreach (Node n in nodes)
                n.Remove();
        }

        /// <summary>Computes the result of PAGE, NUMPAGES, CREATEDATE, DATE, TIME and QUOTE fields.</summary>
        public void Update()
        {
            string[] code = GetFieldCode().Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (code.Length == 0)
                return;
            // Any other field, such as IF, DOCPROPERTY or MERGEFIELD, keeps its result unchanged
            // here, whereas Aspose.Words evaluates those fields too.
            switch (code[0].ToUpperInvariant())
            {
                case "PAGE":
                case "NUMPAGES":
                    // The result is always 1 here, whereas Aspose.Words takes page numbers from
                    // its page layout.
                    Result = "1";
                    break;
                case "CREATEDATE":
                    var doc = Start.Document as Document;
                    Result = (doc != null ? doc.BuiltInDocumentProperties.CreatedTime : DateTime.Now).ToString("d", CultureInfo.CurrentCulture);
                    break;
                case "DATE":
                case "TIME":
                    Result = DateTime.Now.ToString(code[0].ToUpperInvariant() == "DATE" ? "d" : "t", CultureInfo.CurrentCulture);
                    break;
                case "QUOTE":
                    int c;
                    if (code.Length > 1 && int.TryParse(code[1], out c))
                        Result = ((char)c).ToString();
                    else if (code.Length > 1)
                        Result = string.Join(" ", code.Skip(1)).Trim('"');
                    break;
            }
        }

        internal static FieldType TypeFromCode(string code)
        {
            string word = (code ?? string.Empty).Trim().Split(' ')[0].ToUpperInvariant();
            switch (word)
            {
                case "MERGEFIELD": return FieldType.FieldMergeField;
                case "PAGE": return FieldType.FieldPage;
                case "NUMPAGES": return FieldType.FieldNumPages;
                case "PAGEREF": return FieldType.FieldPageRef;
                case "CREATEDATE": return FieldType.FieldCreateDate;
                case "DATE": return FieldType.FieldDate;
                case "TIME": return FieldType.FieldTime;
                case "QUOTE": return FieldType.FieldQuote;
                case "IF": return FieldType.FieldIf;
                case "DOCPROPERTY": return FieldType.FieldDocProperty;
                case "INCLUDETEXT": return FieldType.FieldIncludeText;
                case "STYLEREF": return FieldType.FieldStyleRef;
                case "TOC": return FieldType.FieldTOC;
                case "FORMTEXT": return FieldType.FieldFormTextInput;
                case "FORMCHECKBOX": return FieldType.FieldFormCheckBox;
                case "FORMDROPDOWN": return FieldType.FieldFormDropDown;
                case "=": return FieldType.FieldFormula;
                default: return word.StartsWith("=") ? FieldType.FieldFormula : FieldType.FieldNone;
            }
        }

        private static IEnumerable<Node> Nodes(Node from, Node to)
        {
            for (Node n = from.NextPreOrder(from.Document); n != null && n != to; n = n.NextPreOrder(from.Document))
                if (!n.IsComposite)
                    yield return n;
        }

        private static string Text(Node from, Node to)
        {
            var sb = new StringBuilder();
            foreach (Node n in Nodes(from, to))
                if (n is Run)
                    sb.Append(((Run)n).Text);
            return sb.ToString();
        }
    }
}
