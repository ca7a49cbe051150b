/*
 * Marks bound items and the text style and source document interfaces.
 */

/// <summary>
/// Marks bound items and the text style and source document interfaces.
/// </summary>
internal interface IBinding
{
}
