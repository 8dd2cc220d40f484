namespace Jalbeno.Core.Forms.Views.TsDocumentPreviewView
{
    /// <summary>Mails the document a preview saved.</summary>
    public delegate void MailDocument(object sender, MaildocumentEventArgs e);
}
