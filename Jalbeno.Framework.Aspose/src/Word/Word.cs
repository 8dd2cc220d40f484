/*
 * Mail-merge helpers for Aspose.Words. A composite callback passes field-merging events on to a
 * list of callbacks. A filter handler replaces the text of fields whose value fails an embedded
 * filter with a marker, and a node-changing callback removes the table row holding any run that
 * carries that marker, so the two are needed together. Another handler rebuilds string values that
 * contain double quotes out of QUOTE fields.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Tools;
using Aspose.Words;
using Aspose.Words.Drawing;
using Aspose.Words.Fields;
using Aspose.Words.MailMerging;
using Aspose.Words.Tables;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Framework.Aspose.Word
{
    /// <summary>
    /// Pairs a mail-merge data source with a flag telling whether it is merged in regions; it only
    /// carries the two values.
    /// </summary>
    public class AutomaticMailMergeDataSource
    {
        public IMailMergeDataSource DataSource { get; set; }

        public bool InRegions { get; set; }
    }

    public class ComposedFieldMergingCallback : IFieldMergingCallback
    {
        /// <summary>
        /// The list is created on first access of Callbacks; callbacks run in the order they were
        /// added.
        /// </summary>
        [NotNull]
        private readonly Lazy<IList<IFieldMergingCallback>> m_callbacks = new Lazy<IList<IFieldMergingCallback>>(() => new List<IFieldMergingCallback>());

        [NotNull]
        public IList<IFieldMergingCallback> Callbacks { get { return m_callbacks.Value; } }

        /// <summary>
        /// Called by document MailMerge when field merging event occurs. 
        /// </summary>		
        public void FieldMerging(FieldMergingArgs args)
        {
            // Every callback gets the same args object, so a later one sees, and can overwrite,
            // the Text an earlier one set. With no callbacks the event does nothing.
            foreach (var callback in Callbacks)
            {
                callback.FieldMerging(args);
            }
        }

        /// <summary>
        /// Called when MailMerge engine merges an image. 
        /// </summary>		
        public void ImageFieldMerging(ImageFieldMergingArgs args)
        {
            foreach (var callback in Callbacks)
            {
                callback.ImageFieldMerging(args);
            }
        }
    }

    public class ConverterFilterMergeFieldNodeChangingHandler : global::Aspose.Words.INodeChangingCallback
    {
        void INodeChangingCallback.NodeInserted(NodeChangingArgs args)
        {
            Node n = args.Node;
            
            if(n.NodeType == NodeType.Run)
            {
                Run run = (Run)n;
                // The marker is the text ConverterFilterMergeFieldHandler writes for filtered-out
                // fields. Only runs inside a table row are acted on, and the whole row is removed.
                if (run.Range.Text.Contains("%RowRemove%"))
                {
                    Row r = (Row)run.GetAncestor(NodeType.Row);
                    if (r != null && r.ParentTable != null)
                    {
                        r.Remove();
                    }
                }
            }
        }

        void INodeChangingCallback.NodeInserting(NodeChangingArgs args)
        {
        }

        void INodeChangingCallback.NodeRemoved(NodeChangingArgs args)
        {
        }

        void INodeChangingCallback.NodeRemoving(NodeChangingArgs args)
        {
        }
    }

    public class ConverterFilterMergeFieldHandler : IFieldMergingCallback
    {
        private readonly bool m_deleteField;

        public ConverterFilterMergeFieldHandler(bool deleteFieldWithFilter)
        {
            m_deleteField = deleteFieldWithFilter;
        }

        void IFieldMergingCallback.FieldMerging(FieldMergingArgs args)
        {
            // The filter is read from the field's current result text: the part after the last '='
            // up to the next '»', trimmed. A result ending in "=Open»" gives the filter "Open".
            if (args.Field.Result.Contains("="))
            {
                string result = args.Field.Result;
                int startsAt = result.LastIndexOf("=");
                string filter = result.Substring(startsAt + 1, result.IndexOf("»", startsAt + 1) - startsAt - 1).Trim();

                //Wenn gefiltert werden soll -> Row entfernen
                if (!Object.Equals(args.FieldValue, filter))
                {
                    // Object.Equals compares the raw field value with the filter string, so only a
                    // string value equal to it passes. Any other value turns the field into the
                    // marker, which makes the node-changing callback drop the row.
                    args.Text = "%RowRemove%";
                }
                else
                {
                    //Wenn das Feld, welches den Filter beinhaltet gelöscht werden soll dann lösche diesen (muss nicht zwingend gemacht werden, da es Zeile eh wieder entfernt wird)
                    if (m_deleteField)
                    {
                        // With the flag off, a passing field merges its value as usual.
                        args.Text = "";
                    }
                }
            }
        }

        void IFieldMergingCallback.ImageFieldMerging(ImageFieldMergingArgs args)
        {
        }
    }

    /// <summary>
    /// Wandelt die Field-Value um, bevor Sie gemerged wird.
    /// Alle doppelt angelegten Hochkommata (") werden durch Quote-Felder ersetzt um so illegales feldavluehandling zu umgehen. 
    /// </summary>
    public class EscapeDoubleQuotesHandler : IFieldMergingCallback
    {
        private const char  speechmarkChar = '"';
        /// <summary>
        /// Created once, for the document of the first merge that needs it, and reused afterwards.
        /// </summary>
        private DocumentBuilder m_builder;

        public void FieldMerging(FieldMergingArgs args)
        {
            var s = args.FieldValue as string;
            
            // Non-string values and strings without double quotes are left to the normal merge.
            if (s != null)
            {
                if (s.Contains(speechmarkChar.ToString(CultureInfo.InvariantCulture)))
                {
                    if (m_builder == null)
                    {
                        m_builder = new DocumentBuilder(args.Document);
                    }

                    // Rebuilds the value at the field's position: ordinary characters are written
                    // as text, and each double quote becomes a QUOTE field.
                    m_builder.MoveTo(args.Field.Start);               
                    foreach (char c in s)
                    {
                        if (c == speechmarkChar)
                        {
                            m_builder.InsertField("QUOTE 34"); //Ascii-Code für Hochkomma
                        }
                        else
                        {
                            m_builder.Write(c.ToString());
                        }
                    }
                    // Empty text stops the merge from also writing the original value, since the
                    // builder has already written it.
                    args.Text = String.Empty;
                }
            }

        }

        public void ImageFieldMerging(ImageFieldMergingArgs args)
        {
        }
    }
}
