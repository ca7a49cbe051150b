/*
 * Value created once by a cached provider (no member is read).
 */

/// <summary>
/// Value created once by a cached provider.
/// </summary>
internal sealed class ProvidedValue
{
}
