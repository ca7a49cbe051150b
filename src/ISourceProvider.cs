/*
 * ISourceProvider: the source SourceReader requires. No member of it is called in this code, so it
 * declares nothing yet.
 */
internal interface ISourceProvider
{
}
