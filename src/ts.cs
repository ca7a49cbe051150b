/*
 * ts: base of the array-backed value records (FloatVector).
 */
internal abstract class ts
{
}
