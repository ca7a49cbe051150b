/*
 * IDocumentInfo: the interface IDocumentInfo.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// SetIdentifier accepts either a string or a uint, and there is no matching getter for the
/// identifier.
/// </summary>
internal interface IDocumentInfo
{
    void SetIdentifier(string identifier);
    string GetTitle();
    void SetTitle(string title);
    string GetAuthor();
    void SetAuthor(string author);
    string GetSubject();
    void SetSubject(string subject);
    void SetIdentifier(uint identifier);
}
