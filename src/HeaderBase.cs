/*
 * HeaderBase: base of the header and metadata records (HeaderInfo, DocumentInfo2, TextMetadata);
 * the records hold their own fields.
 */
internal abstract class HeaderBase
{
}
