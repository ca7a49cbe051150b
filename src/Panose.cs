/*
 * PANOSE classification of a native font record (held only; no member is read).
 */

/// <summary>
/// PANOSE classification of a native font record.
/// </summary>
internal struct Panose
{
}
