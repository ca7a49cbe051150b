/*
 * ISourceProvider: the source SourceReader requires; SourceReader takes its identity from it, so it
 * is an IAsn1Convertible and declares nothing more.
 */
internal interface ISourceProvider : IAsn1Convertible
{
}
