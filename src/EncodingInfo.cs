/*
 * The encoding option an EmbeddedFont is created with: None, Pdf or Exclude. Moved unchanged out
 * of PdfProcessor.cs.
 */
internal enum EncodingInfo : int
{
    None = 0,
    Pdf = 1,
    Exclude = 2,
}
