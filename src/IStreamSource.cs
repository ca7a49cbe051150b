/*
 * IStreamSource: an ASN.1 value whose content can also be read as a stream.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
using System.IO;

/// <summary>
/// Extends IAsn1Convertible, so every implementer must also supply Identity alongside GetStream.
/// </summary>
internal interface IStreamSource : IAsn1Convertible
{
    Stream GetStream();
}
