/*
 * Produces a cast replacement letter by mail-merging a Word template with the event's data and a
 * list of replacement cast entries.
 */
using System;
using System.Collections.Generic;
using Jalbeno.DataClasses.Dispo;
using System.IO;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Core;
using Jalbeno.DataClasses.Plan;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Aspose.Word;
using Jalbeno.Core.FieldConverter;

namespace Jalbeno.Chor
{
    public class CastReplacementLetterDocumentBuilder
    {
        /// <summary>
        /// Erstellt ein Vertretungsschreiben.
        /// </summary>
        /// <param name="auff">Die Veranstaltung.</param>
        /// <param name="documentFile">Der Dateiname für das Dokument.</param>
        /// <param name="template">Der Dateiname der Vorlage.</param>
        /// <param name="replacements">Falls <i>null</i> überhaupt keine
        /// Vertreter; falls leer die Vertreter aus der Historie.</param>
        public static void CreateCastDocument(ts_DataAuff auff, string documentFile, ts_DataTemplate template, IList<ts_DataHistoryCast> replacements)
        {
            // SubPath is resolved against the global template folder, but if SubPath is absolute,
            // Path.Combine returns it unchanged.
            string templateFile = Path.Combine(ts_evt.VorlagenPfad, template.SubPath);

            // The template is checked before any converter is built, so a missing file fails early
            // with its full path in the message.
            if (!File.Exists(templateFile))
            {
                throw new Exception(string.Format(Properties.Resources.CastReplacementLetterDocumentBuilder_TemplateNotFoundMessage, templateFile));
            }

            ActivityConverter actConverter = new ActivityConverter(auff);
            
            Dictionary<string, IConverter> converters = new Dictionary<string, IConverter>();

            // A null list is replaced by a collection built from the current connection and the
            // event, while an empty list is passed on unchanged.
            if (replacements == null)
            {
                replacements = new ts_DataHistoryCast_C(ts_evt.aktConnection, auff, null);
            }
            converters.Add("HistoryCast", new HistoryCastConverter(replacements));

            // The activity converter and its field name prefix serve as the main merge source, and
            // the dictionary adds the replacement converter under the key HistoryCast.
            WordTools.DoMailMerge(templateFile, actConverter.FieldNamePrefix, actConverter, documentFile, converters, null);
        }
    }
}
