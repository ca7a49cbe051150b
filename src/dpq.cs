/*
 * dpq: base of the flag records (FlagHolder).
 */
internal abstract class dpq
{
}
