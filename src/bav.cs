/*
 * bav: attributes a curve point carries besides its coordinates (PairedValueBase.attributes); no
 * code sets or reads any yet.
 */

/// <summary>
/// Attributes attached to a curve point.
/// </summary>
internal sealed class bav
{
}
