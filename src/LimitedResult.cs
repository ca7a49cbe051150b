/*
 * Result of a limited operation (no member is read).
 */

/// <summary>
/// Result of a limited operation.
/// </summary>
internal sealed class LimitedResult
{
}
