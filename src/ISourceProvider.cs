/*
 * ISourceProvider: the source SourceReader requires; SourceReader takes its identity from it, so it
 * is an IStyleSource and declares nothing more.
 */
internal interface ISourceProvider : IStyleSource
{
}
