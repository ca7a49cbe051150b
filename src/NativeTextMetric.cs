/*
 * Text metrics of a native font record (held only; no member is read).
 */

/// <summary>
/// Text metrics of a native font record.
/// </summary>
internal struct NativeTextMetric
{
}
