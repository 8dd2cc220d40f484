// Stand-in for Aspose.Words (not to be had): a Word document. .docx (and its macro/template
// variants) is read and written through DocumentFormat.OpenXml, .pdf written through PDFsharp;
// other formats are written as plain stand-ins (see Io/).
using System.IO;
using Aspose.Words.MailMerging;
using Aspose.Words.Properties;
using Aspose.Words.Saving;

namespace Aspose.Words
{
    public class Document : DocumentBase
    {
        private MailMerge m_mailMerge;

        /// <summary>A new document of one section with one empty paragraph.</summary>
        public Document()
        {
            BuiltInDocumentProperties = new BuiltInDocumentProperties();
            CustomDocumentProperties = new CustomDocumentProperties();
            var section = new Section(this);
            AppendChild(section);
            section.AppendChild(new Body(this));
            section.Body.AppendChild(new Paragraph(this));
        }

        public Document(string fileName) : this()
        {
            using (var stream = File.OpenRead(fileName))
                Io.DocxReader.Read(this, stream);
            OriginalFileName = fileName;
        }

        public Document(Stream stream) : this()
        {
            // Only .docx content is read here, whereas Aspose.Words detects and loads other
            // formats too, such as .doc and .rtf.
            Io.DocxReader.Read(this, stream);
        }

        public override NodeType NodeType
        {
            get { return NodeType.Document; }
        }

        public SectionCollection Sections
        {
            get { return new SectionCollection(this, false); }
        }

        public Section FirstSection
        {
            get { return (Section)GetChild(NodeType.Section, 0, false); }
        }

        public Section LastSection
        {
            get { return (Section)GetChild(NodeType.Section, -1, false); }
        }

        public MailMerge MailMerge
        {
            get { return m_mailMerge ?? (m_mailMerge = new MailMerge(this)); }
        }

        public BuiltInDocumentProperties BuiltInDocumentProperties { get; private set; }
        public CustomDocumentProperties CustomDocumentProperties { get; private set; }
        public string AttachedTemplate { get; set; }
        public string OriginalFileName { get; private set; }

        internal override void CloneFormatting()
        {
            m_mailMerge = null;
        }

        public void Save(string fileName)
        {
            Save(fileName, Io.DocumentWriter.FormatFromExtension(Path.GetExtension(fileName)));
        }

        public void Save(string fileName, SaveFormat saveFormat)
        {
            using (var stream = File.Create(fileName))
                Save(stream, saveFormat);
        }

        public void Save(Stream stream, SaveFormat saveFormat)
        {
            Io.DocumentWriter.Write(this, stream, saveFormat);
        }

        public void Save(string fileName, SaveOptions saveOptions)
        {
            using (var stream = File.Create(fileName))
                Save(stream, saveOptions);
        }

        public void Save(Stream stream, SaveOptions saveOptions)
        {
            // Only SaveFormat is taken from the options and every other setting on them is
            // ignored, whereas Aspose.Words applies them when it saves.
            Io.DocumentWriter.Write(this, stream, saveOptions.SaveFormat);
        }

        public override bool Accept(DocumentVisitor visitor)
        {
            return AcceptComposite(visitor, visitor.VisitDocumentStart(this), () => visitor.VisitDocumentEnd(this));
        }
    }
}
