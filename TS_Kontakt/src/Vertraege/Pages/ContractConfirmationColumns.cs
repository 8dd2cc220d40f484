namespace Jalbeno.Kontakt.Vertraege.Pages
{
    /// <summary>The columns of the document list of the DocumentsPage, by their index.</summary>
    internal enum ContractConfirmationColumns
    {
        Attachment = 0,
        Open = 1,
        DocumentNo = 2,
        CreateAt = 3,
        UserCreate = 4,
        DocumentType = 5,
        TrackingStatus = 6,
        TrackingDateSince = 7,
        Subject = 8
    }
}
