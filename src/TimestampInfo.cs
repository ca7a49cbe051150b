/*
 * Time-stamp settings kept by a signing record (held only; no member is read).
 */

/// <summary>
/// Time-stamp settings kept by a signing record.
/// </summary>
internal sealed class TimestampInfo
{
}
