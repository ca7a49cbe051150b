/*
 * One face of a font family record (held only; no member is read).
 */

/// <summary>
/// One face of a font family record.
/// </summary>
internal sealed class FontFace
{
}
