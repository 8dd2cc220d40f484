using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;

using Aspose.Words;
using Aspose.Words.Drawing;
using Aspose.Words.Fields;
using Aspose.Words.MailMerging;
using Aspose.Words.Properties;
using Aspose.Words.Tables;

using Common.Logging;

using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Aspose.Word.TsDocumentRenderer;
using Jalbeno.Framework.Converter;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Logging;
using Jalbeno.Framework.Matrix;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Framework.Aspose.Word
{
    using Document = global::Aspose.Words.Document;
    using Font = global::Aspose.Words.Font;

    /// <summary>
    /// Provides extended methods for using <see cref="Document"/>.
    /// </summary>
    public static class WordTools
    {
        /// <summary>
        /// Initializes the <see cref="WordTools"/> class.
        /// </summary>
        static WordTools()
        {
            AsposeTools.LoadLicense();
        }

        /// <summary>
        /// Initializes a default footer for a newly created document which shows the creation time and date and the page number.
        /// </summary>
        /// <param name="builder">The <see cref="DocumentBuilder"/> instance which points to a non-empty document.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="builder"/> is <c>null</c>.</exception>
        public static void InsertDefaultFooter(DocumentBuilder builder)
        {
            Requires.NotNull(builder, "builder");

            var section = builder.CurrentSection;
            var pageSetup = section.PageSetup;

            // footer position and writing position
            pageSetup.FooterDistance = 15;
            builder.MoveToHeaderFooter(HeaderFooterType.FooterPrimary);

            // Width of the text area in points. The right-aligned tab placed there pushes the page
            // text against the right margin.
            double tabwidth = builder.PageSetup.PageWidth - builder.PageSetup.LeftMargin - builder.PageSetup.RightMargin;
            builder.ParagraphFormat.TabStops.Add(tabwidth, TabAlignment.Right, TabLeader.None);
            builder.Font.Name = "Arial";
            builder.Font.Size = 7;
            builder.Write(String.Format(Properties.Resources.WordTools_Version, System.DateTime.Now.ToString("G")));
            builder.Write("\t" + Properties.Resources.WordTools_Page + " ");
            // PAGE and NUMPAGES are fields, so the numbers are filled in when the document is
            // rendered.
            builder.InsertField("PAGE", "");
            builder.Write(" " + Properties.Resources.WordTools_Of + " ");
            builder.InsertField("NUMPAGES", "");
            // Moves the builder out of the footer so that later writes go to the body.
            builder.MoveToDocumentStart();
        }

        /// <summary>
        /// Configures the page setup for an A4 page.
        /// </summary>
        /// <param name="pageSetup">The <see cref="PageSetup"/> instance.</param>
        /// <param name="orientation">The page <see cref="Orientation"/>.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="pageSetup"/> is <c>null</c>.</exception>
        public static void ConfigurePageSetupA4([NotNull] PageSetup pageSetup, Orientation orientation)
        {
            Requires.NotNull(pageSetup, "pageSetup");
            pageSetup.Orientation = orientation;
            pageSetup.LeftMargin = ConvertUtil.MillimeterToPoint(10);
            pageSetup.TopMargin = ConvertUtil.MillimeterToPoint(10);
            pageSetup.BottomMargin = ConvertUtil.MillimeterToPoint(8);
            pageSetup.RightMargin = ConvertUtil.MillimeterToPoint(8);
            pageSetup.PaperSize = global::Aspose.Words.PaperSize.A4;
        }

        /// <summary>
        /// Configures the style of a given cell format.
        /// </summary>
        /// <param name="cellFormat">The <see cref="CellFormat"/> instance.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="cellFormat"/> is <c>null</c>.</exception>
        public static void ConfigureCellFormat([NotNull] CellFormat cellFormat)
        {
            Requires.NotNull(cellFormat, "cellFormat");
            cellFormat.VerticalAlignment = CellVerticalAlignment.Center;
            cellFormat.WrapText = false;
            cellFormat.LeftPadding = 1f;
            cellFormat.RightPadding = 0f;
            cellFormat.TopPadding = 0.5f;
            cellFormat.BottomPadding = 0f;
            cellFormat.Borders.Color = Color.Gray;
            cellFormat.Borders.LineStyle = LineStyle.Single;
            cellFormat.Borders.LineWidth = 0.5f;
        }

        /// <summary>
        /// Saves the specified <see cref="Document"/> to a file.
        /// </summary>
        /// <param name="doc">The <see cref="Document"/>.</param>
        /// <param name="documentFile">The file path to save to.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="doc"/> is <c>null</c> or
        /// <paramref name="documentFile" /> is <c>null</c>.</exception>
        public static void Save([NotNull] Document doc, [NotNull] string documentFile)
        {
            Requires.NotNull(doc, "doc");
            Requires.NotNullOrEmpty(documentFile, "documentFile");
            // The check ignores case, so a path ending in .pdf saves as PDF. Any other name leaves
            // the format to Document.Save, which works it out from the extension.
            if (documentFile.ToLower().EndsWith(".pdf"))
            {
                doc.Save(documentFile, SaveFormat.Pdf);
            }
            else
            {
                doc.Save(documentFile);
            }
        }

        /// <summary>
        /// Creates a mail merge document.
        /// </summary>
        /// <param name="document">The path where the document should be saved.</param>
        /// <param name="template">The template path.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="data">The <see cref="IConverter"/> instance providing all document data.</param>
        /// <param name="factory">The <see cref="ConverterFactoryBase" /> providing the mapping of the the merge field names.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="data"/> is <c>null</c> or
        /// <paramref name="factory"/> is <c>null</c> or
        /// <paramref name="tableName"/> is <c>null</c> or
        /// <paramref name="document" /> is <c>null</c> or
        /// <paramref name="template" /> is <c>null</c>.</exception>
        public static void CreateMailMergeDocument(string document, string template, string tableName, IConverter data, ConverterFactoryBase factory)
        {
            Requires.NotNull(data, "data");
            Requires.NotNull(factory, "factory");
            Requires.NotNull(tableName, "tableName");
            Requires.NotNullOrEmpty(document, "document");
            Requires.NotNullOrEmpty(template, "template");

            AsposeTools.LoadLicense();

            var doc = WordTools.GetNewDocumentFromTemplate(template);

            WordTools.PerformMailMerge(doc, new FieldConverterDataSource(data, tableName), new MailMergeHandler(factory));

            doc.BuiltInDocumentProperties.CreatedTime = DateTime.Now;
            WordTools.Save(doc, document);
        }

        /// <summary>
        /// Creates a mail merge document which allows for tables.
        /// </summary>
        /// <param name="document">The path where the document should be saved.</param>
        /// <param name="template">The template path.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="data">The <see cref="IConverter" /> instance providing all document data.</param>
        /// <param name="factory">The <see cref="ConverterFactoryBase" /> providing the mapping of the the merge field names.</param>
        /// <param name="imageFieldConverter">The <see cref="IImageFieldConverter"/> which provides the images for the image fields merging.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="data"/> is <c>null</c> or
        /// <paramref name="factory"/> is <c>null</c> or
        /// <paramref name="tableName"/> is <c>null</c> or
        /// <paramref name="document" /> is <c>null</c> or
        /// <paramref name="template" /> is <c>null</c>.</exception>
        public static void CreateMailMergeWithTablesDocument(string document, string template, string tableName, IConverter data, ConverterFactoryBase factory, IImageFieldConverter imageFieldConverter = null)
        {
            Requires.NotNull(data, "data");
            Requires.NotNull(factory, "factory");
            Requires.NotNull(tableName, "tableName");
            Requires.NotNullOrEmpty(document, "document");
            Requires.NotNullOrEmpty(template, "template");

            Document doc = CreateMailMergeWithTablesDocument(template, tableName, data, factory, imageFieldConverter);

            Save(doc, document);
        }

        /// <summary>
        /// Creates a mail merge document which allows for tables.
        /// </summary>
        /// <param name="template">The template path.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="data">The <see cref="IConverter" /> instance providing all document data.</param>
        /// <param name="factory">The <see cref="ConverterFactoryBase" /> providing the mapping of the the merge field names.</param>
        /// <param name="imageFieldConverter">The <see cref="IImageFieldConverter"/> which provides the images for the image fields merging.</param>
        /// <returns>The creatd docuemnt object.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="data"/> is <c>null</c> or
        /// <paramref name="factory"/> is <c>null</c> or
        /// <paramref name="tableName"/> is <c>null</c> or
        /// <paramref name="template" /> is <c>null</c>.</exception>
        public static Document CreateMailMergeWithTablesDocument(string template, string tableName, IConverter data, ConverterFactoryBase factory, [CanBeNull] IImageFieldConverter imageFieldConverter = null)
        {
            Requires.NotNull(data, "data");
            Requires.NotNull(factory, "factory");
            Requires.NotNull(tableName, "tableName");
            Requires.NotNullOrEmpty(template, "template");

            var filterCallback = new ConverterFilterMergeFieldHandler(true);
            var filterNodeCallback = new ConverterFilterMergeFieldNodeChangingHandler();

            AsposeTools.LoadLicense();

            Document doc = GetNewDocumentFromTemplate(template);
            // When the template has regions named tableName, the whole data set is merged as
            // region rows. Otherwise each child converter fills its own region and the main record
            // fills the plain fields.
            if (GetMergeRegionCount(doc, tableName) > 0)
            {
                data.Reset();
                MailMergeWithRegions(doc, tableName, () => new FieldConverterDataSource(data, tableName, imageFieldConverter), filterCallback, filterNodeCallback);
            }
            else
            {
                data.Reset();
                var childs = data.GetChildConverter();
                if (childs != null)
                {
                    List<KeyValuePair<string, Func<IConverter>>> childList = childs.ToList();

                    // The child converters are read only after the main converter has moved to its
                    // first record, since they are taken from that current record. With no record
                    // at all, the child regions are left unmerged.
                    if (data.MoveNext())
                    {
                        for (int index = 0; index < childList.Count; index++)
                        {
                            var childKey = childList[index];
                            // RemoveUnusedRegions is switched on just before the last child merge,
                            // so that leftover regions are removed only once every child has had
                            // its turn. Turning it on earlier would delete regions belonging to
                            // later children. The flag stays set for the main merge that follows.
                            if (index == (childList.Count - 1))
                                doc.MailMerge.CleanupOptions |= MailMergeCleanupOptions.RemoveUnusedRegions;
                            // The lambda captures childKey from the loop body, so each child gets
                            // its own key and factory.
                            MailMergeWithRegions(doc, childKey.Key, () => new FieldConverterDataSource(childKey.Value.Invoke(), childKey.Key, imageFieldConverter));
                        }
                    }
                }

                // Reset again, because MoveNext above already used up the first record.
                data.Reset();
                PerformMailMerge(doc, new FieldConverterDataSource(data, tableName, imageFieldConverter), new MailMergeHandler(factory));
            }

            doc.BuiltInDocumentProperties.CreatedTime = DateTime.Now;
            return doc;
        }

        /// <summary>
        /// Does the mail merge for a main document and all tables.
        /// </summary>
        /// <param name="templatePath">The template path of the main document.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="maindata">The <see cref="IConverter"/> instance which contains the values for the main document.</param>
        /// <param name="targetPath">The path where the document should be saved.</param>
        /// <param name="tableConverter">The table <see cref="IConverter" />.</param>
        /// <param name="imageFieldConverter">The <see cref="IImageFieldConverter"/> which provides the images for the image fields merging.</param>
        public static void DoMailMerge(string templatePath, string tableName, IConverter maindata, string targetPath, IDictionary<string, IConverter> tableConverter, IImageFieldConverter imageFieldConverter = null)
        {
            AsposeTools.LoadLicense();

            var doc = GetNewDocumentFromTemplate(templatePath);

            var filterCallback = new ConverterFilterMergeFieldHandler(true);
            var filterNodeCallback = new ConverterFilterMergeFieldNodeChangingHandler();

            // do MailMergeWithRegions for all tables
            if (tableConverter != null)
                foreach (var converter in tableConverter)
                {
                    MailMergeWithRegions(doc, converter.Key, () => new FieldConverterDataSource(converter.Value, converter.Key, imageFieldConverter), filterCallback, filterNodeCallback);
                }


            // now do a mail merge for the main document
            if (doc.MailMerge.GetFieldNames().Count() != 0)
            {
                maindata.Reset();
                ExecuteMailMerge(doc, new FieldConverterDataSource(maindata, tableName), filterCallback);
            }

            doc.BuiltInDocumentProperties.CreatedTime = DateTime.Now;
            // RemoveEmptyRegions runs after every merge, so regions that received no data are
            // dropped before saving.
            doc.Accept(new RemoveEmptyRegions());
            Save(doc, targetPath);
        }

        /// <summary>
        /// Creates a new <see cref="Document"/> from a given template file.
        /// </summary>
        /// <param name="template">The template file path.</param>
        /// <returns>An instance of <see cref="Document" />.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="template"/> is <c>null</c>.</exception>
        public static Document GetNewDocumentFromTemplate(string template)
        {
            Requires.NotNullOrEmpty(template, "template");
            Document doc;
            try
            {
                doc = CreateNewDocumentFromTemplate(template);
                ts_Logging.LogMessage(LogTypes.Info, "CreateNewDocumentFromTemplate finished without errors.");
            }
            catch (Exception ex)
            {
                ts_Logging.LogMessage(LogTypes.Error, "CreateNewDocumentFromTemplate canceled with errors.");
                ts_Logging.LogMessage(LogTypes.Error, ex.Message);

                string tempPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                File.Copy(template, tempPath);
                ts_Logging.LogMessage(LogTypes.Error, String.Format("GetNewDocumentFromTemplate - template copied to: {0}", tempPath));

                doc = CreateNewDocumentFromTemplate(tempPath);
                doc.AttachedTemplate = template;
                ts_Logging.LogMessage(LogTypes.Error, String.Format("GetNewDocumentFromTemplate - doc.AttachedTemplate: {0}", doc.AttachedTemplate));
                File.Delete(tempPath);
            }
            return doc;
        }

        /// <summary>
        /// Creates a new <see cref="Document"/> from a given template file.
        /// </summary>
        /// <param name="template">The template file path.</param>
        /// <param name="log">The <see cref="ILog" /> instance.</param>
        /// <returns>An instance of <see cref="Document" />.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="template"/> is <c>null</c> or
        /// <paramref name="log" /> is <c>null</c>.</exception>
        public static Document GetNewDocumentFromTemplate(string template, ILog log)
        {
            Requires.NotNullOrEmpty(template, "template");
            Document doc;
            try
            {
                doc = CreateNewDocumentFromTemplate(template, log);
                log.Info("CreateNewDocumentFromTemplate finished without errors.");
            }
            catch (Exception ex)
            {
                log.Warn("CreateNewDocumentFromTemplate canceled with errors. Use alternative Ducumentbuilding");
                log.Warn(ex);

                string tempPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                File.Copy(template, tempPath);
                log.Info(String.Format("GetNewDocumentFromTemplate - template copied to: {0}", tempPath));

                doc = CreateNewDocumentFromTemplate(tempPath);
                doc.AttachedTemplate = template;
                log.Info(String.Format("GetNewDocumentFromTemplate - doc.AttachedTemplate: {0}", doc.AttachedTemplate));
                File.Delete(tempPath);
            }
            return doc;
        }
        
        /// <summary>
        /// Creates a new <see cref="Document"/> from a given template file.
        /// </summary>
        /// <param name="template">The template file path.</param>
        /// <param name="log">The <see cref="ILog" /> instance.</param>
        /// <returns>An instance of <see cref="Document" />.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="template"/> is <c>null</c> or
        /// <paramref name="log" /> is <c>null</c>.</exception>
        private static Document CreateNewDocumentFromTemplate(string template, ILog log)
        {
            using (FileStream fs = File.OpenRead(template))
            {
                log.Info(String.Format("CreateNewDocumentFromTemplate - template: {0}", template));
                var temp = new Document(fs);
                log.Info(String.Format("CreateNewDocumentFromTemplate - temp.OriginalFileName: {0}", temp.OriginalFileName));
                var doc = new Document();
                // The new document's default section is removed before the template sections are
                // imported with their own formatting. Without this the result would begin with an
                // empty section.
                doc.Sections.Clear();
                foreach (Section section in temp.Sections)
                {
                    doc.Sections.Add(doc.ImportNode(section, true, ImportFormatMode.KeepSourceFormatting));
                }

                doc.AttachedTemplate = template;
                log.Info(String.Format("CreateNewDocumentFromTemplate - doc.AttachedTemplate: {0}", doc.AttachedTemplate));

                return doc;
            }
        }


        /// <summary>
        /// Creates a new <see cref="Document"/> from a given template file.
        /// </summary>
        /// <param name="template">The template file path.</param>
        /// <returns>An instance of <see cref="Document" />.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="template"/> is <c>null</c>.</exception>
        private static Document CreateNewDocumentFromTemplate(string template)
        {
            using(FileStream fs = File.OpenRead(template))
            {
                var temp = new Document(fs);
                var doc = new Document();
                doc.Sections.Clear();
                foreach (Section section in temp.Sections)
                {
                    doc.Sections.Add(doc.ImportNode(section, true, ImportFormatMode.KeepSourceFormatting));
                }
                doc.AttachedTemplate = template;
                return doc;
            }
        }

        /// <summary>
        /// Creates a bookmark mail merged document.
        /// </summary>
        /// <param name="documentPath">The path to the document which should be generated.</param>
        /// <param name="templatePath">The template path.</param>
        /// <param name="converter">The <see cref="IConverter"/> instance.</param>
        /// <param name="translatedBookmarks">The optional mapping dictionary which maps Word bookmarks to <c>IConverter</c> object names.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="converter"/> is <c>null</c> or
        /// <paramref name="documentPath"/> is <c>null</c> or
        /// <paramref name="templatePath"/> is <c>null</c>.</exception>
        public static void CreateBookmarkMergedDocument(string documentPath, string templatePath, IConverter converter, IDictionary<string, string> translatedBookmarks)
        {
            Requires.NotNull(converter, "converter");
            Requires.NotNullOrEmpty(documentPath, "documentPath");
            Requires.NotNullOrEmpty(templatePath, "templatePath");

            AsposeTools.LoadLicense();

            // The first call's result is discarded.
            GetNewDocumentFromTemplate(templatePath);
            var doc = GetNewDocumentFromTemplate(templatePath);
            // The section collection is emptied so that doc holds only the per-record copies added
            // by AppendDoc.
            doc.Sections.Clear();

            // A fresh copy of the template is filled for each converter record and appended, so N
            // records give N copies. With no records, a document with no sections is saved.
            while (converter.MoveNext())
            {
                var transform = GetNewDocumentFromTemplate(templatePath);

                foreach (Bookmark bookmark in transform.Range.Bookmarks)
                {
                    var formField = transform.Range.FormFields[bookmark.Name];
                    // Form fields other than text inputs are left as they are. Text inputs and
                    // plain bookmarks get the converted value.
                    if (formField != null && formField.Type != FieldType.FieldFormTextInput)
                        continue;

                    var bookmarkOriginalName = bookmark.Name;
                    string bookmarkMappingName;
                    // translatedBookmarks maps the bookmark name to the converter's name. Names
                    // without an entry are used as they are.
                    if (translatedBookmarks != null && translatedBookmarks.TryGetValue(bookmarkOriginalName, out bookmarkMappingName))
                        bookmarkOriginalName = bookmarkMappingName;

                    string convertedResult;
                    if (converter.GetValue(bookmarkOriginalName, out convertedResult))
                    {
                        if (formField != null)
                        {
                            //set result and remove the form field node
                            formField.Result = convertedResult;
                            // Walks back from the form field node to its FieldStart, because
                            // RemoveFormField needs the start of the field.
                            Node fieldStart = formField;
                            while (fieldStart.NodeType != NodeType.FieldStart) fieldStart = fieldStart.PreviousSibling;

                            RemoveFormField(fieldStart);
                        }
                        else
                        {
                            bookmark.Text = convertedResult;
                        }
                    }
                }

                AppendDoc(doc, transform);
            }
            Save(doc, documentPath);
        }

        /// <summary>
        /// Removes a <see cref="FormField" /> from a document.
        /// </summary>
        /// <param name="fieldStart">The start of the FormField.</param>
        private static void RemoveFormField(Node fieldStart)
        {
            var isResultNode = false;
            Node curNode = fieldStart;
            while (true)
            {
                // Save the next node in a variable as we are about to delete the current node.
                Node nextNode = curNode.NextSibling;

                // Skip bookmark nodes.
                if (curNode.NodeType == NodeType.BookmarkStart || curNode.NodeType == NodeType.BookmarkEnd)
                {
                    curNode = nextNode;
                    continue;
                }

                if (curNode.NodeType == NodeType.FieldSeparator)
                    isResultNode = true;

                // Delete all nodes other than the result runs.
                if (!isResultNode || curNode.NodeType != NodeType.Run)
                    curNode.Remove();

                // The FieldEnd has already been removed at this point, and the loop stops after
                // it.
                if (curNode.NodeType == NodeType.FieldEnd)
                    break;

                if (nextNode != null)
                    curNode = nextNode;
                else
                {
                    // When the field runs past the end of a paragraph, the walk moves on to the
                    // following sibling containers, skipping empty ones, until it finds a node.
                    CompositeNode node = (CompositeNode)curNode.ParentNode.NextSibling;
                    curNode = node.FirstChild;

                    while (curNode == null)
                    {
                        node = (CompositeNode)node.NextSibling;
                        curNode = node.FirstChild;
                    }
                }
            }
        }

        /// <summary>
        /// Executes automatic mail merge with the given data sources.
        /// </summary>
        /// <param name="mailMergeDataSources">The mail merge data sources.</param>
        /// <param name="templateFilePath">The template file path.</param>
        /// <param name="targetFilePath">The target file path.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="mailMergeDataSources"/> is <c>null</c> or
        /// <paramref name="templateFilePath"/> is <c>null</c> or
        /// <paramref name="targetFilePath" /> is <c>null</c>.</exception>
        public static void AutomaticMailMerge(IEnumerable<AutomaticMailMergeDataSource> mailMergeDataSources, string templateFilePath, string targetFilePath)
        {
            Requires.NotNull(mailMergeDataSources, "mailMergeDataSources");
            Requires.NotNullOrEmpty(templateFilePath, "templateFilePath");
            Requires.NotNullOrEmpty(targetFilePath, "targetFilePath");

            var document = new Document(templateFilePath);

            foreach (var ds in mailMergeDataSources)
            {
                if (ds.InRegions)
                    MailMergeWithRegions(document, ds.DataSource.TableName, () => ds.DataSource);
                else
                    ExecuteMailMerge(document, ds.DataSource);
            }

            document.Save(targetFilePath);
        }

        /// <summary>
        /// Performs the mail merge on a given <see cref="Document" />.
        /// </summary>
        /// <param name="doc">The <see cref="Document" />.</param>
        /// <param name="dataSource">The <see cref="IMailMergeDataSource"/>.</param>
        /// <param name="mergeHandler">The <see cref="MailMergeHandler"/>.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="dataSource"/> is <c>null</c> or
        /// <paramref name="mergeHandler"/> is <c>null</c> or
        /// <paramref name="doc" /> is <c>null</c>.</exception>
        public static void PerformMailMerge(Document doc, IMailMergeDataSource dataSource, MailMergeHandler mergeHandler)
        {
            Requires.NotNull(doc, "doc");
            Requires.NotNull(dataSource, "dataSource");
            Requires.NotNull(mergeHandler, "mergeHandler");
            
            // Empty paragraphs are removed by the merge; the flag is added to any cleanup options
            // already set.
            doc.MailMerge.CleanupOptions |= MailMergeCleanupOptions.RemoveEmptyParagraphs;

            ExecuteMailMerge(doc, dataSource, mergeHandler);
        }

        /// <summary>
        /// Creates the calendar documentan returns a boolean whether this specific calendar document is required.
        /// </summary>
        /// <param name="fileName">The file path where the document should be saved.</param>
        /// <param name="calendar">The calendar matrix structure.</param>
        /// <param name="excemptionType">The excemption <see cref="Type"/> used for the getting of the excemption via the <see cref="CacheTools.GetValueFrameImplementation{T}()"/>.</param>
        /// <param name="title">The title which should be used for the calendar.</param>
        /// <param name="showTimes">The <see cref="ShowTimes"/> which should be used.</param>
        /// <param name="subjectFormat">The subject format.</param>
        /// <param name="useHighlightText">if set to <c>true</c> highlight text should be shown.</param>
        /// <param name="countHighlightText">The <see cref="CountAppointments"/> of the displayed highlighted text.</param>
        /// <param name="paperkind">The <see cref="PaperKind"/> of the document.</param>
        /// <param name="landscape">if set to <c>true</c> the document will be landscape orientated.</param>
        public static void CreateCalendarDocument(string fileName, CalendarMatrix calendar, Type excemptionType, string title, ShowTimes showTimes,
            string subjectFormat, bool useHighlightText, CountAppointments countHighlightText, PaperKind paperkind, bool landscape)
        {
            var c2w = new Calendar2Word(calendar)
            {
                ShowTime = showTimes,
                SubjectFormat = subjectFormat,
                ExemptionType = excemptionType,
                UseHighlightText = useHighlightText,
                ThisPaperKind = paperkind,
                Landscape = landscape,
                CountHighlightText = countHighlightText
            };

            Document doc = c2w.MakeDocument(title);
            WordTools.Save(doc, fileName);
        }

        /// <summary>
        /// Appends the document.
        /// </summary>
        /// <param name="dstDoc">The DST doc.</param>
        /// <param name="srcDoc">The SRC doc.</param>
        /// <param name="startOnNewPage">if set to <c>true</c> the content will use a new page.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="dstDoc"/> is <c>null</c> or
        /// <paramref name="srcDoc"/> is <c>null</c>.</exception>
        /// <remarks>taken from http://stackoverflow.com/questions/5679833/clone-merge-several-pages-in-a-word-document-saved-as-bytes </remarks>
        public static void AppendDoc(Document dstDoc, Document srcDoc, bool startOnNewPage = false)
        {
            Requires.NotNull(dstDoc, "dstDoc");
            Requires.NotNull(srcDoc, "srcDoc");

            // Loop through each section in the source document.

            for (int i = 0; i < srcDoc.Sections.Count; i++)
            {
                // Remember the source section is still linked to the source document.
                // We must import the source section to the dest document before adding it.

                // Append imported source section the end of the destination document.
                Node importedNode = dstDoc.ImportNode(srcDoc.Sections[i], true);
                Section importedSection = (Section) importedNode;

                dstDoc.Sections.Add(importedNode);

                // Start the first appended section on a new page if requested.
                if (i == 0 && startOnNewPage)
                    importedSection.PageSetup.SectionStart = SectionStart.NewPage;

            }
        }

        /// <summary>
        /// Creates a word doc from ts doc.
        /// </summary>
        /// <param name="doc">The <see cref="TsDocument" /> to convert.</param>
        /// <param name="filename">The file name.</param>
        /// <remarks>This is very simplified render engine because the <see cref="Document"/> is converted and saved without preserving the normal document structur.</remarks>
        public static void CreateWordDocFromTsDoc(TsDocument doc, string filename)
        {
            Requires.NotNull(doc, "doc");
            Requires.NotNullOrEmpty(filename, "filename");

            var aspbuilder = new Document();
            // remove all sections and just set them as a collection of containers in the TsDocument
            foreach (Section sec in aspbuilder.Sections)
            {
                // Each section is kept but its content is cleared, so the renderer fills the
                // default section's page setup.
                sec.ClearContent();
            }

            // since we removed all sections we need the simplified render engine
            doc.RenderDocument(new RendererFactory(aspbuilder));
                        
            aspbuilder.BuiltInDocumentProperties.CreatedTime = DateTime.Now;
            Save(aspbuilder, filename);
        }
        
        /// <summary>
        /// Gets the <see cref="SaveFormat" /> for a given file name extension.
        /// </summary>
        /// <param name="extension">The file name extension without dot.</param>
        /// <returns>The <see cref="SaveFormat" /> matching the given extension.</returns>
        /// <remarks>Does return <see cref="SaveFormat.Doc" /> if the extension could not be identified.</remarks>
        public static SaveFormat GetFormatByExtension(string extension)
        {
            if (String.IsNullOrEmpty(extension))
                return SaveFormat.Doc;

            var list = ts_Tools.EnumToList<SaveFormat>();
            foreach (var save in list)
            {
                // The comparison ignores case. An unknown extension falls back to Doc.
                if (save.Value.ToUpper() == extension.ToUpper())
                    return save.Key;
            }
            return SaveFormat.Doc;
        }

        /// <summary>
        /// Gets the merge regions count.
        /// </summary>
        /// <param name="document">The <see cref="Document"/>.</param>
        /// <returns>The number of regions for every table field.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="document"/> is <c>null</c>.</exception>
        public static IDictionary<string, int> GetMergeRegionsCount(Document document)
        {
            Requires.NotNull(document, "document");

            // Counts every tablestart:name merge field and groups them by region name. A bare
            // "tablestart:" with no name is skipped. Grouping uses exact case, unlike
            // GetMergeRegionCount.
            Dictionary<string, int> result = document.MailMerge.GetFieldNames()
                .Where(n => n.StartsWith("tablestart:", StringComparison.OrdinalIgnoreCase) && n.Length > "tablestart:".Length)
                .Select(n => n.Substring("tablestart:".Length)).GroupBy(n => n).ToDictionary(g => g.Key, g => g.Count());

            return result;
        }


        /// <summary>
        /// Gets the merge regions count of a given <paramref name="document"/>.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="regionName">Name of the region.</param>
        /// <returns>The number of regions for a given region name.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="document"/> is <c>null</c>.</exception>
        public static int GetMergeRegionCount(Document document, string regionName)
        {
            Requires.NotNull(document, "document");

            var fieldName = "tablestart:" + regionName;
            // The match ignores case, so TableStart:Orders and tablestart:orders both count as the
            // same region.
            int count = document.MailMerge.GetFieldNames().Count(n => n.EqualsIC(fieldName));
            return count;
        }

        /// <summary>
        /// Creates a <see cref="IMailMergeDataSource" /> based data <see cref="Document"/> using its ExecuteMailMerge(...) method.
        /// </summary>
        /// <param name="document">The data <see cref="Document" />.</param>
        /// <param name="dataSource">The data source.</param>
        /// <param name="fieldMergingCallback">The field merging callback (optional).</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="document"/> is <c>null</c> or
        /// <paramref name="dataSource"/> is <c>null</c>.</exception>
        /// <remarks>The call is equivalent to <see cref="Document.MailMerge" />.Execute(dataSource).
        ///  .
        /// The EscapeDoubleQuotesHandler gets always included in the fieldMergingCallback.</remarks>
        public static void ExecuteMailMerge([NotNull]Document document, [NotNull]IMailMergeDataSource dataSource, [CanBeNull]IFieldMergingCallback fieldMergingCallback = null)
        {
            Requires.NotNull(document, "document");
            Requires.NotNull(dataSource, "dataSource");

            // The callback is set only for this Execute call and cleared afterwards, so it does
            // not carry over to the next merge on the document.
            fieldMergingCallback = EnsureEscapeDoubleQuotesHandlerCallbackIncluded(fieldMergingCallback);
            document.MailMerge.FieldMergingCallback = fieldMergingCallback;
            document.MailMerge.Execute(dataSource);
            document.MailMerge.FieldMergingCallback = null;
        }

        /// <summary>
        /// Mails the merge with regions of a given tabele by a <see cref="Func{MailMergeDataSource}" />.
        /// </summary>
        /// <param name="document">The <see cref="Document"/>.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="createDataSourceCallback">The create data source callback method.</param>
        /// <param name="fieldMergingCallback">The field merging callback (optional).</param>
        /// <param name="nodeChangingCallback">The node changing callback (optional).</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="document"/> is <c>null</c> or
        /// <paramref name="createDataSourceCallback"/> is <c>null</c>.</exception>
        /// <remarks>
        /// The EscapeDoubleQuotesHandler gets always included in the fieldMergingCallback.
        /// The method could be run multiple times! Therefore the createDataSourceCallback delegate could be used to renew the data source.
        /// </remarks>
        public static void MailMergeWithRegions(Document document, [Localizable(false)]string tableName, Func<IMailMergeDataSource> createDataSourceCallback, IFieldMergingCallback fieldMergingCallback, INodeChangingCallback nodeChangingCallback)
        {
            Requires.NotNull(document, "document");
            Requires.NotNull(createDataSourceCallback, "createDataSourceCallback");

            // Returns early, without setting callbacks, when the template has no region of this
            // name. Callers can therefore pass tables that the template does not use.
            int regionCount = GetMergeRegionCount(document, tableName);
            if (regionCount == 0)
                return;

            fieldMergingCallback = EnsureEscapeDoubleQuotesHandlerCallbackIncluded(fieldMergingCallback);
            document.MailMerge.FieldMergingCallback = fieldMergingCallback;
            // Both callbacks are reset to null afterwards so that later merges on the same
            // document do not inherit them. An exception thrown during the merge leaves them set.
            document.NodeChangingCallback = nodeChangingCallback;

            // ExecuteWithRegions is run once for each tablestart occurrence, with a fresh data
            // source each time, because a source that has been read once is used up. For this
            // reason the callback must build a new source on every call instead of returning a
            // shared one.
            for (int index = 0; index < regionCount; index++)
            {
                var createDataSource = createDataSourceCallback.Invoke();
                document.MailMerge.ExecuteWithRegions(createDataSource);
            }

            document.MailMerge.FieldMergingCallback = null;
            document.NodeChangingCallback = null;
        }

        /// <summary>
        /// Ensures the escape double quotes handler callback is included.
        /// </summary>
        /// <param name="fieldMergingCallback">The field merging callback.</param>
        /// <returns>A callback object which definitely includes the <see cref="EscapeDoubleQuotesHandler"/> method.</returns>
        [NotNull]
        private static IFieldMergingCallback EnsureEscapeDoubleQuotesHandlerCallbackIncluded([CanBeNull]IFieldMergingCallback fieldMergingCallback)
        {
            // if null or just the EscapeDoubleQuotesHandler return it
            if (fieldMergingCallback == null)
                return new EscapeDoubleQuotesHandler();

            if (fieldMergingCallback.GetType() == typeof(EscapeDoubleQuotesHandler))
                return fieldMergingCallback;

            // if it's no ComposedFieldMergingCallback create a new instance combining the provided callback implementation with EscapeDoubleQuotesHandler
            if (fieldMergingCallback.GetType() != typeof(ComposedFieldMergingCallback))
            {
                var newCallback = new ComposedFieldMergingCallback();
                newCallback.Callbacks.Add(fieldMergingCallback);
                newCallback.Callbacks.Add(new EscapeDoubleQuotesHandler());
                newCallback.Callbacks.Add(new ImageFieldMergingCallback());
                return newCallback;
            }

            // A passed ComposedFieldMergingCallback is changed in place. Each call appends another
            // ImageFieldMergingCallback, so reusing one instance over several merges builds up
            // duplicates. The escape handler, by contrast, is added only once.
            var composed = (ComposedFieldMergingCallback)fieldMergingCallback;
            if (composed.Callbacks.All(c => c.GetType() != typeof(EscapeDoubleQuotesHandler)))
                composed.Callbacks.Add(new EscapeDoubleQuotesHandler());
            composed.Callbacks.Add(new ImageFieldMergingCallback());
            return composed;
        }

        /// <summary>
        /// Mails the merge with regions of a given tabele by a <see cref="Func{MailMergeDataSource}" />.
        /// </summary>
        /// <param name="document">The <see cref="Document"/>.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="createDataSourceCallback">The create data source callback method.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="document"/> is <c>null</c> or
        /// <paramref name="createDataSourceCallback"/> is <c>null</c>.</exception>
        /// <remarks>The EscapeDoubleQuotesHandler gets always included in the fieldMergingCallback.</remarks>
        public static void MailMergeWithRegions(Document document, [Localizable(false)]string tableName, Func<IMailMergeDataSource> createDataSourceCallback)
        {
            MailMergeWithRegions(document, tableName, createDataSourceCallback, null, null);
        }

        /// <summary>
        /// Sets the ASPOSE font to the values of a windows font.
        /// </summary>
        /// <param name="wordFont">The Word <see cref="Font" />.</param>
        /// <param name="font">A <see cref="System.Drawing.Font"/> instance.</param>
        public static void SetWordFontFont(Font wordFont, System.Drawing.Font font)
        {
            SetWordFontFont(wordFont, font, false);
        }

        /// <summary>
        /// Sets the ASPOSE font to the values of a windows font.
        /// </summary>
        /// <param name="wordFont">The Word <see cref="Font" />.</param>
        /// <param name="font">A <see cref="System.Drawing.Font"/> instance.</param>
        /// <param name="capitalize">if set to <c>true</c> the font will be transformed to allCaps.</param>
        /// <remarks>If the font has the option underline it will be underline single.</remarks>
        public static void SetWordFontFont(Font wordFont, System.Drawing.Font font, bool capitalize)
        {
            wordFont.Name = font.Name;
            wordFont.Bold = font.Bold;
            wordFont.Italic = font.Italic;
            wordFont.Size = font.Size;
            wordFont.StrikeThrough = font.Strikeout;
            wordFont.AllCaps = capitalize;

            if (font.Underline)
            {
                wordFont.Underline = global::Aspose.Words.Underline.Single;
            }
            else
            {
                wordFont.Underline = global::Aspose.Words.Underline.None;
            }
        }

        /// <summary>
        /// Sets the words font color.
        /// </summary>
        /// <param name="wordFont">The Word <see cref="Font" />.</param>
        /// <param name="backColor">Color of the background.</param>
        /// <param name="foreColor">Color of the fore.</param>
        public static void SetWordFontColors(Font wordFont, Color? backColor, Color? foreColor)
        {
            if (backColor != null)
            {
                // A white background is treated as no shading, and so is Color.Empty passed from
                // SetWordFont, since its ARGB value differs from white.
                if (backColor.Value.ToArgb() != Color.White.ToArgb())
                {
                    wordFont.Shading.BackgroundPatternColor = backColor.Value;
                }
            }

            if (foreColor != null)
            {
                wordFont.Color = foreColor.Value;
            }
        }

        /// <summary>
        /// Creates the <see cref="global::Aspose.Words.TabStop" /> object from a given <see cref="Tabstop" />.
        /// </summary>
        /// <param name="tab">The <see cref="Tabstop" /> element which should be transformed.</param>
        /// <returns>The resulting Aspose.Words.TabStop.</returns>
        public static TabStop CreateTabStop(Tabstop tab)
        {
            var tabstop = new TabStop(ts_Convert.MillimetersToPoint(tab.Position));

            switch (tab.FillCharacter)
            {
                case FillCharacter.Space:
                    tabstop.Leader = TabLeader.None;
                    break;
                case FillCharacter.Dot:
                    tabstop.Leader = TabLeader.Dots;
                    break;
                case FillCharacter.Underline:
                    tabstop.Leader = TabLeader.Line;
                    break;
                case FillCharacter.LongDash:
                    tabstop.Leader = TabLeader.Dashes;
                    break;
            }

            switch (tab.Alignment)
            {
                case TabstopAlignment.Left:
                    tabstop.Alignment = TabAlignment.Left;
                    break;
                case TabstopAlignment.Center:
                    tabstop.Alignment = TabAlignment.Center;
                    break;
                case TabstopAlignment.Right:
                    tabstop.Alignment = TabAlignment.Right;
                    break;
                case TabstopAlignment.Decimal:
                    tabstop.Alignment = TabAlignment.Decimal;
                    break;
            }

            return tabstop;
        }

        /// <summary>
        /// Configures the page setup of a whole <see cref="Document" />.
        /// </summary>
        /// <param name="doc">The <see cref="Document" />.</param>
        /// <param name="margins">The <see cref="TsPageMargins"/>.</param>
        /// <param name="landscape">if set to <c>true</c> the document is turned into landscape mode.</param>
        /// <param name="paperKind">Kind of the paper.</param>
        /// <param name="printLayoutColumns">The print layout columns. Not the default is 1.</param>
        public static void PageSetup(Document doc, TsPageMargins margins, bool landscape, PaperKind paperKind, int printLayoutColumns = 1)
        {
            double top = 0, bottom = 0, left = 0, right = 0;
            if (margins != null)
            {
                // convert from millimeters to points
                top = margins.Top.MillimetersToPoint();
                bottom = margins.Bottom.MillimetersToPoint();
                left = margins.Left.MillimetersToPoint();
                right = margins.Right.MillimetersToPoint();
            }
            // convert from hundredths of an inch to points
            var paperSize = paperKind.GetPaperSizeByPaperKind();

            foreach (Section section in doc.Sections)
            {
                if (margins != null)
                {
                    // set the margins			
                    section.PageSetup.BottomMargin = bottom;
                    section.PageSetup.TopMargin = top;
                    section.PageSetup.LeftMargin = left;
                    section.PageSetup.RightMargin = right;
                }

                // A value of 1 or less leaves the existing column count as it is.
                if (printLayoutColumns > 1)
                {
                    section.PageSetup.TextColumns.SetCount(printLayoutColumns);
                }

                // set the page orientation
                section.PageSetup.Orientation = Orientation.Portrait;
                section.PageSetup.PageWidth = ts_Convert.HundredthsOfInchToPoint(paperSize.Width);
                section.PageSetup.PageHeight = ts_Convert.HundredthsOfInchToPoint(paperSize.Height);
                if (landscape)
                {
                    section.PageSetup.Orientation = Orientation.Landscape;
                }
            }
        }

        /// <summary>
        /// Sets the words font.
        /// </summary>
        /// <param name="wordFont">The Word <see cref="Font" />.</param>
        /// <param name="font">The <see cref="FontFormat" />.</param>
        public static void SetWordFont(Font wordFont, FontFormat font)
        {
            SetWordFontFont(wordFont, font.Font.GetFont(), font.Font.GetCapitalized());
            SetWordFontColors(wordFont, font.BackColor ?? Color.Empty, font.ForeColor ?? Color.Empty);
        }

        /// <summary>
        /// Translates a TS border style to a Word <see cref="LineStyle" />.
        /// </summary>
        /// <param name="style">The TS border style.</param>
        /// <returns>The Word <see cref="LineStyle" />.</returns>
        public static LineStyle TSBorderStyleToLineStyle(TsBorder.TsBorderStyle style)
        {
            switch (style)
            {
                default:
                    return LineStyle.None;
                case TsBorder.TsBorderStyle.Continuous:
                    return LineStyle.Single;
                case TsBorder.TsBorderStyle.Dotted:
                    return LineStyle.Dot;
                case TsBorder.TsBorderStyle.Dashed:
                    // Dashed is mapped to LineStyle.Double.
                    return LineStyle.Double;
            }
        }

        /// <summary>
        /// Translates a Jalbeno alignment to a Word <see cref="ParagraphAlignment" />.
        /// </summary>
        /// <param name="tsFormatAlign">The Jalbeno <see cref="Enums.HAlign" />.</param>
        /// <returns>The Word <see cref="ParagraphAlignment" />.</returns>
        public static ParagraphAlignment TSFormatAlignToParagraphAlign(Jalbeno.Framework.Enums.HAlign tsFormatAlign)
        {
            switch (tsFormatAlign)
            {
                case Jalbeno.Framework.Enums.HAlign.Center:
                    return ParagraphAlignment.Center;
                case Jalbeno.Framework.Enums.HAlign.Left:
                    return ParagraphAlignment.Left;
                case Jalbeno.Framework.Enums.HAlign.Right:
                    return ParagraphAlignment.Right;
                default:
                    return ParagraphAlignment.Left;
            }
        }

        /// <summary>
        /// Writes the values returned from the <see cref="IConverter"/> instance to the provided template document.
        /// </summary>
        /// <param name="doc">The new document instance.</param>
        /// <param name="templateDoc">The template document instance.</param>
        /// <param name="converter">The <see cref="IConverter" /> instance providing the required fields values.</param>
        public static void WriteToTemplate(Document doc, Document templateDoc, IConverter converter)
        {
            var templateFieldMergingCallback = new TemplateDocumentFieldMergingCallback(doc);

            var customDataSource = new FieldConverterDataSource(converter, String.Empty);
            WordTools.ExecuteMailMerge(templateDoc, customDataSource, templateFieldMergingCallback);

            // Custom properties are copied from doc to templateDoc after the merge, keeping each
            // value's type. Strings and any other types are stored as text.
            foreach (DocumentProperty prop in doc.CustomDocumentProperties)
            {
                switch (prop.Type)
                {
                    case PropertyType.Boolean:
                        templateDoc.CustomDocumentProperties.Add(prop.Name, prop.ToBool());
                        break;

                    case PropertyType.DateTime:
                        templateDoc.CustomDocumentProperties.Add(prop.Name, prop.ToDateTime());
                        break;
                    case PropertyType.Double:
                        templateDoc.CustomDocumentProperties.Add(prop.Name, prop.ToDouble());
                        break;
                    case PropertyType.Number:
                        templateDoc.CustomDocumentProperties.Add(prop.Name, prop.ToInt());
                        break;
                    default:
                        templateDoc.CustomDocumentProperties.Add(prop.Name, prop.ToString());
                        break;
                }
            }
        }

        /// <summary>
        /// Inserts the image to a merge field with DocumentBuilder.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <param name="fieldName">The name of the field.</param>
        /// <param name="imageStream">The image stream.</param>
        /// <param name="preferedWidth">Width of the prefered (Unit is mm).</param>
        /// <param name="preferedHeight">Height of the prefered (Unit is mm).</param>
        /// <param name="keepRatio">if <c>true</c> and preferedWidth and preferedHeight are given, keep the ratio.</param>
        /// <param name="noShrink">if <c>true</c> show image in original size.</param>
        public static void InsertImage(Document doc, string fieldName, Stream imageStream, int? preferedWidth, int? preferedHeight, bool keepRatio, bool noShrink)
        {
            Image img;
            try
            {
                // Any stream that does not decode as a bitmap is skipped without an error, and the
                // document stays unchanged.
                img = new Bitmap(imageStream);
            }
            catch
            {
                return;
            }

            var builder = new DocumentBuilder(doc);

            InsertImage(fieldName, img, builder, preferedWidth, preferedHeight, keepRatio, noShrink);
        }

        /// <summary>
        /// Transforms the merging image to the optimal size. Is used internally by the mail merging.
        /// </summary>
        /// <param name="field">The phrase in the word document which will be replaced with the picture.</param>
        /// <param name="image">The image file.</param>
        /// <param name="preferedWidth">Width of the rendered image (Unit is mm).</param>
        /// <param name="preferedHeight">Height of the rendered image (Unit is mm).</param>
        /// <param name="keepRatio">if <c>true</c> and preferedWidth and preferedHeight are given, keep the ratio.</param>
        /// <param name="noShrink">if <c>true</c> show image in original size.</param>
        /// <returns>The transformed picture.</returns>
        /// <remarks>The preferedWidth/Height and ratio are only used if no image size is given. </remarks>
        public static ImageMergingData TransformImage(Field field, Image image, int? preferedWidth, int? preferedHeight, bool keepRatio, bool noShrink)
        {
            double currentWidth = -1, currentHeight = -1;

            var cell = (Cell)field.Start.GetAncestor(typeof(Cell));

            if (cell != null)
            {
                //fix cell size and padding
                cell.CellFormat.LeftPadding = 0;
                cell.CellFormat.RightPadding = 0;
                cell.CellFormat.TopPadding = 0;
                cell.CellFormat.BottomPadding = 0;
                cell.CellFormat.WrapText = false;
                cell.CellFormat.FitText = true;

                currentWidth = cell.CellFormat.Width;
                // The row height stands for the cell height. A row with no fixed height may report
                // zero here.
                currentHeight = cell.ParentRow.RowFormat.Height;
            }

            var shape = (Shape)field.Start.GetAncestor(typeof(Shape));

            if (shape != null && shape.ShapeType == ShapeType.TextBox)
            {
                //fix cell size and padding
                shape.TextBox.InternalMarginTop = 0;
                shape.TextBox.InternalMarginLeft = 0;
                shape.TextBox.InternalMarginBottom = 0;
                shape.TextBox.InternalMarginRight = 0;

                currentWidth = shape.Width;
                currentHeight = shape.Height;
            }

            // A DrawingML ancestor is checked last, so its size wins over a cell or text box found
            // above.
            var drawing = (DrawingML)field.Start.GetAncestor(typeof(DrawingML));
            if (drawing != null)
            {
                currentWidth = drawing.Size.Width;
                currentHeight = drawing.Size.Height;
            }

            // Width and height start at -1, and a negative width after conversion means no
            // container was found. Only the width is tested, so a container with a negative height
            // still keeps that height.
            currentWidth = ConvertUtil.PointToPixel(currentWidth);
            currentHeight = ConvertUtil.PointToPixel(currentHeight);
            if (currentWidth < 0)
            {
                currentWidth = preferedWidth == null ? image.Size.Width : ConvertUtil.PointToPixel(ConvertUtil.MillimeterToPoint(preferedWidth.Value));
                currentHeight = preferedHeight == null ? image.Size.Height : ConvertUtil.PointToPixel(ConvertUtil.MillimeterToPoint(preferedHeight.Value));
            }

            // noShrink overrides both the container size and the preferred size, even when a cell
            // or shape is present.
            if (noShrink)
            {
                currentWidth = image.Width;
                currentHeight = image.Height;
            }

            var pointHeight = ConvertUtil.PixelToPoint(currentHeight);
            var pointWidth = ConvertUtil.PixelToPoint(currentWidth);

            // The target box is twice the display size in pixels, capped at 72 * 22 = 1584 pixels
            // per side. Example: a 300 x 200 pixel slot becomes a 600 x 400 pixel resize target,
            // and a 1000 pixel side is capped at 1584 rather than 2000.
            currentWidth = Math.Min(72 * 22, currentWidth * 2);
            currentHeight = Math.Min(72 * 22, currentHeight * 2);

            // This matches only when the doubled size equals exactly twice the image's own pixel
            // size, which noShrink guarantees unless the cap applied. The image is then used
            // unscaled at its point size.
            if (currentWidth == image.Width * 2 && currentHeight == image.Height * 2)
            {
                return new ImageMergingData { Image = image, ImageWidth = pointWidth, ImageHeight = pointHeight };
            }

            // The first resize target comes from the doubled pixel box, so the bitmap keeps more
            // pixels than its printed size needs. The second calculation fits that bitmap into the
            // point box that sets the size shown on the page.
            var newSize = ImageTools.CalculateNewSize(image.Size, new Size((int)currentWidth, (int)currentHeight), keepRatio);
            var imageSize = new Size((int)pointWidth, (int)pointHeight);

            var renderSize = ImageTools.CalculateNewSize(newSize, imageSize, keepRatio);

            Image resizedImage = ImageTools.ResizeImage(image, newSize);

            return new ImageMergingData { Image = resizedImage, ImageWidth = renderSize.Width, ImageHeight = renderSize.Height };
        }

        /// <summary>
        /// Inserts the image to a merge field with DocumentBuilder.
        /// </summary>
        /// <param name="mergeFieldName">The phrase in the word document which will be replaced with the picture.</param>
        /// <param name="image">The image file.</param>
        /// <param name="builder">The document builder.</param>
        /// <param name="preferedWidth">Width of the rendered image (Unit is mm).</param>
        /// <param name="preferedHeight">Height of the rendered image (Unit is mm).</param>
        /// <param name="keepRatio">if <c>true</c> and preferedWidth and preferedHeight are given, keep the ratio.</param>
        /// <param name="noShrink">if <c>true</c> show image in original size.</param>
        /// <returns>True, if the image is inserted to document.</returns>
        /// <remarks>The preferedWidth/Height and ratio are only used if no image size is given. </remarks>
        private static bool InsertImage(string mergeFieldName, Image image, DocumentBuilder builder, int? preferedWidth, int? preferedHeight, bool keepRatio, bool noShrink)
        {
            // Returns false without touching the document when the merge field is not found. The
            // builder is left on the field, so the image replaces it at that position.
            if (builder.MoveToMergeField(mergeFieldName))
            {
                double currentWidth = -1, currentHeight = -1;

                // The cell's padding is cleared and its text is fitted before the cell size is
                // read, so the image fills the cell's full width.
                var cell = (Cell)builder.CurrentParagraph.GetAncestor(typeof(Cell));


                if (cell != null)
                {
                    //fix cell size and padding
                    cell.CellFormat.LeftPadding = 0;
                    cell.CellFormat.RightPadding = 0;
                    cell.CellFormat.TopPadding = 0;
                    cell.CellFormat.BottomPadding = 0;
                    cell.CellFormat.WrapText = false;
                    cell.CellFormat.FitText = true;

                    currentWidth = cell.CellFormat.Width;
                    currentHeight = cell.ParentRow.RowFormat.Height;
                }

                var shape = (Shape)builder.CurrentParagraph.GetAncestor(typeof(Shape));

                if (shape != null && shape.ShapeType == ShapeType.TextBox)
                {
                    //fix cell size and padding
                    shape.TextBox.InternalMarginTop = 0;
                    shape.TextBox.InternalMarginLeft = 0;
                    shape.TextBox.InternalMarginBottom = 0;
                    shape.TextBox.InternalMarginRight = 0;

                    currentWidth = shape.Width;
                    currentHeight = shape.Height;
                }

                currentWidth = ConvertUtil.PointToPixel(currentWidth);
                currentHeight = ConvertUtil.PointToPixel(currentHeight);
                // Preferred sizes are in millimetres and are converted to points, then to pixels.
                // A missing preferred size falls back to the image's own pixel size on that axis.
                if (currentWidth < 0)
                {
                    currentWidth = preferedWidth == null ? image.Size.Width : ConvertUtil.PointToPixel(ConvertUtil.MillimeterToPoint(preferedWidth.Value));
                    currentHeight = preferedHeight == null ? image.Size.Height : ConvertUtil.PointToPixel(ConvertUtil.MillimeterToPoint(preferedHeight.Value));
                }
                
                if (noShrink)
                {
                    currentWidth = image.Width;
                    currentHeight = image.Height;
                }

                var pointHeight = ConvertUtil.PixelToPoint(currentHeight);
                var pointWidth = ConvertUtil.PixelToPoint(currentWidth);

                // The same doubling and 1584 pixel cap as in TransformImage; the two methods must
                // stay in step so that merged and directly inserted images come out the same size.
                currentWidth = Math.Min(72 * 22, currentWidth * 2);
                currentHeight = Math.Min(72 * 22, currentHeight * 2);

                // An unscaled insert happens only when the doubled box equals twice the image's
                // own size. Otherwise the bitmap is resampled before it is inserted.
                if (currentWidth == image.Width * 2 && currentHeight == image.Height * 2)
                {
                    builder.InsertImage(image, pointWidth, pointHeight);
                    return true;
                }

                var newSize = ImageTools.CalculateNewSize(image.Size, new Size((int)currentWidth, (int)currentHeight), keepRatio);
                var imageSize = new Size((int)pointWidth, (int)pointHeight);

                var renderSize = ImageTools.CalculateNewSize(newSize, imageSize, keepRatio);

                Image resizedImage = ImageTools.ResizeImage(image, newSize);

                builder.InsertImage(resizedImage, renderSize.Width, renderSize.Height);

                return true;
            }
            return false;
        }
    }
}
