/*
 * Turns Word fields in an Aspose.Words document tree into plain content by walking the nodes
 * between a field's start and end markers. The factory GetField builds a subclass from the field
 * type and records nesting depth and source path. The caller must then assign EndNode, since the
 * factory leaves it null and every walk stops on that reference. WordFieldsOrdering sorts fields
 * by depth. Each subclass's own Unlink reads the field code through RunText, evaluates it, writes
 * or keeps the resulting nodes, and deletes the field markers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Aspose.Words;
using Aspose.Words.Fields;

namespace Jalbeno.Framework.Aspose.Word.Fields
{
    using Document = global::Aspose.Words.Document;

    /// <summary>
    /// Base di un campo Word
    /// </summary>
    public abstract class WordField
    {
        /// <summary>
        /// Internal so that subclass constructors can set it directly. It is the anchor for every
        /// sibling walk in this hierarchy.
        /// </summary>
        internal FieldStart m_startNode;
        /// <summary>
        /// Left null by GetField; Unlinkable, RunText and the Unlink loops compare nodes against
        /// this reference, so it must be set before any of them runs.
        /// </summary>
        FieldEnd m_endNode;
        int m_depth;
        WordField m_parentField;

        /// <summary>
        /// Path of the document the field was read from; WordFieldINCLUDETEXT uses its folder to
        /// resolve relative file names.
        /// </summary>
        string m_sourceDoc;

        /// <summary>
        /// Tipo di campo
        /// </summary>
        public FieldType FieldType { get { return ((FieldChar)m_startNode).FieldType; } }

        /// <summary>
        /// Nodo di fine
        /// </summary>
        public FieldEnd EndNode { get { return m_endNode; } set { m_endNode = value; } }

        /// <summary>
        /// nodo di inizio 
        /// </summary>
        public FieldStart StartNode { get { return m_startNode; } }
        /// <summary>
        /// Campo NELL'AMBITO del quale questo campo è definito
        /// </summary>
        public WordField ParentField { get { return m_parentField; } set { m_parentField = value; } }
        /// <summary>
        /// Distanza del campo nell'albero della struttura del documento
        /// </summary>
        public int Depth { get { return m_depth; } }
        /// <summary>
        /// True se il campo è gestito e quindi non modificabile.
        /// </summary>
        public bool IsHandled
        {
            get
            {
                // Only the five types listed below report false; every other type, including ones
                // mapped to UnhandledWordField, reports true.
                switch (FieldType)
                {
                    case FieldType.FieldStyleRef:
                    case FieldType.FieldTOC:
                    case FieldType.FieldNumPages:
                    case FieldType.FieldPage:
                    case FieldType.FieldPageRef:
                        return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Proprietà di gestione dell'origine
        /// </summary>
        public string SourceFile
        {
            get { return m_sourceDoc; }
        }

        /// <summary>
        /// True se il campo è scollegabile, cioè se il contenuto del campo
        /// è rappresentato da testo semplice (un nodo di tipo testo)
        /// </summary>
        public bool Unlinkable
        {
            get
            {
                Node next;
                // Walks in document pre-order, so it also descends into child nodes, until it
                // meets EndNode; only Runs and FieldSeparators may appear in between.
                for (Node cur = this.StartNode; cur != null; cur = next)
                {
                    next = cur.NextPreOrder(StartNode.Document);
                    if (ReferenceEquals(next, this.EndNode))
                    {
                        return true;
                    }
                    // Reaching the end of the document without meeting EndNode means the field is
                    // not closed in this tree.
                    if (next == null)
                    {
                        throw new InvalidOperationException("Impossibile trovare il nodo fine per il campo!");
                    }
                    if (next.NodeType != NodeType.Run & next.NodeType != NodeType.FieldSeparator)
                    {
                        // A nested INCLUDETEXT field is tolerated; any other nested field start,
                        // or any other node type, makes the field not unlinkable.
                        if (next.NodeType == NodeType.FieldStart)
                        {
                            if (((FieldStart)next).FieldType == FieldType.FieldIncludeText)
                            {
                                // Jumps to the end marker returned by PairNode, so the nested
                                // field's contents are not inspected; the loop then continues
                                // after that end marker.
                                next = this.PairNode(this.StartNode, NodeType.FieldEnd);
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Scans siblings after sourceNode, counting each FieldStart as +1 and each FieldEnd as -1,
        /// and returns the first node of the requested type at balance zero. For FieldEnd it also
        /// accepts balance -1, which is an end with no matching start before it. Returns null when
        /// the siblings run out.
        /// </summary>
        private Node PairNode(Node sourceNode, NodeType type)
        {
            int counter = 0;
            Node next = null;

            for (Node cur = sourceNode; cur != null; cur = next)
            {
                next = cur.NextSibling;
                if (next == null) return null;
                if (next.NodeType == NodeType.FieldStart)
                {
                    counter++;
                }
                if (next.NodeType == NodeType.FieldEnd)
                {
                    counter--;
                }
                // Example, from this field's start: Start(INCLUDETEXT) gives 1, Run is skipped,
                // End(INCLUDETEXT) gives 0, so that end is returned. With no nested field, this
                // field's own End gives -1 and is returned.
                if (next.NodeType == type && (counter == 0 || (type == NodeType.FieldEnd && counter == -1)))
                {
                    return next;
                }
            }

            return null;
        }

        /// <summary>
        /// Restituisce il testo contenuto all'interno del campo.
        /// </summary>
        /// <returns>Il testo contenuto</returns>
        public string RunText()
        {
            // RunText only reads sibling Runs, so it refuses fields that still contain nested
            // instructions other than INCLUDETEXT.
            if (!this.Unlinkable)
            {
                throw new InvalidOperationException("Campo non traducibile in testo (ci sono ancora istruzioni innestate)");
            }

            Node node = null;
            string text = string.Empty;
            Node next;
            // Concatenates the text of sibling Runs until EndNode or the first FieldSeparator,
            // whichever field that separator belongs to. Example: Start, Run "IF ", Run "1 = 1
            // \"a\"", Separator, Run "a", End returns "IF 1 = 1 \"a\"", which is the field code
            // without its result.
            for (node = StartNode; node != null; node = next)
            {
                next = node.NextSibling;
                if (ReferenceEquals(next, EndNode) || next.NodeType == NodeType.FieldSeparator)
                {
                    return text;
                }
                if (next.NodeType == NodeType.Run)
                {
                    text += ((Run)next).GetText();
                }
            }
            throw new InvalidOperationException("Fine del documento raggiunta.");
        }
        /// <summary>
        /// rappresentazione del nome
        /// </summary>
        /// <returns>implicito</returns>
        public override string ToString()
        {
            // Example: an IF field prints "Campo FieldIf".
            return string.Format("Campo {0}", Enum.GetName(typeof(FieldType), StartNode.FieldType));
        }
        /// <summary>
        /// Fabbrica dei campi
        /// </summary>
        public static WordField GetField(FieldStart startNode, int depth, string Source)
        {
            WordField llWF = null;
            // FieldExpression maps to the SUM/PRODUCT handler; every unlisted type gets
            // UnhandledWordField, which has no Unlink.
            switch (startNode.FieldType)
            {
                 case FieldType.FieldIf:  llWF = new WordFieldIF(startNode);break;
                 case FieldType.FieldDocProperty: llWF = new WordFieldDOCPROPERTY(startNode); break;
                 case FieldType.FieldIncludeText: llWF = new WordFieldINCLUDETEXT(startNode); break;
                 case FieldType.FieldTime: llWF = new WordFieldTIME(startNode);break;
                 case FieldType.FieldExpression:llWF = new WordFieldSUMPRODUCT(startNode);break;
                default: llWF = new UnhandledWordField(startNode); break;
            }
            // Set after construction because the subclass constructors only take the start node.
            llWF.m_depth = depth;
            llWF.m_sourceDoc = Source;
            llWF.m_endNode = null;

            return llWF;
        }

    }
    /// <summary>
    /// A tutti i campi che non necessitano di gestione
    /// </summary>
    public class UnhandledWordField : WordField
    {
        private UnhandledWordField()
        {
        }

        public UnhandledWordField(FieldStart startNode)
        {
            m_startNode = startNode;
        }
    }
    /// <summary>
    /// Comparatore di campi in base al loro grado di innestamento nel documento.
    /// </summary>
    public class WordFieldsOrdering : Comparer<WordField>
    {
        public override int Compare(WordField x, WordField y)
        {
           // Subtracting depths gives ascending order, so shallower fields sort first. Example:
           // depths 2 and 0 give 2, so x goes after y.
           return x.Depth - y.Depth;
        }
    }
    /// <summary>
    /// Campo DOCPROPERTY
    /// Necessita i campi descritti in http://word.mvps.org/faqs/macrosvba/InsertingQuotes.htm
    /// per funzionare secondo lo standard
    /// </summary>
    public class WordFieldDOCPROPERTY : WordField
    {
        /// <summary>
        /// Set only by ParseFlags from the \* switches found in the field code.
        /// </summary>
        private bool m_mFlagLower;
        private bool m_mFlagUpper;
        private bool m_mFlagFirstCap;

        /// <summary>
        /// Set by the caller; when true, FormatRun wraps non-numeric text in double quotes.
        /// </summary>
        public bool WasOperand { get; set; }

        public bool Lower { get { return m_mFlagLower; } }
        public bool Upper { get { return m_mFlagUpper; } }
        public bool FirstCap { get { return m_mFlagFirstCap; } }

        /// <summary>
        /// Applies the case switches in a fixed order: Lower, then Upper, then FirstCap. If both
        /// Lower and Upper are set, Upper wins because it runs last.
        /// </summary>
        public void FormatRun(Run nodo, bool isFirst, bool isLast, bool isNumeric)
        {
            if (Lower)
            {
                nodo.Text = nodo.Text.ToLower();
            }
            if (Upper)
            {
                nodo.Text = nodo.Text.ToUpper();
            }
            // FirstCap affects only the first run of the result and only its first character.
            // Example: "rossi" becomes "Rossi".
            if (FirstCap && isFirst && nodo.Text.Length >= 1)
            {
                nodo.Text = nodo.Text.Substring(0, 1).ToUpper() + nodo.Text.Substring(1);
            }
            // Adds an opening quote on the first run and a closing quote on the last run, so a
            // single run "Rossi" becomes "\"Rossi\"". Numeric values are left bare.
            if (WasOperand && isFirst && !isNumeric)
            {
                nodo.Text = "\"" + nodo.Text;
            }
            if (WasOperand && isLast && !isNumeric)
            {
                nodo.Text = nodo.Text + "\"";
            }
        }

        /// <summary>
        /// Scollega il campo sostituendo il suo valore al posto del campo stesso.
        /// </summary>
        public void Unlink()
        {
            // Refreshes the field results in the whole paragraph so the runs after the separator
            // hold the current property value before they are kept.
            try
            {
                ((Inline)this.StartNode).ParentParagraph.Range.UpdateFields();
            }
            catch (ArgumentException)
            {
                //si sta tentando di aggiornare un paragrafo/tabella che è stato appena cancellata.
            }
            Node spu = this.StartNode;
            // Reads the field code, such as DOCPROPERTY "nome" \* Upper, not the displayed result.
            string strRun = RunText();

            //Controllo presenza flags ed eventuale parsing
            Regex flagsRe = new Regex(@"(\\\*\s*[A-Z]+\s*)", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            // Each match is a \* followed by a word. Example: DOCPROPERTY "x" \* Upper \*
            // MERGEFORMAT yields "\* Upper \* MERGEFORMAT", so Upper is set. Without any switch
            // the flags keep their previous values.
            if (flagsRe.IsMatch(strRun))
            {
                string flags = null;
                foreach (Match m in flagsRe.Matches(strRun))
                {
                    flags += m.Value;
                }
                ParseFlags(flags);
            }

            Document doc = (Document)StartNode.Document;

            // A field mentioning descrservizio is deleted outright when that custom property is
            // missing or holds a single space.
            if (strRun.ToLower().Contains("descrservizio"))
            {
                if (doc.CustomDocumentProperties["descrservizio"] == null || doc.CustomDocumentProperties["descrservizio"].ToString() == " ")
                {
                    this.Remove();
                    return;
                }
            }
            Regex propRe = new Regex("DOCPROPERTY\\s+\"(?<nome>[^\"]*)\"", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            // controllo che sia numerico per evitare stupidi \\@ #.
            //in pratica non c'è stretta correlazione tra \\*MERGEFORMAT e numerico,
            //ma se pensiamo alla stupidità di word ....
            
            bool bIsNumeric = false;
            // The property counts as numeric when its value parses as a double under either en-US
            // or it-IT. Example: "1,234.5" parses under en-US. A numeric value disables quote
            // wrapping in FormatRun.
            if (propRe.IsMatch(strRun))
            {
                string prop = propRe.Match(strRun).Groups["nome"].Value;
                if (prop != string.Empty && doc.CustomDocumentProperties[prop] != null)
                {
                    double dummy;
                    if (double.TryParse(doc.CustomDocumentProperties[prop].ToString(), System.Globalization.NumberStyles.Any, new System.Globalization.CultureInfo("en-us"), out dummy) ||
                        double.TryParse(doc.CustomDocumentProperties[prop].ToString(), System.Globalization.NumberStyles.Any, new System.Globalization.CultureInfo("it-it"), out dummy))
                    {
                        bIsNumeric = !double.IsNaN(dummy);
                    }
                }
            }

            //Eliminazione dei campi inutili
            bool bEraFine = false;
            // Every node before and including the first FieldSeparator is removed, so the start
            // marker and code runs go away. The result nodes after the separator are kept, and
            // their Runs are formatted. The loop stops after removing the first FieldEnd sibling.
            bool bFirstInRun = false;
            Node next;
            while (true)
            {
                //memorizzazione del successivo, prima di sbianchettare l'attuale
                next = spu.NextSibling;

                // The next sibling is read before removal because a removed node no longer links
                // to its siblings.
                if (!bEraFine)
                {
                    spu.Remove();
                }
                else
                {
                    if ((spu.NodeType == NodeType.Run))
                    {
                        // A run is treated as the last one when the node after it is a FieldEnd;
                        // the closing quote from WasOperand goes there.
                        bool lIsLast = (next.NodeType == NodeType.FieldEnd);
                        this.FormatRun((Run)spu,bFirstInRun,lIsLast,bIsNumeric);
                        bFirstInRun = false;
                    }
                }

                // Set after the separator itself has been removed, so only the nodes that follow
                // it are kept.
                if (spu.NodeType == NodeType.FieldSeparator)
                {
                    bEraFine = true;
                    bFirstInRun = true;
                }
                if (spu.NodeType == NodeType.FieldEnd)
                {
                    spu.Remove();
                    break;
                }

                spu = next;
            }
        }

        private void ParseFlags(string strFlags)
        {
            // Substring tests on the lowercased flags, so "\* Upper" and "\* UPPER" both set the
            // upper flag.
            m_mFlagUpper = strFlags.ToLower().Contains("upper");
            m_mFlagLower = strFlags.ToLower().Contains("lower");
            m_mFlagFirstCap = strFlags.ToLower().Contains("firstcap");
        }
        /// <summary>
        /// Operando dell'espressione.
        /// Attento: word per la gestione proprio fatti suoi,
        /// non si capisce perchè ma è così
        /// </summary>
        public bool IsOperand
        {
            get
            {
                // Only a DOCPROPERTY field with a parent can be an operand.
                if (this.ParentField == null || this.StartNode.FieldType != FieldType.FieldDocProperty) return false;

                string strDocPropStart = string.Empty;
                Node suc;
                // Walks backward through siblings from this field's start to the parent's start
                // and prepends run text, rebuilding the parent's code that comes before this
                // field. It throws if the parent's start is not a previous sibling.
                for (Node cur = this.StartNode; !ReferenceEquals(cur, this.ParentField.StartNode); cur = suc)
                {
                    if (cur == null)
                    {
                        throw new InvalidOperationException("Parsing fallito (parente/figlio)");
                    }
                    suc = cur.PreviousSibling;
                    if (cur.NodeType == NodeType.Run)
                    {
                        strDocPropStart = cur.GetText() + strDocPropStart;
                    }
                }

                int Quot = 0;

                foreach (char c in strDocPropStart)
                {
                    if (c == '"') Quot++;
                }

                // An even number of quotes means this field sits outside any quoted string in the
                // parent's code. Example: the parent text "IF " has zero quotes, so the result is
                // true; "IF \"" has one quote, so the result is false.
                return (Quot % 2 == 0);
            }
        }
        /// <summary>
        /// Nome della proprietà
        /// </summary>
        public string GetDocProperty()
        {
            // Returns an empty string when the field still holds nested instructions, or when no
            // quoted property name with at least one character is found.
            if (!this.Unlinkable)
            {
                return string.Empty;
            }

            string stringa = this.RunText();

            //?!?!?!?!?! Regular espression diabolica, 
            //il custom document è delimitato dai doppi apici ???
            Regex re = new Regex("DOCPROPERTY\\s+\"(?<docprop>[^\"]+)\"", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            if (re.IsMatch(stringa))
            {
                return re.Match(stringa).Groups["docprop"].Value;
            }
            else
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Deletes siblings from StartNode up to and including the first FieldEnd sibling met,
        /// whichever field it closes.
        /// </summary>
        public void Remove()
        {

            Node sn;
            
            sn = this.StartNode;
            while(true)
            {
                //memorizzazione del successivo, prima di sbianchettare l'attuale
                Node next = sn.NextSibling;

                sn.Remove();
                if (sn.NodeType == NodeType.FieldEnd)
                {
                    //cancellato, quindi via d'uscita
                    break;
                }
                sn = next;
            }
        }

        public WordFieldDOCPROPERTY(FieldStart nodoInizio)
        {
            m_startNode = nodoInizio;
        }

    }
    /// <summary>
    /// Campo IF
    /// </summary>
    public class WordFieldIF : WordField
    {
        /// <summary>
        /// Parses IF op1 test op2 "true" "false". Example: IF 3 &gt; 2 "si" "no" gives op1 "3",
        /// test "&gt;", op2 "2", vero "\"si\"" and falso "\"no\"". A true part may also be a quoted
        /// INCLUDETEXT with a quoted file name. RegExpIf2 is the fallback for an unquoted true
        /// part, such as IF 3 &gt; 2 si, and leaves falso empty.
        /// </summary>
        static Regex RegExpIf = new Regex(
            "IF\\s*(?<op1>(\"[^\"]*\")|([.\\w\\d,]+))?\\s*(?<test>[><=]+)\\s*(?<op2>(\"[^\"]*\")|([.\\d\\w,]+))\\s+" +
            "(?<vero>((\"\\s*INCLUDETEXT\\s+\"[^\"]+\"[^\"]*\"?)|(\"\\s*(?!includetext)[^\"]*)\"))\\s*" +
            "(?<falso>(\"[^\"]*\")|([^\"]*))?", RegexOptions.Multiline | RegexOptions.IgnoreCase);

        //Spesso word genera if come questi, senza "" nella parte vera,
        //e per non complicarsi mette la stessa nella parte falsa, e mette nel document settings un variabile di compatibilità con
        //la versione 2.0 per imporre comunque il fatto macro che se il documento viene aperto da un word 97-2000
        //la parte falsa non verrà valutata (siti web di assist.).
        static Regex RegExpIf2 = new Regex(
             "IF\\s*(?<op1>(\"[^\"]*\")|([.\\w\\d,]+))?\\s*(?<test>[><=]+)\\s*(?<op2>(\"[^\"]*\")|([.\\d\\w,]+))\\s+" +
             "(?<vero>([^\"]*))(?<falso>)(?<altro>)", RegexOptions.Multiline | RegexOptions.IgnoreCase);

        /// <summary>
        /// Filled by TryParse; EvaluateIf and GetRuns read it, so TryParse must run first, as it
        /// does in Unlink.
        /// </summary>
        Match mMatchedIf;

        private bool mMalformato; //if malformato senza doppi apici nella parte vera

        string mTruePart;
        string mFalsePart;

        private string TruePart { get { return mTruePart; } }

        private string FalsePart { get { return mFalsePart; } }

        private bool Illformed { get { return mMalformato; } }

        private Match MatchedIf
        {
            get { return mMatchedIf; }
        }

        public WordFieldIF()
            : base()
        {
        }
        /// <summary>
        /// Parsing del campo corrente
        /// </summary>
        private bool TryParse()
        {
            string strLine = null;

            // Works on the code text only, so the field must be unlinkable or RunText throws.
            strLine = this.RunText();
            mMalformato = false;
            mMatchedIf = null;
            // The quoted pattern is tried first; the fallback marks the field as ill-formed so
            // that EvaluateIf quotes its true part.
            if (!RegExpIf.IsMatch(strLine))
            {
                if (!RegExpIf2.IsMatch(strLine))
                {
                    return false;
                }
                mMatchedIf = RegExpIf2.Match(strLine);
                mMalformato = true;
            }
            else
            {
                mMatchedIf = RegExpIf.Match(strLine);
            }

            return true;
        }
        /// <summary>
        /// Valutazione del campo IF
        /// </summary>
        /// <returns>True se il test ha avuto esito positivo</returns>
        private bool EvaluateIf()
        {
            // Parsing del campo
            string strOperand1 = null;
            string strOperand2 = null;
            string strTest = null;
            string strTruePart = null;
            string strFalsePart = null;

            // Group values are the raw text, with any quotes still in place.
            strOperand1 = MatchedIf.Groups["op1"].Value;
            strOperand2 = MatchedIf.Groups["op2"].Value;
            strTest = MatchedIf.Groups["test"].Value;
            strTruePart = MatchedIf.Groups["vero"].Value;

            // Wraps the bare true part from RegExpIf2 in quotes so both patterns yield the same
            // shape.
            if (Illformed) strTruePart = "\"" + strTruePart + "\"";

            strFalsePart = MatchedIf.Groups["falso"].Value;

            //Word per gestire stili complessi diverge i due campi (falso, vero)  per un capovolgimento di campo, non può gestire la
            // controparte falsa alla parte vera complessa, quindi lo toglie, eppure quello che mette nel nodo di testo del campo,
            // viene messo tra doppie virgolette, se il nodo è semplice, ma evidentemente 
            // per word il run radice del campo con il doppio apici
            // non viene più letto, allora lo si deve ripristinare.
            // in ogni caso a me sarebbe venuto un paracarbone, basta solo corregere il controllo
            // a questo punto del vero e falso invertiti
            if (!strFalsePart.StartsWith("\"") && !strFalsePart.EndsWith("\"")
                 && strTruePart.StartsWith("\"") && strTruePart.EndsWith("\""))
            {
                // Quotes the false part when it is bare but the true part is quoted. Unlink later
                // strips one leading and one trailing quote from each run's text.
                strFalsePart = "\"" + strFalsePart + "\"";
            }

            mTruePart = strTruePart;
            mFalsePart = strFalsePart;

            // Strips at most one quote from each end of each operand before comparing.
            if (strOperand1.StartsWith("\""))
            {
                strOperand1 = strOperand1.Remove(0, 1);
            }
            if (strOperand1.EndsWith("\""))
            {
                strOperand1 = strOperand1.Remove(strOperand1.Length - 1, 1);
            }
            if (strOperand2.StartsWith("\""))
            {
                strOperand2 = strOperand2.Remove(0, 1);
            }
            if (strOperand2.EndsWith("\""))
            {
                strOperand2 = strOperand2.Remove(strOperand2.Length - 1, 1);
            }

            //Controllo: due operandi stringa (dopo aver tolto eventuali ""), si tratta di una comparazione
            //alfabetica
            //Controllo: almeno un operando intero, si tratta di una comparazione
            //numerica

            bool Risultato = false;

            int int1 = 0;
            int int2 = 0;
            double dblInt;
            bool lUint1 = false;
            bool lUint2 = false;
            System.Globalization.CultureInfo CI = new System.Globalization.CultureInfo("it-IT");
            // Values parsed under it-IT that fall outside the Int32 range are clamped and flagged,
            // so that the integer comparison below still applies to them.
            if (Double.TryParse(strOperand1, System.Globalization.NumberStyles.Any, CI, out dblInt))
            {
                if (dblInt > Int32.MaxValue)
                {
                    int1 = Int32.MaxValue;
                    lUint1 = true;
                }
                if (dblInt <Int32.MinValue)
                {
                    int1 = Int32.MinValue;
                    lUint1 = true;
                }
            }
            if (Double.TryParse(strOperand2, System.Globalization.NumberStyles.Any,CI, out dblInt))
            {
                if (dblInt > Int32.MaxValue)
                {
                    int2 = Int32.MaxValue;
                    lUint2 = true;
                }
                if (dblInt < Int32.MinValue)
                {
                    int2 = Int32.MinValue;
                    lUint2 = true;
                }
            }
            // An operand inside the Int32 range must also pass Int32.TryParse under the current
            // culture. Example: "10" against "9" compares as integers, so 10 > 9; "2,5" against
            // "3" fails the integer parse and is compared as strings.
            if ((lUint1 || Int32.TryParse(strOperand1, out int1)) && 
                (lUint2 || Int32.TryParse(strOperand2, out int2)))
            {
                // The test group accepts any run of <, > and =; combinations not listed here, such
                // as "=>", throw.
                switch (strTest)
                {
                    case ">":
                        Risultato = (int1 > int2);
                        break;
                    case "<":
                        Risultato = (int1 < int2);
                        break;
                    case "<=":
                        Risultato = (int1 <= int2);
                        break;
                    case ">=":
                        Risultato = (int1 >= int2);
                        break;
                    case "=":
                        Risultato = (int1 == int2);
                        break;
                    case "<>":
                        Risultato = !(int1 == int2);
                        break;
                    default:
                        throw new InvalidOperationException("Foglio word scoretto, operatore di test sconosciuto:" + strTest);
                } 

            }
            else 
            {
                // Culture-sensitive string comparison, used when either operand is not an integer.
                switch (strTest)
                {
                    case ">":
                        Risultato = (string.Compare(strOperand1, strOperand2) > 0);
                        break;
                    case "<":
                        Risultato = (string.Compare(strOperand1, strOperand2) < 0);
                        break;
                    case "<=":
                        Risultato = (string.Compare(strOperand1, strOperand2) <= 0);
                        break;
                    case ">=":
                        Risultato = (string.Compare(strOperand1, strOperand2) >= 0);
                        break;
                    case "=":
                        Risultato = (string.Compare(strOperand1, strOperand2) == 0);
                        break;
                    case "<>":
                        Risultato = !(string.Compare(strOperand1, strOperand2) == 0);
                        break; 
                    default:
                        throw new InvalidOperationException("Foglio word scoretto, operatore di test sconosciuto:" + strTest);
                }
            }
            return Risultato;
        }
        /// <summary>
        /// Scollegamento del campo e delle sue eventuali forme innestate
        /// </summary>
        public void Unlink()
        {
            string caso = null;
            IDictionary<Run, string> Nodi = null;

            // An IF that matches neither pattern is deleted entirely, from StartNode through
            // EndNode.
            if (!TryParse())
            {
                //Cancellazione diretta di tutti i nodi nel campo
                Node snt = null;
                Node nextsnt = null;

                snt = this.StartNode;
                while (snt != null)
                {
                    nextsnt = snt.NextSibling;
                    snt.Remove();
                    if (ReferenceEquals(snt, EndNode))
                    {
                        return;
                    }
                    snt = nextsnt;
                }
                return;
            }
            // The chosen part text and the runs that carry it come from the same group name, so
            // they always describe the same branch.
            if (EvaluateIf())
            {
                caso = TruePart;
                Nodi = TrueRuns();
            }
            else
            {
                caso = FalsePart;
                Nodi = FalseRuns();
            }
            bool bIsIncludeText = false;
            // Case-insensitive test; an INCLUDETEXT branch keeps the nested field nodes instead of
            // rewriting the text.
            bIsIncludeText = caso.ToUpper().Contains("INCLUDETEXT");

            //Eliminazione di tutte le strutture inutili
            List<Node> Keep = new List<Node>();

            if (!bIsIncludeText)
            {
                //Sostituzione testo
                if (caso.Length > 0)
                {
                    // Each code run that covers part of the chosen branch gets its own piece of
                    // the text, with one leading and one trailing quote stripped per run. All
                    // other nodes are deleted by DeleteIFField.
                    foreach (Run nodo in Nodi.Keys)
                    {
                        string s = null;

                        s = Nodi[nodo];
                        if (s.StartsWith("\""))
                        {
                            s = s.Substring(1);
                        }
                        if (s.EndsWith("\""))
                        {
                            s = s.Substring(0, s.Length - 1);
                        }
                        nodo.Text = s;
                        Keep.Add(nodo);
                    }
                }
            }
            else
            {
                //sostituzione del documento include text con il testo letto nel campo.
                //il campo sarà successivamente linkato dal metodo di unlink personalizzato,
                // che preservando i separatori, lo renderà unlinkable nuovamente
                Node next = null;
                Node snt = null;
                bool topreserve = false;

                // Walks siblings up to EndNode. From each INCLUDETEXT start through its matching
                // INCLUDETEXT end, every node goes into Keep so the nested field survives for its
                // own Unlink.
                snt = this.StartNode;
                while (snt != null)
                {
                    next = snt.NextSibling;
                    if (ReferenceEquals(next, EndNode))
                    {
                        break;
                    }
                    if (next.NodeType == NodeType.FieldEnd)
                    {
                        if (topreserve && ((FieldEnd)next).FieldType == FieldType.FieldIncludeText)
                        {
                            Keep.Add(next);
                            topreserve = false;
                        }
                    }
                    if (topreserve)
                    {
                        Keep.Add(next);
                    }
                    // A second INCLUDETEXT start met before the first one is closed throws.
                    if (next.NodeType == NodeType.FieldStart && ((FieldStart)next).FieldType == FieldType.FieldIncludeText)
                    {
                        if (!topreserve)
                        {
                            Keep.Add(next);
                            topreserve = true;
                        }
                        else
                        {
                            throw new InvalidOperationException("Includetext innestati!");
                        }
                    }
                    snt = next;
                }
            }
            this.DeleteIFField(Keep);
        }

        /// <summary>
        /// Removes every sibling from StartNode through EndNode that is not in the keep list, so
        /// kept nodes stay in place where the IF was.
        /// </summary>
        private void DeleteIFField(IList<Node> NodiDaTenere)
        {
            //Eliminazione dei campi inutili
            Node snt = null;

            snt = this.StartNode;
            while (true)
            {
                //memorizzazione del successivo, prima di sbianchettare l'attuale
                Node next = null;

                next = snt.NextSibling;
                // Uses list lookup for each node, so the cost grows with the number of kept nodes
                // times the field length.
                if (!NodiDaTenere.Contains(snt))
                {
                    snt.Remove();
                }

                if (ReferenceEquals(snt, EndNode))
                {
                    break;
                }
                snt = next;
            }
        }

        private IDictionary<Run, string> TrueRuns()
        {
            return this.GetRuns("vero");
        }

        private IDictionary<Run, string> GetRuns(string RegExpGroupName)
        {
            // Maps the span of the named regex group back onto the code runs that hold it. Index
            // and Length refer to the concatenated code text that RunText builds from the same
            // runs.
            Dictionary<Run, string> Tutti = new Dictionary<Run, string>();
            Dictionary<Run, string> Scelti = new Dictionary<Run, string>();
            Node snt = null;
            Node next;

            snt = this.StartNode;
            while (true)
            {
                next = snt.NextSibling;
                if (snt.NodeType == NodeType.FieldEnd || snt.NodeType == NodeType.FieldSeparator)
                {
                    break;
                }
                if (snt.NodeType == NodeType.Run)
                {
                    Tutti.Add((Run)snt, ((Run)snt).Text);
                }
                snt = next;
            }

            int sti = 0;
            // Characters of the group still to be assigned; once it reaches zero, the later runs
            // are not added.
            int IndiceRicerca = (MatchedIf.Groups[RegExpGroupName].Value).Length;
            int IndiceRun = 0;
            string testo = null;
            foreach (Run eru in Tutti.Keys)
            {
                testo = Tutti[eru];
                if (IndiceRicerca == 0)
                {
                    break;
                }
                // sti is the offset in the code text where the current run starts. Runs that end
                // before the group begins are skipped, and the first overlapping run starts at the
                // group's offset within it.
                if (sti < MatchedIf.Groups[RegExpGroupName].Index)
                {
                    if (testo.Length < MatchedIf.Groups[RegExpGroupName].Index - sti)
                    {
                        sti += testo.Length;
                        continue;
                    }
                    else
                    {
                        IndiceRun = MatchedIf.Groups[RegExpGroupName].Index - sti;
                    }
                }
                else
                {
                    IndiceRun = 0;
                }

                int blen = 0;

                string ex = null;

                // Example: runs "IF 1 = 1 " (9 chars) and "\"si\" \"no\"" with vero at index 9,
                // length 4. The first run gives offset 9, an empty slice and blen 0. The second
                // starts at 0 and takes "\"si\"". Both runs are returned, the first mapped to an
                // empty string.
                ex = eru.Text.Substring(IndiceRun);

                if (ex.Length >= IndiceRicerca)
                    blen = IndiceRicerca;
                else
                    blen = ex.Length;

                Scelti.Add(eru, ex.Substring(0, blen));

                IndiceRicerca -= blen;
                sti += testo.Length;
            }
            return Scelti;
        }

        private IDictionary<Run, string> FalseRuns()
        {
            return this.GetRuns("falso");
        }

        public WordFieldIF(FieldStart NodoInizio)
            : base()
        {
            m_startNode = NodoInizio;
        }
    }
    /// <summary>
    /// Includetext
    /// </summary>
    public class WordFieldINCLUDETEXT : WordField
    {
        /// <summary>
        /// Captures the quoted file name and the first word after an optional \* switch. Example:
        /// INCLUDETEXT "part.doc" \* MERGEFORMAT gives file "part.doc" and altro "MERGEFORMAT".
        /// </summary>
        Regex mRegExp = new Regex("\\s*INCLUDETEXT\\s+\"(?<file>[^\"]*)\"\\s*(\\\\\\*\\s*(?<altro>\\w+))?",
                                                                      RegexOptions.IgnoreCase);

        bool mFlagMergeFormat;
        /// <summary>
        /// Loaded by Unlink; this class does not insert it into the tree.
        /// </summary>
        Document mDocumento;

        public WordFieldINCLUDETEXT(FieldStart NodoInizio)
        {
            m_startNode = NodoInizio;
        }

        public bool MergeFormat
        {
            get { return mFlagMergeFormat; }
        }

        public Document Documento
        {
            get { return mDocumento; }
        }

        public void Unlink()
        {
            string strDoc = null;
            Match re = null;
            WordFieldINCLUDETEXT me = this;

            // Reads the field code; nested instructions make RunText throw.
            strDoc = me.RunText();
            if (!mRegExp.IsMatch(strDoc))
            {
                throw new InvalidOperationException("Campo INCLUDETEXT NON RICONOSCIUTO" + strDoc);
            }
            re = mRegExp.Match(strDoc);
            string f = null;

            f = re.Groups["file"].Value;
            // The name is tried as given first, then relative to the folder of SourceFile. If both
            // fail, a FileNotFoundException carrying the original name is thrown.
            if (!System.IO.File.Exists(f))
            {
                f = System.IO.Path.Combine(new System.IO.FileInfo(this.SourceFile).DirectoryName, re.Groups["file"].Value);
                if (!System.IO.File.Exists(f))
                {
                    throw new System.IO.FileNotFoundException("File DOC non trovato", re.Groups["file"].Value);
                }
            }
            // Only the first switch word is captured, so MergeFormat is set only when that word is
            // MERGEFORMAT.
            ParseFlags(re.Groups["altro"].Value);
            this.mDocumento = new Document(f);
        }
        private void ParseFlags(string strFlags)
        {
            mFlagMergeFormat = strFlags.ToLower().Contains("mergeformat");
        }
    }
    /// <summary>
    /// Somme e prodotti
    /// </summary>
    public class WordFieldSUMPRODUCT : WordField
    {
        private WordFieldSUMPRODUCT()
            : base()
        {
        }

        public WordFieldSUMPRODUCT(FieldStart nodoInizio)
            : base()
        {
            m_startNode = nodoInizio;
        }

        public void Unlink()
        {
            // Evaluates =SUM(...) or =PRODUCT(...) from the field code, writes the result as text
            // and deletes the field.
            string formula;
            List<double> valori = new List<double>();
            formula = this.RunText();

            // The optional \# format must be preceded by exactly one whitespace character and may
            // contain only #, period, comma and digits.
            Regex ESum = new Regex(@"=\s*SUM\s*\(\s*(?<groupexp>[^\)]+)\s*\)(\s\\#\s""(?<groupformat>[#\.,0-9]+)"")?", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            Regex EProd = new Regex(@"=\s*PRODUCT\s*\(\s*(?<groupexp>[^\)]+)\s*\)(\s\\#\s""(?<groupformat>[#\.,0-9]+)"")?", RegexOptions.Multiline | RegexOptions.IgnoreCase);

            bool isProduct;
            string esplicita;
            string format;
            if (ESum.IsMatch(formula) || EProd.IsMatch(formula))
            {
                // SUM is checked first, so it takes the branch when both patterns match.
                if (ESum.IsMatch(formula))
                {
                    Match m = ESum.Match(formula);
                    esplicita = m.Groups["groupexp"].Value;
                    format = m.Groups["groupformat"].Value;
                    isProduct = false;
                }
                else
                {
                    Match n = EProd.Match(formula);
                    esplicita = n.Groups["groupexp"].Value;
                    format = n.Groups["groupformat"].Value;
                    isProduct = true;
                }
                // Pulls every run of digits, commas and periods from the argument list. Anything
                // that fails to parse under the current culture counts as 0.
                Regex ENum = new Regex(@"(?<value>[\d,\.]+)");

                foreach (Match m in ENum.Matches(esplicita))
                {
                    string cur = m.Groups["value"].Value;
                    if (cur.StartsWith("\""))
                    {
                        cur=cur.Remove(0, 1);
                    }
                    if (cur.EndsWith("\""))
                    {
                        cur = cur.Remove(cur.Length-1, 1);
                    }
                    double val;
                    if(Double.TryParse(cur ,out val))
                    {
                        valori.Add(val);
                    }
                    else
                    {
                        valori.Add(0);
                    }
                }
            }
            else
            {
                throw new InvalidOperationException("Espressione non riconosciuta:" + this.RunText());
            }

            // Starts from the identity value, so a list with no numbers gives 0 for SUM and 1 for
            // PRODUCT. Example: =SUM(4;6) \# "0.00" gives tokens 4 and 6, which add up to 10 and
            // are written as "10.00" in a culture that uses a period.
            double calcolo = isProduct ? 1 : 0;

            foreach (double doub in valori)
            {
                double d = doub;
                if (isProduct)
                {
                    calcolo *= d;
                }
                else
                {
                    calcolo += d;
                }
            }

            string result;
            // A format rejected by double.ToString falls back to the default representation.
            if (format != null && format != string.Empty)
            {
                try
                {
                    result = calcolo.ToString(format);
                }
                catch (FormatException)
                {
                    result = calcolo.ToString();
                }
            }
            else
            {
                result = calcolo.ToString();
            }

            // Writes the text at the field's start node and then removes every sibling from
            // StartNode through EndNode.
            DocumentBuilder builder = new DocumentBuilder((Document)this.StartNode.Document);
            builder.MoveTo(this.StartNode);
            builder.Write(result);

            Node sn;

            sn = this.StartNode;
            while (true)
            {
                //memorizzazione del successivo, prima di sbianchettare l'attuale
                Node next = sn.NextSibling;
            
                sn.Remove();
                if (ReferenceEquals(sn,this.EndNode))
                {
                    break;
                }
                sn = next;
            }
        }
    }
    /// <summary>
    /// Campo TIME
    /// </summary>
    public class WordFieldTIME : WordField
    {
        private WordFieldTIME() : base()
        {
        }

        public WordFieldTIME(FieldStart nodoInizio)
            : base()
        {
            m_startNode = nodoInizio;
        }

        public void Unlink(System.Globalization.CultureInfo culture)
        {
            // Checks that the code is a TIME field, then replaces it with the current date.
            string formula;
            formula = this.RunText();

            // The pattern accepts an optional \@ picture and \l, \h or \s switches; they do not
            // change the written date.
            Regex ESum = new Regex(@"TIME\s*(\\@\s*""(?<picture>[^""]+)"")?(?<switches>(\\[lhs]\s*)+)*", RegexOptions.Multiline | RegexOptions.IgnoreCase);

            if (!ESum.IsMatch(formula))
            {
                throw new InvalidOperationException("Espressione non riconosciuta:" + this.RunText());
            }

            string result;

            // Culture names starting with "en-" get month-day-year with a comma; every other
            // culture gets day, full month name and year.
            if (!culture.Name.ToLower().StartsWith("en-"))
                // This is a hack, but .NET has not (at the moment) a culture with the inverted "d" and "M"
                result = DateTime.Now.ToString("d MMMM yyyy", culture);
            else
                result = DateTime.Now.ToString("MMMM d, yyyy", culture);

            // Same replacement as SUM/PRODUCT: write the text at StartNode, then delete StartNode
            // through EndNode.
            DocumentBuilder builder = new DocumentBuilder((Document)this.StartNode.Document);
            builder.MoveTo(this.StartNode);
            builder.Write(result);

            Node sn;

            sn = this.StartNode;
            while (true)
            {
                //memorizzazione del successivo, prima di sbianchettare l'attuale
                Node next = sn.NextSibling;

                sn.Remove();
                if (ReferenceEquals(sn, this.EndNode))
                {
                    break;
                }
                sn = next;
            }
        }
    }
}
