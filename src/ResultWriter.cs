/*
 * Common base of the two engine-side twins ProcessHost (local process) and OwnedSource (remote
 * service). No caller uses a member of it yet.
 */
internal abstract class ResultWriter
{
}
