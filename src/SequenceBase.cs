/*
 * SequenceBase: the base of ItemCollection4. ItemCollection4 uses no member of this base, so it
 * holds nothing yet.
 */
internal abstract class SequenceBase
{
}
