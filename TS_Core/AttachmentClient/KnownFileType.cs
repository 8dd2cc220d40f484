namespace Jalbeno.AttachmentClient
{
    /// <summary>The kinds of files the attachment service keeps.</summary>
    public enum KnownFileType
    {
        Unknown = 0,
        Pdf,
        Word,
        Excel,
        Image,
        Text,
        Mail
    }
}
