/*
 * ArchiveProgressEventArgs: the argument of ArchiveWriter.ProgressCallback. No member of it is read in this code, so it holds
 * nothing yet.
 */
internal sealed class ArchiveProgressEventArgs
{
}
