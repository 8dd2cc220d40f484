/*
 * Resolves the fields of an Aspose.Words document in repeated passes and saves the result. Each
 * pass in Evalua parses the field start and end nodes into a FieldsList, drops fields that are not
 * handled, and then unlinks one category. DOCPROPERTY fields come first, then formula fields, then
 * TIME fields, and any change restarts the loop with a fresh parse. When none of these apply, IF
 * fields are unlinked and INCLUDETEXT fields are replaced by their target documents, which are
 * evaluated recursively through CalcolaDescrizione, and the loop ends. A limit of 200 passes stops
 * a document that keeps changing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Aspose.Words;
using Aspose.Words.Fields;
using Jalbeno.Framework.Aspose.Word.Fields;

namespace Jalbeno.Framework.Aspose.Word
{
    public static class Evaluator
    {
        /// <summary>
        /// Parsa un documento Word alla ricerca dei campi. I campi trovati vengono restituiti in una lista. 
        /// </summary>
        public static FieldsList ParseWordFields(global::Aspose.Words.Document doc, string sourcefile)
        {
            // Depth starts at -1 so that a top-level FieldStart gets depth 0. Each start raises it
            // and each matched end lowers it again.
            int Depth = -1;
            FieldsList Fields = new FieldsList();
            // Every node is visited in document order, so starts and ends are met in the same
            // nesting order as in the text.
            foreach (Node nodoGenerico in doc.SelectNodes("//*"))
            {
                switch (nodoGenerico.NodeType)
                {
                    case NodeType.FieldStart:
                        Depth++;
                        Fields.AddField(WordField.GetField((FieldStart) nodoGenerico, Depth, sourcefile));
                        break;
                    case NodeType.FieldEnd:
                        int nodoGenericoIndex = -1;
                        // An end closes the most recently added field that is still open, which
                        // pairs nested fields correctly. For start A (depth 0), start B (depth 1),
                        // end, end, B gets its end first and then A. An end with no open field
                        // changes nothing.
                        nodoGenericoIndex = Fields.Count - 1;

                        for (; nodoGenericoIndex >= 0; nodoGenericoIndex--)
                        {
                            if (Fields[nodoGenericoIndex].EndNode == null)
                            {
                                Fields[nodoGenericoIndex].EndNode = (FieldEnd) nodoGenerico;
                                Depth--;
                                break;
                            }
                        }
                        break;
                }
            }
            return Fields;
        }

        /// <summary>
        /// Walks backwards so that RemoveAt does not shift entries not yet visited. For each kept
        /// DOCPROPERTY field, IsOperand is copied into WasOperand. The list is then sorted in place
        /// with WordFieldsOrdering, and the same instance is returned.
        /// </summary>
        private static FieldsList FilterUnhandledFields(FieldsList fields)
        {
            //rimuovo dai campi trovati quelli non gestiti dall'evaluator:
            for (int counter = fields.Count - 1; counter >= 0; counter--)
            {
                WordField field = fields[counter];
                if (!field.IsHandled)
                    fields.RemoveAt(counter);
                else
                    if (field.StartNode.FieldType == FieldType.FieldDocProperty)
                        ((WordFieldDOCPROPERTY) field).WasOperand = ((WordFieldDOCPROPERTY) field).IsOperand;
            }
            fields.Sort(new WordFieldsOrdering());
            return fields;
        }

        /// <param name="properties">
        /// i campi da sostituire con valore vengono specificati come coppie Key/Value (ChiaveCampo/ValoreCampo).
        /// </param>
        public static bool CalcolaDescrizione(IDictionary<string, string> properties, global::Aspose.Words.Document doc, FileInfo output, FileInfo docSource, EnumLanguage language)
        {
            // The license is loaded before every evaluation, including the recursive ones for
            // included documents.
            AsposeTools.LoadLicense();

            return Evalua(properties, doc, output, docSource, language);
        }

        private static bool Evalua(IDictionary<string, string> properties, global::Aspose.Words.Document doc, FileInfo output, FileInfo docSource, EnumLanguage Lingua)
        {
            bool operazioneEseguita = false;
            int ControlloCicli = 0;
            FieldsList fields = null;
            bool DocumentoTrasformato = false;
            
            // Each pass performs one category of unlinking and starts over. The loop ends when a
            // pass finds no handled fields or reaches the IF and INCLUDETEXT stage. The '&'
            // evaluates both sides but gives the same result as '&&' here.
            while (!operazioneEseguita & ControlloCicli < 200)
            {
                ControlloCicli++;
                try
                {
                    // Parsing runs again on every pass because unlinking replaced nodes, so field
                    // objects from the previous pass no longer match the tree. Parse errors are
                    // wrapped with the source file name.
                    fields = ParseWordFields(doc, docSource.FullName);
                }
                catch (Exception ex)
                {
                    throw new InvalidOperationException(string.Format("{0}: Parsing failed", docSource.Name), ex);
                }

                fields = FilterUnhandledFields(fields);

                if (fields.Count > 0)
                {
                    // Reset on every pass. A true value skips the later categories and forces a
                    // reparse.
                    DocumentoTrasformato = false;

                    foreach (WordField Field in fields)
                    {
                        if (Field.FieldType == FieldType.FieldDocProperty)
                            if (Field.Unlinkable)
                            {
                                ((WordFieldDOCPROPERTY) Field).Unlink();
                                DocumentoTrasformato = true;
                            }
                    }

                    if (DocumentoTrasformato == false)
                    {
                        foreach (WordField Field in fields)
                        {
                            // A handled formula field must be a WordFieldSUMPRODUCT, otherwise the
                            // cast below throws InvalidCastException.
                            if (Field.FieldType == FieldType.FieldFormula)
                                if (Field.Unlinkable)
                                {
                                    ((WordFieldSUMPRODUCT) Field).Unlink();
                                    DocumentoTrasformato = true;
                                }
                        }

                        if (DocumentoTrasformato == false)
                        {
                            foreach (WordField Field in fields)
                            {
                                if (Field.FieldType == FieldType.FieldTime)
                                    if (Field.Unlinkable)
                                    {
                                        // The language picks the culture used to write the time.
                                        // Languages not listed fall back to en-US, like English.
                                        switch (Lingua)
                                        {
                                            case EnumLanguage.French:
                                                ((WordFieldTIME)Field).Unlink(new CultureInfo("fr-fr"));
                                                break;
                                            case EnumLanguage.English:
                                                ((WordFieldTIME)Field).Unlink(new CultureInfo("en-US"));
                                                break;
                                            case EnumLanguage.Italian:
                                                ((WordFieldTIME)Field).Unlink(new CultureInfo("it-it"));
                                                break;
                                            case EnumLanguage.Portoghese:
                                                ((WordFieldTIME)Field).Unlink(new CultureInfo("pt-pt"));
                                                break;
                                            case EnumLanguage.Spanish:
                                                ((WordFieldTIME)Field).Unlink(new CultureInfo("es-es"));
                                                break;
                                            case EnumLanguage.German:
                                                ((WordFieldTIME)Field).Unlink(new CultureInfo("de-de"));
                                                break;
                                            default:
                                                ((WordFieldTIME)Field).Unlink(new CultureInfo("en-US"));
                                                break;
                                        }

                                        DocumentoTrasformato = true;
                                    }
                            }
                            //gestione dello switch con parent if
                            if (DocumentoTrasformato == false)
                            {
                                foreach (WordField Field in fields)
                                {
                                    // Unlike the earlier stages, unlinking IF fields does not set
                                    // DocumentoTrasformato, so the same pass goes straight on to
                                    // INCLUDETEXT handling and then ends the loop.
                                    if (Field.StartNode.FieldType == FieldType.FieldIf)
                                        if (Field.Unlinkable)
                                        {
                                            try
                                            {
                                                ((WordFieldIF) Field).Unlink();
                                            }
                                            catch (Exception ex)
                                            {
                                                throw new InvalidOperationException(string.Format("{0} : cannot evaluate IF", docSource.Name), ex);
                                            }
                                        }
                                }

                                foreach (WordField Field in fields)
                                {
                                    // Every INCLUDETEXT field is expanded here, whether or not it
                                    // is marked Unlinkable.
                                    if (Field.StartNode.FieldType == FieldType.FieldIncludeText)
                                    {
                                        global::Aspose.Words.Document tmpDoc = null;

                                        ((WordFieldINCLUDETEXT) Field).Unlink();
                                        // Unlink leaves the loaded target in Documento. The
                                        // caller's properties are written into it so that its
                                        // DOCPROPERTY fields resolve to the same values.
                                        tmpDoc = ((WordFieldINCLUDETEXT) Field).Documento;

                                        SetDocumentProperties(tmpDoc, properties);

                                        FileInfo tmpFLD = null;
                                        // Path.GetTempFileName creates an empty file whose path
                                        // becomes the save target of the recursive evaluation. The
                                        // result is then reloaded from that file.
                                        tmpFLD = new FileInfo(Path.GetTempFileName());
                                        // The recursive call runs the full pass loop on the
                                        // included document, so its fields, including further
                                        // INCLUDETEXT fields, are resolved before merging. Evalua
                                        // only returns true or throws.
                                        if (CalcolaDescrizione(properties, tmpDoc, tmpFLD, docSource, Lingua) == false)
                                            throw new InvalidOperationException(" cannot parse:" + Field.RunText());

                                        tmpDoc = new global::Aspose.Words.Document(tmpFLD.FullName);

                                        Paragraph pg = null;
                                        pg = Field.StartNode.ParentParagraph;

                                        // MergeFormat selects the destination's styles; otherwise
                                        // the included text keeps its own formatting.
                                        if (((WordFieldINCLUDETEXT) Field).MergeFormat == true)
                                            Evaluator.CombineDocuments(doc, pg, tmpDoc, ImportFormatMode.UseDestinationStyles);
                                        else
                                            Evaluator.CombineDocuments(doc, pg, tmpDoc, ImportFormatMode.KeepSourceFormatting);

                                        Node tmpnodo = null;
                                        tmpnodo = Field.StartNode;
                                        // Removes the field's nodes from StartNode through EndNode
                                        // along the sibling chain. NextSibling is read before
                                        // Remove because a removed node no longer has siblings.
                                        // The loop stops only on EndNode, so both nodes must share
                                        // a parent.
                                        while (true)
                                        {
                                            Node nodo = null;
                                            nodo = tmpnodo.NextSibling;

                                            tmpnodo.Remove();

                                            if (ReferenceEquals(tmpnodo, Field.EndNode))
                                                break;

                                            tmpnodo = nodo;
                                        }
                                    }
                                }

                                // Set after the IF and INCLUDETEXT stage, so this is the last
                                // pass.
                                operazioneEseguita = true;
                            }
                        }
                    }
                }
                else
                    operazioneEseguita = true;
            }

            // Reaching 200 passes raises an error that includes a dump of the fields parsed in the
            // last pass.
            if (ControlloCicli == 200)
                throw new InvalidOperationException(
                    "Evaluator took too many loops to parse document. There's a bug!" + DumpWF(fields));

            // With a null output the document is changed only in memory.
            if (output != null)
                doc.Save(output.FullName);
            return true;
        }


        /// <summary>
        /// Builds diagnostic text with one line per field: node type, start text, paragraph text,
        /// end text and whether it is Unlinkable. An exception for a field, such as one from a
        /// missing EndNode, is swallowed, keeping whatever was already appended before moving to
        /// the next line.
        /// </summary>
        private static string DumpWF(IList<WordField> ListaWf)
        {
            string strBuild = null;
            strBuild = "Dump campi:" + Environment.NewLine;
            foreach (WordField wf in ListaWf)
            {
                try
                {
                    strBuild += Enum.GetName(typeof(NodeType), wf.StartNode.NodeType) + ": " + wf.StartNode.Range.Text +
                                " - ";

                    strBuild += ((Node) wf.StartNode.ParentParagraph).GetText() + " - ";

                    strBuild += ((Node) wf.EndNode).Range.Text;

                    strBuild += ", valutabile:" + wf.Unlinkable;
                }
                catch
                {
                }
                strBuild += Environment.NewLine;
            }
            return strBuild;
        }


        /// <summary>
        /// Procedura di supporto per l'include del documento.
        /// </summary>
        private static Paragraph CombineDocuments(global::Aspose.Words.Document Target, Paragraph PosizioneTarget, global::Aspose.Words.Document Source, ImportFormatMode ModalitàStili)
        {
            DocumentBuilder Builder = null;
            int Posizione1 = 0;
            int Posizione2 = 0;
            int Posizioneimportata = 0;

            Builder = new DocumentBuilder(Target);
            // Section content is inserted after the target paragraph in the builder's current
            // section, so all imported paragraphs land there.
            Builder.MoveTo(PosizioneTarget);

            // Paragraph counts before and after the insertion give how many paragraphs were added
            // to this section.
            Posizione1 = Builder.CurrentSection.Body.Paragraphs.Count;

            Node InsertAfterNode = PosizioneTarget;
            foreach (Section SearchSection in Source.Sections)
            {
                // ImportNode copies the section into the target document under the chosen style
                // mode. Only its body's children are moved afterwards, so the source section's
                // headers, footers and page settings are not carried over.
                Node ImportedNode = Target.ImportNode(SearchSection, true, ModalitàStili);

                // ToArray takes a snapshot because InsertAfter moves each child out of the
                // imported body during iteration. Advancing InsertAfterNode keeps the source
                // order.
                foreach (Node ChildNode in ((Section)ImportedNode).Body.ChildNodes.ToArray())
                {
                    InsertAfterNode.ParentNode.InsertAfter(ChildNode, InsertAfterNode);
                    InsertAfterNode = ChildNode;
                }
            }

            Posizione2 = Builder.CurrentSection.Body.Paragraphs.Count;


            // The target's index plus the number of added paragraphs points at the last inserted
            // paragraph: a target at index 3, with 5 paragraphs before and 8 after, gives index 6.
            // If IndexOf returns -1 and nothing was added, or the result falls outside the
            // collection, the section's last paragraph is returned instead. Evalua ignores the
            // return value.
            Posizioneimportata = Builder.CurrentSection.Body.Paragraphs.IndexOf(PosizioneTarget) + (Posizione2 - Posizione1);
            if (Posizioneimportata < 0 | Posizioneimportata > Builder.CurrentSection.Body.Paragraphs.Count - 1)
            {
                return Builder.CurrentSection.Body.Paragraphs[Builder.CurrentSection.Body.Paragraphs.Count - 1];
            }
            else
            {
                return Builder.CurrentSection.Body.Paragraphs[Posizioneimportata];
            }
        }


        /// <summary>
        /// Copies each key and value into the document's custom properties, adding missing ones and
        /// overwriting existing ones. A null dictionary does nothing, and a null or empty value is
        /// stored as a single space.
        /// </summary>
        public static void SetDocumentProperties(global::Aspose.Words.Document doc, IDictionary<string, string> properties)
        {
            if (properties != null)
            {
                foreach (string p in properties.Keys)
                {
                    string newValue = properties[p];
                    if (string.IsNullOrEmpty(newValue)) 
                        newValue = " ";
                    if (doc.CustomDocumentProperties[p] == null)
                        doc.CustomDocumentProperties.Add(p, newValue);
                    else
                        doc.CustomDocumentProperties[p].Value = newValue;
                }
            }
        }


    }
}
