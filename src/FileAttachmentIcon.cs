/*
 * FileAttachmentIcon: the icon of a file attachment annotation.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal enum FileAttachmentIcon : int
{
    PushPin = 0,
    Tag = 1,
    Graph = 2,
    Paperclip = 3,
}
