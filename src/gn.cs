/*
 * gn: the owner ObjectPair keeps beside its ViewHost; nothing reads it, so it holds no members.
 */
internal sealed class gn
{
}
